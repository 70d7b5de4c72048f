/*
 * Starts a battle through BattleTests.StartBattle and checks TriggerManger. The first test follows
 * the battle's own triggers as the AI-driven hero walks, recording the IDs sent with
 * Event_trigger_active. The second loads hand-built camera triggers and places the hero directly,
 * to check the profession filter, waiting activation and leave-only firing.
 */
using System;
using System.Collections.Generic;
using Common.Auto;
using TerrainEditor;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TriggerTests : LeaveBattle
{
    [Fact]
    public void TriggersFireWhenTheHeroWalksInAndOut()
    {
        List<int> fired = new List<int>();
        // The event's parameter is the ID of the trigger that fired.
        HandlerEvent listener = param => fired.Add((int)param);
        // Registered before the battle starts so that no firing is missed.
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_trigger_active, listener);
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        TriggerManger triggers = Singleton<TriggerManger>.Instance;
        // The battle's terrain holds four triggers, and trigger 4 starts inactive until trigger 3
        // activates it.
        Assert.Equal(4, triggers.TriggerList.Count);
        Assert.False(triggers.TriggerList.Find(t => t.ID == 4).active);

        // 英雄走向怪物: 进入 2 (镜头拉远), 离开 3 (激活 4), 进入 4 (镜头再变, 随后移除)
        for (int i = 0; i < 120 && fired.Count < 3; i++)
        {
            EngineLoop.Step();
        }
        // AI is turned off once the three triggers have fired, so the hero stops walking.
        hero.SetAiState(false);
        // 触发后 0.4 秒移除
        for (int i = 0; i < 30; i++)
        {
            EngineLoop.Step();
        }

        Console.WriteLine("[battle] triggers fired " + string.Join(",", fired) + ", camera distance " + GlobalScripts.Instance.mGameCamera.distance + ", triggers left " + triggers.TriggerList.Count);
        // The triggers fired in walking order. Trigger 4's camera change sets distance 11 and
        // angle −80, then the trigger is removed, and trigger 1 ends up inactive.
        Assert.Equal(new List<int> { 2, 3, 4 }, fired);
        Assert.Equal(11f, GlobalScripts.Instance.mGameCamera.distance);
        Assert.Equal(-80f, GlobalScripts.Instance.mGameCamera.xAngel);
        Assert.Null(triggers.GetTriggerData(4));
        Assert.False(triggers.TriggerList.Find(t => t.ID == 1).active);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_trigger_active, listener);
    }

    /// <summary>
    /// Builds a camera trigger centred at (0, 0, z), sized across X and Z, that sets the camera
    /// distance.
    /// </summary>
    private static TerrainTriggerData Area(long id, float z, float size, double distance)
    {
        return new TerrainTriggerData
        {
            TriggerId = id, Pos = new ThriftVector3 { X = 0, Y = 0, Z = z }, Rot = new ThriftVector3(), Scale = new ThriftVector3 { X = size, Y = 1, Z = size },
            EventType = ETriggerAffectType.Camera, Camera_Data = new TAffect_Camera { CameraData = new TerrainCameraData { Distance = distance } },
        };
    }

    [Fact]
    public void TriggersKeepToTheirProfessionActivationAndRadius()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        // With AI off, only the positions set below move the hero.
        hero.SetAiState(false);
        Assert.Equal(EProfession.EPro_Thief, hero.Profession);
        TerrainTriggerData gunnerOnly = Area(11, 20, 4, 5);
        gunnerOnly.BQTE = true;
        gunnerOnly.Profession = ETriggerProfessionType.EPro_Gunner;
        TerrainTriggerData waiting = Area(12, 20, 4, 6);
        waiting.Active = true;
        TerrainTriggerData onLeave = Area(13, 30, 4, 7);
        onLeave.BLeave = true;
        TriggerManger triggers = Singleton<TriggerManger>.Instance;
        triggers.InitTrigger(new TerrainEditorData { TriggerDataList = new List<TerrainTriggerData> { gunnerOnly, waiting, onLeave } });
        GameCamera camera = GlobalScripts.Instance.mGameCamera;
        // Distance 1 matches none of the triggers, so any change shows which trigger fired.
        camera.distance = 1;

        // 没有枪手的队伍没有 QTE 触发器; 等待激活的触发器在激活前不响应
        Assert.Null(triggers.GetTriggerData(11));
        // z = 21.9 is 1.9 from trigger 12's centre at 20, inside its radius of 2. The distance
        // stays 1 until the trigger is activated.
        hero.Position = new Vector3(0, 0, 21.9f);
        EngineLoop.Step();
        Assert.Equal(1f, camera.distance);
        triggers.SetTriggerActive(12);
        EngineLoop.Step();
        // Once activated, the trigger fires on the next frame even though the hero was already
        // inside.
        Assert.Equal(6f, camera.distance);

        // 半径是 Scale.X 的一半; 离开时才触发的只在离开时触发
        hero.Position = new Vector3(0, 0, 28.1f);
        EngineLoop.Step();
        Assert.Equal(6f, camera.distance);
        hero.Position = new Vector3(0, 0, 29f);
        EngineLoop.Step();
        Assert.Equal(6f, camera.distance);
        // The hero is inside trigger 13 at z = 29, but a leave-only trigger does not change the
        // camera yet.
        Assert.True(triggers.TriggerList.Find(t => t.ID == 13).isTriggerIn);
        hero.Position = new Vector3(0, 0, 35f);
        EngineLoop.Step();
        // At z = 35 the hero is 5 from the centre, which is outside, so the leave fires and sets
        // distance 7.
        Assert.Equal(7f, camera.distance);
    }
}
