using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Common.Auto;


namespace AnimationEditor
{
#if !SILVERLIGHT
[Serializable]
#endif
public class TraceAttactFrameConfig : TAbstractBase, TBase
{
  private string _traceResPath;
  private string _traceName;
  private sbyte _traceType;
  private bool _repel;
  private double _repelDistance;
  private double _repelTime;
  private double _durTime;
  private string _pathName;
  private string _parentTransName;
  private string _targetTransName;
  private ThriftVector3 _targetOffset;
  private double _maxDistance;
  private string _soundPath;
  private string _soundName;
  private ThriftVector3 _offset;
  private ThriftVector3 _scale;
  private ThriftVector3 _rot;
  private string _damageEffectPath;
  private string _damageEffectName;
  private string _damageBoneName;
  private ThriftVector3 _damagePos;
  private ThriftVector3 _damageScale;
  private ThriftVector3 _damageRot;
  private double _damageDurtime;
  private string _damageSound;
  private double _damageShakeTime;
  private ThriftVector3 _damageShakeRange;
  private double _speed;
  private Trace_NonLock _nonLockData;
  private int _effectLayer;

  public string TraceResPath
  {
    get
    {
      return _traceResPath;
    }
    set
    {
      __isset.traceResPath = true;
      this._traceResPath = value;
    }
  }

  public string TraceName
  {
    get
    {
      return _traceName;
    }
    set
    {
      __isset.traceName = true;
      this._traceName = value;
    }
  }

  public sbyte TraceType
  {
    get
    {
      return _traceType;
    }
    set
    {
      __isset.traceType = true;
      this._traceType = value;
    }
  }

  public bool Repel
  {
    get
    {
      return _repel;
    }
    set
    {
      __isset.repel = true;
      this._repel = value;
    }
  }

  public double RepelDistance
  {
    get
    {
      return _repelDistance;
    }
    set
    {
      __isset.repelDistance = true;
      this._repelDistance = value;
    }
  }

  public double RepelTime
  {
    get
    {
      return _repelTime;
    }
    set
    {
      __isset.repelTime = true;
      this._repelTime = value;
    }
  }

  public double DurTime
  {
    get
    {
      return _durTime;
    }
    set
    {
      __isset.durTime = true;
      this._durTime = value;
    }
  }

  public string PathName
  {
    get
    {
      return _pathName;
    }
    set
    {
      __isset.pathName = true;
      this._pathName = value;
    }
  }

  public string ParentTransName
  {
    get
    {
      return _parentTransName;
    }
    set
    {
      __isset.parentTransName = true;
      this._parentTransName = value;
    }
  }

  public string TargetTransName
  {
    get
    {
      return _targetTransName;
    }
    set
    {
      __isset.targetTransName = true;
      this._targetTransName = value;
    }
  }

  public ThriftVector3 TargetOffset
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

  public double MaxDistance
  {
    get
    {
      return _maxDistance;
    }
    set
    {
      __isset.maxDistance = true;
      this._maxDistance = value;
    }
  }

  public string SoundPath
  {
    get
    {
      return _soundPath;
    }
    set
    {
      __isset.soundPath = true;
      this._soundPath = value;
    }
  }

