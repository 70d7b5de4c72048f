/*
 * Holds one effect record and converts it to and from the Thrift wire format, field by field. Read
 * walks the incoming fields until the stop marker and stores each recognised one through its
 * property, so the matching __isset flag is raised as it goes. Write and ToString then emit only
 * the fields whose flag is set; reference-typed fields must also be non-null. The flags in __isset
 * are the state all three methods share, and callers can clear a flag to keep a field out of the
 * output.
 */
using System;
namespace TerrainEditor
{
  /// <summary>
  /// Serializable record whose seven values each carry a presence flag in __isset, and whose wire
  /// field IDs run from 1 to 7 with no gaps.
  /// </summary>
  [Serializable]
  public class TerrainEffectData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// The backing fields are read and written only through the properties below, so every
    /// assignment also marks the field as present; a field still at its default with its flag false
    /// counts as absent.
    /// </summary>
    private long _uniqueId;
    private string _effectName;
    private global::Common.Auto.ThriftVector3 _pos;
    private global::Common.Auto.ThriftVector3 _rot;
    private global::Common.Auto.ThriftVector3 _scale;
    private EEffectDisappearType _disappearType;
    private int _liftTime;
    /// <summary>
    /// Fills this instance from iprot. Fields that are missing from the input keep their previous
    /// values and flags, so reusing an instance can carry over data from an earlier read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Depth is raised before any nested struct is read and lowered in the finally block, so it
      // stays balanced even when a read throws.
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // A Stop field ends the struct, so the loop runs once per field present on the wire, in
          // wire order.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I64) {
                // Assigning through the property rather than the backing field is what raises
                // __isset.uniqueId.
                UniqueId = iprot.ReadI64();
              } else { 
                // A known ID with an unexpected wire type is skipped whole, so the stream stays
                // aligned and the property keeps its old value.
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.String) {
                EffectName = iprot.ReadString();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // The new vector is attached before it is filled, so __isset.pos is already true
                // if the nested Read throws partway through.
                global::Common.Auto.ThriftVector3 _Pos = new global::Common.Auto.ThriftVector3();
                Pos = _Pos;
                Pos.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                global::Common.Auto.ThriftVector3 _Rot = new global::Common.Auto.ThriftVector3();
                Rot = _Rot;
                Rot.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                global::Common.Auto.ThriftVector3 _Scale = new global::Common.Auto.ThriftVector3();
                Scale = _Scale;
                Scale.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.I32) {
                // Any 32-bit value is cast as-is, including numbers that match no named
                // EEffectDisappearType member.
                DisappearType = (EEffectDisappearType)iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                LiftTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are consumed and discarded, so input from a struct with extra fields
            // still reads.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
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
    /// Writes only the flagged fields, in ascending ID order, between the struct header and the
    /// stop marker that Read looks for.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainEffectData");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused; Name, Type and ID are all reassigned before each
        // WriteFieldBegin.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.uniqueId) {
          field.Name = "uniqueId";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(UniqueId);
          oprot.WriteFieldEnd();
        }
        // Both checks are needed: setting EffectName to null still raises its flag, but a null
        // string is left off the wire.
        if (EffectName != null && __isset.effectName) {
          field.Name = "effectName";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(EffectName);
          oprot.WriteFieldEnd();
        }
        if (Pos != null && __isset.pos) {
          field.Name = "pos";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          Pos.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Rot != null && __isset.rot) {
          field.Name = "rot";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          Rot.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Scale != null && __isset.scale) {
          field.Name = "scale";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          Scale.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // The enum goes out as its underlying int, which matches the I32 read in case 6.
        if (__isset.disappearType) {
          field.Name = "disappearType";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32((int)DisappearType);
          oprot.WriteFieldEnd();
        }
        if (__isset.liftTime) {
          field.Name = "liftTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(LiftTime);
          oprot.WriteFieldEnd();
        }
        // Without the stop marker, Read on the other side would go on consuming the next struct's
        // fields as its own.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Lists only present fields, using __first to put commas only between entries; with UniqueId 5
    /// and LiftTime 3 set, the result is TerrainEffectData(UniqueId: 5, LiftTime: 3).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainEffectData(");
      bool __first = true;
      if (__isset.uniqueId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UniqueId: ");
        __sb.Append(UniqueId);
      }
      if (EffectName != null && __isset.effectName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EffectName: ");
        __sb.Append(EffectName);
      }
      if (Pos != null && __isset.pos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pos: ");
        __sb.Append(Pos== null ? "<null>" : Pos.ToString());
      }
      if (Rot != null && __isset.rot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rot: ");
        __sb.Append(Rot== null ? "<null>" : Rot.ToString());
      }
      if (Scale != null && __isset.scale) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Scale: ");
        __sb.Append(Scale== null ? "<null>" : Scale.ToString());
      }
      if (__isset.disappearType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisappearType: ");
        // The enum is appended by its member name, or by its number if the value matches no
        // member.
        __sb.Append(DisappearType);
      }
      if (__isset.liftTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LiftTime: ");
        __sb.Append(LiftTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
    #region PropertyWraper
    #region UniqueId
    public long UniqueId
    {
      get
      {
        return _uniqueId;
      }
      set {
        // The flag is raised on every set, even when the value is 0, so an explicit zero is still
        // written.
        __isset.uniqueId = true;
        this._uniqueId = value;
      }
    }

    #endregion PropertyWraper

    #region EffectName
    public string EffectName
    {
      get
      {
        return _effectName;
      }
      set {
        __isset.effectName = true;
        this._effectName = value;
      }
    }

    #endregion PropertyWraper

    #region Pos
    public global::Common.Auto.ThriftVector3 Pos
    {
      get
      {
        return _pos;
      }
      set {
        __isset.pos = true;
        this._pos = value;
      }
    }

    #endregion PropertyWraper

    #region Rot
    public global::Common.Auto.ThriftVector3 Rot
    {
      get
      {
        return _rot;
      }
      set {
        __isset.rot = true;
        this._rot = value;
      }
    }

    #endregion PropertyWraper

    #region Scale
    public global::Common.Auto.ThriftVector3 Scale
    {
      get
      {
        return _scale;
      }
      set {
        __isset.scale = true;
        this._scale = value;
      }
    }

    #endregion PropertyWraper

    #region DisappearType
    public EEffectDisappearType DisappearType
    {
      get
      {
        return _disappearType;
      }
      set {
        __isset.disappearType = true;
        this._disappearType = value;
      }
    }

    #endregion PropertyWraper

    #region LiftTime
    public int LiftTime
    {
      get
      {
        return _liftTime;
      }
      set {
        __isset.liftTime = true;
        this._liftTime = value;
      }
    }

    #endregion PropertyWraper

    #endregion PropertyWraper
    /// <summary>
    /// Tracks which properties have been assigned; as a struct its members all start false, so a
    /// new instance writes an empty struct.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool uniqueId;
      public bool effectName;
      public bool pos;
      public bool rot;
      public bool scale;
      public bool disappearType;
      public bool liftTime;
    }
    /// <summary>
    /// Public and mutable, so callers can clear a flag to omit a field from Write and ToString
    /// without changing its value.
    /// </summary>
    public Isset __isset;
  }
}
