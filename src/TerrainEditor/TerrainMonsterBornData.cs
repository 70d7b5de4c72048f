/*
 * Holds one monster placement: position, rotation, IDs, two flags, and numbers named Camp,
 * WaitTime and UserPathPointIndex. It converts these to and from the Thrift wire format. Read
 * walks the fields until the stop marker and stores each recognised one through its property,
 * which raises the matching flag in __isset. Write and ToString output only the flagged fields;
 * the two vectors must also be non-null. This is the element type that TerrainGroupMonsterBornData
 * reads and writes in its list, so the nesting depth tracked here adds to the group's.
 */
using System;
namespace TerrainEditor
{
  [Serializable]
  public class TerrainMonsterBornData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// The backing fields change only through the properties, which keeps each value and its
    /// __isset flag in step.
    /// </summary>
    private global::Common.Auto.ThriftVector3 _pos;
    private global::Common.Auto.ThriftVector3 _rot;
    private int _MonsterID;
    private long _UniqueId;
    private bool _Npc;
    private bool _Wait;
    private int _Camp;
    private int _WaitTime;
    private int _UserPathPointIndex;
    /// <summary>
    /// Overwrites only the fields present in the input; the rest keep their earlier values and
    /// flags.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // The increment is balanced by the finally block; as a list element this runs one level
      // deeper than the enclosing group's Read.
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
              // Each vector is created and attached before its own Read fills it, so its flag is
              // already true if that nested read throws.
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
              if (field.Type == Thrift.Protocol.TType.I32) {
                MonsterID = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              // UniqueId is 64-bit here; a 32-bit value under ID 4 does not match I64 and is
              // skipped.
              if (field.Type == Thrift.Protocol.TType.I64) {
                UniqueId = iprot.ReadI64();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              // Npc and Wait are accepted only as Bool; any other wire type leaves them and their
              // flags unchanged.
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Npc = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 6:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                Wait = iprot.ReadBool();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 7:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Camp = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 8:
              if (field.Type == Thrift.Protocol.TType.I32) {
                WaitTime = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // IDs 1 to 8 and 10 are matched; ID 9 has no case and goes to the default skip.
            case 10:
              if (field.Type == Thrift.Protocol.TType.I32) {
                UserPathPointIndex = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Skipping consumes the whole value, nested structs included, so the next
            // ReadFieldBegin starts at a field boundary.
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
    /// Writes the flagged fields in ascending ID order, with 10 after 8, then the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainMonsterBornData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Both the flag and a non-null vector are required; a vector set to null is omitted
        // silently.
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
        if (__isset.monsterID) {
          field.Name = "monsterID";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(MonsterID);
          oprot.WriteFieldEnd();
        }
        if (__isset.uniqueId) {
          field.Name = "uniqueId";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(UniqueId);
          oprot.WriteFieldEnd();
        }
        // A flagged false value is still written, so it differs on the wire from a field that was
        // never set.
        if (__isset.npc) {
          field.Name = "npc";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Npc);
          oprot.WriteFieldEnd();
        }
        if (__isset.wait) {
          field.Name = "wait";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Wait);
          oprot.WriteFieldEnd();
        }
        if (__isset.camp) {
          field.Name = "camp";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 7;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Camp);
          oprot.WriteFieldEnd();
        }
        if (__isset.waitTime) {
          field.Name = "waitTime";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 8;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(WaitTime);
          oprot.WriteFieldEnd();
        }
        // Written under ID 10, matching the case Read uses for it.
        if (__isset.userPathPointIndex) {
          field.Name = "userPathPointIndex";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(UserPathPointIndex);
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
    /// Appends present fields in ID order, with __first keeping commas only between entries; with
    /// MonsterID 7 and Wait true, the result is TerrainMonsterBornData(MonsterID: 7, Wait: True).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainMonsterBornData(");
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
      if (__isset.monsterID) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MonsterID: ");
        __sb.Append(MonsterID);
      }
      if (__isset.uniqueId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UniqueId: ");
        __sb.Append(UniqueId);
      }
      if (__isset.npc) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Npc: ");
        __sb.Append(Npc);
      }
      if (__isset.wait) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Wait: ");
        __sb.Append(Wait);
      }
      if (__isset.camp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Camp: ");
        __sb.Append(Camp);
      }
      if (__isset.waitTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WaitTime: ");
        __sb.Append(WaitTime);
      }
      if (__isset.userPathPointIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserPathPointIndex: ");
        __sb.Append(UserPathPointIndex);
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
      // Raises the flag on any assignment, null included; Write still drops a null vector.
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

    public int MonsterID
    {
      get
      {
        return _MonsterID;
      }
      set {
        __isset.monsterID = true;
        this._MonsterID = value;
      }
    }

    public long UniqueId
    {
      get
      {
        return _UniqueId;
      }
      set {
        __isset.uniqueId = true;
        this._UniqueId = value;
      }
    }

    public bool Npc
    {
      get
      {
        return _Npc;
      }
      // Setting false still marks Npc as present, so it gets written.
      set {
        __isset.npc = true;
        this._Npc = value;
      }
    }

    public bool Wait
    {
      get
      {
        return _Wait;
      }
      set {
        __isset.wait = true;
        this._Wait = value;
      }
    }

    public int Camp
    {
      get
      {
        return _Camp;
      }
      set {
        __isset.camp = true;
        this._Camp = value;
      }
    }

    public int WaitTime
    {
      get
      {
        return _WaitTime;
      }
      set {
        __isset.waitTime = true;
        this._WaitTime = value;
      }
    }

    public int UserPathPointIndex
    {
      get
      {
        return _UserPathPointIndex;
      }
      set {
        __isset.userPathPointIndex = true;
        this._UserPathPointIndex = value;
      }
    }

    /// <summary>
    /// One flag per property, all false on a fresh instance; Read and the setters only ever set
    /// them to true.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool pos;
      public bool rot;
      public bool monsterID;
      public bool uniqueId;
      public bool npc;
      public bool wait;
      public bool camp;
      public bool waitTime;
      public bool userPathPointIndex;
    }
    /// <summary>
    /// Public, so a caller can clear a flag and keep that field out of Write without resetting its
    /// value.
    /// </summary>
    public Isset __isset;
  }
}
