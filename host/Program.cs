// Plays Unity's part: creates the scene objects the game expects and pumps frames.
//   dotnet run --project host -- game [frames] [lua script ...]
//   dotnet run --project host -- editor <model name> <skill id>
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0] : "game";
        Resources.PlaceholderMade = GiveParts;
        if (mode == "game")
        {
            string[] scripts = args.Length > 2 ? args[2..] : new string[0];
            return Game(args.Length > 1 ? int.Parse(args[1]) : 300, scripts);
        }
        if (mode == "editor" && args.Length > 2)
        {
            return Editor(args[1], int.Parse(args[2]));
        }
        Console.WriteLine("usage: game [frames] [lua script ...] | editor <model name> <skill id>");
        return 2;
    }

    // The scene's global object: the game camera under "GlobalScripts".
    private static void CreateGlobalScripts()
    {
        GameObject root = new GameObject("GlobalScripts");
        GameObject camera = new GameObject("GameCamera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<GameCamera>();
        // The screen-dark pass of the game camera with its blend shaders.
        OffscreenSP offscreen = camera.AddComponent<OffscreenSP>();
        offscreen.blendShader = Shader.Find("Hidden/BlendBlack");
        offscreen.blendShaderWhite = Shader.Find("Hidden/BlendWhite");
        root.AddComponent<GlobalScripts>();
        root.AddComponent<MapLevel>();
    }

    // What a loaded map level holds: the A* pathfinding grid, the ground and the camera rig with the gun point;
    // the login map (m009_01) and the home map (m004_01) also hold the blank objects their scene
    // logic finds by name (LoginSceneLogic, LogicMainScene.OnInit).
    private class MapLevel : MonoBehaviour
    {
        private static readonly Dictionary<string, string[]> levelObjects = new Dictionary<string, string[]>
        {
            { "m009_01", new[] { "GameObject", "xd0077" } },
            { "m004_01", new[] { "m004_01", "chouka", "shashou", "gongyong", "WorldMapUI_uipkg", "juesejiemian", "point/Camera_point" } },
        };

        void OnLevelWasLoaded(int level)
        {
            new GameObject("A*").AddComponent<AstarPath>();
            // The terrain's collider, where taps and clicks on the ground land.
            GameObject ground = new GameObject("ground");
            ground.layer = LayerMask.NameToLayer("Terrain");
            ground.transform.position = new Vector3(0f, -0.1f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(200f, 0.2f, 200f);
            GameObject root = new GameObject("CameraRoot");
            GameObject camera = new GameObject("MainCamera");
            camera.transform.parent = root.transform;
            new GameObject("GunPosition").transform.parent = camera.transform;
            string[] paths;
            if (levelObjects.TryGetValue(Application.loadedLevelName, out paths))
            {
                foreach (string path in paths)
                {
                    Transform parent = null;
                    foreach (string name in path.Split('/'))
                    {
                        GameObject go = new GameObject(name);
                        go.transform.parent = parent;
                        parent = go.transform;
                    }
                }
            }
        }
    }

    // What the missing art's prefabs hold that the game finds by name or layer: a unit's root its
    // body on the "Life" layer (taps and aims pick units by it), the gun ultimate's model its fire
    // point, effect point and animated gun, its crosshair the texture.
    private static void GiveParts(GameObject prefab)
    {
        switch (prefab.name)
        {
            case "modelbase_modelpkg":
                prefab.layer = LayerMask.NameToLayer("Life");
                BoxCollider body = prefab.AddComponent<BoxCollider>();
                body.center = new Vector3(0f, 1f, 0f);
                body.size = new Vector3(1f, 2f, 1f);
                break;
            case "GUN_modelpkg":
                new GameObject("tag01").transform.parent = prefab.transform;
                new GameObject("tag02").transform.parent = prefab.transform;
                GameObject gun = new GameObject("qs_gun");
                gun.AddComponent<Animation>();
                gun.transform.parent = prefab.transform;
                break;
            case "gun_star_uipkg":
                GameObject star = new GameObject("star");
                star.AddComponent<UITexture>();
                star.transform.parent = prefab.transform;
                break;
        }
    }

    // The scene's NGUI root: the UI camera with the panel parent, the tip parent and the
    // open/close scale tween templates (tweenGroup 0 and 1) that PanelManager copies.
    private static void CreateUIRoot()
    {
        GameObject root = new GameObject("UIRoot_uipkg");
        UnityEngine.Object.DontDestroyOnLoad(root);
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        new GameObject("UIParent").transform.parent = camera.transform;
        new GameObject("UITips").transform.parent = camera.transform;
        GameObject effect = new GameObject("normalUIEffect");
        effect.transform.parent = camera.transform;
        TweenScale open = effect.AddComponent<TweenScale>();
        open.from = new Vector3(0.8f, 0.8f, 1f);
        open.duration = 0.2f;
        open.enabled = false;
        TweenScale close = effect.AddComponent<TweenScale>();
        close.tweenGroup = 1;
        close.to = new Vector3(0.8f, 0.8f, 1f);
        close.duration = 0.2f;
        close.enabled = false;
    }

    // The scene object "AppMain" with its component, then frames until Application.Quit or the count.
    // Lua scripts given on the command line run once Game.lua has run, as the game's Lua UI would.
    private static int Game(int frames, string[] scripts)
    {
        CreateGlobalScripts();
        CreateUIRoot();
        int errors = 0;
        Application.logMessageReceived += (text, stack, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception)
            {
                errors++;
            }
        };
        new GameObject("AppMain").AddComponent<AppMain>();
        int ran = RunWithScripts(frames, scripts);
        Console.WriteLine("[host] MainGame started on " + MainGame.Instance.MainObject.name);
        string language;
        try
        {
            language = "确定 -> " + Singleton<DataManager>.Instance.GetJaLanguageByCN("确定");
        }
        catch (NullReferenceException)
        {
            language = "not loaded";
        }
        Console.WriteLine("[host] language table: " + language);
        Console.WriteLine("[host] Lua VM: " + (AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr") != null ? "running" : "not started"));
        // What reached the device's stand-ins: local notifications still scheduled, SDK events.
        foreach (ScheduledNotification push in NotificationManager.Scheduled)
        {
            Console.WriteLine("[host] local push " + push.Id + " in " + push.DelayMs / 1000 + (push.IntervalMs < 0 ? " s, once: " : " s, every " + push.IntervalMs / 1000 + " s: ") + push.Notification.Title + " / " + push.Notification.Content);
        }
        foreach (KeyValuePair<int, string> sdkEvent in CyritecInterface.GetInstance().SdkEvents)
        {
            Console.WriteLine("[host] SDK event " + sdkEvent.Key + ": " + sdkEvent.Value);
        }
        foreach (KeyValuePair<int, string> adjustEvent in CyritecInterface.GetInstance().AdjustEvents)
        {
            Console.WriteLine("[host] Adjust event " + adjustEvent.Key + ": " + adjustEvent.Value);
        }
        Console.WriteLine("[host] game ran " + ran + " frames, " + errors + " errors");
        return errors == 0 ? 0 : 1;
    }

    // Frames at the rate the game sets (Application.targetFrameRate) until Application.Quit or the
    // count; at the end, as the engine does, the scene's objects hear OnApplicationQuit.
    private static int RunWithScripts(int frames, string[] scripts)
    {
        bool scriptsRun = false;
        int ran = 0;
        Dictionary<string, string> battleSeen = new Dictionary<string, string>();
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        while (ran < frames && !Application.isQuitting)
        {
            long frameEnd = Application.targetFrameRate > 0 ? clock.ElapsedMilliseconds + 1000 / Application.targetFrameRate : 0;
            EngineLoop.Step();
            ran++;
            if (frameEnd > clock.ElapsedMilliseconds)
            {
                System.Threading.Thread.Sleep((int)(frameEnd - clock.ElapsedMilliseconds));
            }
            WatchBattle(battleSeen);
            LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
            if (!scriptsRun && lua != null && true.Equals(lua.DoString("return Game ~= nil and Game.OnInitOK ~= nil")[0]))
            {
                scriptsRun = true;
                Device.Register(lua.GetLuaState());
                foreach (string script in scripts)
                {
                    Console.WriteLine("[host] running " + script);
                    lua.DoFile(System.IO.Path.GetFullPath(script));
                }
            }
        }
        EngineLoop.Broadcast("OnApplicationQuit");
        return ran;
    }

    // What the battle scene shows: the time scale and control, each unit's side, HP and place (to
    // the metre), its buffs, the casts of its skills, the bullets and fly effects in flight and the
    // doors of the stage's triggers, printed as they change.
    private static void WatchBattle(Dictionary<string, string> seen)
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        if (Singleton<BattleLogic>.Instance.battleUnitList.Count == 0)
        {
            Print(seen, now);
            return;
        }
        // An ultimate slows time and takes control while it waits for a touch.
        now["time scale"] = Time.timeScale.ToString("F2");
        now["control"] = Singleton<BattleLogic>.Instance.isCanControlMove ? "on" : "off";
        foreach (Unit unit in Singleton<BattleLogic>.Instance.battleUnitList)
        {
            string name = "unit " + unit.ResID + "#" + unit.UID;
            now[name] = unit.GetFactionType() + " HP " + unit.HP + "/" + unit.MaxHP + (unit.isDeath() ? " dead" : "");
            now[name + " at"] = unit.Position.ToString("F0");
            foreach (Buff buff in unit.buffManager != null ? unit.buffManager.buffList : new List<Buff>())
            {
                now[name + " buff " + buff.BuffID] = "attack " + unit.Attack;
            }
            HeroConfig config = Singleton<DataManager>.Instance.GetHeroData(unit.ResID);
            foreach (int id in config != null ? config.Skill : new List<int>())
            {
                Skill skill = unit.skillBagManger != null ? unit.skillBagManger.GetSkillByID(id) : null;
                if (skill != null && skill.PlayTimes > 0)
                {
                    now[name + " skill " + id] = "cast " + skill.PlayTimes + " times";
                }
            }
        }
        GameObject bullets = Singleton<BulletManager>.Instance.bulletManagerObj;
        for (int i = 0; bullets != null && i < bullets.transform.childCount; i++)
        {
            Transform bullet = bullets.transform.GetChild(i);
            if (bullet.gameObject.activeSelf)
            {
                now["bullet " + bullet.name + " " + i] = "flying";
            }
        }
        // The fly effects of the skills' bullet frames (BulletPath), while they fly.
        foreach (AnimationEditor.SkillFrameData skillData in Singleton<DataManager>.Instance.GetAniEditorDataTab().MapFileData.Values)
        {
            foreach (AnimationEditor.AniFrameData frame in skillData.FrameDatalist)
            {
                GameObject fly = frame.BulletFrame != null ? GameObject.Find(frame.BulletFrame.FlyEffect.EffectName + "(Clone)") : null;
                if (fly != null)
                {
                    now["fly " + fly.name + " #" + fly.GetInstanceID()] = "at " + fly.transform.position.ToString("F1");
                }
            }
        }
        TerrainEditor.TerrainEditorData terrain = Singleton<DataManager>.Instance.GetTerrainData(LogicBattleScene.StageID);
        foreach (TerrainEditor.TerrainTriggerData trigger in terrain != null ? terrain.TriggerDataList : new List<TerrainEditor.TerrainTriggerData>())
        {
            GameObject door = trigger.DoorData != null ? GameObject.Find("Barrier_" + trigger.DoorData.DoorId + "_" + trigger.DoorData.SResName) : null;
            if (door != null)
            {
                now["door " + door.name] = "at " + door.transform.position.ToString("F1");
            }
        }
        Print(seen, now);
    }

    // Prints each entry that is new or changed since the last call, and each one that is gone.
    private static void Print(Dictionary<string, string> seen, Dictionary<string, string> now)
    {
        foreach (KeyValuePair<string, string> item in now)
        {
            string before;
            if (!seen.TryGetValue(item.Key, out before) || before != item.Value)
            {
                Console.WriteLine("[host] " + Time.time.ToString("F2") + "s " + item.Key + ": " + item.Value);
                seen[item.Key] = item.Value;
            }
        }
        foreach (string key in new List<string>(seen.Keys))
        {
            if (!now.ContainsKey(key))
            {
                Console.WriteLine("[host] " + Time.time.ToString("F2") + "s " + key + ": gone");
                seen.Remove(key);
            }
        }
    }

    // What the editor window does: load the tables, create the editor objects, put a unit of the
    // model on stage with a second one as its target and play the skill on it, printing what each
    // skill frame does to the stage.
    private static int Editor(string modelName, int skillId)
    {
        EditorDataLoader.TXT_DATA_PATH = Application.dataPath + "/Resources/ResTxt";
        EditorDataLoader.LoadData();
        CreateGlobalScripts();
        OffscreenSP offscreen = GlobalScripts.Instance.mGameCamera.GetComponent<OffscreenSP>();
        new GameObject("AniEditStartUp").AddComponent<AniEditStartUp>();
        new GameObject("AniEditScript").AddComponent<AniEditScript>();
        // The editor scene's string table, its INI text set before Awake; the window's labels.
        GameObject strings = new GameObject("AniEditStringRes");
        strings.SetActive(false);
        strings.AddComponent<AniEditStringRes>().text = Resources.Load<TextAsset>("AniEditStringRes");
        strings.SetActive(true);
        Console.WriteLine("[host] " + AniEditStringRes.Get("ModelName").title + ": " + modelName + ", " + AniEditStringRes.Get("SkillID").title + ": " + skillId);

        ModelBaseConfig model = EditorDataLoader.ModelData.GetData(modelName);
        if (model == null)
        {
            Console.WriteLine("[host] no model named " + modelName);
            return 1;
        }
        HeroConfig unitConfig = EditorDataLoader.MonsterData.GetData().Data.Find(row => row.Modelbase_id == model.Id);
        if (unitConfig == null)
        {
            Console.WriteLine("[host] no unit uses model " + modelName);
            return 1;
        }
        SkillConfig skill = EditorDataLoader.SkillData.GetData(skillId);
        if (skill == null)
        {
            Console.WriteLine("[host] no skill with id " + skillId);
            return 1;
        }

        bool tablesLoaded = false;
        Singleton<DataManager>.Instance.LoadAllData(param => tablesLoaded = true);
        for (int i = 0; i < 10 && !tablesLoaded; i++)
        {
            EngineLoop.Step();
        }

        Monster unit = PutOnStage(1, unitConfig.Id, Vector3.zero);
        Monster target = PutOnStage(2, unitConfig.Id, new Vector3(0, 0, 5));
        if (unit == null || target == null)
        {
            Console.WriteLine("[host] unit of model " + modelName + " did not load");
            return 1;
        }
        Console.WriteLine("[host] unit " + unitConfig.Name + " (model " + model.Model + ") on stage at " + unit.Position + ", target at " + target.Position);
        List<Unit> targets = new List<Unit> { target };
        AniScriptManager.Instance.SetTargets(targets);

        unit.InitAnimData(skill.Skillbaseid);
        AnimationEditor.SkillFrameData data = unit.GetSkillEditorData(skill.Skillbaseid);
        if (data == null)
        {
            Console.WriteLine("[host] skill " + skillId + " has no frame data");
            return 1;
        }
        AniEditStartUp.EditorCurrUseSkillID = skillId;
        bool loaded = false;
        new SkillResUint().EditLoadData(data, param => loaded = true);
        for (int i = 0; i < 30 && !loaded; i++)
        {
            EngineLoop.Step();
        }
        Console.WriteLine("[host] skill " + skillId + " resources " + (loaded ? "loaded" : "not loaded"));
        bool finished = false;
        int instance = ModelAnimEffManager.Instance.UseSkill(unit, skillId, data,
            (id, param) => Console.WriteLine("[host] " + Time.time.ToString("F2") + "s attack point of skill " + id),
            id =>
            {
                finished = true;
                Console.WriteLine("[host] " + Time.time.ToString("F2") + "s skill " + id + " finished");
            },
            targets);

        // What the scene view would show: the frames' states and every change on the stage.
        Dictionary<string, string> seen = new Dictionary<string, string>();
        List<string> clips = new List<string>(data.GetAnimNameList());
        clips.Add("underattack");
        clips.Add("idle");
        ModelAnimEffect effect = ModelAnimEffManager.Instance.GetSkill(instance);
        List<ModelAnimEffFrame> frames = effect != null ? new List<ModelAnimEffFrame>(effect.GetFrames()) : new List<ModelAnimEffFrame>();
        Watch(seen, unit, target, offscreen, frames, clips);
        for (int i = 0; i < 600 && !finished; i++)
        {
            EngineLoop.Step();
            Watch(seen, unit, target, offscreen, frames, clips);
        }
        for (int i = 0; i < 60; i++)
        {
            EngineLoop.Step();
            Watch(seen, unit, target, offscreen, frames, clips);
        }
        Console.WriteLine(finished ? "[host] skill played to its end" : "[host] skill did not finish");
        return finished ? 0 : 1;
    }

    private static Monster PutOnStage(long uid, int configId, Vector3 position)
    {
        Monster unit = new Monster(uid, configId);
        bool onStage = false;
        unit.LoadInstanceResrouces(param =>
        {
            unit.Instance();
            onStage = true;
        }, null);
        for (int i = 0; i < 30 && !onStage; i++)
        {
            EngineLoop.Step();
        }
        if (!onStage)
        {
            return null;
        }
        unit.Position = position;
        return unit;
    }

    // Prints each value of the stage that changed since the last call.
    private static void Watch(Dictionary<string, string> seen, Unit unit, Unit target, OffscreenSP offscreen, List<ModelAnimEffFrame> frames, List<string> clips)
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        foreach (ModelAnimEffFrame frame in frames)
        {
            if (frame != null)
            {
                now["frame " + frame.GetType().Name + " at " + frame.FrameData.Time.ToString("F2") + "s"] = frame.GetFrameState().ToString();
            }
        }
        now["time scale"] = Time.timeScale.ToString("F2");
        now["screen dark"] = (offscreen.blackBackGround ? "black" : "") + (offscreen.whiteBackGround ? "white" : "");
        Describe(now, "", GlobalScripts.Instance.transform, clips);
        Describe(now, "caster ", unit.RootTrans, clips);
        Describe(now, "target ", target.RootTrans, clips);
        // The fly effects of the skill's bullet frames, while they fly.
        foreach (ModelAnimEffFrame frame in frames)
        {
            GameObject fly = frame != null && frame.FrameData.BulletFrame != null ? GameObject.Find(frame.FrameData.BulletFrame.FlyEffect.EffectName + "(Clone)") : null;
            Describe(now, "fly #" + (fly != null ? fly.GetInstanceID() : 0) + " ", fly != null ? fly.transform : null, clips);
        }
        Print(seen, now);
    }

    // An object and its children: active flag, layer, place, scale, animation and material colour.
    private static void Describe(Dictionary<string, string> into, string prefix, Transform trans, List<string> clips)
    {
        if (trans == null)
        {
            return;
        }
        string path = prefix + trans.name;
        string text = (trans.gameObject.activeSelf ? "shown" : "hidden") + " layer " + trans.gameObject.layer
            + " at " + trans.localPosition.ToString("F1") + " scale " + trans.localScale.ToString("F1");
        Animation animation = trans.GetComponent<Animation>();
        if (animation != null)
        {
            foreach (string name in clips)
            {
                if (animation.IsPlaying(name))
                {
                    text += " playing " + name + " x" + animation[name].speed.ToString("F1");
                }
            }
        }
        Renderer renderer = trans.GetComponent<Renderer>();
        if (renderer != null && renderer.sharedMaterials != null)
        {
            foreach (Material material in renderer.sharedMaterials)
            {
                if (material != null)
                {
                    text += " material " + (material.shader != null ? material.shader.name : "") + " " + material.GetColor("_Color");
                }
            }
        }
        into[path] = text;
        for (int i = 0; i < trans.childCount; i++)
        {
            Describe(into, path + "/", trans.GetChild(i), clips);
        }
    }
}
