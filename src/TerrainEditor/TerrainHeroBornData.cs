/*
 * Holds a position, a rotation and a short formation number, and moves them to and from the Thrift
 * wire format. Read stores each recognised field through its property, which raises the matching
 * flag in __isset. Write and ToString then emit only the fields that are flagged; the two vectors
 * must also be non-null. Field IDs are 1 to 3.
 */
using System;
namespace TerrainEditor
{
  [Serializable]
  public class TerrainHeroBornData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    private global::Common.Auto.ThriftVector3 _pos;
    private global::Common.Auto.ThriftVector3 _rot;
    /// <summary>
    /// A 16-bit value, matching the I16 wire type in both Read and Write, so its range is -32768 to
    /// 32767.
    /// </summary>
    private short _formationID;
    /// <summary>
    /// Updates only the fields found in the input; absent ones keep their earlier values and flags.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A vector is read only when the wire type is Struct, and it is attached before it
              // is filled, so its flag is set even if the nested Read fails.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                global::Common.Auto.ThriftVector3 _Pos = new global::Common.Auto.ThriftVector3();
                Pos = _Pos;
                Pos.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                global::Common.Auto.ThriftVector3 _Rot = new global::Common.Auto.ThriftVector3();
                Rot = _Rot;
                Rot.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              // Any other wire type under ID 3, I32 included, is skipped and not converted.
              if (field.Type == Thrift.Protocol.TType.I16) {
                FormationID = iprot.ReadI16();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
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
    /// Emits the flagged fields in ID order, delegating each vector to its own Write, then the stop
    /// marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainHeroBornData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A Pos set to null keeps its flag but is left off the wire.
        if (Pos != null && __isset.pos) {
          field.Name = "pos";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Pos.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Rot != null && __isset.rot) {
          field.Name = "rot";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Rot.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Written whenever flagged, even when the value is 0.
        if (__isset.formationID) {
          field.Name = "formationID";
          field.Type = Thrift.Protocol.TType.I16;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI16(FormationID);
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
    /// With only FormationID set to 2, the result is TerrainHeroBornData(FormationID: 2).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainHeroBornData(");
      bool __first = true;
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
      if (__isset.formationID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FormationID: ");
        __sb.Append(FormationID);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public global::Common.Auto.ThriftVector3 Pos
    {
      get
      {
        return _pos;
      }
      // Every set raises the flag, null included; Write and ToString still check for null
      // themselves.
      set {
        __isset.pos = true;
        this._pos = value;
      }
    }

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

    public short FormationID
    {
      get
      {
        return _formationID;
      }
      set {
        __isset.formationID = true;
        this._formationID = value;
      }
    }

    /// <summary>
    /// The members start false, so a fresh instance writes nothing but the stop marker.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool pos;
      public bool rot;
      public bool formationID;
    }
    public Isset __isset;
  }
}
