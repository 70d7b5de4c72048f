/// <summary>
/// Runs one map trigger from its terrain configuration. Once active, it checks each frame whether
/// the controlled hero is inside a circular area. On entry or exit it applies the configured
/// effect: spawning monsters, adding buffs or traps, opening or placing doors, starting QTE or plot
/// sequences, moving the camera or activating another trigger. BLeave decides whether FireEffect
/// runs on entry or on exit. Visuals are registered under string keys so that Destroy and later
/// steps can remove them through BattleFuncion.
/// </summary>
public class BattleTrigger
{
    /// <summary>
    /// 配置数据
    /// </summary>
	public TerrainEditor.TerrainTriggerData triggerData;
    /// <summary>
    /// 陷阱事件类型
    /// </summary>
    private TerrainEditor.ETriggerAffectType effectType;
    /// <summary>
    /// 是否激活
    /// </summary>
    public bool active;
    /// <summary>
    /// 角色是否进入触发器区域
    /// </summary>
    public bool isTriggerIn = false;
    /// <summary>
    /// 触发器id
    /// </summary>
    public int ID;

    /// <summary>
    /// Key of the visual created on activation; it stays null when ResName is empty, which Destroy
    /// checks.
    /// </summary>
    private string triggerReskey;
    /// <summary>
    /// Key of the entry visual for Effect triggers; TriggerOut only removes a visual once this has
    /// been set.
    /// </summary>
    private string effectTypeReskey;

