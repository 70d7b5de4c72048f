/*
 * Round-trips generated Thrift structs through the binary protocol over an in-memory buffer. Save
 * writes a struct and Load reads bytes into a fresh instance. The round-trip tests re-save what
 * was read and require identical bytes, then spot-check nested fields. One test writes a
 * SkillFrameData by hand, with an unknown field and a wrong-typed field, to check that reading
 * skips them.
 */
using System.Collections.Generic;
using AnimationEditor;
using Common.Auto;
using TerrainEditor;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class ThriftDataTests
{
    private static byte[] Save(TBase data)
    {
        TMemoryBuffer buffer = new TMemoryBuffer();
        data.Write(new TBinaryProtocol(buffer));
        // The written bytes, which the tests compare byte for byte.
        return buffer.GetBuffer();
    }

    private static T Load<T>(byte[] bytes) where T : TBase, new()
    {
        // The new() constraint lets Load build an empty struct before Read fills it.
        T data = new T();
        data.Read(new TBinaryProtocol(new TMemoryBuffer(bytes)));
        return data;
    }

    private static ThriftVector3 V3(double x, double y, double z)
    {
        return new ThriftVector3 { X = x, Y = y, Z = z };
    }

    private static CurveKey Key(double time, double value)
    {
        // The tangents are fixed at 0 and 1, so keys differ only in time and value.
        return new CurveKey { Time = time, Value = value, InTangent = 0, OutTangent = 1 };
    }

    [Fact]
    public void SkillFileWithFramesOfSeveralTypesRoundTrips()
    {
        // Type is written as the given number, and only the matching config field is filled.
        AniFrameData particle = new AniFrameData { Time = 0.2, Type = 1 };
        particle.PlayParticleFrame = new PlayParticleFrameConfig
        {
            EffectName = "fire_effectpkg", ParentName = "Bip01", Durtime = 1.5, Offset = V3(0, 1, 0),
            LoopData = new PlayParticle_Loop { PerEffPlayTime = 0.1, Range = 3, PerSecondExec = 4 },
        };
        AniFrameData bullet = new AniFrameData { Time = 0.5, Type = 24 };
        bullet.BulletFrame = new BulletFrameConfig
        {
            BulletType = 0,
            CurveHorizon = new List<CurveKey> { Key(0, 0), Key(1, 2) },
            FlyEffect = new EffectConfig { EffectName = "arrow", ParentName = "hand", Offset = V3(1, 2, 3), Layer = 2 },
            DataList = new List<BulletFlyData> { new BulletFlyData { DurTime = 0.3, Angle = 45, Move = true, Distance = 6, Speed = 20 } },
        };
        AniFrameData attack = new AniFrameData { Time = 0.6, Type = 16 };
        attack.AttackPointFrame = new AttackPointFrameConfig { Repel = true, Distance = 2, DamagePos = V3(0, 0.5, 0) };
        // One frame carries both an attack-point config and a trace config, so a frame can hold
        // more than one config field.
        attack.TraceAttackFrame = new TraceAttactFrameConfig { TraceName = "trace", NonLockData = new Trace_NonLock { Angle = 90, Counter = 3, IntervalTime = 0.1 } };
        SkillFrameData frames = new SkillFrameData
        {
            AniDatalist = new List<AniData> { new AniData { AniName = "attack01", Durtime = 1.2 } },
            FrameDatalist = new List<AniFrameData> { particle, bullet, attack },
            Skilltime = 1.2,
            Loop = false,
        };
        // One skill, keyed 1001.
        SkillFileData file = new SkillFileData { MapFileData = new Dictionary<int, SkillFrameData> { { 1001, frames } } };

        byte[] bytes = Save(file);
        SkillFileData read = Load<SkillFileData>(bytes);

        // Equal bytes show that every field read back and is written again in the same order with
        // the same values.
        Assert.Equal(bytes, Save(read));
        SkillFrameData got = read.MapFileData[1001];
        Assert.Equal(new List<string> { "attack01" }, got.GetAnimNameList());
        // Loop was assigned false, yet it counts as set, so the false value was written and read
        // back as a present field.
        Assert.True(got.__isset.loop);
        Assert.Equal(3, got.FrameDatalist.Count);
        Assert.Equal(4, got.FrameDatalist[0].PlayParticleFrame.LoopData.PerSecondExec);
        // The double 1 in the offset reads back as the float fY.
        Assert.Equal(1f, got.FrameDatalist[0].PlayParticleFrame.Offset.fY);
        Assert.Equal(45, got.FrameDatalist[1].BulletFrame.DataList[0].Angle);
        Assert.Equal(3f, got.FrameDatalist[1].BulletFrame.FlyEffect.Offset.GetVector3().z);
        Assert.Equal(3, got.FrameDatalist[2].TraceAttackFrame.NonLockData.Counter);
        // The bullet config was never assigned on this frame, so it stays unset after the read.
        Assert.False(got.FrameDatalist[2].__isset.bulletFrame);
    }

    [Fact]
    public void UnknownAndMistypedFieldsAreSkipped()
    {
        TMemoryBuffer buffer = new TMemoryBuffer();
        TBinaryProtocol prot = new TBinaryProtocol(buffer);
        prot.WriteStructBegin(new TStruct("SkillFrameData"));
        // Field 99 is not a field SkillFrameData reads, so its whole list must be skipped.
        prot.WriteFieldBegin(new TField("future", TType.List, 99));
        prot.WriteListBegin(new TList(TType.Struct, 1));
        new AniData { AniName = "x" }.Write(prot);
        prot.WriteListEnd();
        // Field 3 is skilltime, but it is written as a string, so its type does not match.
        prot.WriteFieldBegin(new TField("skilltime", TType.String, 3));
        prot.WriteString("not a double");
        prot.WriteFieldBegin(new TField("loop", TType.Bool, 4));
        prot.WriteBool(true);
        prot.WriteFieldStop();

        SkillFrameData read = Load<SkillFrameData>(buffer.GetBuffer());

        // Loop is still read after both skipped fields, so skipping left the reader at the right
        // place.
        Assert.True(read.Loop);
        Assert.False(read.__isset.skilltime);
        // Only the skipped field 99 held a list, so AniDatalist is never set.
        Assert.Null(read.AniDatalist);
    }

    [Fact]
    public void TerrainDataWithTriggersSpawnsAndPathsRoundTrips()
    {
        // One trigger carrying door, effect, camera and kill-monster data, so the round trip
        // covers every nested affect.
        TerrainTriggerData door = new TerrainTriggerData
        {
            TriggerId = 7, Pos = V3(1, 0, 2), Scale = V3(6, 1, 6),
            DoorData = new TAffect_Door { BOpen = true, DoorId = 3, SResName = "gate", ScaleBox = V3(1, 2, 3) },
            EffectData = new TAffect_Effect { TEffectRes = new TerrainEffectData { EffectName = "smoke", LiftTime = 5 } },
            Camera_Data = new TAffect_Camera { CameraData = new TerrainCameraData { Distance = 12, AngelX = -90, AngelY = 30 } },
            AKillMonsterData = new TAction_KillMonster { IMonsterID = 42 },
        };
        TerrainEditorData terrain = new TerrainEditorData
        {
            Id = 101,
            HeroBornData = new TerrainHeroBornData { Pos = V3(5, 0, 5), Rot = V3(0, 90, 0) },
            GroupMonsterbornDataList = new List<TerrainGroupMonsterBornData>
            {
                new TerrainGroupMonsterBornData { GroupId = 1, MonsterbornDataList = new List<TerrainMonsterBornData> { new TerrainMonsterBornData { MonsterID = 2001, Pos = V3(8, 0, 8) } } },
            },
            GroupPathPointList = new List<TerrainPathPointList>
            {
                new TerrainPathPointList { PathPointList = new List<PointInfo> { new PointInfo { Pos = V3(1, 0, 1), MonsterGroupID = 1 }, new PointInfo { Pos = V3(2, 0, 2) } } },
            },
            TriggerDataList = new List<TerrainTriggerData> { door },
            GameCamera = new TerrainCameraData { AngelX = -45 },
        };

        byte[] bytes = Save(terrain);
        TerrainEditorData read = Load<TerrainEditorData>(bytes);

        Assert.Equal(bytes, Save(read));
        Assert.Equal(101, read.Id);
        // A rotation of (0, 90, 0) turned into a quaternion gives back a 90° Euler y, to three
        // decimals.
        Assert.Equal(90f, read.HeroBornData.Rot.getQuaternaion().eulerAngles.y, 3);
        Assert.Equal(2001, read.GroupMonsterbornDataList[0].MonsterbornDataList[0].MonsterID);
        // The second path point never sets MonsterGroupID, yet the list still round-trips.
        Assert.Equal(1, read.GroupPathPointList[0].PathPointList[0].MonsterGroupID);
        Assert.Equal(2f, read.GroupPathPointList[0].PathPointList[1].Pos.fZ);
        TerrainTriggerData trigger = read.TriggerDataList[0];
        Assert.Equal("gate", trigger.DoorData.SResName);
        Assert.Equal(3, trigger.DoorData.DoorId);
        Assert.Equal(5, trigger.EffectData.TEffectRes.LiftTime);
        Assert.Equal(30, trigger.Camera_Data.CameraData.AngelY);
        Assert.Equal(42, trigger.AKillMonsterData.IMonsterID);
        Assert.Equal(-45, read.GameCamera.AngelX);
    }
}
