// Stand-in for the Apache Thrift 0.9.3 C# library: the synchronous protocol base, its errors and the skipper.
using System;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>
    /// Declares no message begin or end calls, unlike the Thrift library's TProtocol, which has
    /// abstract WriteMessageBegin, WriteMessageEnd, ReadMessageBegin and ReadMessageEnd. A protocol
    /// built on this base can only carry bare structs, fields, containers and scalars.
    /// </summary>
    public abstract class TProtocol
    {
        private const int DefaultRecursionDepth = 64;

        protected TTransport trans;
        private int recursionLimit = DefaultRecursionDepth;
        private int recursionDepth;

        protected TProtocol(TTransport trans)
        {
            this.trans = trans;
        }

        public TTransport Transport
        {
            get { return trans; }
        }

        public int RecursionLimit
        {
            get { return recursionLimit; }
            set { recursionLimit = value; }
        }

        public void IncrementRecursionDepth()
        {
            if (recursionDepth >= recursionLimit)
            {
                throw new TProtocolException(TProtocolException.DEPTH_LIMIT, "Depth limit exceeded");
            }
            recursionDepth++;
        }

        public void DecrementRecursionDepth()
        {
            recursionDepth--;
        }

        public abstract void WriteStructBegin(TStruct struc);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteMapBegin(TMap map);
        public abstract void WriteMapEnd();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteSetBegin(TSet set);
        public abstract void WriteSetEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteByte(sbyte b);
        public abstract void WriteI16(short i16);
        public abstract void WriteI32(int i32);
        public abstract void WriteI64(long i64);
        public abstract void WriteDouble(double d);
        public abstract void WriteBinary(byte[] b);

        public virtual void WriteString(string s)
        {
            WriteBinary(System.Text.Encoding.UTF8.GetBytes(s));
        }

        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TMap ReadMapBegin();
        public abstract void ReadMapEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract TSet ReadSetBegin();
        public abstract void ReadSetEnd();
        public abstract bool ReadBool();
        public abstract sbyte ReadByte();
        public abstract short ReadI16();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public abstract byte[] ReadBinary();

        public virtual string ReadString()
        {
            return System.Text.Encoding.UTF8.GetString(ReadBinary());
        }
    }

    public class TProtocolException : TException
    {
        public const int UNKNOWN = 0;
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int SIZE_LIMIT = 3;
        public const int BAD_VERSION = 4;
        public const int NOT_IMPLEMENTED = 5;
        public const int DEPTH_LIMIT = 6;

        public TProtocolException(int type, string message)
            : base(message)
        {
            Type = type;
        }

        public int Type { get; private set; }
    }

    public static class TProtocolUtil
    {
        public static void Skip(TProtocol prot, TType type)
        {
            prot.IncrementRecursionDepth();
            try
            {
                switch (type)
                {
                    case TType.Bool: prot.ReadBool(); break;
                    case TType.Byte: prot.ReadByte(); break;
                    case TType.I16: prot.ReadI16(); break;
                    case TType.I32: prot.ReadI32(); break;
                    case TType.I64: prot.ReadI64(); break;
                    case TType.Double: prot.ReadDouble(); break;
                    case TType.String: prot.ReadBinary(); break;
                    case TType.Struct:
                        prot.ReadStructBegin();
                        while (true)
                        {
                            TField field = prot.ReadFieldBegin();
                            if (field.Type == TType.Stop)
                            {
                                break;
                            }
                            Skip(prot, field.Type);
                            prot.ReadFieldEnd();
                        }
                        prot.ReadStructEnd();
                        break;
                    case TType.Map:
                        TMap map = prot.ReadMapBegin();
                        for (int i = 0; i < map.Count; i++)
                        {
                            Skip(prot, map.KeyType);
                            Skip(prot, map.ValueType);
                        }
                        prot.ReadMapEnd();
                        break;
                    case TType.Set:
                        TSet set = prot.ReadSetBegin();
                        for (int i = 0; i < set.Count; i++)
                        {
                            Skip(prot, set.ElementType);
                        }
                        prot.ReadSetEnd();
                        break;
                    case TType.List:
                        TList list = prot.ReadListBegin();
                        for (int i = 0; i < list.Count; i++)
                        {
                            Skip(prot, list.ElementType);
                        }
                        prot.ReadListEnd();
                        break;
                    default:
                        throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown type " + type);
                }
            }
            finally
            {
                prot.DecrementRecursionDepth();
            }
        }
    }
}

namespace Thrift
{
    public class TException : System.Exception
    {
        public TException(string message)
            : base(message)
        {
        }
    }
}
