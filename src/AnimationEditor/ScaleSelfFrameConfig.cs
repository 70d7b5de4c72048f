/*
 * Wraps one optional list of CurveKey entries and moves it to and from a Thrift protocol. Read
 * rebuilds the list element by element through CurveKey.Read. Write emits it as a Thrift list of
 * structs through CurveKey.Write, and only when the list was assigned and is non-null.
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
    public class ScaleSelfFrameConfig : global::Thrift.Protocol.TAbstractBase, TBase
    {
        private List<CurveKey> _curveKeysList;
        [Serializable]
        public struct Isset {
            public bool curveKeysList;
        }

        public Isset __isset;
        public List<CurveKey> CurveKeysList
        {
            get
            {
                return _curveKeysList;
            }
            set
            {
                // Only assigning the list sets the flag; changing its contents through the getter
                // does not.
                __isset.curveKeysList = true;
                this._curveKeysList = value;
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
                    switch (field.ID)
                    {
                        case 1:
                            // Only a List on ID 1 is accepted. Any other type there is skipped,
                            // leaving the previous list and flag untouched.
                            if (field.Type == TType.List) {
                                {
                                    // A new list replaces the old one, so reading twice does not
                                    // append to earlier keys.
                                    CurveKeysList = new List<CurveKey>();
                                    TList _list7 = iprot.ReadListBegin();
                                    // Reads exactly the count from the header. Each CurveKey
                                    // consumes its own struct, including its Stop marker.
                                    for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                                    {
                                        CurveKey _elem9 = new CurveKey();
                                        _elem9.Read(iprot);
                                        CurveKeysList.Add(_elem9);
                                    }
                                    iprot.ReadListEnd();
                                }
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
                iprot.DecrementRecursionDepth();
            }
        }
        
        public void Write(global::Thrift.Protocol.TProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("ScaleSelfFrameConfig");
                oprot.WriteStructBegin(struc);
                TField field = new TField();
                // Null or unflagged lists are left out entirely, giving a struct with only the
                // Stop marker.
                if (CurveKeysList != null && __isset.curveKeysList) {
                    field.Name = "curveKeysList";
                    field.Type = TType.List;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    {
                        // The declared count must equal the number of keys written below, or the
                        // reader falls out of step.
                        oprot.WriteListBegin(new TList(TType.Struct, CurveKeysList.Count));
                        foreach (CurveKey _iter10 in CurveKeysList)
                        {
                            _iter10.Write(oprot);
                        }
                        oprot.WriteListEnd();
                    }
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

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("ScaleSelfFrameConfig(");
            bool __first = true;
            // Printing the list shows List's type name rather than the individual keys.
            if (CurveKeysList != null && __isset.curveKeysList) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CurveKeysList: ");
                __sb.Append(CurveKeysList);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
