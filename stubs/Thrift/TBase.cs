// Stand-in for the Apache Thrift 0.9.3 C# library: the struct interfaces the generated code implements.
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol tProtocol);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol tProtocol);
    }
}
