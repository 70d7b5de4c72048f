/*
 * Holds three optional particle-loop settings and moves them to and from a Thrift protocol. Each
 * property setter records in the shared __isset struct that its value was assigned. Write and
 * ToString check those flags, so only assigned fields are emitted. Read walks the incoming fields
 * by numeric ID, fills matching properties through their setters, and skips anything it does not
 * recognise. Reading back what Write produced restores the same values and the same set flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace AnimationEditor
{
    [Serializable]
    public class PlayParticle_Loop : global::Thrift.Protocol.TAbstractBase, TBase
    {
        private double _perEffPlayTime;
        private double _range;
        private int _perSecondExec;
        /// <summary>
        /// One flag per field. A flag turns true when the matching setter runs, even if the value
        /// equals the default, and nothing here sets it back to false.
        /// </summary>
        [Serializable]
        public struct Isset {
            public bool perEffPlayTime;
            public bool range;
            public bool perSecondExec;
        }

        /// <summary>
        /// A fresh instance has every flag false, so calling Write on it produces a struct holding
        /// only the Stop marker.
        /// </summary>
        public Isset __isset;
        public double PerEffPlayTime
        {
            get
            {
                return _perEffPlayTime;
            }
            set
            {
                __isset.perEffPlayTime = true;
                this._perEffPlayTime = value;
            }
        }

        public double Range
        {
            get
            {
                return _range;
            }
            set
            {
                __isset.range = true;
                this._range = value;
            }
        }

        public int PerSecondExec
        {
            get
            {
                return _perSecondExec;
            }
            set
            {
                __isset.perSecondExec = true;
                this._perSecondExec = value;
            }
        }
        
        public void Read (global::Thrift.Protocol.TProtocol iprot)
        {
            // Counts nesting on the protocol, which the Thrift library uses to reject input nested
            // too deeply. The finally block undoes the count even when reading throws.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    // The Stop marker ends the field list; without this break the loop would read
                    // past the struct.
                    if (field.Type == TType.Stop) { 
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            // Both type and ID must match. A field 1 that arrives with any other
                            // type is skipped, leaving PerEffPlayTime and its flag unchanged.
                            if (field.Type == TType.Double) {
                                PerEffPlayTime = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // IDs here are 1, 10 and 20, not consecutive. They must stay equal to the
                        // ones Write uses, or stored values are dropped or land in the wrong
                        // property.
                        case 10:
                            if (field.Type == TType.Double) {
                                Range = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            if (field.Type == TType.I32) {
                                PerSecondExec = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Skip consumes the whole value of an unknown ID, so input carrying extra
                        // fields still reads and the next ReadFieldBegin starts at a field
                        // boundary.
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
        
        /// <summary>
        /// Writes flagged fields in ID order, then the Stop marker that Read's loop depends on.
        /// </summary>
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("PlayParticle_Loop");
                oprot.WriteStructBegin(struc);
                // One TField is reused; each block overwrites Name, Type and ID before
                // WriteFieldBegin.
                TField field = new TField();
                if (__isset.perEffPlayTime) {
                    field.Name = "perEffPlayTime";
                    field.Type = TType.Double;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(PerEffPlayTime);
                    oprot.WriteFieldEnd();
                }
                if (__isset.range) {
                    field.Name = "range";
                    field.Type = TType.Double;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(Range);
                    oprot.WriteFieldEnd();
                }
                if (__isset.perSecondExec) {
                    field.Name = "perSecondExec";
                    field.Type = TType.I32;
                    field.ID = 20;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(PerSecondExec);
                    oprot.WriteFieldEnd();
                }
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Prints only flagged fields. For example, with Range unset, PerEffPlayTime set to 2 and
        /// PerSecondExec set to 3, the result is PlayParticle_Loop(PerEffPlayTime: 2,
        /// PerSecondExec: 3).
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("PlayParticle_Loop(");
            // __first suppresses the separator before whichever field prints first.
            bool __first = true;
            if (__isset.perEffPlayTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PerEffPlayTime: ");
                __sb.Append(PerEffPlayTime);
            }
            if (__isset.range) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Range: ");
                __sb.Append(Range);
            }
            if (__isset.perSecondExec) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("PerSecondExec: ");
                __sb.Append(PerSecondExec);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
