/*
 * Holds one terrain trigger record and converts it to and from a Thrift protocol stream, one
 * numbered field at a time. Every property setter raises a matching flag in __isset. Those flags
 * decide which fields Write emits and ToString prints, so an unset field is absent rather than
 * sent as a default. Read walks incoming fields until a Stop marker, picks the target by field ID
 * and assigns through the setters, so afterwards the flags show which fields arrived. Nested
 * values such as vectors and the affect and action records are their own Thrift structs and read
 * or write themselves on the same protocol, inside a recursion-depth bracket that Read and Write
 * open on entry and close in a finally block.
 */
using System; 

namespace TerrainEditor{
/// <summary>
/// Record of one trigger: its type and shape, a position, rotation and scale, an affect type with
/// one payload slot per affect kind, activation settings, action payloads and a profession value.
/// Presence of each field is tracked apart from its value in __isset.
/// </summary>
[Serializable]
public class TerrainTriggerData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
  /// <summary>
  /// Backing fields start at their type defaults (0, false or null). Assigning them directly skips
  /// the __isset flags, so Write and ToString would treat such a change as if the field had never
  /// been set.
  /// </summary>
  private ETriggerType _type;
  private ETriggerShapeType _shapeType;
  private string _resName;
  private long _triggerId;
  private Common.Auto.ThriftVector3 _pos;
  private Common.Auto.ThriftVector3 _rot;
  private Common.Auto.ThriftVector3 _scale;
  private bool _execDestory;
  private ETriggerAffectType _eventType;
  /// <summary>
  /// One payload slot per affect kind. Nothing in this class ties the filled slot to EventType, so
  /// any mix of slots can be set, and every flagged, non-null slot is written.
  /// </summary>
  private TAffect_Buff _BuffData;
  private TAffect_Plot _PlotData;
  private TAffect_DropItem _DropItemData;
  private TAffect_Door _DoorData;
  private TAffect_Trap _TrapData;
  private TAffect_QTE _QTEData;
  private TAffect_Effect _EffectData;
  private TAffect_Trigger _TriggerData;
  private TAffect_BrushMonster _BrushMonster;
  private TAffect_Camera _Camera_Data;
  private TAffect_TriggerMonster _TriggerMonster;
  private string _desc;
  private bool _pathPoint;
  private bool _active;
  private bool _bLeave;
  private bool _bActiveTrigger;
  private ETriggerActiveConditionType _activeCondition;
  /// <summary>
  /// Action payloads follow the same rule as the affect payloads: they go out only when flagged and
  /// non-null.
  /// </summary>
  private TAction_KillMonster _AKillMonsterData;
  private TAction_KillGroupMonster _AKillGroupMonsterData;
  private TAction_Trigger _ATriggerData;
  private bool _bQTE;
  private ETriggerProfessionType _profession;

