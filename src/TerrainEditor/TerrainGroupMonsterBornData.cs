/*
 * Holds a group ID, a trigger flag and a list of TerrainMonsterBornData entries, and moves them to
 * and from the Thrift wire format. Read builds the list by reading each element through its own
 * Read, and Write emits the elements through their own Write. Each field counts as present only
 * once its property has been assigned, which raises the matching flag in __isset. Write and
 * ToString output only the present fields.
 */
using System;
namespace TerrainEditor
{
  [Serializable]
  public class TerrainGroupMonsterBornData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    private int _GroupId;
    private bool _IsTrigger;
    /// <summary>
    /// Owned list reference: the setter stores the caller's list itself, so later changes to that
    /// list show up in Write.
    /// </summary>
    private System.Collections.Generic.List<TerrainMonsterBornData> _MonsterbornDataList;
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
              // Only a List wire type is read here, and the element type in the list header is not
              // checked before each element is read as a struct.
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // A fresh list replaces any earlier one, so entries are not merged across reads.
                  MonsterbornDataList = new System.Collections.Generic.List<TerrainMonsterBornData>();
                  Thrift.Protocol.TList _list21 = iprot.ReadListBegin();
                  // The count comes from the list header; with a count of 0 the loop is skipped
                  // and an empty list remains, with its flag set.
                  for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                  {
                    TerrainMonsterBornData _elem23 = new TerrainMonsterBornData();
                    _elem23.Read(iprot);
                    MonsterbornDataList.Add(_elem23);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // The IDs jump from 1 to 10 and 20, and only these three match; any other ID goes to
            // the default skip.
            case 10:
              if (field.Type == Thrift.Protocol.TType.I32) {
                GroupId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 20:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                IsTrigger = iprot.ReadBool();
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
    /// Writes the flagged fields in ID order 1, 10, 20, then the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainGroupMonsterBornData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // An empty list with its flag set is still written, as a list header with a count of 0.
        if (MonsterbornDataList != null && __isset.monsterbornDataList) {
          field.Name = "monsterbornDataList";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            // The header declares Struct elements and the current Count, so the Read loop on the
            // other side expects exactly that many element structs.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MonsterbornDataList.Count));
            foreach (TerrainMonsterBornData _iter24 in MonsterbornDataList)
            {
              _iter24.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (__isset.groupId) {
          field.Name = "groupId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(GroupId);
          oprot.WriteFieldEnd();
        }
        if (__isset.isTrigger) {
          field.Name = "isTrigger";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 20;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(IsTrigger);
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
    /// The order here (GroupId, IsTrigger, list) differs from the wire order, and the list is
    /// appended through List&lt;T&gt;.ToString, which yields its type name rather than its
    /// elements.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainGroupMonsterBornData(");
      bool __first = true;
      if (__isset.groupId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupId: ");
        __sb.Append(GroupId);
      }
      if (__isset.isTrigger) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IsTrigger: ");
        __sb.Append(IsTrigger);
      }
      if (MonsterbornDataList != null && __isset.monsterbornDataList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MonsterbornDataList: ");
        __sb.Append(MonsterbornDataList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
    #region PropertyWraper
    #region GroupId
    public int GroupId
    {
      get
      {
        return _GroupId;
      }
      // Any assignment, 0 included, raises the flag, so GroupId is then written.
      set {
        __isset.groupId = true;
        this._GroupId = value;
      }
    }

    #endregion PropertyWraper

    #region IsTrigger
    public bool IsTrigger
    {
      get
      {
        return _IsTrigger;
      }
      set {
        __isset.isTrigger = true;
        this._IsTrigger = value;
      }
    }

    #endregion PropertyWraper

    #region MonsterbornDataList
    public System.Collections.Generic.List<TerrainMonsterBornData> MonsterbornDataList
    {
      get
      {
        return _MonsterbornDataList;
      }
      set {
        __isset.monsterbornDataList = true;
        this._MonsterbornDataList = value;
      }
    }

    #endregion PropertyWraper
    #endregion PropertyWraper
    /// <summary>
    /// All flags start false; each is raised only by its property's setter.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool groupId;
      public bool isTrigger;
      public bool monsterbornDataList;
    }
    public Isset __isset;
  }
}
