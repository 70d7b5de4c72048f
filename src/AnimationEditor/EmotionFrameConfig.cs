/*
 * Carries three attachment strings, three ThriftVector3 values (scale, offset, rot) and a double
 * duration, and converts them to and from a Thrift protocol stream. Every property setter also
 * raises the matching flag in __isset, and Read assigns through those setters, so fields decoded
 * from a stream count as set. Write and ToString emit only fields whose flag is set and, for
 * reference types, whose value is non-null. A field that was never assigned is therefore left out
 * of the output rather than written as a default.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Common.Auto;

namespace AnimationEditor
{
  [Serializable]
  public class EmotionFrameConfig : TAbstractBase, TBase
  {
    private string _attachPath;
    private string _attachName;
    private string _attachParent;
    private ThriftVector3 _scale;
    private ThriftVector3 _offset;
    private ThriftVector3 _rot;
    private double _durtime;

    public EmotionFrameConfig()
    {
    }

    public string AttachPath
    {
      get
      {
        return _attachPath;
      }
      set
      {
        // Setting the flag is what makes Write and ToString include the field; assigning null
        // still marks it set, but Write then skips it because of its null check.
        __isset.attachPath = true;
        this._attachPath = value;
      }
    }

    public string AttachName
    {
      get
      {
        return _attachName;
      }
      set
      {
        __isset.attachName = true;
        this._attachName = value;
      }
    }
    public string AttachParent
    {
      get
      {
        return _attachParent;
      }
      set
      {
        __isset.attachParent = true;
        this._attachParent = value;
      }
    }
    public ThriftVector3 Scale
    {
      get
      {
        return _scale;
      }
      set
      {
        __isset.scale = true;
        this._scale = value;
      }
    }
    public ThriftVector3 Offset
    {
      get
      {
        return _offset;
      }
      set
      {
        __isset.offset = true;
        this._offset = value;
      }
    }
    public ThriftVector3 Rot
    {
      get
      {
        return _rot;
      }
      set
      {
        __isset.rot = true;
        this._rot = value;
      }
    }
    public double Durtime
    {
      get
      {
        return _durtime;
      }
      set
      {
        // Durtime has no null state, so this flag alone decides whether Write emits it: a
        // never-assigned Durtime of 0 is left out, while an explicitly assigned 0 is written.
        __isset.durtime = true;
        this._durtime = value;
      }
    }
    /// <summary>
    /// One flag per field, raised by the property setters; it is the only record of which fields
    /// were supplied, since a null or zero value alone can't tell.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool attachPath;
      public bool attachName;
      public bool attachParent;
      public bool scale;
      public bool offset;
      public bool rot;
      public bool durtime;
    }

    /// <summary>
    /// Public and mutable, so callers can clear a flag directly to drop a field from Write and
    /// ToString without changing its value.
    /// </summary>
    public Isset __isset;

    public void Read(TProtocol iprot)
    {
      // Depth is raised before reading and lowered in the finally block, so nested ThriftVector3
      // reads count toward the protocol's recursion limit and the count is restored even if
      // parsing throws.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // A Stop field marks the end of the struct; fields may arrive in any order before it.
          if (field.Type == TType.Stop)
          { 
            break;
          }
          // Field IDs 1, 10, 20, 30, 40, 50 and 60 map to the seven properties; a known ID with an
          // unexpected wire type is skipped like an unknown ID, so that property keeps its
          // previous value and flag.
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.String) {
                AttachPath = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == TType.String) {
                AttachName = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 20:
              if (field.Type == TType.String) {
                AttachParent = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 30:
              if (field.Type == TType.Struct) {
                // A fresh vector is assigned first, which sets the flag, then filled in place from
                // the stream; any previous Scale object is replaced rather than reused.
                Scale = new ThriftVector3();
                Scale.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 40:
              if (field.Type == TType.Struct) {
                Offset = new ThriftVector3();
                Offset.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 50:
              if (field.Type == TType.Struct) {
                Rot = new ThriftVector3();
                Rot.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 60:
              if (field.Type == TType.Double) {
                Durtime = iprot.ReadDouble();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are consumed and discarded, so streams carrying extra fields still
            // decode.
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

    public void Write(TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        TStruct struc = new TStruct("EmotionFrameConfig");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field, with name, type and ID overwritten before each
        // WriteFieldBegin.
        TField field = new TField();
        // Example: if only AttachName = "a" and Durtime = 2 were assigned, the output holds field
        // 10, then field 60, then the stop marker.
        if (AttachPath != null && __isset.attachPath) {
          field.Name = "attachPath";
          field.Type = TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(AttachPath);
          oprot.WriteFieldEnd();
        }
        if (AttachName != null && __isset.attachName) {
          field.Name = "attachName";
          field.Type = TType.String;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(AttachName);
          oprot.WriteFieldEnd();
        }
        if (AttachParent != null && __isset.attachParent) {
          field.Name = "attachParent";
          field.Type = TType.String;
          field.ID = 20;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(AttachParent);
          oprot.WriteFieldEnd();
        }
        if (Scale != null && __isset.scale) {
          field.Name = "scale";
          field.Type = TType.Struct;
          field.ID = 30;
          oprot.WriteFieldBegin(field);
          Scale.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Offset != null && __isset.offset) {
          field.Name = "offset";
          field.Type = TType.Struct;
          field.ID = 40;
          oprot.WriteFieldBegin(field);
          Offset.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Rot != null && __isset.rot) {
          field.Name = "rot";
          field.Type = TType.Struct;
          field.ID = 50;
          oprot.WriteFieldBegin(field);
          Rot.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.durtime) {
          field.Name = "durtime";
          field.Type = TType.Double;
          field.ID = 60;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(Durtime);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the field loop in Read on the receiving side.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        oprot.DecrementRecursionDepth();
      }
    }
    /// <summary>
    /// Lists set fields in declaration order separated by commas; __first suppresses the separator
    /// before the first one printed, giving for example "EmotionFrameConfig(AttachName: a, Durtime:
    /// 2)".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EmotionFrameConfig(");
      bool __first = true;
      if (AttachPath != null && __isset.attachPath) {
        __first = false;
        __sb.Append("AttachPath: ");
        __sb.Append(AttachPath);
      }
      if (AttachName != null && __isset.attachName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AttachName: ");
        __sb.Append(AttachName);
      }
      if (AttachParent != null && __isset.attachParent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AttachParent: ");
        __sb.Append(AttachParent);
      }
      if (Scale != null && __isset.scale) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Scale: ");
        __sb.Append(Scale== null ? "<null>" : Scale.ToString());
      }
      if (Offset != null && __isset.offset) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Offset: ");
        __sb.Append(Offset== null ? "<null>" : Offset.ToString());
      }
      if (Rot != null && __isset.rot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rot: ");
        __sb.Append(Rot== null ? "<null>" : Rot.ToString());
      }
      if (__isset.durtime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Durtime: ");
        __sb.Append(Durtime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