  /// <summary>
  /// One presence flag per field, all false after construction. The struct is public, so a caller
  /// can clear a flag to drop a field from the next Write. A caller can also set a flag to force a
  /// value-type field out with its current value.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool type;
    public bool shapeType;
    public bool resName;
    public bool triggerId;
    public bool pos;
    public bool rot;
    public bool scale;
    public bool execDestory;
    public bool eventType;
    public bool BuffData;
    public bool PlotData;
    public bool DropItemData;
    public bool DoorData;
    public bool TrapData;
    public bool QTEData;
    public bool EffectData;
    public bool TriggerData;
    public bool BrushMonster;
    public bool Camera_Data;
    public bool TriggerMonster;
    public bool desc;
    public bool pathPoint;
    public bool active;
    public bool bLeave;
    public bool bActiveTrigger;
    public bool activeCondition;
    public bool AKillMonsterData;
    public bool AKillGroupMonsterData;
    public bool ATriggerData;
    public bool bQTE;
    public bool profession;
  }

  /// <summary>
  /// Leaves every field at its default and every flag false. A Write straight after construction
  /// produces a struct holding only the field stop marker.
  /// </summary>
  public TerrainTriggerData() {
  }

  /// <summary>
  /// Sent as an I32 under field ID 1. The enum's underlying number goes on the wire, so renumbering
  /// enum members changes how stored data is read back.
  /// </summary>
  public ETriggerType Type {
    get {
      return _type;
    }
    // Any assignment marks the field present, even the default value. Setting Type to its zero
    // member still causes it to be written.
    set {
      __isset.type = true;
      this._type = value;
    }
  }

  public ETriggerShapeType ShapeType {
    get {
      return _shapeType;
    }
    set {
      __isset.shapeType = true;
      this._shapeType = value;
    }
  }

  /// <summary>
  /// Assigning null still raises the flag, but Write and ToString also require a non-null value, so
  /// a null name is left out. An empty string is not null and is written.
  /// </summary>
  public string ResName {
    get {
      return _resName;
    }
    set {
      __isset.resName = true;
      this._resName = value;
    }
  }

  /// <summary>
  /// Travels as a 64-bit integer under field ID 25, so any long value round-trips unchanged.
  /// </summary>
  public long TriggerId {
    get {
      return _triggerId;
    }
    set {
      __isset.triggerId = true;
      this._triggerId = value;
    }
  }

  /// <summary>
  /// Pos, Rot and Scale hold references to vector structs. Read replaces them with new instances
  /// rather than filling the existing ones, so an object obtained from an earlier read is not
  /// modified.
  /// </summary>
  public Common.Auto.ThriftVector3 Pos {
    get {
      return _pos;
    }
    set {
      __isset.pos = true;
      this._pos = value;
    }
  }

  public Common.Auto.ThriftVector3 Rot {
    get {
      return _rot;
    }
    set {
      __isset.rot = true;
      this._rot = value;
    }
  }

  public Common.Auto.ThriftVector3 Scale {
    get {
      return _scale;
    }
    set {
      __isset.scale = true;
      this._scale = value;
    }
  }

  /// <summary>
  /// Booleans here are written whenever flagged. Once assigned, false is sent explicitly, while a
  /// never-assigned flag means the field is absent from the output.
  /// </summary>
  public bool ExecDestory {
    get {
      return _execDestory;
    }
    set {
      __isset.execDestory = true;
      this._execDestory = value;
    }
  }

  /// <summary>
  /// Selects the affect kind as an I32 under ID 100. The payload slots below are stored and written
  /// independently of this value.
  /// </summary>
  public ETriggerAffectType EventType {
    get {
      return _eventType;
    }
    set {
      __isset.eventType = true;
      this._eventType = value;
    }
  }

  /// <summary>
  /// BuffData and the affect payloads after it are written only when flagged and non-null. A null
  /// assigned here sets the flag but is left out by Write.
  /// </summary>
  public TAffect_Buff BuffData {
    get {
      return _BuffData;
    }
    set {
      __isset.BuffData = true;
      this._BuffData = value;
    }
  }

  public TAffect_Plot PlotData {
    get {
      return _PlotData;
    }
    set {
      __isset.PlotData = true;
      this._PlotData = value;
    }
  }

  public TAffect_DropItem DropItemData {
    get {
      return _DropItemData;
    }
    set {
      __isset.DropItemData = true;
      this._DropItemData = value;
    }
  }

  public TAffect_Door DoorData {
    get {
      return _DoorData;
    }
    set {
      __isset.DoorData = true;
      this._DoorData = value;
    }
  }

  public TAffect_Trap TrapData {
    get {
      return _TrapData;
    }
    set {
      __isset.TrapData = true;
      this._TrapData = value;
    }
  }

  public TAffect_QTE QTEData {
    get {
      return _QTEData;
    }
    set {
      __isset.QTEData = true;
      this._QTEData = value;
    }
  }

  public TAffect_Effect EffectData {
    get {
      return _EffectData;
    }
    set {
      __isset.EffectData = true;
      this._EffectData = value;
    }
  }

  public TAffect_Trigger TriggerData {
    get {
      return _TriggerData;
    }
    set {
      __isset.TriggerData = true;
      this._TriggerData = value;
    }
  }

  public TAffect_BrushMonster BrushMonster {
    get {
      return _BrushMonster;
    }
    set {
      __isset.BrushMonster = true;
      this._BrushMonster = value;
    }
  }

  public TAffect_Camera Camera_Data {
    get {
      return _Camera_Data;
    }
    set {
      __isset.Camera_Data = true;
      this._Camera_Data = value;
    }
  }

  public TAffect_TriggerMonster TriggerMonster {
    get {
      return _TriggerMonster;
    }
    set {
      __isset.TriggerMonster = true;
      this._TriggerMonster = value;
    }
  }

  /// <summary>
  /// Free text under ID 192. It follows the same null rule as ResName.
  /// </summary>
  public string Desc {
    get {
      return _desc;
    }
    set {
      __isset.desc = true;
      this._desc = value;
    }
  }

  public bool PathPoint {
    get {
      return _pathPoint;
    }
    set {
      __isset.pathPoint = true;
      this._pathPoint = value;
    }
  }

  public bool Active {
    get {
      return _active;
    }
    set {
      __isset.active = true;
      this._active = value;
    }
  }

  public bool BLeave {
    get {
      return _bLeave;
    }
    set {
      __isset.bLeave = true;
      this._bLeave = value;
    }
  }

  public bool BActiveTrigger {
    get {
      return _bActiveTrigger;
    }
    set {
      __isset.bActiveTrigger = true;
      this._bActiveTrigger = value;
    }
  }

  /// <summary>
  /// Stored as an I32 under ID 220. On the wire it comes before bActiveTrigger (222), although its
  /// property is declared after it.
  /// </summary>
  public ETriggerActiveConditionType ActiveCondition {
    get {
      return _activeCondition;
    }
    set {
      __isset.activeCondition = true;
      this._activeCondition = value;
    }
  }

  public TAction_KillMonster AKillMonsterData {
    get {
      return _AKillMonsterData;
    }
    set {
      __isset.AKillMonsterData = true;
      this._AKillMonsterData = value;
    }
  }

  public TAction_KillGroupMonster AKillGroupMonsterData {
    get {
      return _AKillGroupMonsterData;
    }
    set {
      __isset.AKillGroupMonsterData = true;
      this._AKillGroupMonsterData = value;
    }
  }

  public TAction_Trigger ATriggerData {
    get {
      return _ATriggerData;
    }
    set {
      __isset.ATriggerData = true;
      this._ATriggerData = value;
    }
  }

  public bool BQTE {
    get {
      return _bQTE;
    }
    set {
      __isset.bQTE = true;
      this._bQTE = value;
    }
  }

  /// <summary>
  /// Last field by ID (251). It is written as an I32 like the other enums.
  /// </summary>
  public ETriggerProfessionType Profession {
    get {
      return _profession;
    }
    set {
      __isset.profession = true;
      this._profession = value;
    }
  }

  /// <summary>
  /// Fields may arrive in any order. Each is matched by ID and by its expected wire type, and
  /// anything unknown or mistyped is skipped, so input with extra or changed fields still loads.
  /// Fields absent from the input keep their current value and flag, so reading into a reused
  /// object can mix old and new data.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    // Raised before any nested Read so the protocol can count how deeply structs are nested. The
    // matching decrement sits in finally, so the count is restored even when reading throws.
    iprot.IncrementRecursionDepth();
    try
    {
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      // One pass per field. The loop ends only at a Stop marker; a stream lacking one is read
      // until the protocol itself fails.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker ends this struct, matching the WriteFieldStop that Write emits last.
        // Breaking here skips ReadFieldEnd, since a stop has no field to close.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Case labels are the field IDs shared with Write, and changing one on only one side makes
        // that field skip on every round trip. The order of cases has no effect; 222 is listed
        // before 220 and both still work.
        switch (field.ID)
        {
          case 1:
            // The type check covers a sender that uses this ID for another type. In that case the
            // value is skipped, and the property and its flag stay as they were.
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast without a range check, so an unknown number becomes an enum value
              // with no named member rather than an error.
              Type = (ETriggerType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ShapeType = (ETriggerShapeType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.String) {
              ResName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == Thrift.Protocol.TType.I64) {
              TriggerId = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh vector is allocated, assigned through the setter to raise the flag, and
              // then filled. If the same ID appears twice, the later value replaces the earlier
              // one.
              Pos = new Common.Auto.ThriftVector3();
              Pos.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Rot = new Common.Auto.ThriftVector3();
              Rot.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 50:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Scale = new Common.Auto.ThriftVector3();
              Scale.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 70:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ExecDestory = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 100:
            if (field.Type == Thrift.Protocol.TType.I32) {
              EventType = (ETriggerAffectType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 120:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Every nested payload uses the same steps: allocate, assign through the setter,
              // then let the payload consume its own fields up to its own stop marker.
              BuffData = new TAffect_Buff();
              BuffData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 130:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PlotData = new TAffect_Plot();
              PlotData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 150:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DropItemData = new TAffect_DropItem();
              DropItemData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 160:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DoorData = new TAffect_Door();
              DoorData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 170:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TrapData = new TAffect_Trap();
              TrapData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 180:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              QTEData = new TAffect_QTE();
              QTEData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 181:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              EffectData = new TAffect_Effect();
              EffectData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 182:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TriggerData = new TAffect_Trigger();
              TriggerData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 183:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              BrushMonster = new TAffect_BrushMonster();
              BrushMonster.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 184:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Camera_Data = new TAffect_Camera();
              Camera_Data.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 185:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TriggerMonster = new TAffect_TriggerMonster();
              TriggerMonster.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 192:
            if (field.Type == Thrift.Protocol.TType.String) {
              Desc = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 200:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              PathPoint = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 210:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 211:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              BLeave = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 222:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              BActiveTrigger = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Case 220 comes after 222 here, but dispatch is by value, so field order in the stream
          // and in this switch are independent.
          case 220:
            if (field.Type == Thrift.Protocol.TType.I32) {
              ActiveCondition = (ETriggerActiveConditionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 230:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AKillMonsterData = new TAction_KillMonster();
              AKillMonsterData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 231:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AKillGroupMonsterData = new TAction_KillGroupMonster();
              AKillGroupMonsterData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 240:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ATriggerData = new TAction_Trigger();
              ATriggerData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 250:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              BQTE = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 251:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Profession = (ETriggerProfessionType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including nested structs or collections. The wire type
          // tells the skip how many bytes to consume.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called on every path that read a field header, skipped ones included, so the protocol
        // stays aligned for the next ReadFieldBegin.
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
  /// Emits the flagged fields in ascending ID order, each wrapped in a field header. Reference-type
  /// fields also need a non-null value. Read does not depend on this order, but keeping it avoids
  /// surprises when comparing output.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    // Same depth bracket as in Read, released in finally, so a failing nested Write does not leave
    // the count raised.
    oprot.IncrementRecursionDepth();
    try
    {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TerrainTriggerData");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for all fields. Name, Type and ID are overwritten before each
      // WriteFieldBegin, so every block must set all three.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Value-type fields depend on their flag alone. For example, after Type is assigned its zero
      // member, an I32 0 is still written under ID 1.
      if (__isset.type) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.shapeType) {
        field.Name = "shapeType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ShapeType);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and the flag. A flagged null is omitted rather
      // than written as an empty value.
      if (ResName != null && __isset.resName) {
        field.Name = "resName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ResName);
        oprot.WriteFieldEnd();
      }
      if (__isset.triggerId) {
        field.Name = "triggerId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TriggerId);
        oprot.WriteFieldEnd();
      }
      if (Pos != null && __isset.pos) {
        field.Name = "pos";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        // The nested vector writes its own struct begin, its fields and its stop marker inside
        // this field's header and end.
        Pos.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Rot != null && __isset.rot) {
        field.Name = "rot";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        Rot.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Scale != null && __isset.scale) {
        field.Name = "scale";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        Scale.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.execDestory) {
        field.Name = "execDestory";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ExecDestory);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventType) {
        field.Name = "eventType";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 100;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)EventType);
        oprot.WriteFieldEnd();
      }
      // The affect payload blocks run in ID order 120 through 185. Each one is independent, so
      // several payloads can appear in one record.
      if (BuffData != null && __isset.BuffData) {
        field.Name = "BuffData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 120;
        oprot.WriteFieldBegin(field);
        BuffData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlotData != null && __isset.PlotData) {
        field.Name = "PlotData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 130;
        oprot.WriteFieldBegin(field);
        PlotData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DropItemData != null && __isset.DropItemData) {
        field.Name = "DropItemData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 150;
        oprot.WriteFieldBegin(field);
        DropItemData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DoorData != null && __isset.DoorData) {
        field.Name = "DoorData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 160;
        oprot.WriteFieldBegin(field);
        DoorData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TrapData != null && __isset.TrapData) {
        field.Name = "TrapData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 170;
        oprot.WriteFieldBegin(field);
        TrapData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (QTEData != null && __isset.QTEData) {
        field.Name = "QTEData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 180;
        oprot.WriteFieldBegin(field);
        QTEData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EffectData != null && __isset.EffectData) {
        field.Name = "EffectData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 181;
        oprot.WriteFieldBegin(field);
        EffectData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TriggerData != null && __isset.TriggerData) {
        field.Name = "TriggerData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 182;
        oprot.WriteFieldBegin(field);
        TriggerData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BrushMonster != null && __isset.BrushMonster) {
        field.Name = "BrushMonster";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 183;
        oprot.WriteFieldBegin(field);
        BrushMonster.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Camera_Data != null && __isset.Camera_Data) {
        field.Name = "Camera_Data";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 184;
        oprot.WriteFieldBegin(field);
        Camera_Data.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TriggerMonster != null && __isset.TriggerMonster) {
        field.Name = "TriggerMonster";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 185;
        oprot.WriteFieldBegin(field);
        TriggerMonster.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Desc != null && __isset.desc) {
        field.Name = "desc";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 192;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Desc);
        oprot.WriteFieldEnd();
      }
      if (__isset.pathPoint) {
        field.Name = "pathPoint";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 200;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PathPoint);
        oprot.WriteFieldEnd();
      }
      if (__isset.active) {
        field.Name = "active";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 210;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      if (__isset.bLeave) {
        field.Name = "bLeave";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 211;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(BLeave);
        oprot.WriteFieldEnd();
      }
      // Written before bActiveTrigger so the IDs stay ascending (220 before 222).
      if (__isset.activeCondition) {
        field.Name = "activeCondition";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 220;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ActiveCondition);
        oprot.WriteFieldEnd();
      }
      if (__isset.bActiveTrigger) {
        field.Name = "bActiveTrigger";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 222;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(BActiveTrigger);
        oprot.WriteFieldEnd();
      }
      if (AKillMonsterData != null && __isset.AKillMonsterData) {
        field.Name = "AKillMonsterData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 230;
        oprot.WriteFieldBegin(field);
        AKillMonsterData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AKillGroupMonsterData != null && __isset.AKillGroupMonsterData) {
        field.Name = "AKillGroupMonsterData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 231;
        oprot.WriteFieldBegin(field);
        AKillGroupMonsterData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ATriggerData != null && __isset.ATriggerData) {
        field.Name = "ATriggerData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 240;
        oprot.WriteFieldBegin(field);
        ATriggerData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bQTE) {
        field.Name = "bQTE";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 250;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(BQTE);
        oprot.WriteFieldEnd();
      }
      if (__isset.profession) {
        field.Name = "profession";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 251;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Profession);
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends the field loop in Read. Without it, a reader would run on
      // into whatever follows this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
    finally
    {
      oprot.DecrementRecursionDepth();
    }
  }

  /// <summary>
  /// Lists only fields that are flagged and, for references, non-null, in the same order as Write.
  /// With only TriggerId = 5 and Active = true set, the result is "TerrainTriggerData(TriggerId: 5,
  /// Active: True)". With nothing set, it is "TerrainTriggerData()".
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("TerrainTriggerData(");
    // Cleared after the first printed field, so a separator goes before every later field and the
    // text never starts with ", ".
    bool __first = true;
    if (__isset.type) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Type: ");
      // An enum appends its member name, or its number when no member matches the value.
      __sb.Append(Type);
    }
    if (__isset.shapeType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ShapeType: ");
      __sb.Append(ShapeType);
    }
    if (ResName != null && __isset.resName) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ResName: ");
      __sb.Append(ResName);
    }
    if (__isset.triggerId) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TriggerId: ");
      // The long is appended in its default culture-formatted decimal form.
      __sb.Append(TriggerId);
    }
    if (Pos != null && __isset.pos) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Pos: ");
      // A nested struct is printed through its own ToString, which nests a parenthesised field
      // list inside this one.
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
    if (__isset.execDestory) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ExecDestory: ");
      __sb.Append(ExecDestory);
    }
    if (__isset.eventType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EventType: ");
      __sb.Append(EventType);
    }
    if (BuffData != null && __isset.BuffData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BuffData: ");
      __sb.Append(BuffData== null ? "<null>" : BuffData.ToString());
    }
    if (PlotData != null && __isset.PlotData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("PlotData: ");
      __sb.Append(PlotData== null ? "<null>" : PlotData.ToString());
    }
    if (DropItemData != null && __isset.DropItemData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("DropItemData: ");
      __sb.Append(DropItemData== null ? "<null>" : DropItemData.ToString());
    }
    if (DoorData != null && __isset.DoorData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("DoorData: ");
      __sb.Append(DoorData== null ? "<null>" : DoorData.ToString());
    }
    if (TrapData != null && __isset.TrapData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TrapData: ");
      __sb.Append(TrapData== null ? "<null>" : TrapData.ToString());
    }
    if (QTEData != null && __isset.QTEData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("QTEData: ");
      __sb.Append(QTEData== null ? "<null>" : QTEData.ToString());
    }
    if (EffectData != null && __isset.EffectData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("EffectData: ");
      __sb.Append(EffectData== null ? "<null>" : EffectData.ToString());
    }
    if (TriggerData != null && __isset.TriggerData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TriggerData: ");
      __sb.Append(TriggerData== null ? "<null>" : TriggerData.ToString());
    }
    if (BrushMonster != null && __isset.BrushMonster) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BrushMonster: ");
      __sb.Append(BrushMonster== null ? "<null>" : BrushMonster.ToString());
    }
    if (Camera_Data != null && __isset.Camera_Data) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Camera_Data: ");
      __sb.Append(Camera_Data== null ? "<null>" : Camera_Data.ToString());
    }
    if (TriggerMonster != null && __isset.TriggerMonster) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TriggerMonster: ");
      __sb.Append(TriggerMonster== null ? "<null>" : TriggerMonster.ToString());
    }
    if (Desc != null && __isset.desc) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Desc: ");
      __sb.Append(Desc);
    }
    if (__isset.pathPoint) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("PathPoint: ");
      // Booleans append as True or False.
      __sb.Append(PathPoint);
    }
    if (__isset.active) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Active: ");
      __sb.Append(Active);
    }
    if (__isset.bLeave) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BLeave: ");
      __sb.Append(BLeave);
    }
    if (__isset.bActiveTrigger) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BActiveTrigger: ");
      __sb.Append(BActiveTrigger);
    }
    if (__isset.activeCondition) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ActiveCondition: ");
      __sb.Append(ActiveCondition);
    }
    if (AKillMonsterData != null && __isset.AKillMonsterData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AKillMonsterData: ");
      __sb.Append(AKillMonsterData== null ? "<null>" : AKillMonsterData.ToString());
    }
    if (AKillGroupMonsterData != null && __isset.AKillGroupMonsterData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AKillGroupMonsterData: ");
      __sb.Append(AKillGroupMonsterData== null ? "<null>" : AKillGroupMonsterData.ToString());
    }
    if (ATriggerData != null && __isset.ATriggerData) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ATriggerData: ");
      __sb.Append(ATriggerData== null ? "<null>" : ATriggerData.ToString());
    }
    if (__isset.bQTE) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BQTE: ");
      __sb.Append(BQTE);
    }
    if (__isset.profession) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Profession: ");
      __sb.Append(Profession);
    }
    // Closes the list opened in the constructor call of the builder, so even an empty record
    // prints balanced parentheses.
    __sb.Append(")");
    return __sb.ToString();
  }

}
}
