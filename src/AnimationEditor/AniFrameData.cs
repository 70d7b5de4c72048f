/*
 * Holds the data for one animation frame and converts it to and from the Thrift wire format. The
 * frame has a time, an integer type, and up to twenty-seven optional nested config structs, each
 * with its own field ID. Every property setter raises a matching flag in `__isset`, and `Write`
 * and `ToString` check those flags to decide what to emit. `Read` fills the object one field at a
 * time through those same setters, so a read-then-write round trip sends out only the fields that
 * arrived. Nested configs read and write themselves through their own `Read` and `Write` on the
 * same protocol.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace AnimationEditor
{
  /// <summary>
  /// The Thrift base interfaces let other Thrift code read and write this frame generically.
  /// `[Serializable]` also allows .NET binary serialization of the whole object, including the
  /// `__isset` flags.
  /// </summary>
  [Serializable]
  public class AniFrameData : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing store for `Time`. It stays 0.0 until it is set or read, and `__isset.time` records
    /// whether a value was given.
    /// </summary>
    private double _time;
    /// <summary>
    /// Backing store for `Type`. It defaults to 0, and a default 0 cannot be told apart from an
    /// explicit 0 except through `__isset.type`.
    /// </summary>
    private int _type;
    /// <summary>
    /// Each of the config fields from here down is null until its property is assigned or `Read`
    /// meets its field ID. The frame can carry any number of them at once, and nothing here limits
    /// it to one.
    /// </summary>
    private SpeedFrameConfig _speedFrame;
    private AttackPointFrameConfig _attackPointFrame;
    private TraceAttactFrameConfig _traceAttackFrame;
    private ChangeMatFrameConfig _changeMatFrame;
    private DamageAniFrameConfig _damageAniFrame;
    private DamageEffectFrameConfig _damageEffectFrame;
    private EmotionFrameConfig _emotionFrame;
    private LoopAniFrameConfig _loopAniFrame;
    private MoveCameraFrameConfig _moveCameraFrame;
    private MoveFrameConfig _moveFrame;
    private PlayParticleFrameConfig _playParticleFrame;
    private PlayParticleGroupFrameConfig _playParticleGroupFrame;
    private PlaySoundFrameConfig _playSoundFrame;
    private PlaySoundGroupFrameConfig _playSoundGroupFrame;
    private ShakeCameraFrameConfig _shakeCameraFrame;
    private TimeControlFrameConfig _timeControlFrame;
    private VisiblePartFrameConfig _visiblePartFrame;
    private SkillLogicStateFrameConfig _logicStateFrame;
    private ScaleSelfFrameConfig _scaleSelfFrame;
    private ScreenDarkFrameConfig _screenDarkFrame;
    private AttractFrameConfig _attractFrame;
    private WarningAreaConfig _warningAreaFrame;
    private CallPetFrameConfig _callPetFrame;
    private WeaponTrailFrameConfig _weaponTrailFrame;
    private BulletFrameConfig _bulletFrame;
    private ModelAlphaFrameConfig _modelAlphaFrame;
    private LinkDamageFrameConfig _linkDamageFrame;

    /// <summary>
    /// Public presence flags, one per field. Code outside the class can write them directly.
    /// Clearing a flag hides that field from `Write` and `ToString` without touching the stored
    /// value.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// A value-type bundle of booleans that all start false. A fresh frame therefore reports no
    /// fields set until a setter or `Read` runs.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      /// <summary>
      /// Set by the `Time` setter. It is the only test `Write` uses for field 1, so a time of 0.0
      /// is still sent if this flag is true.
      /// </summary>
      public bool time;
      public bool type;
      /// <summary>
      /// The config flags are tested together with a null check in `Write` and `ToString`. A flag
      /// that is true over a null reference therefore writes nothing.
      /// </summary>
      public bool speedFrame;
      public bool attackPointFrame;
      public bool traceAttackFrame;
      public bool changeMatFrame;
      public bool damageAniFrame;
      public bool damageEffectFrame;
      public bool emotionFrame;
      public bool loopAniFrame;
      public bool moveCameraFrame;
      public bool moveFrame;
      public bool playParticleFrame;
      public bool playParticleGroupFrame;
      public bool playSoundFrame;
      public bool playSoundGroupFrame;
      public bool shakeCameraFrame;
      public bool timeControlFrame;
      public bool visiblePartFrame;
      public bool logicStateFrame;
      public bool scaleSelfFrame;
      public bool screenDarkFrame;
      public bool attractFrame;
      public bool warningAreaFrame;
      public bool callPetFrame;
      public bool weaponTrailFrame;
      public bool bulletFrame;
      public bool modelAlphaFrame;
      public bool linkDamageFrame;
    }

    /// <summary>
    /// The constructor leaves every field at its default and every flag false. Callers mark fields
    /// as present only by assigning properties or by calling `Read`.
    /// </summary>
    public AniFrameData()
    {
    }

    /// <summary>
    /// Frame time as a double. On the wire this is field ID 1 with Thrift type Double.
    /// </summary>
    public double Time
    {
      get
      {
        return _time;
      }
      // The flag is raised before the value is stored. Any assignment, even of the current or
      // default value, makes the field count as present.
      set
      {
        __isset.time = true;
        this._time = value;
      }
    }

    /// <summary>
    /// Integer type code for the frame, sent as field ID 2 with Thrift type I32. Its values are not
    /// interpreted anywhere in this class.
    /// </summary>
    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    /// <summary>
    /// Config for field ID 10. All config properties below follow the same pattern: the getter
    /// returns the stored reference, and the setter stores it and marks it present.
    /// </summary>
    public SpeedFrameConfig SpeedFrame
    {
      get
      {
        return _speedFrame;
      }
      // Assigning null still sets the flag. `Write` will skip the field anyway because it also
      // checks for non-null, but `__isset.speedFrame` alone will then report true.
      set
      {
        __isset.speedFrame = true;
        this._speedFrame = value;
      }
    }

    public AttackPointFrameConfig AttackPointFrame
    {
      get
      {
        return _attackPointFrame;
      }
      set
      {
        __isset.attackPointFrame = true;
        this._attackPointFrame = value;
      }
    }

    /// <summary>
    /// Exposed as `TraceAttackFrame` but typed `TraceAttactFrameConfig`. Field ID 30, as used by
    /// `Read` and `Write`.
    /// </summary>
    public TraceAttactFrameConfig TraceAttackFrame
    {
      get
      {
        return _traceAttackFrame;
      }
      set
      {
        __isset.traceAttackFrame = true;
        this._traceAttackFrame = value;
      }
    }

    public ChangeMatFrameConfig ChangeMatFrame
    {
      get
      {
        return _changeMatFrame;
      }
      set
      {
        __isset.changeMatFrame = true;
        this._changeMatFrame = value;
      }
    }

    public DamageAniFrameConfig DamageAniFrame
    {
      get
      {
        return _damageAniFrame;
      }
      set
      {
        __isset.damageAniFrame = true;
        this._damageAniFrame = value;
      }
    }

    public DamageEffectFrameConfig DamageEffectFrame
    {
      get
      {
        return _damageEffectFrame;
      }
      set
      {
        __isset.damageEffectFrame = true;
        this._damageEffectFrame = value;
      }
    }

    public EmotionFrameConfig EmotionFrame
    {
      get
      {
        return _emotionFrame;
      }
      set
      {
        __isset.emotionFrame = true;
        this._emotionFrame = value;
      }
    }

    public LoopAniFrameConfig LoopAniFrame
    {
      get
      {
        return _loopAniFrame;
      }
      set
      {
        __isset.loopAniFrame = true;
        this._loopAniFrame = value;
      }
    }

    public MoveCameraFrameConfig MoveCameraFrame
    {
      get
      {
        return _moveCameraFrame;
      }
      set
      {
        __isset.moveCameraFrame = true;
        this._moveCameraFrame = value;
      }
    }

    public MoveFrameConfig MoveFrame
    {
      get
      {
        return _moveFrame;
      }
      set
      {
        __isset.moveFrame = true;
        this._moveFrame = value;
      }
    }

    public PlayParticleFrameConfig PlayParticleFrame
    {
      get
      {
        return _playParticleFrame;
      }
      set
      {
        __isset.playParticleFrame = true;
        this._playParticleFrame = value;
      }
    }

    public PlayParticleGroupFrameConfig PlayParticleGroupFrame
    {
      get
      {
        return _playParticleGroupFrame;
      }
      set
      {
        __isset.playParticleGroupFrame = true;
        this._playParticleGroupFrame = value;
      }
    }

    public PlaySoundFrameConfig PlaySoundFrame
    {
      get
      {
        return _playSoundFrame;
      }
      set
      {
        __isset.playSoundFrame = true;
        this._playSoundFrame = value;
      }
    }

    public PlaySoundGroupFrameConfig PlaySoundGroupFrame
    {
      get
      {
        return _playSoundGroupFrame;
      }
      set
      {
        __isset.playSoundGroupFrame = true;
        this._playSoundGroupFrame = value;
      }
    }

    public ShakeCameraFrameConfig ShakeCameraFrame
    {
      get
      {
        return _shakeCameraFrame;
      }
      set
      {
        __isset.shakeCameraFrame = true;
        this._shakeCameraFrame = value;
      }
    }

    public TimeControlFrameConfig TimeControlFrame
    {
      get
      {
        return _timeControlFrame;
      }
      set
      {
        __isset.timeControlFrame = true;
        this._timeControlFrame = value;
      }
    }

    public VisiblePartFrameConfig VisiblePartFrame
    {
      get
      {
        return _visiblePartFrame;
      }
      set
      {
        __isset.visiblePartFrame = true;
        this._visiblePartFrame = value;
      }
    }

    /// <summary>
    /// The property name `LogicStateFrame` maps to the `SkillLogicStateFrameConfig` type and to
    /// wire field ID 160.
    /// </summary>
    public SkillLogicStateFrameConfig LogicStateFrame
    {
      get
      {
        return _logicStateFrame;
      }
      set
      {
        __isset.logicStateFrame = true;
        this._logicStateFrame = value;
      }
    }

    public ScaleSelfFrameConfig ScaleSelfFrame
    {
      get
      {
        return _scaleSelfFrame;
      }
      set
      {
        __isset.scaleSelfFrame = true;
        this._scaleSelfFrame = value;
      }
    }

    public ScreenDarkFrameConfig ScreenDarkFrame
    {
      get
      {
        return _screenDarkFrame;
      }
      set
      {
        __isset.screenDarkFrame = true;
        this._screenDarkFrame = value;
      }
    }

    public AttractFrameConfig AttractFrame
    {
      get
      {
        return _attractFrame;
      }
      set
      {
        __isset.attractFrame = true;
        this._attractFrame = value;
      }
    }

    /// <summary>
    /// Typed `WarningAreaConfig`, without the FrameConfig suffix the other configs use. Wire field
    /// ID 200.
    /// </summary>
    public WarningAreaConfig WarningAreaFrame
    {
      get
      {
        return _warningAreaFrame;
      }
      set
      {
        __isset.warningAreaFrame = true;
        this._warningAreaFrame = value;
      }
    }

    public CallPetFrameConfig CallPetFrame
    {
      get
      {
        return _callPetFrame;
      }
      set
      {
        __isset.callPetFrame = true;
        this._callPetFrame = value;
      }
    }

    public WeaponTrailFrameConfig WeaponTrailFrame
    {
      get
      {
        return _weaponTrailFrame;
      }
      set
      {
        __isset.weaponTrailFrame = true;
        this._weaponTrailFrame = value;
      }
    }

    public BulletFrameConfig BulletFrame
    {
      get
      {
        return _bulletFrame;
      }
      set
      {
        __isset.bulletFrame = true;
        this._bulletFrame = value;
      }
    }

    public ModelAlphaFrameConfig ModelAlphaFrame
    {
      get
      {
        return _modelAlphaFrame;
      }
      set
      {
        __isset.modelAlphaFrame = true;
        this._modelAlphaFrame = value;
      }
    }

    public LinkDamageFrameConfig LinkDamageFrame
    {
      get
      {
        return _linkDamageFrame;
      }
      set
      {
        __isset.linkDamageFrame = true;
        this._linkDamageFrame = value;
      }
    }

    /// <summary>
    /// Parses one `AniFrameData` struct from the protocol stream by reading fields until a Stop
    /// marker. Fields are assigned through the properties, so each one read also raises its
    /// `__isset` flag. Nothing is cleared first, so on a reused instance, fields absent from the
    /// input keep their previous values and flags.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      // The protocol counts nested struct depth. Raising it here, and lowering it in `finally`,
      // keeps the count balanced even when a nested `Read` throws partway through.
      iprot.IncrementRecursionDepth();
      try
      {
        TField field;
        // Must be paired with the `ReadStructEnd` after the loop. Encodings that frame structs
        // depend on these begin/end calls staying matched.
        iprot.ReadStructBegin();
        while (true)
        {
          // Each iteration yields one field header: its numeric ID and its wire type. Field names
          // are not used for matching.
          field = iprot.ReadFieldBegin();
          // The Stop marker ends the struct; this is the marker `Write` emits through
          // `WriteFieldStop`. Breaking here skips `ReadFieldEnd`, since a Stop has no field body.
          if (field.Type == TType.Stop)
          {
            break;
          }
          // Dispatch is by field ID only, and the order of the cases does not matter. Each case
          // accepts its field only when the wire type matches the expected one.
          switch (field.ID)
          {
            // Field 250 carries the link damage config. A new instance is created on every
            // occurrence, so if the same ID appears twice, the later copy replaces the earlier
            // one.
            case 250:
              if (field.Type == TType.Struct)
              {
                // The property assignment raises the flag before the nested `Read` runs. If that
                // nested read throws, the flag stays true over a partly filled object.
                LinkDamageFrame = new LinkDamageFrameConfig();
                LinkDamageFrame.Read(iprot);
              }
              else
              {
                // A type mismatch does not fail the read. The value is consumed and discarded so
                // the stream stays aligned, and the property and its flag are left as they were.
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 240:
              if (field.Type == TType.Struct)
              {
                ModelAlphaFrame = new ModelAlphaFrameConfig();
                ModelAlphaFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 230:
              if (field.Type == TType.Struct)
              {
                BulletFrame = new BulletFrameConfig();
                BulletFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 220:
              if (field.Type == TType.Struct)
              {
                WeaponTrailFrame = new WeaponTrailFrameConfig();
                WeaponTrailFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 210:
              if (field.Type == TType.Struct)
              {
                CallPetFrame = new CallPetFrameConfig();
                CallPetFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 200:
              if (field.Type == TType.Struct)
              {
                WarningAreaFrame = new WarningAreaConfig();
                WarningAreaFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 190:
              if (field.Type == TType.Struct)
              {
                AttractFrame = new AttractFrameConfig();
                AttractFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 180:
              if (field.Type == TType.Struct)
              {
                ScreenDarkFrame = new ScreenDarkFrameConfig();
                ScreenDarkFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 170:
              if (field.Type == TType.Struct)
              {
                ScaleSelfFrame = new ScaleSelfFrameConfig();
                ScaleSelfFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 160:
              if (field.Type == TType.Struct)
              {
                LogicStateFrame = new SkillLogicStateFrameConfig();
                LogicStateFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 150:
              if (field.Type == TType.Struct)
              {
                VisiblePartFrame = new VisiblePartFrameConfig();
                VisiblePartFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 140:
              if (field.Type == TType.Struct)
              {
                TimeControlFrame = new TimeControlFrameConfig();
                TimeControlFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 130:
              if (field.Type == TType.Struct)
              {
                ShakeCameraFrame = new ShakeCameraFrameConfig();
                ShakeCameraFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // IDs 121 and 111 sit next to 120 and 110. This keeps each group config beside its
            // single-item config while the other configs advance in steps of 10.
            case 121:
              if (field.Type == TType.Struct)
              {
                PlaySoundGroupFrame = new PlaySoundGroupFrameConfig();
                PlaySoundGroupFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 120:
              if (field.Type == TType.Struct)
              {
                PlaySoundFrame = new PlaySoundFrameConfig();
                PlaySoundFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 111 holds the particle group config, distinct from the single particle config
            // at 110. Both can be present at once.
            case 111:
              if (field.Type == TType.Struct)
              {
                PlayParticleGroupFrame = new PlayParticleGroupFrameConfig();
                PlayParticleGroupFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 110:
              if (field.Type == TType.Struct)
              {
                PlayParticleFrame = new PlayParticleFrameConfig();
                PlayParticleFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 100:
              if (field.Type == TType.Struct)
              {
                MoveFrame = new MoveFrameConfig();
                MoveFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 90:
              if (field.Type == TType.Struct)
              {
                MoveCameraFrame = new MoveCameraFrameConfig();
                MoveCameraFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 80:
              if (field.Type == TType.Struct)
              {
                LoopAniFrame = new LoopAniFrameConfig();
                LoopAniFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 70:
              if (field.Type == TType.Struct)
              {
                EmotionFrame = new EmotionFrameConfig();
                EmotionFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 60:
              if (field.Type == TType.Struct)
              {
                DamageEffectFrame = new DamageEffectFrameConfig();
                DamageEffectFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 50:
              if (field.Type == TType.Struct)
              {
                DamageAniFrame = new DamageAniFrameConfig();
                DamageAniFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 40:
              if (field.Type == TType.Struct)
              {
                ChangeMatFrame = new ChangeMatFrameConfig();
                ChangeMatFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 30:
              if (field.Type == TType.Struct)
              {
                TraceAttackFrame = new TraceAttactFrameConfig();
                TraceAttackFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 20:
              if (field.Type == TType.Struct)
              {
                AttackPointFrame = new AttackPointFrameConfig();
                AttackPointFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 10:
              if (field.Type == TType.Struct)
              {
                SpeedFrame = new SpeedFrameConfig();
                SpeedFrame.Read(iprot);
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 2 must arrive as a 32-bit integer. Data written with any other type for this
            // ID is skipped, and `Type` keeps its old value.
            case 2:
              if (field.Type == TType.I32)
              {
                // Goes through the setter, so `__isset.type` becomes true even when the value read
                // is 0.
                Type = iprot.ReadI32();
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 is accepted only as a Double. A time encoded as an integer, for example,
            // would be skipped rather than converted.
            case 1:
              if (field.Type == TType.Double)
              {
                Time = iprot.ReadDouble();
              }
              else
              {
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are skipped entirely, including any nested content the skip walks over.
            // Newer data with extra fields can therefore still be read, and those extra fields are
            // lost on the next `Write`.
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Closes the current field before the next header is read. It is reached for every
          // non-Stop field, whether it was accepted or skipped.
          iprot.ReadFieldEnd();
        }
        // Runs only after a Stop has been seen. A truncated stream makes the protocol throw before
        // this line is reached.
        iprot.ReadStructEnd();
      }
      finally
      {
        // Undoes the depth increment on every exit path, both normal and exception, so a failure
        // does not leave the protocol's depth count raised.
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Emits the struct as a series of flagged fields in ascending ID order, followed by a Stop
    /// marker. The field IDs and wire types match those `Read` accepts, so output from this method
    /// reads back with the same values and flags.
    /// </summary>
    public void Write(TProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try
      {
        // The struct name given here is passed to the protocol. Fields are still identified by ID,
        // which is how `Read` matches them.
        TStruct struc = new TStruct("AniFrameData");
        oprot.WriteStructBegin(struc);
        // One `TField` instance is reused for every field. Name, Type and ID are all overwritten
        // before each `WriteFieldBegin`, so none of them can leak over from the previous field.
        TField field = new TField();
        // Primitive fields depend only on their flag. A frame built with `new AniFrameData()` and
        // never assigned writes no time and no type at all, not zeros.
        if (__isset.time) {
          field.Name = "time";
          field.Type = TType.Double;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteDouble(Time);
          oprot.WriteFieldEnd();
        }
        if (__isset.type) {
          field.Name = "type";
          field.Type = TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Type);
          oprot.WriteFieldEnd();
        }
        // Struct fields need both a non-null value and a raised flag. For example, `SpeedFrame =
        // null` sets the flag but writes nothing, and a non-null config with its flag cleared by
        // hand is also left out.
        if (SpeedFrame != null && __isset.speedFrame) {
          field.Name = "speedFrame";
          field.Type = TType.Struct;
          field.ID = 10;
          oprot.WriteFieldBegin(field);
          SpeedFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (AttackPointFrame != null && __isset.attackPointFrame) {
          field.Name = "attackPointFrame";
          field.Type = TType.Struct;
          field.ID = 20;
          oprot.WriteFieldBegin(field);
          AttackPointFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (TraceAttackFrame != null && __isset.traceAttackFrame) {
          field.Name = "traceAttackFrame";
          field.Type = TType.Struct;
          field.ID = 30;
          oprot.WriteFieldBegin(field);
          TraceAttackFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ChangeMatFrame != null && __isset.changeMatFrame) {
          field.Name = "changeMatFrame";
          field.Type = TType.Struct;
          field.ID = 40;
          oprot.WriteFieldBegin(field);
          ChangeMatFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (DamageAniFrame != null && __isset.damageAniFrame) {
          field.Name = "damageAniFrame";
          field.Type = TType.Struct;
          field.ID = 50;
          oprot.WriteFieldBegin(field);
          DamageAniFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (DamageEffectFrame != null && __isset.damageEffectFrame) {
          field.Name = "damageEffectFrame";
          field.Type = TType.Struct;
          field.ID = 60;
          oprot.WriteFieldBegin(field);
          DamageEffectFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (EmotionFrame != null && __isset.emotionFrame) {
          field.Name = "emotionFrame";
          field.Type = TType.Struct;
          field.ID = 70;
          oprot.WriteFieldBegin(field);
          EmotionFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (LoopAniFrame != null && __isset.loopAniFrame) {
          field.Name = "loopAniFrame";
          field.Type = TType.Struct;
          field.ID = 80;
          oprot.WriteFieldBegin(field);
          LoopAniFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (MoveCameraFrame != null && __isset.moveCameraFrame) {
          field.Name = "moveCameraFrame";
          field.Type = TType.Struct;
          field.ID = 90;
          oprot.WriteFieldBegin(field);
          MoveCameraFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (MoveFrame != null && __isset.moveFrame) {
          field.Name = "moveFrame";
          field.Type = TType.Struct;
          field.ID = 100;
          oprot.WriteFieldBegin(field);
          MoveFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (PlayParticleFrame != null && __isset.playParticleFrame) {
          field.Name = "playParticleFrame";
          field.Type = TType.Struct;
          field.ID = 110;
          oprot.WriteFieldBegin(field);
          PlayParticleFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Field 111 is written between 110 and 120, keeping the output in strict ascending ID
        // order.
        if (PlayParticleGroupFrame != null && __isset.playParticleGroupFrame) {
          field.Name = "playParticleGroupFrame";
          field.Type = TType.Struct;
          field.ID = 111;
          oprot.WriteFieldBegin(field);
          PlayParticleGroupFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (PlaySoundFrame != null && __isset.playSoundFrame) {
          field.Name = "playSoundFrame";
          field.Type = TType.Struct;
          field.ID = 120;
          oprot.WriteFieldBegin(field);
          PlaySoundFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (PlaySoundGroupFrame != null && __isset.playSoundGroupFrame) {
          field.Name = "playSoundGroupFrame";
          field.Type = TType.Struct;
          field.ID = 121;
          oprot.WriteFieldBegin(field);
          PlaySoundGroupFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ShakeCameraFrame != null && __isset.shakeCameraFrame) {
          field.Name = "shakeCameraFrame";
          field.Type = TType.Struct;
          field.ID = 130;
          oprot.WriteFieldBegin(field);
          ShakeCameraFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (TimeControlFrame != null && __isset.timeControlFrame) {
          field.Name = "timeControlFrame";
          field.Type = TType.Struct;
          field.ID = 140;
          oprot.WriteFieldBegin(field);
          TimeControlFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (VisiblePartFrame != null && __isset.visiblePartFrame) {
          field.Name = "visiblePartFrame";
          field.Type = TType.Struct;
          field.ID = 150;
          oprot.WriteFieldBegin(field);
          VisiblePartFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (LogicStateFrame != null && __isset.logicStateFrame) {
          field.Name = "logicStateFrame";
          field.Type = TType.Struct;
          field.ID = 160;
          oprot.WriteFieldBegin(field);
          LogicStateFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ScaleSelfFrame != null && __isset.scaleSelfFrame) {
          field.Name = "scaleSelfFrame";
          field.Type = TType.Struct;
          field.ID = 170;
          oprot.WriteFieldBegin(field);
          ScaleSelfFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ScreenDarkFrame != null && __isset.screenDarkFrame) {
          field.Name = "screenDarkFrame";
          field.Type = TType.Struct;
          field.ID = 180;
          oprot.WriteFieldBegin(field);
          ScreenDarkFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (AttractFrame != null && __isset.attractFrame) {
          field.Name = "attractFrame";
          field.Type = TType.Struct;
          field.ID = 190;
          oprot.WriteFieldBegin(field);
          AttractFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (WarningAreaFrame != null && __isset.warningAreaFrame) {
          field.Name = "warningAreaFrame";
          field.Type = TType.Struct;
          field.ID = 200;
          oprot.WriteFieldBegin(field);
          WarningAreaFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (CallPetFrame != null && __isset.callPetFrame) {
          field.Name = "callPetFrame";
          field.Type = TType.Struct;
          field.ID = 210;
          oprot.WriteFieldBegin(field);
          CallPetFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (WeaponTrailFrame != null && __isset.weaponTrailFrame) {
          field.Name = "weaponTrailFrame";
          field.Type = TType.Struct;
          field.ID = 220;
          oprot.WriteFieldBegin(field);
          WeaponTrailFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (BulletFrame != null && __isset.bulletFrame) {
          field.Name = "bulletFrame";
          field.Type = TType.Struct;
          field.ID = 230;
          oprot.WriteFieldBegin(field);
          BulletFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ModelAlphaFrame != null && __isset.modelAlphaFrame) {
          field.Name = "modelAlphaFrame";
          field.Type = TType.Struct;
          field.ID = 240;
          oprot.WriteFieldBegin(field);
          ModelAlphaFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // The last optional field, ID 250. If every flag is false, the output holds only the
        // struct begin, the Stop marker and the struct end.
        if (LinkDamageFrame != null && __isset.linkDamageFrame) {
          field.Name = "linkDamageFrame";
          field.Type = TType.Struct;
          field.ID = 250;
          oprot.WriteFieldBegin(field);
          LinkDamageFrame.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // This Stop marker is the loop exit `Read` waits for. Leaving it out would make a reader
        // run past the struct into whatever data follows.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      finally
      {
        // Restores the protocol's depth count even if a nested `Write` throws.
        oprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Builds a readable summary containing only the fields `Write` would emit, in the same order.
    /// For example, with only `Time = 0.5` and `Type = 3` set, the result is `AniFrameData(Time:
    /// 0.5, Type: 3)`, and with nothing set it is `AniFrameData()`.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("AniFrameData(");
      // Tracks whether any field has been printed yet, so that a comma and space go only between
      // entries and never before the first one.
      bool __first = true;
      if (__isset.time) {
        // Every branch repeats this separator check because any subset of fields may be present.
        // The first field printed can therefore be any of them.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time: ");
        // `StringBuilder.Append(double)` formats with the current culture, so the decimal
        // separator in this text can differ between machines. The wire format is not affected.
        __sb.Append(Time);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      // Uses the same presence rule as `Write`: the value must be non-null and its flag set. A
      // config that is flagged but null does not appear in the text.
      if (SpeedFrame != null && __isset.speedFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedFrame: ");
        // The nested config's own `ToString` provides the inner text. The output is therefore
        // nested, as in `SpeedFrame: SpeedFrameConfig(...)`, to whatever depth that type prints.
        __sb.Append(SpeedFrame== null ? "<null>" : SpeedFrame.ToString());
      }
      if (AttackPointFrame != null && __isset.attackPointFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AttackPointFrame: ");
        __sb.Append(AttackPointFrame== null ? "<null>" : AttackPointFrame.ToString());
      }
      if (TraceAttackFrame != null && __isset.traceAttackFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TraceAttackFrame: ");
        __sb.Append(TraceAttackFrame== null ? "<null>" : TraceAttackFrame.ToString());
      }
      if (ChangeMatFrame != null && __isset.changeMatFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChangeMatFrame: ");
        __sb.Append(ChangeMatFrame== null ? "<null>" : ChangeMatFrame.ToString());
      }
      if (DamageAniFrame != null && __isset.damageAniFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamageAniFrame: ");
        __sb.Append(DamageAniFrame== null ? "<null>" : DamageAniFrame.ToString());
      }
      if (DamageEffectFrame != null && __isset.damageEffectFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamageEffectFrame: ");
        __sb.Append(DamageEffectFrame== null ? "<null>" : DamageEffectFrame.ToString());
      }
      if (EmotionFrame != null && __isset.emotionFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EmotionFrame: ");
        __sb.Append(EmotionFrame== null ? "<null>" : EmotionFrame.ToString());
      }
      if (LoopAniFrame != null && __isset.loopAniFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LoopAniFrame: ");
        __sb.Append(LoopAniFrame== null ? "<null>" : LoopAniFrame.ToString());
      }
      if (MoveCameraFrame != null && __isset.moveCameraFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MoveCameraFrame: ");
        __sb.Append(MoveCameraFrame== null ? "<null>" : MoveCameraFrame.ToString());
      }
      if (MoveFrame != null && __isset.moveFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MoveFrame: ");
        __sb.Append(MoveFrame== null ? "<null>" : MoveFrame.ToString());
      }
      if (PlayParticleFrame != null && __isset.playParticleFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayParticleFrame: ");
        __sb.Append(PlayParticleFrame== null ? "<null>" : PlayParticleFrame.ToString());
      }
      if (PlayParticleGroupFrame != null && __isset.playParticleGroupFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayParticleGroupFrame: ");
        __sb.Append(PlayParticleGroupFrame== null ? "<null>" : PlayParticleGroupFrame.ToString());
      }
      if (PlaySoundFrame != null && __isset.playSoundFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaySoundFrame: ");
        __sb.Append(PlaySoundFrame== null ? "<null>" : PlaySoundFrame.ToString());
      }
      if (PlaySoundGroupFrame != null && __isset.playSoundGroupFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaySoundGroupFrame: ");
        __sb.Append(PlaySoundGroupFrame== null ? "<null>" : PlaySoundGroupFrame.ToString());
      }
      if (ShakeCameraFrame != null && __isset.shakeCameraFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShakeCameraFrame: ");
        __sb.Append(ShakeCameraFrame== null ? "<null>" : ShakeCameraFrame.ToString());
      }
      if (TimeControlFrame != null && __isset.timeControlFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeControlFrame: ");
        __sb.Append(TimeControlFrame== null ? "<null>" : TimeControlFrame.ToString());
      }
      if (VisiblePartFrame != null && __isset.visiblePartFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VisiblePartFrame: ");
        __sb.Append(VisiblePartFrame== null ? "<null>" : VisiblePartFrame.ToString());
      }
      if (LogicStateFrame != null && __isset.logicStateFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LogicStateFrame: ");
        __sb.Append(LogicStateFrame== null ? "<null>" : LogicStateFrame.ToString());
      }
      if (ScaleSelfFrame != null && __isset.scaleSelfFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ScaleSelfFrame: ");
        __sb.Append(ScaleSelfFrame== null ? "<null>" : ScaleSelfFrame.ToString());
      }
      if (ScreenDarkFrame != null && __isset.screenDarkFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ScreenDarkFrame: ");
        __sb.Append(ScreenDarkFrame== null ? "<null>" : ScreenDarkFrame.ToString());
      }
      if (AttractFrame != null && __isset.attractFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AttractFrame: ");
        __sb.Append(AttractFrame== null ? "<null>" : AttractFrame.ToString());
      }
      if (WarningAreaFrame != null && __isset.warningAreaFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WarningAreaFrame: ");
        __sb.Append(WarningAreaFrame== null ? "<null>" : WarningAreaFrame.ToString());
      }
      if (CallPetFrame != null && __isset.callPetFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CallPetFrame: ");
        __sb.Append(CallPetFrame== null ? "<null>" : CallPetFrame.ToString());
      }
      if (WeaponTrailFrame != null && __isset.weaponTrailFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTrailFrame: ");
        __sb.Append(WeaponTrailFrame== null ? "<null>" : WeaponTrailFrame.ToString());
      }
      if (BulletFrame != null && __isset.bulletFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BulletFrame: ");
        __sb.Append(BulletFrame== null ? "<null>" : BulletFrame.ToString());
      }
      if (ModelAlphaFrame != null && __isset.modelAlphaFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModelAlphaFrame: ");
        __sb.Append(ModelAlphaFrame== null ? "<null>" : ModelAlphaFrame.ToString());
      }
      if (LinkDamageFrame != null && __isset.linkDamageFrame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LinkDamageFrame: ");
        __sb.Append(LinkDamageFrame== null ? "<null>" : LinkDamageFrame.ToString());
      }
      // The closing parenthesis is appended unconditionally, matching the opening one added when
      // the builder was created.
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