    /// <summary>
    /// Set after each FireEffect call and read only by the Trap case.
    /// </summary>
    private bool hasFired = false;
    public BattleTrigger(TerrainEditor.TerrainTriggerData data)
    {
        triggerData = data;
        effectType = triggerData.EventType;
        active = false;
        ID = (int)triggerData.TriggerId;
        // Triggers whose data has Active false are activated right away; those with Active true
        // stay inactive until TriggerManger activates them by ID or by a kill condition.
        if (!triggerData.Active)
        {
            TriggerActive();
        }
        else
        {
            active = false;
        }

        // Combining QTE with BActiveTrigger is only reported in the log, and construction goes on.
        if (triggerData.BQTE && triggerData.BActiveTrigger)
        {
            UnityEngine.Debug.LogError("QTE  配置成激活就触发了，这样配置，要挨揍啊，@@@");
        } 
    }
    public void Update()
    {
        if (!active)
        {
            return;
        }
        // With no hero, or a hero in the Blink state, isTriggerIn stays unchanged, so no entry or
        // exit is registered that frame.
        if ((Singleton<BattleLogic>.Instance.m_currentControlHero == null || Singleton<BattleLogic>.Instance.m_currentControlHero.State_Blink))
        {
			return;
        }
        // The area is a sphere around Pos with radius Scale.fX * 0.5, measured in three
        // dimensions; with fX = 4 the hero enters below distance 2 and leaves above it, and
        // exactly 2 changes nothing.
        if (!isTriggerIn)
        {
            if (UnityEngine.Vector3.Distance(triggerData.Pos.GetVector3(), Singleton<BattleLogic>.Instance.m_currentControlHero.Position) < triggerData.Scale.fX * 0.5f)
            {
                isTriggerIn = true;
                TriggerIn();
            }
        }
        else
        {
            if (UnityEngine.Vector3.Distance(triggerData.Pos.GetVector3(), Singleton<BattleLogic>.Instance.m_currentControlHero.Position) > triggerData.Scale.fX * 0.5f)
            {
                isTriggerIn = false;
                TriggerOut();
            }
        }
    }
    /// <summary>
    /// 激活触发器
    /// </summary>
    public void TriggerActive()
    {
        active = true;
        if (!string.IsNullOrEmpty(triggerData.ResName))
        {
            // For TriggerId 5 and ResName "fx" the key is "trigger_5fx".
            triggerReskey = "trigger_" + triggerData.TriggerId + triggerData.ResName;
            BattleFuncion.CreateEffectObj(   triggerData.ResName, triggerData.Pos.GetVector3(), triggerData.Rot.getQuaternaion(), triggerReskey, true);
        }
        // A QTE door only places its barrier on activation; it is opened later through FireEffect
        // when the hero enters or leaves.
        if (effectType == TerrainEditor.ETriggerAffectType.Door && triggerData.BQTE)
        {
            Singleton<BarrierManager>.Instance.AddBarrier(triggerData.DoorData);
        }
        else
        {
            // Other triggers fire immediately on activation only when BActiveTrigger is set;
            // otherwise they wait for the hero to enter or leave.
            if (triggerData.BActiveTrigger)
            {
                FireEffect();
            }
        } 
    }
    /// <summary>
    /// Stops Update and removes the activation visual; the Effect entry visual under
    /// effectTypeReskey is not touched here.
    /// </summary>
    public void Destroy()
    {
        active = false;
        if (!string.IsNullOrEmpty(triggerReskey))
        {
            BattleFuncion.DestroyEffect(triggerReskey);
        }
    }
    private void TriggerIn()
    {
        switch (effectType)
        {
            case TerrainEditor.ETriggerAffectType.Effect:
                // Effect triggers show a visual at its own configured position on entry; with the
                // Time disappear type, a timer destroys it after LiftTime seconds, first disposing
                // its own tick handler.
                if (!string.IsNullOrEmpty(triggerData.EffectData.TEffectRes.EffectName))
                {
                    effectTypeReskey = "trigger_effect" + triggerData.TriggerId + triggerData.EffectData.TEffectRes.EffectName;
                    BattleFuncion.CreateEffectObj(triggerData.EffectData.TEffectRes.EffectName, triggerData.EffectData.TEffectRes.Pos.GetVector3(), triggerData.EffectData.TEffectRes.Rot.getQuaternaion(), effectTypeReskey, true);
                    if (triggerData.EffectData.TEffectRes.DisappearType == TerrainEditor.EEffectDisappearType.Time)
                    {
                        Singleton<TimerManager>.Instance.Schedule((float)triggerData.EffectData.TEffectRes.LiftTime, delegate(Timer timer)
                        {
                            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                            BattleFuncion.DestroyEffect(effectTypeReskey);
                        }, true);
                    }
                }
                break; 
     }
        // BLeave false fires on entry; BLeave true defers firing to TriggerOut.
        if (!triggerData.BLeave)
        {
            FireEffect();
        }
    }
    private void TriggerOut()
    {
        switch (effectType)
        {
            case TerrainEditor.ETriggerAffectType.Effect:
                if (!string.IsNullOrEmpty(effectTypeReskey))
                {
                    // Only the Leave disappear type removes the visual on exit; Time-based visuals
                    // remain until their timer runs.
                    if (triggerData.EffectData.TEffectRes.DisappearType == TerrainEditor.EEffectDisappearType.Leave)
                    {
                        BattleFuncion.DestroyEffect(effectTypeReskey);
                    }
                }
                break;
        }

        if (triggerData.BLeave)
        {
            FireEffect();
        }
    }
    /// <summary>
    /// 产生效果
    /// </summary>
    private void FireEffect()
    {
        // The trigger event with this ID is raised before the type-specific work, for every effect
        // type, including those with no case below.
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_trigger_active, ID);
         
