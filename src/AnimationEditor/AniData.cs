/*
 * Holds an animation's name and duration and moves them to and from a Thrift protocol stream. The
 * property setters raise the matching `__isset` flags, and `Write` and `ToString` consult those
 * flags to decide which fields appear. `Read` assigns through the same properties, so any field it
 * decodes is also flagged for later writing. Field ID 1 carries the name as a string and ID 2 the
 * duration as a double.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace AnimationEditor
{
    /// <summary>
    /// 动画类
    /// </summary>
    [Serializable]
    public class AniData : TAbstractBase, TBase
    {
        private string _aniName;
        private double _durtime;

        /// <summary>
        /// Only the property setters shown here set these flags true; a field never assigned stays
        /// unflagged and is left out of `Write` and `ToString`.
        /// </summary>
        public Isset __isset;
        [Serializable]
        public struct Isset
        {
            public bool aniName;
            public bool durtime;
        }
        /// <summary>
        /// 动画名字
        /// </summary>
        public string AniName
        {
            get
            {
                return _aniName;
            }
            set
            {
                // The flag is raised even when the value is null; `Write` still skips a null name
                // because it checks for null as well.
                __isset.aniName = true;
                this._aniName = value;
            }
        }

        /// <summary>
        /// 动画时长
        /// </summary>
        public double Durtime
        {
            get
            {
                return _durtime;
            }
            set
            {
                __isset.durtime = true;
                this._durtime = value;
            }
        }

        /// <summary>
        /// Loops over fields until the Stop marker. A field with an unknown ID, or with a known ID
        /// but the wrong wire type, is skipped rather than failing. Fields missing from the stream
        /// leave their value and flag as they were.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            // The increment is paired with the decrement in `finally`, so the protocol's depth
            // counter stays balanced even if reading throws.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.String)
                            {
                                // Assigning through the property rather than the backing field is
                                // what marks the name as set.
                                AniName = iprot.ReadString();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.Double)
                            {
                                Durtime = iprot.ReadDouble();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        default:
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            finally
            {
                iprot.DecrementRecursionDepth();
            }
        }

        public void Write(TProtocol oprot)
        {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("AniData");
                oprot.WriteStructBegin(struc);
                TField field = new TField();
                // Both checks matter: a name explicitly set to null has its flag true but is not
                // written.
                if (AniName != null && __isset.aniName)
                {
                    field.Name = "aniName";
                    field.Type = TType.String;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(AniName);
                    oprot.WriteFieldEnd();
                }
                // An explicitly assigned duration of 0 is still written, while one that was never
                // assigned is omitted.
                if (__isset.durtime)
                {
                    field.Name = "durtime";
                    field.Type = TType.Double;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(Durtime);
                    oprot.WriteFieldEnd();
                }
                // The Stop marker is what ends the field loop in `Read` on the other side.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Uses the same conditions as `Write`. For example, name "run" and duration 1.5 give
        /// "AniData(AniName: run, Durtime: 1.5)", and nothing set gives "AniData()". The number is
        /// formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder("AniData(");
            bool __first = true;
            if (AniName != null && __isset.aniName)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("AniName: ");
                __sb.Append(AniName);
            }
            if (__isset.durtime)
            {
                if (!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Durtime: ");
                __sb.Append(Durtime);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