  public string SoundName
  {
    get
    {
      return _soundName;
    }
    set
    {
      __isset.soundName = true;
      this._soundName = value;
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

  public string DamageEffectPath
  {
    get
    {
      return _damageEffectPath;
    }
    set
    {
      __isset.damageEffectPath = true;
      this._damageEffectPath = value;
    }
  }

  public string DamageEffectName
  {
    get
    {
      return _damageEffectName;
    }
    set
    {
      __isset.damageEffectName = true;
      this._damageEffectName = value;
    }
  }

  public string DamageBoneName
  {
    get
    {
      return _damageBoneName;
    }
    set
    {
      __isset.damageBoneName = true;
      this._damageBoneName = value;
    }
  }

  public ThriftVector3 DamagePos
  {
    get
    {
      return _damagePos;
    }
    set
    {
      __isset.damagePos = true;
      this._damagePos = value;
    }
  }

  public ThriftVector3 DamageScale
  {
    get
    {
      return _damageScale;
    }
    set
    {
      __isset.damageScale = true;
      this._damageScale = value;
    }
  }

  public ThriftVector3 DamageRot
  {
    get
    {
      return _damageRot;
    }
    set
    {
      __isset.damageRot = true;
      this._damageRot = value;
    }
  }

  public double DamageDurtime
  {
    get
    {
      return _damageDurtime;
    }
    set
    {
      __isset.damageDurtime = true;
      this._damageDurtime = value;
    }
  }

  public string DamageSound
  {
    get
    {
      return _damageSound;
    }
    set
    {
      __isset.damageSound = true;
      this._damageSound = value;
    }
  }

  public double DamageShakeTime
  {
    get
    {
      return _damageShakeTime;
    }
    set
    {
      __isset.damageShakeTime = true;
      this._damageShakeTime = value;
    }
  }

  public ThriftVector3 DamageShakeRange
  {
    get
    {
      return _damageShakeRange;
    }
    set
    {
      __isset.damageShakeRange = true;
      this._damageShakeRange = value;
    }
  }

  public double Speed
  {
    get
    {
      return _speed;
    }
    set
    {
      __isset.speed = true;
      this._speed = value;
    }
  }

  public Trace_NonLock NonLockData
  {
    get
    {
      return _nonLockData;
    }
    set
    {
      __isset.nonLockData = true;
      this._nonLockData = value;
    }
  }

  public int EffectLayer
  {
    get
    {
      return _effectLayer;
    }
    set
    {
      __isset.effectLayer = true;
      this._effectLayer = value;
    }
  }


  public Isset __isset;
#if !SILVERLIGHT
  [Serializable]
#endif
  public struct Isset {
    public bool traceResPath;
    public bool traceName;
    public bool traceType;
    public bool repel;
    public bool repelDistance;
    public bool repelTime;
    public bool durTime;
    public bool pathName;
    public bool parentTransName;
    public bool targetTransName;
    public bool targetOffset;
    public bool maxDistance;
    public bool soundPath;
    public bool soundName;
    public bool offset;
    public bool scale;
    public bool rot;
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
    public bool speed;
    public bool nonLockData;
    public bool effectLayer;
  }

  public void Read (TProtocol iprot)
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
            if (field.Type == TType.String) {
              TraceResPath = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              TraceName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Byte) {
              TraceType = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool) {
              Repel = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              RepelDistance = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              RepelTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Double) {
              DurTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.String) {
              PathName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == TType.String) {
              ParentTransName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.String) {
              TargetTransName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.Struct) {
              TargetOffset = new ThriftVector3();
              TargetOffset.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 43:
            if (field.Type == TType.Double) {
              MaxDistance = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 44:
            if (field.Type == TType.String) {
              SoundPath = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 45:
            if (field.Type == TType.String) {
              SoundName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 50:
            if (field.Type == TType.Struct) {
              Offset = new ThriftVector3();
              Offset.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 60:
            if (field.Type == TType.Struct) {
              Scale = new ThriftVector3();
              Scale.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 70:
            if (field.Type == TType.Struct) {
              Rot = new ThriftVector3();
              Rot.Read(iprot);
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
              DamagePos = new ThriftVector3();
              DamagePos.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 120:
            if (field.Type == TType.Struct) {
              DamageScale = new ThriftVector3();
              DamageScale.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 130:
            if (field.Type == TType.Struct) {
              DamageRot = new ThriftVector3();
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
          case 142:
            if (field.Type == TType.Double) {
              DamageShakeTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 143:
            if (field.Type == TType.Struct) {
              DamageShakeRange = new ThriftVector3();
              DamageShakeRange.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 150:
            if (field.Type == TType.Double) {
              Speed = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 160:
            if (field.Type == TType.Struct) {
              NonLockData = new Trace_NonLock();
              NonLockData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 170:
            if (field.Type == TType.I32) {
              EffectLayer = iprot.ReadI32();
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

  public void Write(TProtocol oprot) {
    oprot.IncrementRecursionDepth();
    try
    {
      TStruct struc = new TStruct("TraceAttactFrameConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TraceResPath != null && __isset.traceResPath) {
        field.Name = "traceResPath";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TraceResPath);
        oprot.WriteFieldEnd();
      }
      if (TraceName != null && __isset.traceName) {
        field.Name = "traceName";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TraceName);
        oprot.WriteFieldEnd();
      }
      if (__isset.traceType) {
        field.Name = "traceType";
        field.Type = TType.Byte;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(TraceType);
        oprot.WriteFieldEnd();
      }
      if (__isset.repel) {
        field.Name = "repel";
        field.Type = TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Repel);
        oprot.WriteFieldEnd();
      }
      if (__isset.repelDistance) {
        field.Name = "repelDistance";
        field.Type = TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RepelDistance);
        oprot.WriteFieldEnd();
      }
      if (__isset.repelTime) {
        field.Name = "repelTime";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(RepelTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.durTime) {
        field.Name = "durTime";
        field.Type = TType.Double;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(DurTime);
        oprot.WriteFieldEnd();
      }
      if (PathName != null && __isset.pathName) {
        field.Name = "pathName";
        field.Type = TType.String;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PathName);
        oprot.WriteFieldEnd();
      }
      if (ParentTransName != null && __isset.parentTransName) {
        field.Name = "parentTransName";
        field.Type = TType.String;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ParentTransName);
        oprot.WriteFieldEnd();
      }
      if (TargetTransName != null && __isset.targetTransName) {
        field.Name = "targetTransName";
        field.Type = TType.String;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TargetTransName);
        oprot.WriteFieldEnd();
      }
      if (TargetOffset != null && __isset.targetOffset) {
        field.Name = "targetOffset";
        field.Type = TType.Struct;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        TargetOffset.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxDistance) {
        field.Name = "maxDistance";
        field.Type = TType.Double;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(MaxDistance);
        oprot.WriteFieldEnd();
      }
      if (SoundPath != null && __isset.soundPath) {
        field.Name = "soundPath";
        field.Type = TType.String;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SoundPath);
        oprot.WriteFieldEnd();
      }
      if (SoundName != null && __isset.soundName) {
        field.Name = "soundName";
        field.Type = TType.String;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SoundName);
        oprot.WriteFieldEnd();
      }
      if (Offset != null && __isset.offset) {
        field.Name = "offset";
        field.Type = TType.Struct;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        Offset.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Scale != null && __isset.scale) {
        field.Name = "scale";
        field.Type = TType.Struct;
        field.ID = 60;
        oprot.WriteFieldBegin(field);
        Scale.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Rot != null && __isset.rot) {
        field.Name = "rot";
        field.Type = TType.Struct;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        Rot.Write(oprot);
        oprot.WriteFieldEnd();
      }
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
        field.ID = 142;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(DamageShakeTime);
        oprot.WriteFieldEnd();
      }
      if (DamageShakeRange != null && __isset.damageShakeRange) {
        field.Name = "damageShakeRange";
        field.Type = TType.Struct;
        field.ID = 143;
        oprot.WriteFieldBegin(field);
        DamageShakeRange.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.speed) {
        field.Name = "speed";
        field.Type = TType.Double;
        field.ID = 150;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Speed);
        oprot.WriteFieldEnd();
      }
      if (NonLockData != null && __isset.nonLockData) {
        field.Name = "nonLockData";
        field.Type = TType.Struct;
        field.ID = 160;
        oprot.WriteFieldBegin(field);
        NonLockData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.effectLayer) {
        field.Name = "effectLayer";
        field.Type = TType.I32;
        field.ID = 170;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EffectLayer);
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
    StringBuilder __sb = new StringBuilder("TraceAttactFrameConfig(");
    bool __first = true;
    if (TraceResPath != null && __isset.traceResPath) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TraceResPath: ");
      __sb.Append(TraceResPath);
    }
    if (TraceName != null && __isset.traceName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TraceName: ");
      __sb.Append(TraceName);
    }
    if (__isset.traceType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TraceType: ");
      __sb.Append(TraceType);
    }
    if (__isset.repel) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Repel: ");
      __sb.Append(Repel);
    }
    if (__isset.repelDistance) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("RepelDistance: ");
      __sb.Append(RepelDistance);
    }
    if (__isset.repelTime) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("RepelTime: ");
      __sb.Append(RepelTime);
    }
    if (__isset.durTime) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("DurTime: ");
      __sb.Append(DurTime);
    }
    if (PathName != null && __isset.pathName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("PathName: ");
      __sb.Append(PathName);
    }
    if (ParentTransName != null && __isset.parentTransName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ParentTransName: ");
      __sb.Append(ParentTransName);
    }
    if (TargetTransName != null && __isset.targetTransName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TargetTransName: ");
      __sb.Append(TargetTransName);
    }
    if (TargetOffset != null && __isset.targetOffset) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TargetOffset: ");
      __sb.Append(TargetOffset== null ? "<null>" : TargetOffset.ToString());
    }
    if (__isset.maxDistance) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("MaxDistance: ");
      __sb.Append(MaxDistance);
    }
    if (SoundPath != null && __isset.soundPath) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SoundPath: ");
      __sb.Append(SoundPath);
    }
    if (SoundName != null && __isset.soundName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SoundName: ");
      __sb.Append(SoundName);
    }
    if (Offset != null && __isset.offset) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Offset: ");
      __sb.Append(Offset== null ? "<null>" : Offset.ToString());
    }
    if (Scale != null && __isset.scale) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Scale: ");
      __sb.Append(Scale== null ? "<null>" : Scale.ToString());
    }
    if (Rot != null && __isset.rot) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Rot: ");
      __sb.Append(Rot== null ? "<null>" : Rot.ToString());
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
    if (__isset.speed) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Speed: ");
      __sb.Append(Speed);
    }
    if (NonLockData != null && __isset.nonLockData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("NonLockData: ");
      __sb.Append(NonLockData== null ? "<null>" : NonLockData.ToString());
    }
    if (__isset.effectLayer) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EffectLayer: ");
      __sb.Append(EffectLayer);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}
}
