/*
 * Holds one set of link-damage frame settings and converts it to and from a Thrift protocol
 * stream, pairing each value with a flag that records whether it was ever assigned. Property
 * setters raise the flags, Read fills the properties from the stream by numeric field ID, and
 * Write emits only flagged fields, also skipping null references, in ascending ID order and
 * followed by a stop marker. ToString applies the same inclusion tests as Write, so its text lists
 * exactly what would be serialized. Nested EffectConfig, ThriftVector3 and CurveKey values read
 * and write themselves on the same protocol object and share its recursion depth count.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace AnimationEditor
{
  /// <summary>
  /// Each property is backed by a private field plus a flag in __isset. The field IDs used by Read
  /// and Write (1, 5, 10 and so on up to 90, in steps of five) and their wire types identify fields
  /// in the stream. They must stay in step between Read, Write and whatever else produces or
  /// consumes that stream.
  /// </summary>
  [Serializable]
  public class LinkDamageFrameConfig : TAbstractBase, TBase {
    /// <summary>
    /// Has one flag per property, and all of them are false after construction. A flag turns true
    /// on any assignment through its setter, even when the value is null, 0 or false. Nothing in
    /// this class sets a flag back to false.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool linkType;
      public bool linkEffect;
      public bool targetOffset;
      public bool targetParentName;
      public bool targetCount;
      public bool funcGroupIdList;
      public bool repetTarget;
      public bool moveDurTime;
      public bool keepDurTime;
      public bool moveSpeed;
      public bool back;
      public bool backOffset;
      public bool backParentName;
      public bool showBindEffect;
      public bool bindEffect;
      public bool showFinalEffect;
      public bool finalEffect;
      public bool curveHorizon;
      public bool curveVertical;
    }

    /// <summary>
    /// Backing fields. Assigning one of them directly bypasses its flag, so Write and ToString
    /// would ignore the new value unless the flag was already set.
    /// </summary>
    private bool _linkType;
    private EffectConfig _linkEffect;
    private Common.Auto.ThriftVector3 _targetOffset;
    private string _targetParentName;
    private int _targetCount;
    /// <summary>
    /// The getter returns this same list instance. Items added to it later are written by Write
    /// without any setter call, provided the flag is already true.
    /// </summary>
    private List<int> _funcGroupIdList;
    private bool _repetTarget;
    private double _moveDurTime;
    private double _keepDurTime;
    private double _moveSpeed;
    private bool _back;
    private Common.Auto.ThriftVector3 _backOffset;
    private string _backParentName;
    private bool _showBindEffect;
    private EffectConfig _bindEffect;
    private bool _showFinalEffect;
    private EffectConfig _finalEffect;
    private List<CurveKey> _curveHorizon;
    private List<CurveKey> _curveVertical;
    
    /// <summary>
    /// Leaves every flag false and every reference null. A fresh instance therefore writes as an
    /// empty struct: only the stop marker sits between struct begin and struct end.
    /// </summary>
    public LinkDamageFrameConfig()
    {
    }

    /// <summary>
    /// Every setter in this class follows this pattern: raise the flag, then store the value.
    /// Setting LinkType = false still marks it set, so Write emits an explicit false rather than
    /// omitting the field.
    /// </summary>
    public bool LinkType
    {
      get
      {
        return _linkType;
      }
      set
      {
        __isset.linkType = true;
        this._linkType = value;
      }
    }

    /// <summary>
    /// Assigning null raises the flag. Write and ToString also test for null, though, so a null
    /// effect is left out exactly as if it had never been assigned.
    /// </summary>
    public EffectConfig LinkEffect
    {
      get
      {
        return _linkEffect;
      }
      set
      {
        __isset.linkEffect = true;
        this._linkEffect = value;
      }
    }

    /// <summary>
    /// Struct-typed members are stored by reference. Later changes made to the same ThriftVector3
    /// object are therefore seen by Write.
    /// </summary>
    public Common.Auto.ThriftVector3 TargetOffset
    {
      get
      {
        return _targetOffset;
      }
      set
      {
        __isset.targetOffset = true;
        this._targetOffset = value;
      }
    }

    public string TargetParentName
    {
      get
      {
        return _targetParentName;
      }
      set
      {
        __isset.targetParentName = true;
        this._targetParentName = value;
      }
    }

    public int TargetCount
    {
      get
      {
        return _targetCount;
      }
      set
      {
        __isset.targetCount = true;
        this._targetCount = value;
      }
    }

    /// <summary>
    /// The setter replaces the list reference outright. Any earlier list is neither merged nor
    /// copied.
    /// </summary>
    public List<int> FuncGroupIdList
    {
      get
      {
        return _funcGroupIdList;
      }
      set
      {
        __isset.funcGroupIdList = true;
        this._funcGroupIdList = value;
      }
    }

    public bool RepetTarget
    {
      get
      {
        return _repetTarget;
      }
      set
      {
        __isset.repetTarget = true;
        this._repetTarget = value;
      }
    }

    /// <summary>
    /// MoveDurTime, KeepDurTime and MoveSpeed are plain doubles with no range check here. Negative
    /// values and NaN are stored and written exactly as given.
    /// </summary>
    public double MoveDurTime
    {
      get
      {
        return _moveDurTime;
      }
      set
      {
        __isset.moveDurTime = true;
        this._moveDurTime = value;
      }
    }

    public double KeepDurTime
    {
      get
      {
        return _keepDurTime;
      }
      set
      {
        __isset.keepDurTime = true;
        this._keepDurTime = value;
      }
    }

    public double MoveSpeed
    {
      get
      {
        return _moveSpeed;
      }
      set
      {
        __isset.moveSpeed = true;
        this._moveSpeed = value;
      }
    }

    /// <summary>
    /// Back, BackOffset and BackParentName each have their own flag, and nothing here links them.
    /// Any one of them can be written without the others.
    /// </summary>
    public bool Back
    {
      get
      {
        return _back;
      }
      set
      {
        __isset.back = true;
        this._back = value;
      }
    }

    public Common.Auto.ThriftVector3 BackOffset
    {
      get
      {
        return _backOffset;
      }
      set
      {
        __isset.backOffset = true;
        this._backOffset = value;
      }
    }

    public string BackParentName
    {
      get
      {
        return _backParentName;
      }
      set
      {
        __isset.backParentName = true;
        this._backParentName = value;
      }
    }

    /// <summary>
    /// ShowBindEffect and BindEffect are independent fields with independent flags. Setting
    /// ShowBindEffect = true does not require BindEffect to be non-null for either one to be
    /// written.
    /// </summary>
    public bool ShowBindEffect
    {
      get
      {
        return _showBindEffect;
      }
      set
      {
        __isset.showBindEffect = true;
        this._showBindEffect = value;
      }
    }

    public EffectConfig BindEffect
    {
      get
      {
        return _bindEffect;
      }
      set
      {
        __isset.bindEffect = true;
        this._bindEffect = value;
      }
    }

    public bool ShowFinalEffect
    {
      get
      {
        return _showFinalEffect;
      }
      set
      {
        __isset.showFinalEffect = true;
        this._showFinalEffect = value;
      }
    }

    public EffectConfig FinalEffect
    {
      get
      {
        return _finalEffect;
      }
      set
      {
        __isset.finalEffect = true;
        this._finalEffect = value;
      }
    }

    public List<CurveKey> CurveHorizon
    {
      get
      {
        return _curveHorizon;
      }
      set
      {
        __isset.curveHorizon = true;
        this._curveHorizon = value;
      }
    }

    public List<CurveKey> CurveVertical
    {
      get
      {
        return _curveVertical;
      }
      set
      {
        __isset.curveVertical = true;
        this._curveVertical = value;
      }
    }

    /// <summary>
    /// __isset is a public field, not a property. Callers can clear a flag directly, for example
    /// obj.__isset.back = false, to keep a value out of Write and ToString while the backing value
    /// stays in place.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Reads one struct from iprot into this instance, assigning through the properties so each
    /// field it finds also raises its flag. Fields absent from the stream keep whatever value and
    /// flag they had before. Reusing an instance can therefore mix old and new data, while a fresh
    /// object holds only what the stream contained.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Paired with the decrement in the finally block, so the protocol's nesting counter stays
      // balanced even when a read throws. Each nested struct Read below increments it again for
      // its own level.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        iprot.ReadStructBegin();
        // Reads field after field until the stop marker, so the order of fields in the stream does
        // not matter. If an ID appears twice, the later value overwrites the earlier one.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == TType.Stop) { 
            break;
          }
          // Each case checks the wire type before reading. A known ID with an unexpected type is
          // skipped rather than misread, which leaves that field and its flag unchanged.
          switch (field.ID)
          {
            case 1:
              if (field.Type == TType.Bool) {
                LinkType = iprot.ReadBool();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 5:
              if (field.Type == TType.Struct) {
                // A new EffectConfig is assigned before it reads itself. If its Read throws
                // partway, LinkEffect is left pointing at a partly filled object with its flag
                // set.
                LinkEffect = new EffectConfig();
                LinkEffect.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == TType.Struct) {
                TargetOffset = new Common.Auto.ThriftVector3();
                TargetOffset.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 15:
              if (field.Type == TType.String) {
                TargetParentName = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 20:
              if (field.Type == TType.I32) {
                TargetCount = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 25:
              if (field.Type == TType.List) {
                {
                  // A new list is created each time field 25 appears, replacing any earlier list.
                  // Exactly as many 32-bit integers are read as the list header's count gives; a
                  // count of 0 yields an empty list that is still flagged.
                  FuncGroupIdList = new List<int>();
                  TList _list42 = iprot.ReadListBegin();
                  for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
                  {
                    int _elem44;
                    _elem44 = iprot.ReadI32();
                    FuncGroupIdList.Add(_elem44);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 30:
              if (field.Type == TType.Bool) {
                RepetTarget = iprot.ReadBool();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 35:
              if (field.Type == TType.Double) {
                MoveDurTime = iprot.ReadDouble();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 40:
              if (field.Type == TType.Double) {
                KeepDurTime = iprot.ReadDouble();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 45:
              if (field.Type == TType.Double) {
                MoveSpeed = iprot.ReadDouble();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 50:
              if (field.Type == TType.Bool) {
                Back = iprot.ReadBool();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 55:
              if (field.Type == TType.Struct) {
                BackOffset = new Common.Auto.ThriftVector3();
                BackOffset.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 60:
              if (field.Type == TType.String) {
                BackParentName = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 65:
              if (field.Type == TType.Bool) {
                ShowBindEffect = iprot.ReadBool();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 70:
              if (field.Type == TType.Struct) {
                BindEffect = new EffectConfig();
                BindEffect.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 75:
              if (field.Type == TType.Bool) {
                ShowFinalEffect = iprot.ReadBool();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 80:
              if (field.Type == TType.Struct) {
                FinalEffect = new EffectConfig();
                FinalEffect.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 85:
              if (field.Type == TType.List) {
                {
                  // Each CurveKey element is a nested struct, created and read in stream order
                  // before it is added. Field 90 fills CurveVertical the same way.
                  CurveHorizon = new List<CurveKey>();
                  TList _list45 = iprot.ReadListBegin();
                  for( int _i46 = 0; _i46 < _list45.Count; ++_i46)
                  {
                    CurveKey _elem47;
                    _elem47 = new CurveKey();
                    _elem47.Read(iprot);
                    CurveHorizon.Add(_elem47);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 90:
              if (field.Type == TType.List) {
                {
                  CurveVertical = new List<CurveKey>();
                  TList _list48 = iprot.ReadListBegin();
                  for( int _i49 = 0; _i49 < _list48.Count; ++_i49)
                  {
                    CurveKey _elem50;
                    _elem50 = new CurveKey();
                    _elem50.Read(iprot);
                    CurveVertical.Add(_elem50);
                  }
                  iprot.ReadListEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are skipped whole, whatever their type. A stream that carries extra
            // fields therefore still reads, and those fields are dropped.
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd runs after every field, including skipped ones, which keeps the
          // protocol's field framing in step.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
      finally
      {
        // Runs on every exit from Read, including exceptions raised by a malformed stream or by a
        // nested struct's Read.
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Writes this instance to oprot as a struct named LinkDamageFrameConfig. Value-type fields are
    /// written whenever their flag is set, and reference fields also need a non-null value. For
    /// example, after setting only Back = true and BindEffect = null, just field 50 is written,
    /// because bindEffect is flagged but null.
    /// </summary>
    public void Write(TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        TStruct struc = new TStruct("LinkDamageFrameConfig");
        oprot.WriteStructBegin(struc);
        // A single TField is reused for every field. Name, Type and ID are all overwritten before
        // each WriteFieldBegin, so nothing carries over from the previous field.
        TField field = new TField();
        if (__isset.linkType) {
          field.Name = "linkType";
          field.Type = TType.Bool;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(LinkType);
          oprot.WriteFieldEnd();
        }
        // Checking for null before the flag keeps a flagged but null reference from being
        // dereferenced by its Write call.
        if (LinkEffect != null && __isset.linkEffect) {
          field.Name = "linkEffect";
          field.Type = TType.Struct;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          LinkEffect.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (TargetOffset != null && __isset.targetOffset) {
          field.Name = "targetOffset";
          field.Type = TType.Struct;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          TargetOffset.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (TargetParentName != null && __isset.targetParentName) {
          field.Name = "targetParentName";
          field.Type = TType.String;
          field.ID = 15;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(TargetParentName);
          oprot.WriteFieldEnd();
        }
        if (__isset.targetCount) {
          field.Name = "targetCount";
          field.Type = TType.I32;
          field.ID = 20;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(TargetCount);
          oprot.WriteFieldEnd();
        }
        if (FuncGroupIdList != null && __isset.funcGroupIdList) {
          field.Name = "funcGroupIdList";
          field.Type = TType.List;
          field.ID = 25;
          oprot.WriteFieldBegin(field);
          {
            // The list header carries element type I32 and the current Count, and the elements
            // follow in list order. Read relies on that count to know how many elements to take.
            oprot.WriteListBegin(new TList(TType.I32, FuncGroupIdList.Count));
            foreach (int _iter51 in FuncGroupIdList)
            {
              oprot.WriteI32(_iter51);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (__isset.repetTarget) {
          field.Name = "repetTarget";
          field.Type = TType.Bool;
          field.ID = 30;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(RepetTarget);
          oprot.WriteFieldEnd();
        }
        if (__isset.moveDurTime) {
          field.Name = "moveDurTime";
          field.Type = TType.Double;
          field.ID = 35;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(MoveDurTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.keepDurTime) {
          field.Name = "keepDurTime";
          field.Type = TType.Double;
          field.ID = 40;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(KeepDurTime);
          oprot.WriteFieldEnd();
        }
        if (__isset.moveSpeed) {
          field.Name = "moveSpeed";
          field.Type = TType.Double;
          field.ID = 45;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(MoveSpeed);
          oprot.WriteFieldEnd();
        }
        if (__isset.back) {
          field.Name = "back";
          field.Type = TType.Bool;
          field.ID = 50;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Back);
          oprot.WriteFieldEnd();
        }
        if (BackOffset != null && __isset.backOffset) {
          field.Name = "backOffset";
          field.Type = TType.Struct;
          field.ID = 55;
          oprot.WriteFieldBegin(field);
          BackOffset.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (BackParentName != null && __isset.backParentName) {
          field.Name = "backParentName";
          field.Type = TType.String;
          field.ID = 60;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(BackParentName);
          oprot.WriteFieldEnd();
        }
        if (__isset.showBindEffect) {
          field.Name = "showBindEffect";
          field.Type = TType.Bool;
          field.ID = 65;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(ShowBindEffect);
          oprot.WriteFieldEnd();
        }
        if (BindEffect != null && __isset.bindEffect) {
          field.Name = "bindEffect";
          field.Type = TType.Struct;
          field.ID = 70;
          oprot.WriteFieldBegin(field);
          BindEffect.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (__isset.showFinalEffect) {
          field.Name = "showFinalEffect";
          field.Type = TType.Bool;
          field.ID = 75;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(ShowFinalEffect);
          oprot.WriteFieldEnd();
        }
        if (FinalEffect != null && __isset.finalEffect) {
          field.Name = "finalEffect";
          field.Type = TType.Struct;
          field.ID = 80;
          oprot.WriteFieldBegin(field);
          FinalEffect.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (CurveHorizon != null && __isset.curveHorizon) {
          field.Name = "curveHorizon";
          field.Type = TType.List;
          field.ID = 85;
          oprot.WriteFieldBegin(field);
          {
            // The header announces Struct elements, so each CurveKey writes itself as a nested
            // struct, in list order.
            oprot.WriteListBegin(new TList(TType.Struct, CurveHorizon.Count));
            foreach (CurveKey _iter52 in CurveHorizon)
            {
              _iter52.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (CurveVertical != null && __isset.curveVertical) {
          field.Name = "curveVertical";
          field.Type = TType.List;
          field.ID = 90;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, CurveVertical.Count));
            foreach (CurveKey _iter53 in CurveVertical)
            {
              _iter53.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the field loop in Read. Without it a reader would keep
        // consuming whatever follows in the stream.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        // Undoes the increment even if a nested Write or the protocol throws.
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Builds a one-line summary using the same inclusion tests as Write, with __first suppressing
    /// the separator before the first entry. With only LinkType = true and TargetCount = 3 set, the
    /// result is LinkDamageFrameConfig(LinkType: True, TargetCount: 3). With nothing set, it is
    /// LinkDamageFrameConfig().
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LinkDamageFrameConfig(");
      bool __first = true;
      if (__isset.linkType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LinkType: ");
        __sb.Append(LinkType);
      }
      if (LinkEffect != null && __isset.linkEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LinkEffect: ");
        __sb.Append(LinkEffect== null ? "<null>" : LinkEffect.ToString());
      }
      if (TargetOffset != null && __isset.targetOffset) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetOffset: ");
        __sb.Append(TargetOffset== null ? "<null>" : TargetOffset.ToString());
      }
      if (TargetParentName != null && __isset.targetParentName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetParentName: ");
        __sb.Append(TargetParentName);
      }
      if (__isset.targetCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetCount: ");
        __sb.Append(TargetCount);
      }
      if (FuncGroupIdList != null && __isset.funcGroupIdList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FuncGroupIdList: ");
        __sb.Append(FuncGroupIdList);
      }
      if (__isset.repetTarget) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepetTarget: ");
        __sb.Append(RepetTarget);
      }
      if (__isset.moveDurTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MoveDurTime: ");
        // Doubles are appended using the current culture's number formatting, so the decimal
        // separator in this text can differ between machines.
        __sb.Append(MoveDurTime);
      }
      if (__isset.keepDurTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeepDurTime: ");
        __sb.Append(KeepDurTime);
      }
      if (__isset.moveSpeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MoveSpeed: ");
        __sb.Append(MoveSpeed);
      }
      if (__isset.back) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Back: ");
        __sb.Append(Back);
      }
      if (BackOffset != null && __isset.backOffset) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackOffset: ");
        __sb.Append(BackOffset== null ? "<null>" : BackOffset.ToString());
      }
      if (BackParentName != null && __isset.backParentName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackParentName: ");
        __sb.Append(BackParentName);
      }
      if (__isset.showBindEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowBindEffect: ");
        __sb.Append(ShowBindEffect);
      }
      if (BindEffect != null && __isset.bindEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BindEffect: ");
        __sb.Append(BindEffect== null ? "<null>" : BindEffect.ToString());
      }
      if (__isset.showFinalEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowFinalEffect: ");
        __sb.Append(ShowFinalEffect);
      }
      if (FinalEffect != null && __isset.finalEffect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalEffect: ");
        __sb.Append(FinalEffect== null ? "<null>" : FinalEffect.ToString());
      }
      if (CurveHorizon != null && __isset.curveHorizon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurveHorizon: ");
        __sb.Append(CurveHorizon);
      }
      if (CurveVertical != null && __isset.curveVertical) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurveVertical: ");
        __sb.Append(CurveVertical);
      }
      // The closing parenthesis is appended even when no field qualified, so the output always has
      // matching brackets.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
