/*
 * Runs the program's editor mode on model gongjianshou and checks its console trace. It also
 * drives the skill managers directly: a repel push, one skill stopped from another skill's attack
 * point, and reading and editing a skill file. The run of skill 10003 is cached in editorOutput.
 * Tests that only need the editor to have run call PlayEveryFrameSkill and ignore its result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using AnimationEditor;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SkillEditorTests
{
    /// <summary>
    /// Stays null until the first PlayEveryFrameSkill call, so skill 10003 is played at most once
    /// per test run.
    /// </summary>
    private static string editorOutput;

    // The editor start playing skill 10003, which holds one frame of every type the factory creates.
    private static string PlayEveryFrameSkill()
    {
        if (editorOutput == null)
        {
            editorOutput = PlayInEditor("10003");
        }
        return editorOutput;
    }

    private static string PlayInEditor(string skillId)
    {
        // The bundle flag is saved and switched off so the editor loads loose resources. The
        // finally block puts it back even when Main throws.
        bool useBundle = ResourceManager.isUseBundle;
        ResourceManager.isUseBundle = false;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Console output is captured, since the editor reports everything it does through its
        // printed trace.
        Console.SetOut(output);
        int result;
        try
        {
            result = Program.Main(new[] { "editor", "gongjianshou", skillId });
        }
        finally
        {
            Console.SetOut(console);
            // The skill's time-control frame leaves the scale it set; the editor flag stays on.
            Time.timeScale = 1f;
            AniEditStartUp.bAnimationEditor = false;
            ResourceManager.isUseBundle = useBundle;
        }
        // A nonzero exit fails the test and shows the captured trace as the message.
        Assert.True(result == 0, output.ToString());
        return output.ToString();
    }

    [Fact]
    public void EditorPlaysEveryFrameTypeToTheSkillsEnd()
    {
        string output = PlayEveryFrameSkill();

        string[] frames =
        {
            "PlayParticleSkillFrame", "RandomPlayParticleSkillFrame", "MoveCameraSkillFrame", "PlaySoundSkillFrame",
            "RandomPlaySoundSkillFrame", "TimeControlSkillFrame", "AniSpeedSkillFrame", "VisiablePartSkillFrame",
            "TraceAttackSkillFrame", "LoopAniSkillFrame", "SkillLogicStateSkillFrame", "AttackPointSkillFrame",
            "EmotionSkillFrame", "MoveSkillFrame", "DamageEffSkillFrame", "DamageAniSkillFrame", "ChangeMatSkillFrame",
            "ShakeCameraSkillFrame", "ScaleSelfFrame", "ScreenDarkFrame", "AttractFrame", "WarningAreaFrame",
            "WeaponTrailFrame", "BulletSkillFrame", "ModelAlphaSkillFrame", "LinkDamageFrame",
        };
        foreach (string frame in frames)
        {
            // Each of the 26 frame types must log its own "frame <type> at " line.
            Assert.Contains("frame " + frame + " at ", output);
        }
        // The window's labels come from the editor scene's AniEditStringRes.
        Assert.Contains("模型: gongjianshou, 技能ID: 10003", output);
        Assert.Contains("skill 10003 resources loaded", output);
        Assert.Contains("caster modelbase_modelpkg(Clone)/attack01_effectpkg(Clone): shown", output);
        Assert.Contains("time scale: 0.50", output);
        // Carriage returns are stripped so the check holds on any line ending. The screen-dark
        // line has nothing after its colon.
        Assert.Contains("screen dark: \n", output.Replace("\r", ""));
        Assert.Contains("attack point of skill 10003", output);
        Assert.Contains("skill 10003 finished", output);
        // The attract frame pulls the target from 5 m towards the caster.
        Assert.Contains("target modelbase_modelpkg(Clone): shown layer 9 at (0.0, 0.0, 4.", output);
    }

    [Fact]
    public void EditorFliesABulletFramesEffectAlongItsSegmentsAndDropsItAtItsEnd()
    {
        // Skill 10002's bullet frame: 3 m in 0.3 s towards the target, then 2 m more in 0.4 s, the
        // horizontal curve swinging it out 0.5 m and back.
        string output = PlayInEditor("10002");
        List<float[]> flight = new List<float[]>();
        // Matches each fly-effect line: group 1 is the time, and groups 2 and 3 are x and z. A
        // "gone" line leaves groups 2 and 3 empty, which become NaN below.
        foreach (Match line in Regex.Matches(output, @"\] ([\d.]+)s fly #\d+ fly01_effectpkg\(Clone\): (?:shown layer 0 at \(([-\d.]+), [-\d.]+, ([-\d.]+)\)|gone)"))
        {
            // time, x, z; a gone line has no place
            flight.Add(Array.ConvertAll(new[] { line.Groups[1].Value, line.Groups[2].Value, line.Groups[3].Value }, v => v == "" ? float.NaN : float.Parse(v, CultureInfo.InvariantCulture)));
        }

        Assert.True(flight.Count > 10, output);
        // Times are taken relative to the first fly line, whose position must be the origin.
        float start = flight[0][0];
        Assert.Equal(new[] { 0f, 0f }, new[] { flight[0][1], flight[0][2] });
        // Finds the first sample at or after the end of the 0.3 s first segment, with 1 ms of
        // slack for frame timing.
        float[] turn = flight.Find(f => f[0] >= start + 0.3f - 0.001f);
        // The second segment covers 2 m in 0.4 s, which is 5 m/s. Taking away (t − start − 0.3) ×
        // 5 winds z back to the turn, which must be about 3 m. For example, a sample at 0.33 s
        // with z 3.15 gives 3.0.
        Assert.InRange(turn[2] - (turn[0] - start - 0.3f) * 5f, 2.9f, 3.1f);
        // At the turn, the horizontal curve is at its 0.5 m swing.
        Assert.InRange(turn[1], 0.45f, 0.55f);
        // The next-to-last line is the last shown place: near z = 3 + 2 = 5, with x back near 0.
        float[] last = flight[flight.Count - 2];
        Assert.InRange(last[2], 4.6f, 5f);
        Assert.InRange(last[1], 0f, 0.2f);
        // The last line is the "gone" line, since its x is NaN. It comes about 0.3 + 0.4 = 0.7 s
        // after the start.
        Assert.True(float.IsNaN(flight[flight.Count - 1][1]));
        Assert.InRange(flight[flight.Count - 1][0] - start, 0.69f, 0.75f);
    }

    [Fact]
    public void EffectRunnerMovesARepelledTargetAndDropsItWhenDone()
    {
        PlayEveryFrameSkill();
        Monster attacker = new Monster(11, 2001);
        attacker.RootTrans = new GameObject("attacker").transform;
        Monster target = new Monster(12, 2001);
        target.RootTrans = new GameObject("target").transform;
        AttackPointFrameConfig point = new AttackPointFrameConfig { Repel = true, MoveCurveStyle = false, Distance = 2, Time = 0.2 };
        // The target starts at the origin and is pushed to z = 2 over 0.2 s.
        RepelData repel = new RepelData(attacker, target, new RepelConfig(point), new Vector3(0, 0, 2));

        AniScriptManager.Instance.PlayRepelData(repel);
        EngineLoop.Step();
        // After one step the target must be strictly between start and end, which shows the push
        // moves over time rather than jumping.
        AniScriptManager.Instance.OnUpdate();
        float midway = target.RootTrans.position.z;
        // Thirty more frames is well past the 0.2 s push, so it must have landed at z = 2 and
        // finished.
        for (int i = 0; i < 30; i++)
        {
            EngineLoop.Step();
            AniScriptManager.Instance.OnUpdate();
        }

        Assert.InRange(midway, 0.01f, 1.99f);
        Assert.Equal(2f, target.RootTrans.position.z, 3);
        Assert.True(repel.isFinished());
        // A zero-distance push never starts.
        RepelData still = new RepelData(attacker, target, new RepelConfig(point), target.RootTrans.position);
        AniScriptManager.Instance.PlayRepelData(still);
        Assert.True(still.isFinished());
    }

    [Fact]
    public void ASkillStoppedFromAnotherSkillsAttackPointLeavesTheRestPlaying()
    {
        PlayEveryFrameSkill();
        Monster unit = new Monster(21, 2001);
        unit.RootTrans = new GameObject("caster").transform;
        // One 0.5 s clip with an attack point at 0.5 s, so the attack point and the end of the
        // skill fall on the same frame.
        SkillFrameData data = new SkillFrameData
        {
            AniDatalist = new List<AniData> { new AniData { AniName = "attack01", Durtime = 0.5 } },
            FrameDatalist = new List<AniFrameData> { new AniFrameData { Time = 0.5, Type = (int)ESkillFrameType.AttackPoint, AttackPointFrame = new AttackPointFrameConfig() } },
            Skilltime = 0.5,
        };
        List<int> finished = new List<int>();
        // The first skill has no attack-point handler and only records its own finish.
        int first = ModelAnimEffManager.Instance.UseSkill(unit, 1, data, null, id => finished.Add(id), null);
        // 第二个技能的攻击点打断第一个技能（如目标被击杀时 Unit.StopUseSkill），同一帧自己也结束
        int second = ModelAnimEffManager.Instance.UseSkill(unit, 2, data,
            (id, param) =>
            {
                // Stopping and removing the first skill from inside the second skill's attack
                // callback must not disturb the other skills still running.
                ModelAnimEffManager.Instance.GetSkill(first).Stop();
                ModelAnimEffManager.Instance.RemoveSkill(first);
            },
            id => finished.Add(id), null);
        // The third skill lasts 1 s and has no frames, so it ends after skill 2.
        int third = ModelAnimEffManager.Instance.UseSkill(unit, 3, new SkillFrameData { AniDatalist = data.AniDatalist, FrameDatalist = new List<AniFrameData>(), Skilltime = 1 }, null, id => finished.Add(id), null);

        // Steps until two finish callbacks arrive, with a cap of 300 frames.
        for (int i = 0; i < 300 && finished.Count < 2; i++)
        {
            EngineLoop.Step();
            ModelAnimEffManager.Instance.Update();
        }

        // The stopped skill never reports a finish, so the callbacks are only 2 and then 3, and
        // all three skills are gone from the manager.
        Assert.Equal(new List<int> { 2 }, finished.GetRange(0, 1));
        Assert.Null(ModelAnimEffManager.Instance.GetSkill(first));
        Assert.Null(ModelAnimEffManager.Instance.GetSkill(second));
        Assert.Equal(new List<int> { 2, 3 }, finished);
        Assert.Null(ModelAnimEffManager.Instance.GetSkill(third));
    }

    [Fact]
    public void SkillFileIsReadFromItsBytesAndEdited()
    {
        MonoSkillDataScript script = new GameObject("skill_anipkg").AddComponent<MonoSkillDataScript>();
        // The skill file is decoded from the editor's bytes resource.
        script.SetData(File.ReadAllBytes(Path.Combine("Assets", "Resources", "ResTxt", "anieditor_txtpkg.bytes")));
        SkillFileData file = script.Data;

        // Data returns the same decoded object on each read.
        Assert.Same(file, script.Data);
        // Skill 10003 has two clips and 26 frames, one for each type listed in the first test.
        Assert.Equal(new List<string> { "skill01", "skill02" }, MonoSkillDataScript.GetSkillAniName(file, 10003));
        Assert.Equal(26, MonoSkillDataScript.GetSkillFrames(file, 10003).Count);

        AniFrameData early = new AniFrameData { Time = 0.01, Type = (int)ESkillFrameType.AttackPoint };
        List<AniData> clips = new List<AniData> { new AniData { AniName = "attack02", Durtime = 0.5 } };
        MonoSkillDataScript.AddFrame(file, 10001, clips, early);
        // Adding the same frame object twice counts twice, giving skill 10001 four frames.
        MonoSkillDataScript.AddFrame(file, 10001, clips, early);
        List<AniFrameData> frames = MonoSkillDataScript.GetSkillFrames(file, 10001);
        Assert.Equal(4, frames.Count);
        // Sorting the list returned by GetSkillFrames reorders the skill itself. The 0.01 s frame
        // therefore becomes index 0 for GetSkillFrame.
        frames.Sort(MonoSkillDataScript.SortByTime);
        Assert.Same(early, MonoSkillDataScript.GetSkillFrame(file, 10001, 0));

        // Index 9 is past the end, so only the delete at index 0 removes a frame, leaving 3.
        MonoSkillDataScript.DelFrame(file, 10001, 9);
        MonoSkillDataScript.DelFrame(file, 10001, 0);
        Assert.Equal(3, frames.Count);
        // ResetData creates skill 30001 with looping set. DelSkill removes it again, after which
        // it reads as null.
        MonoSkillDataScript.ResetData(file, clips, 2f, true, 30001);
        Assert.True(MonoSkillDataScript.GetSkillFrameData(file, 30001).Loop);
        MonoSkillDataScript.DelSkill(file, 30001);
        Assert.Null(MonoSkillDataScript.GetSkillFrameData(file, 30001));
        Assert.Equal("Assets/BuildResData/ResAni/skill_anipkg.prefab", MonoSkillDataScript.GetFileFullPath("skill_anipkg"));
    }
}
