/*
 * Wraps a single list of PointInfo entries and moves it to and from the Thrift wire format under
 * field ID 6. Read builds a new list by calling each element's own Read, and Write emits the count
 * followed by each element's Write. The list counts as present only after its property has been
 * assigned, which raises __isset.pathPointList.
 */
using System;
namespace TerrainEditor
{
  [Serializable]
  public class TerrainPathPointList : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// Holds the caller's list reference as-is, so edits to that list after assignment are seen by
    /// Write.
    /// </summary>
    private System.Collections.Generic.List<PointInfo> _pathPointList;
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
            // Only ID 6 is recognised; every other field, and a non-List value under ID 6, is
            // skipped.
            case 6:
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // A new list replaces any earlier one, and elements are added in wire order.
                  PathPointList = new System.Collections.Generic.List<PointInfo>();
                  Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                  // Loops Count times from the header; a count of 0 leaves an empty but flagged
                  // list.
                  for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                  {
                    PointInfo _elem2 = new PointInfo();
                    _elem2.Read(iprot);
                    PathPointList.Add(_elem2);
                  }
                  iprot.ReadListEnd();
                }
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
    /// Writes the list under ID 6 only when it is flagged and non-null, then the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainPathPointList");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (PathPointList != null && __isset.pathPointList) {
          field.Name = "pathPointList";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 6;
          oprot.WriteFieldBegin(field);
          {
            // The header carries Struct as the element type and the current Count, which the
            // reading side relies on to know how many elements follow.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PathPointList.Count));
            foreach (PointInfo _iter3 in PathPointList)
            {
              _iter3.Write(oprot);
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
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainPathPointList(");
      bool __first = true;
      if (PathPointList != null && __isset.pathPointList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PathPointList: ");
        // StringBuilder uses List<T>.ToString here, which gives the list's type name and not its
        // elements.
        __sb.Append(PathPointList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
    #region PropertyWraper
    public System.Collections.Generic.List<PointInfo> PathPointList
    {
      get
      {
        return _pathPointList;
      }
      // Any assignment, null included, raises the flag; Write still leaves out a null list.
      set {
        __isset.pathPointList = true;
        this._pathPointList = value;
      }
    }

    #endregion PropertyWraper
    /// <summary>
    /// A single flag; it starts false, so a fresh instance writes only the stop marker.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool pathPointList;
    }
    public Isset __isset;
  }
}