        switch (effectType)
        {
            case TerrainEditor.ETriggerAffectType.BrushMonster:
                Singleton<BattleLogic>.Instance.CreateTriggerMonster(triggerData.BrushMonster.IMonsterID, true);

                break;
            case TerrainEditor.ETriggerAffectType.Buff:

                Singleton<BattleLogic>.Instance.mapBuffManager.AddBuff(triggerData.BuffData.BuffId, triggerData.Pos.GetVector3(), null);
                // Buff and Trap triggers remove their activation visual once applied.
                BattleFuncion.DestroyEffect(triggerReskey);
                break;
            case TerrainEditor.ETriggerAffectType.Trap:
                // hasFired is set at the end of every firing, so a trap applies only the first
                // time this trigger fires.
                if (hasFired)
                {
                    break;
                }
                // A newly created Monster set to the enemy faction is passed to AddBuff together
                // with the trap ID.
                Monster trapM = new Monster(1000111L, 101310001);
                trapM.SetFactionType(EFactionType.Faction_enemy);
                Singleton<BattleLogic>.Instance.mapBuffManager.AddBuff(triggerData.TrapData.TrapId, triggerData.Pos.GetVector3(), trapM);
                BattleFuncion.DestroyEffect(triggerReskey);
                break;
            case TerrainEditor.ETriggerAffectType.Trigger:
                Singleton<TriggerManger>.Instance.SetTriggerActive(triggerData.TriggerData.ITriggerID);
                break;
            case TerrainEditor.ETriggerAffectType.Camera:
                GlobalScripts.Instance.mGameCamera.distance = (float)triggerData.Camera_Data.CameraData.Distance;
                GlobalScripts.Instance.mGameCamera.xAngel = (float)triggerData.Camera_Data.CameraData.AngelX;
                GlobalScripts.Instance.mGameCamera.yAngel = (float)triggerData.Camera_Data.CameraData.AngelY;
                break;
            case TerrainEditor.ETriggerAffectType.Door:
                if (triggerData.BQTE)
                {
                    // A QTE door deactivates its trigger so Update stops checking the hero, and it
                    // opens only through TriggerQTEDoor when BOpen is set.
                    this.active = false; 
                    if (triggerData.DoorData.BOpen)
                    {
                        Singleton<BattleLogic>.Instance.TriggerQTEDoor(triggerData);
                    }             
                    }
                else
                {
                    // A plain door either removes the barrier with DoorId when BOpen is set, or
                    // adds the barrier from DoorData.
                    if (triggerData.DoorData.BOpen)
                    {
                        Singleton<BarrierManager>.Instance.DestroyBarrier(triggerData.DoorData.DoorId);
                    }
                    else
                    {
                        Singleton<BarrierManager>.Instance.AddBarrier(triggerData.DoorData);
                    }
                }
                break;
            case TerrainEditor.ETriggerAffectType.QTE:
                // BottomTrigger selects TriggerQTE_Up; any other QTE trigger goes to
                // TriggerQTE_Down.
                if (triggerData.QTEData.BottomTrigger)
                {
                    Singleton<BattleLogic>.Instance.TriggerQTE_Up (triggerData);

                   }
                else
                {
                    Singleton<BattleLogic>.Instance.TriggerQTE_Down(triggerData);
                }
                break;
            case TerrainEditor.ETriggerAffectType.Plot:
                // The plot runs only when a scene config exists and the server holds no stage data
                // for its Id; the hero is stopped, set idle and switched to Think before
                // PlotAnalysis starts.
                if (Singleton<BattleLogic>.Instance.sceneConfig != null && !Singleton<GameToLuaInterface>.Instance.HaveSeverStageData(Singleton<BattleLogic>.Instance.sceneConfig.Id))
                {
                    Singleton<BattleLogic>.Instance.m_currentControlHero.StopMove();
                    Singleton<BattleLogic>.Instance.m_currentControlHero.setLifeState(ELifeState.Idle);
                    Singleton<BattleLogic>.Instance.m_currentControlHero.ChangeAIBehavior(EAIBehavior.Think);
                    Singleton<BattleLogic>.Instance.PlotAnalysis(triggerData.PlotData.PlotId);

                }
                break;
            case TerrainEditor.ETriggerAffectType.TriggerMonster:
                {
                    // The target unit is looked up by IMonsterID, its HP is set to 0, and its
                    // movement, skills and AI are halted.
                    Unit unit = Singleton<BattleLogic>.Instance.GetBattleUnit(triggerData.TriggerMonster.IMonsterID);
                    unit.HP = 0;
                    unit.StopMove();
                    unit.StopUseSkill();
                    unit.ChangeAIBehavior(EAIBehavior.Think);

                   
                }
                break;
            default:

                break;
        }

        // ExecDestory triggers and every BrushMonster trigger remove themselves 0.4 seconds later
        // through TriggerManger.DestroyTrigger, which calls Destroy and takes them out of the
        // list.
        if (triggerData.ExecDestory || effectType == TerrainEditor.ETriggerAffectType.BrushMonster)
        {
            Singleton<TimerManager>.Instance.Schedule(0.4f, delegate(Timer timer)
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                Singleton<TriggerManger>.Instance.DestroyTrigger(ID);

            }, true);
         }
        hasFired = true;

    }
} 
