/*
 * Holds one attack-point frame's settings as a Thrift struct of 22 optional fields and converts it
 * to and from a Thrift protocol stream. Every property setter raises the matching flag in __isset,
 * and those flags decide what leaves the object: Write and ToString emit only flagged fields, and
 * also skip reference-typed ones that are null. Read walks the incoming fields until the stop
 * marker and assigns each known ID through its property, so every value it reads is flagged and
 * will be written back out. Read and Write must keep the same ID and wire type for each field, or
 * data written by one side is skipped by the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Thrift.Protocol;
using Thrift;

namespace AnimationEditor
{
    /// <summary>
    /// Both this class and the nested Isset carry the Serializable attribute, so the stored values
    /// and their presence flags are marked together.
    /// </summary>
    [Serializable]
    public class AttackPointFrameConfig : TAbstractBase, TBase
    {

        /// <summary>
        /// Backing fields hold only the values. Whether a value counts as present is tracked
        /// separately in __isset, so a default such as false or 0 is not by itself treated as
        /// absent.
        /// </summary>
        private bool _repel;
        private bool _moveCurveStyle;
        /// <summary>
        /// The two curve key lists are stored by reference. Read replaces them with freshly built
        /// lists rather than appending to lists already held here.
        /// </summary>
        private List<CurveKey> _curveVertical;
        private List<CurveKey> _curveHorizon;
        /// <summary>
        /// Doubles are carried on the wire as Thrift Double values. Elsewhere in the program they
        /// are converted to float, so precision beyond float is lost at that point.
        /// </summary>
        private double _distance;
        private double _time;
        private string _damageEffectPath;
        private string _damageEffectName;
        private string _damageBoneName;
        /// <summary>
        /// Read assigns a newly built vector to these fields before filling it. An instance
        /// obtained earlier through the getter is therefore not updated by a later Read.
        /// </summary>
        private Common.Auto.ThriftVector3 _damagePos;
        private Common.Auto.ThriftVector3 _damageScale;
        private Common.Auto.ThriftVector3 _damageRot;
        private double _damageDurtime;
        private string _damageSound;
        private double _damageShakeTime;
        private Common.Auto.ThriftVector3 _damageShakeRange;
        private bool _effectFront;
        /// <summary>
        /// The two integers are sent as Thrift I32 values. Their meaning is not interpreted
        /// anywhere in this class.
        /// </summary>
        private int _funcGroupIndex;
        private int _seekType;
        private double _seekAgu1;
        private double _seekAgu2;
        private string _bulletBoneName;

        /// <summary>
        /// Holds one flag per field. Each flag is raised only by the matching property setter, and
        /// Write and ToString treat a field as present only when its flag is true. Nothing in this
        /// class lowers a flag, so a flag stays set unless it is cleared directly through __isset.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool repel;
            public bool moveCurveStyle;
            public bool curveVertical;
            public bool curveHorizon;
            public bool distance;
            public bool time;
            public bool damageEffectPath;
            public bool damageEffectName;
            public bool damageBoneName;
            public bool damagePos;
            public bool damageScale;
            public bool damageRot;
            public bool damageDurtime;
            public bool damageSound;
            public bool damageShakeTime;
            public bool damageShakeRange;
            public bool effectFront;
            public bool funcGroupIndex;
            public bool seekType;
            public bool seekAgu1;
            public bool seekAgu2;
            public bool bulletBoneName;
        }

        /// <summary>
        /// This field is public, so callers can inspect or clear flags directly. Clearing a flag
        /// keeps the stored value but drops that field from Write and ToString until its property
        /// is assigned again.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Leaves every flag false. A fresh instance therefore writes only the stop marker, and
        /// ToString gives "AttackPointFrameConfig()", until properties are assigned.
        /// </summary>
        public AttackPointFrameConfig() {
        }

        /// <summary>
        /// Assigning false still raises the flag. An explicit false is written, while a Repel that
        /// was never assigned is left out of the output entirely.
        /// </summary>
        public bool Repel {
            get {
                return _repel;
            }
            set {
                __isset.repel = true;
                this._repel = value;
            }
        }

        /// <summary>
        /// Like Repel, this is a bool whose explicit false value is emitted once it has been
        /// assigned.
        /// </summary>
        public bool MoveCurveStyle {
            get {
                return _moveCurveStyle;
            }
            set {
                __isset.moveCurveStyle = true;
                this._moveCurveStyle = value;
            }
        }

        /// <summary>
        /// The setter stores the given list itself, so later edits to that list show up in this
        /// object. Assigning null raises the flag, but Write and ToString also require a non-null
        /// list, so a flagged null list is still omitted.
        /// </summary>
        public List<CurveKey> CurveVertical {
            get {
                return _curveVertical;
            }
            set {
                __isset.curveVertical = true;
                this._curveVertical = value;
            }
        }

        /// <summary>
        /// Follows the same rules as CurveVertical: the list is shared by reference, and a null
        /// value is omitted even when flagged.
        /// </summary>
        public List<CurveKey> CurveHorizon {
            get {
                return _curveHorizon;
            }
            set {
                __isset.curveHorizon = true;
                this._curveHorizon = value;
            }
        }

        /// <summary>
        /// A value-typed field, so only the flag governs output. An assigned 0.0 is written, while
        /// a Distance that was never assigned is not.
        /// </summary>
        public double Distance {
            get {
                return _distance;
            }
            set {
                __isset.distance = true;
                this._distance = value;
            }
        }

        /// <summary>
        /// Follows the same flag-only rule as Distance. An assigned 0.0 is sent.
        /// </summary>
        public double Time {
            get {
                return _time;
            }
            set {
                __isset.time = true;
                this._time = value;
            }
        }

        /// <summary>
        /// Strings follow the same rule as the lists: a null assignment raises the flag, but the
        /// field is still skipped on output. An empty string is not null, so it is written.
        /// </summary>
        public string DamageEffectPath {
            get {
                return _damageEffectPath;
            }
            set {
                __isset.damageEffectPath = true;
                this._damageEffectPath = value;
            }
        }

        /// <summary>
        /// Same null-versus-flag behaviour as DamageEffectPath.
        /// </summary>
        public string DamageEffectName {
            get {
                return _damageEffectName;
            }
            set {
                __isset.damageEffectName = true;
                this._damageEffectName = value;
            }
        }

        /// <summary>
        /// Same null-versus-flag behaviour as DamageEffectPath.
        /// </summary>
        public string DamageBoneName {
            get {
                return _damageBoneName;
            }
            set {
                __isset.damageBoneName = true;
                this._damageBoneName = value;
            }
        }

        /// <summary>
        /// The setter keeps the given vector reference. Read replaces it with a new instance rather
        /// than updating the old one.
        /// </summary>
        public Common.Auto.ThriftVector3 DamagePos {
            get {
                return _damagePos;
            }
            set {
                __isset.damagePos = true;
                this._damagePos = value;
            }
        }

        /// <summary>
        /// Same behaviour as DamagePos: the reference is stored, and a null value is omitted even
        /// when flagged.
        /// </summary>
        public Common.Auto.ThriftVector3 DamageScale {
            get {
                return _damageScale;
            }
            set {
                __isset.damageScale = true;
                this._damageScale = value;
            }
        }

        /// <summary>
        /// Same behaviour as DamagePos: the reference is stored, and a null value is omitted even
        /// when flagged.
        /// </summary>
        public Common.Auto.ThriftVector3 DamageRot {
            get {
                return _damageRot;
            }
            set {
                __isset.damageRot = true;
                this._damageRot = value;
            }
        }

        /// <summary>
        /// A flag-only double, like Distance.
        /// </summary>
        public double DamageDurtime {
            get {
                return _damageDurtime;
            }
            set {
                __isset.damageDurtime = true;
                this._damageDurtime = value;
            }
        }

        /// <summary>
        /// Same null-versus-flag behaviour as DamageEffectPath.
        /// </summary>
        public string DamageSound {
            get {
                return _damageSound;
            }
            set {
                __isset.damageSound = true;
                this._damageSound = value;
            }
        }

        /// <summary>
        /// A flag-only double, like Distance.
        /// </summary>
        public double DamageShakeTime {
            get {
                return _damageShakeTime;
            }
            set {
                __isset.damageShakeTime = true;
                this._damageShakeTime = value;
            }
        }

        /// <summary>
        /// Same behaviour as DamagePos: the reference is stored, and a null value is omitted even
        /// when flagged.
        /// </summary>
        public Common.Auto.ThriftVector3 DamageShakeRange {
            get {
                return _damageShakeRange;
            }
            set {
                __isset.damageShakeRange = true;
                this._damageShakeRange = value;
            }
        }

        /// <summary>
        /// A bool that is emitted whenever it has been assigned, including an explicit false.
        /// </summary>
        public bool EffectFront {
            get {
                return _effectFront;
            }
            set {
                __isset.effectFront = true;
                this._effectFront = value;
            }
        }

        /// <summary>
        /// An int that is emitted whenever it has been assigned, including 0.
        /// </summary>
        public int FuncGroupIndex {
            get {
                return _funcGroupIndex;
            }
            set {
                __isset.funcGroupIndex = true;
                this._funcGroupIndex = value;
            }
        }

        /// <summary>
        /// An int that is emitted whenever it has been assigned, including 0.
        /// </summary>
        public int SeekType {
            get {
                return _seekType;
            }
            set {
                __isset.seekType = true;
                this._seekType = value;
            }
        }

        /// <summary>
        /// A flag-only double, like Distance.
        /// </summary>
        public double SeekAgu1 {
            get {
                return _seekAgu1;
            }
            set {
                __isset.seekAgu1 = true;
                this._seekAgu1 = value;
            }
        }

        /// <summary>
        /// A flag-only double, like Distance.
        /// </summary>
        public double SeekAgu2 {
            get {
                return _seekAgu2;
            }
            set {
                __isset.seekAgu2 = true;
                this._seekAgu2 = value;
            }
        }

        /// <summary>
        /// Same null-versus-flag behaviour as DamageEffectPath.
        /// </summary>
        public string BulletBoneName {
            get {
                return _bulletBoneName;
            }
            set {
                __isset.bulletBoneName = true;
                this._bulletBoneName = value;
            }
        }

        /// <summary>
        /// Fills this object from the protocol field by field until the stop marker. Nothing is
        /// reset first, so any field absent from the input keeps the value and flag it already had.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            // Paired with the decrement in the finally block, so the protocol's nesting count
            // stays balanced even when a read throws. Nested CurveKey and ThriftVector3 reads
            // raise the count further while they run.
            iprot.IncrementRecursionDepth();
            try
            {
                TField field;
                iprot.ReadStructBegin();
                // Thrift fields may arrive in any order, so the loop dispatches on each field's ID
                // instead of reading a fixed sequence. It ends only at the Stop type that Write
                // emits last.
                while (true)
                {
                    field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop) { 
                        break;
                    }
                    // The IDs are sparse (1, 10, 12, 13, 20, 30, 80 and onward) and must match the
                    // IDs in Write exactly. A known ID arriving with an unexpected wire type is
                    // skipped, and that property is left untouched.
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.Bool) {
                                Repel = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 10:
                            if (field.Type == TType.Bool) {
                                MoveCurveStyle = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 12:
                            if (field.Type == TType.List) {
                                {
                                    // Assigning through the property replaces any earlier list and
                                    // raises the flag before any elements are added. A list header
                                    // with count 0 therefore still leaves an empty, flagged list.
                                    CurveVertical = new List<CurveKey>();
                                    TList _list12 = iprot.ReadListBegin();
                                    // The loop runs for the element count given in the list
                                    // header. Each element is a nested struct read in order by
                                    // CurveKey.Read, so a header count of 3 yields three Add
                                    // calls.
                                    for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                                    {
                                        CurveKey _elem14 = new CurveKey();
                                        _elem14 = new CurveKey();
                                        _elem14.Read(iprot);
                                        CurveVertical.Add(_elem14);
                                    }
                                    // This call must come after the last element, so that the
                                    // protocol closes the list before the next field header is
                                    // read.
                                    iprot.ReadListEnd();
                                }
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 13:
                            if (field.Type == TType.List) {
                                {
                                    // Mirrors CurveVertical under ID 13: a fresh list replaces any
                                    // old one, and the header count drives the loop.
                                    CurveHorizon = new List<CurveKey>();
                                    TList _list15 = iprot.ReadListBegin();
                                    for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                                    {
                                        CurveKey _elem17 = new CurveKey();
                                        _elem17 = new CurveKey();
                                        _elem17.Read(iprot);
                                        CurveHorizon.Add(_elem17);
                                    }
                                    iprot.ReadListEnd();
                                }
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 20:
                            if (field.Type == TType.Double) {
                                // Assigned through the property, so the distance flag is raised as
                                // a side effect of reading.
                                Distance = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 30:
                            if (field.Type == TType.Double) {
                                Time = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 80:
                            if (field.Type == TType.String) {
                                DamageEffectPath = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 90:
                            if (field.Type == TType.String) {
                                DamageEffectName = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 100:
                            if (field.Type == TType.String) {
                                DamageBoneName = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 110:
                            if (field.Type == TType.Struct) {
                                // The new instance is assigned first, which raises the damagePos
                                // flag. It is then filled by calling Read on it through the
                                // property getter.
                                DamagePos = new Common.Auto.ThriftVector3();
                                DamagePos.Read(iprot);
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 120:
                            if (field.Type == TType.Struct) {
                                // Follows the same construct-then-read order as DamagePos, under
                                // ID 120.
                                DamageScale = new Common.Auto.ThriftVector3();
                                DamageScale.Read(iprot);
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 130:
                            if (field.Type == TType.Struct) {
                                // Follows the same construct-then-read order as DamagePos, under
                                // ID 130.
                                DamageRot = new Common.Auto.ThriftVector3();
                                DamageRot.Read(iprot);
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 140:
                            if (field.Type == TType.Double) {
                                DamageDurtime = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 141:
                            if (field.Type == TType.String) {
                                DamageSound = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 150:
                            if (field.Type == TType.Double) {
                                DamageShakeTime = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 160:
                            if (field.Type == TType.Struct) {
                                // Follows the same construct-then-read order as DamagePos, under
                                // ID 160.
                                DamageShakeRange = new Common.Auto.ThriftVector3();
                                DamageShakeRange.Read(iprot);
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 170:
                            if (field.Type == TType.Bool) {
                                EffectFront = iprot.ReadBool();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 180:
                            // Only an I32 wire type is accepted. A value sent under any other
                            // integer width is skipped rather than converted.
                            if (field.Type == TType.I32) {
                                FuncGroupIndex = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 190:
                            if (field.Type == TType.I32) {
                                SeekType = iprot.ReadI32();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 200:
                            if (field.Type == TType.Double) {
                                SeekAgu1 = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 210:
                            if (field.Type == TType.Double) {
                                SeekAgu2 = iprot.ReadDouble();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 220:
                            if (field.Type == TType.String) {
                                BulletBoneName = iprot.ReadString();
                            } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        // Unknown IDs are skipped whole, including any nested contents. Input
                        // carrying fields this class does not define therefore still reads without
                        // error.
                        default: 
                            TProtocolUtil.Skip(iprot, field.Type);
                            break;
                    }
                    // Closes each field before the next ReadFieldBegin. It is needed after both a
                    // successful read and a skip.
                    iprot.ReadFieldEnd();
                }
                iprot.ReadStructEnd();
            }
            finally
            {
                // Runs on success and on exceptions alike, undoing the increment made at the start
                // of Read.
                iprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Emits the flagged fields in ascending ID order, then writes the stop marker that ends
        /// the loop in Read. Values are read back through the properties, not the backing fields.
        /// </summary>
        public void Write(TProtocol oprot) {
            // Mirrors the depth bookkeeping in Read, so nested vector and curve-key writes are
            // counted inside this struct.
            oprot.IncrementRecursionDepth();
            try
            {
                TStruct struc = new TStruct("AttackPointFrameConfig");
                oprot.WriteStructBegin(struc);
                // A single TField object is reused for every field. Its Name, Type and ID are
                // overwritten before each WriteFieldBegin.
                TField field = new TField();
                // Value-typed fields need only their flag. An assigned false or 0 is written like
                // any other value.
                if (__isset.repel) {
                    field.Name = "repel";
                    field.Type = TType.Bool;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(Repel);
                    oprot.WriteFieldEnd();
                }
                if (__isset.moveCurveStyle) {
                    field.Name = "moveCurveStyle";
                    field.Type = TType.Bool;
                    field.ID = 10;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(MoveCurveStyle);
                    oprot.WriteFieldEnd();
                }
                // Both conditions are needed here. The flag marks the field as set, and the null
                // check keeps a flagged but null list from being dereferenced.
                if (CurveVertical != null && __isset.curveVertical) {
                    field.Name = "curveVertical";
                    field.Type = TType.List;
                    field.ID = 12;
                    oprot.WriteFieldBegin(field);
                    {
                        // The list header records the element type as Struct along with the
                        // current count. For example, four keys give a header of 4 followed by
                        // four CurveKey.Write calls.
                        oprot.WriteListBegin(new TList(TType.Struct, CurveVertical.Count));
                        foreach (CurveKey _iter18 in CurveVertical)
                        {
                            _iter18.Write(oprot);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                if (CurveHorizon != null && __isset.curveHorizon) {
                    field.Name = "curveHorizon";
                    field.Type = TType.List;
                    field.ID = 13;
                    oprot.WriteFieldBegin(field);
                    {
                        // Same header-then-elements layout as CurveVertical, written under ID 13.
                        oprot.WriteListBegin(new TList(TType.Struct, CurveHorizon.Count));
                        foreach (CurveKey _iter19 in CurveHorizon)
                        {
                            _iter19.Write(oprot);
                        }
                        oprot.WriteListEnd();
                    }
                    oprot.WriteFieldEnd();
                }
                if (__isset.distance) {
                    field.Name = "distance";
                    field.Type = TType.Double;
                    field.ID = 20;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(Distance);
                    oprot.WriteFieldEnd();
                }
                if (__isset.time) {
                    field.Name = "time";
                    field.Type = TType.Double;
                    field.ID = 30;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(Time);
                    oprot.WriteFieldEnd();
                }
                // Strings are written only when they are both flagged and non-null. An empty
                // string is written as-is.
                if (DamageEffectPath != null && __isset.damageEffectPath) {
                    field.Name = "damageEffectPath";
                    field.Type = TType.String;
                    field.ID = 80;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(DamageEffectPath);
                    oprot.WriteFieldEnd();
                }
                if (DamageEffectName != null && __isset.damageEffectName) {
                    field.Name = "damageEffectName";
                    field.Type = TType.String;
                    field.ID = 90;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(DamageEffectName);
                    oprot.WriteFieldEnd();
                }
                if (DamageBoneName != null && __isset.damageBoneName) {
                    field.Name = "damageBoneName";
                    field.Type = TType.String;
                    field.ID = 100;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(DamageBoneName);
                    oprot.WriteFieldEnd();
                }
                // The vector writes its own nested struct between this field's begin and end
                // markers.
                if (DamagePos != null && __isset.damagePos) {
                    field.Name = "damagePos";
                    field.Type = TType.Struct;
                    field.ID = 110;
                    oprot.WriteFieldBegin(field);
                    DamagePos.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                if (DamageScale != null && __isset.damageScale) {
                    field.Name = "damageScale";
                    field.Type = TType.Struct;
                    field.ID = 120;
                    oprot.WriteFieldBegin(field);
                    DamageScale.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                if (DamageRot != null && __isset.damageRot) {
                    field.Name = "damageRot";
                    field.Type = TType.Struct;
                    field.ID = 130;
                    oprot.WriteFieldBegin(field);
                    DamageRot.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                if (__isset.damageDurtime) {
                    field.Name = "damageDurtime";
                    field.Type = TType.Double;
                    field.ID = 140;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(DamageDurtime);
                    oprot.WriteFieldEnd();
                }
                if (DamageSound != null && __isset.damageSound) {
                    field.Name = "damageSound";
                    field.Type = TType.String;
                    field.ID = 141;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(DamageSound);
                    oprot.WriteFieldEnd();
                }
                if (__isset.damageShakeTime) {
                    field.Name = "damageShakeTime";
                    field.Type = TType.Double;
                    field.ID = 150;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(DamageShakeTime);
                    oprot.WriteFieldEnd();
                }
                if (DamageShakeRange != null && __isset.damageShakeRange) {
                    field.Name = "damageShakeRange";
                    field.Type = TType.Struct;
                    field.ID = 160;
                    oprot.WriteFieldBegin(field);
                    DamageShakeRange.Write(oprot);
                    oprot.WriteFieldEnd();
                }
                if (__isset.effectFront) {
                    field.Name = "effectFront";
                    field.Type = TType.Bool;
                    field.ID = 170;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(EffectFront);
                    oprot.WriteFieldEnd();
                }
                if (__isset.funcGroupIndex) {
                    field.Name = "funcGroupIndex";
                    field.Type = TType.I32;
                    field.ID = 180;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(FuncGroupIndex);
                    oprot.WriteFieldEnd();
                }
                if (__isset.seekType) {
                    field.Name = "seekType";
                    field.Type = TType.I32;
                    field.ID = 190;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteI32(SeekType);
                    oprot.WriteFieldEnd();
                }
                if (__isset.seekAgu1) {
                    field.Name = "seekAgu1";
                    field.Type = TType.Double;
                    field.ID = 200;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(SeekAgu1);
                    oprot.WriteFieldEnd();
                }
                if (__isset.seekAgu2) {
                    field.Name = "seekAgu2";
                    field.Type = TType.Double;
                    field.ID = 210;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteDouble(SeekAgu2);
                    oprot.WriteFieldEnd();
                }
                if (BulletBoneName != null && __isset.bulletBoneName) {
                    field.Name = "bulletBoneName";
                    field.Type = TType.String;
                    field.ID = 220;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteString(BulletBoneName);
                    oprot.WriteFieldEnd();
                }
                // Terminates the field list. Read stops its loop only when it meets this marker.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                // Balances the increment made at the start of Write, even when a write throws.
                oprot.DecrementRecursionDepth();
            }
        }

        /// <summary>
        /// Builds a debug string from the same fields, under the same conditions, that Write uses,
        /// separating the fields that are present with commas. For example,
        /// "AttackPointFrameConfig(Repel: True, FuncGroupIndex: 3)".
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("AttackPointFrameConfig(");
            // __first suppresses the separator before the first field that is emitted, and only
            // before that one.
            bool __first = true;
            if (__isset.repel) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Repel: ");
                __sb.Append(Repel);
            }
            if (__isset.moveCurveStyle) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("MoveCurveStyle: ");
                __sb.Append(MoveCurveStyle);
            }
            if (CurveVertical != null && __isset.curveVertical) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CurveVertical: ");
                // The list is appended through its own ToString, which shows the list's type name
                // rather than its keys.
                __sb.Append(CurveVertical);
            }
            if (CurveHorizon != null && __isset.curveHorizon) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CurveHorizon: ");
                __sb.Append(CurveHorizon);
            }
            if (__isset.distance) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Distance: ");
                __sb.Append(Distance);
            }
            if (__isset.time) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Time: ");
                __sb.Append(Time);
            }
            if (DamageEffectPath != null && __isset.damageEffectPath) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageEffectPath: ");
                __sb.Append(DamageEffectPath);
            }
            if (DamageEffectName != null && __isset.damageEffectName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageEffectName: ");
                __sb.Append(DamageEffectName);
            }
            if (DamageBoneName != null && __isset.damageBoneName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageBoneName: ");
                __sb.Append(DamageBoneName);
            }
            if (DamagePos != null && __isset.damagePos) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamagePos: ");
                // Nested vectors are rendered through their own ToString.
                __sb.Append(DamagePos== null ? "<null>" : DamagePos.ToString());
            }
            if (DamageScale != null && __isset.damageScale) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageScale: ");
                __sb.Append(DamageScale== null ? "<null>" : DamageScale.ToString());
            }
            if (DamageRot != null && __isset.damageRot) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageRot: ");
                __sb.Append(DamageRot== null ? "<null>" : DamageRot.ToString());
            }
            if (__isset.damageDurtime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageDurtime: ");
                __sb.Append(DamageDurtime);
            }
            if (DamageSound != null && __isset.damageSound) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageSound: ");
                __sb.Append(DamageSound);
            }
            if (__isset.damageShakeTime) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageShakeTime: ");
                __sb.Append(DamageShakeTime);
            }
            if (DamageShakeRange != null && __isset.damageShakeRange) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DamageShakeRange: ");
                __sb.Append(DamageShakeRange== null ? "<null>" : DamageShakeRange.ToString());
            }
            if (__isset.effectFront) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("EffectFront: ");
                __sb.Append(EffectFront);
            }
            if (__isset.funcGroupIndex) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("FuncGroupIndex: ");
                __sb.Append(FuncGroupIndex);
            }
            if (__isset.seekType) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SeekType: ");
                __sb.Append(SeekType);
            }
            if (__isset.seekAgu1) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SeekAgu1: ");
                __sb.Append(SeekAgu1);
            }
            if (__isset.seekAgu2) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SeekAgu2: ");
                __sb.Append(SeekAgu2);
            }
            if (BulletBoneName != null && __isset.bulletBoneName) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("BulletBoneName: ");
                __sb.Append(BulletBoneName);
            }
            // The closing parenthesis is appended even when no field was emitted.
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
