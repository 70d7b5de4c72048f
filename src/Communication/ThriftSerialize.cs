using Thrift.Protocol;
using Thrift.Transport;

namespace Communication
{
    /// <summary>
    /// 配置表与技能文件的 Thrift 二进制读取
    /// </summary>
    public static class ThriftSerialize
    {
        /// <summary>
        /// Reads bytes written with TBinaryProtocol into the given object.
        /// </summary>
        public static void DeSerialize<T>(T tbase, byte[] bytes) where T : TBase
        {
            TMemoryBuffer buffer = new TMemoryBuffer(bytes);
            tbase.Read(new TBinaryProtocol(buffer));
        }
    }
}
