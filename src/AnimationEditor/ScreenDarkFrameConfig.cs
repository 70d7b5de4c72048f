/*
 * Stores an alpha curve, a duration and a bool, and moves them to and from a Thrift protocol.
 * Setters mark __isset flags. Read fills properties by field ID, replacing the curve with a list
 * built through CurveKey.Read. Write and ToString emit only flagged fields, and the curve must
 * also be non-null. Unlike the other config types, the field IDs here run 1, 2, 3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace AnimationEditor
{
    [Serializable]
    public class ScreenDarkFrameConfig : global::Thrift.Protocol.TAbstractBase, TBase
    {
        private List<CurveKey> _alphaCurve;
        private double _durTime;
        private bool _white;
        [Serializable]
        public struct Isset {
            public bool alphaCurve;
            public bool durTime;
            public bool white;
        }

        /// <summary>
        /// Shared by Read, Write and ToString. Setters turn a flag on; nothing here turns one off,
        /// so presence survives later reads that omit the field.
        /// </summary>
        public Isset __isset;
        public List<CurveKey> AlphaCurve
        {
            get
            {
                return _alphaCurve;
            }
            set
            {
                // Assigning null still sets the flag, but Write then skips the curve because of
                // its null check.
                __isset.alphaCurve = true;
                this._alphaCurve = value;
            }
        }

        public double DurTime
        {
            get
            {
                return _durTime;
            }
            set
            {
                __isset.durTime = true;
                this._durTime = value;
            }
        }

        public bool White
        {
            get
            {
                return _white;
            }
            set
            {
                __isset.white = true;
                this._white = value;
            }
        }
        
        public void Read (global::Thrift.Protocol.TProtocol iprot)
        {
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop) { 
                        break;
                    }
                    // IDs 1, 2 and 3 must match Write's. Changing one makes stored values be
                    // skipped as unknown on the next read.
                    switch (field.ID)
                    {
                        case 1:
                            // The curve is accepted only as a List; any other type on ID 1 is
                            // skipped.
                            if (field.Type == TType.List) {
                                {
                                    // Replaces any earlier curve instead of appending to it.
                                    AlphaCurve = new List<CurveKey>();
                                    TList _list0 = iprot.ReadListBegin();
                                    // Reads as many keys as the header states. With a count of
                                    // zero the curve becomes empty but flagged.
                                    for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                                    {
                                        CurveKey _elem2 = new CurveKey();
                                        // The nested Read adds one level to the protocol's
                                        // recursion depth.
                                        _elem2.Read(iprot);
                                        AlphaCurve.Add(_elem2);
                                    }
                                    iprot.ReadListEnd();
                                }
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // DurTime needs Double on ID 2. For example, an I32 on ID 2 is skipped and
                        // DurTime keeps its previous value.
                        case 2:
                            if (field.Type == TType.Double) {
                                DurTime = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == TType.Bool) {
                                White = iprot.ReadBool();
                            } else { 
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
                // Runs even when a nested read throws, so the depth count stays balanced for the
                // caller.
                iprot.DecrementRecursionDepth();
            }
        }
        
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("ScreenDarkFrameConfig");
                oprot.WriteStructBegin(struc);
                TField field = new TField();
                // Both conditions are required; a flagged null curve is omitted.
                if (AlphaCurve != null && __isset.alphaCurve) {
                    field.Name = "alphaCurve";
                    field.Type = TType.List;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    {
                        // The header's count is taken before the loop, so the list must not change
                        // while it is being written.
                        oprot.WriteListBegin(new TList(TType.Struct, AlphaCurve.Count));
                        foreach (CurveKey _iter3 in AlphaCurve)
                        {
                            _iter3.Write(oprot);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                // A value type, so only the flag decides. A flagged zero duration is written as 0.
                if (__isset.durTime) {
                    field.Name = "durTime";
                    field.Type = TType.Double;
                    field.ID = 2;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(DurTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.white) {
                    field.Name = "white";
                    field.Type = TType.Bool;
                    field.ID = 3;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(White);
                    oprot.WriteFieldEnd();
                }
                // Always written, ending the struct for the reader even when nothing else was
                // emitted.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Prints flagged fields in ID order. For example, with only DurTime set to 2 and White set
        /// to true, the result is ScreenDarkFrameConfig(DurTime: 2, White: True).
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("ScreenDarkFrameConfig(");
            bool __first = true;
            if (AlphaCurve != null && __isset.alphaCurve) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("AlphaCurve: ");
                // Shows List's type name, not the keys.
                __sb.Append(AlphaCurve);
            }
            if (__isset.durTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DurTime: ");
                __sb.Append(DurTime);
            }
            if (__isset.white) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("White: ");
                __sb.Append(White);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
