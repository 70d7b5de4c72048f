/*
 * Plays background music on one looping AudioSource and sound effects on pooled AudioSources, all
 * components of a single persistent "AudioTools" object. PlaySound hands out an id at once and
 * starts the sound only when LoadClip delivers its clip, which is cached after its first load
 * through ResourceManager. Update returns sources whose clip has finished to the free pool, and
 * StopSound does the same on demand. Pausing and the music and sound switches apply both to
 * sources already playing and to loads that finish later.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理：背景音乐和音效都由挂在 "AudioTools" 对象上的 AudioSource 播放，
/// 声音文件（*_soundpkg）经 ResourceManager 加载后缓存
/// </summary>
public class AudioTools : MonoBehaviour
{
    private static AudioTools s_Instance;
    /// <summary>
    /// Incremented before use, so the first id is 1 and 0 is never handed out.
    /// </summary>
    private static int s_nSoundId = 0;

    private AudioSource m_MusicSource;
    private string m_szMusicName = string.Empty;

    /// <summary>
    /// Sounds still owned by an id, loading or playing; an entry with a null clip is still loading.
    /// </summary>
    private Dictionary<int, AudioSource> m_SoundTable = new Dictionary<int, AudioSource>();
    private Dictionary<int, string> m_SoundNameTable = new Dictionary<int, string>();
    private List<AudioSource> m_FreeSources = new List<AudioSource>();

    private Dictionary<string, AudioClip> m_ClipTable = new Dictionary<string, AudioClip>();
    private Dictionary<string, List<System.Action<AudioClip>>> m_LoadingTable = new Dictionary<string, List<System.Action<AudioClip>>>();

    private bool m_bMusicOn = true;
    private bool m_bSoundOn = true;
    private bool m_bPause = false;

    /// <summary>
    /// 第一次使用时创建常驻的 "AudioTools" 对象
    /// </summary>
    public static AudioTools audiotools
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject obj = new GameObject("AudioTools");
                DontDestroyOnLoad(obj);
                s_Instance = obj.AddComponent<AudioTools>();
            }
            return s_Instance;
        }
    }

    void Awake()
    {
        m_MusicSource = gameObject.AddComponent<AudioSource>();
        m_MusicSource.loop = true;
    }

    /// <summary>
    /// 播完的音效把 AudioSource 放回空闲列表；暂停期间和声音未加载完的不回收
    /// </summary>
    void Update()
    {
        // Paused sources report isPlaying as false, so without this return every paused sound
        // would be recycled as finished.
        if (m_bPause)
        {
            return;
        }
        // Ids are collected first so that RecycleSound does not change m_SoundTable while it is
        // being enumerated.
        List<int> finished = null;
        foreach (KeyValuePair<int, AudioSource> pair in m_SoundTable)
        {
            // A null clip marks a sound that is still loading, which does not count as finished.
            if (pair.Value.clip != null && !pair.Value.isPlaying)
            {
                if (finished == null)
                {
                    finished = new List<int>();
                }
                finished.Add(pair.Key);
            }
        }
        if (finished != null)
        {
            for (int i = 0; i < finished.Count; i++)
            {
                RecycleSound(finished[i]);
            }
        }
    }

    /// <summary>
    /// 播放音效，返回的 id 用于 StopSound；声音加载完后才真正开始播放
    /// </summary>
    public static int PlaySound(string name, float volume = 1f, float pitch = 1f)
    {
        AudioTools tools = audiotools;
        int id = ++s_nSoundId;
        AudioSource source = tools.GetFreeSource();
        // A pooled source keeps its old settings, so each one is reset; the null clip marks it as
        // loading for Update.
        source.clip = null;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = false;
        source.mute = !tools.m_bSoundOn;
        // Registered before LoadClip, because a cached clip calls back before LoadClip returns.
        tools.m_SoundTable.Add(id, source);
        tools.m_SoundNameTable.Add(id, name);

        tools.LoadClip(name, (AudioClip clip) =>
            {
                // The sound may have been stopped while it was loading.
                AudioSource current;
                // After StopSound the id is gone, even if its AudioSource has been reused by a
                // newer sound, so the clip is dropped.
                if (!tools.m_SoundTable.TryGetValue(id, out current) || current != source)
                {
                    return;
                }
                if (clip == null)
                {
                    // A failed load frees the id as though the sound had finished.
                    tools.RecycleSound(id);
                    return;
                }
                source.clip = clip;
                source.Play();
                // Pausing may have begun while the clip was loading.
                if (tools.m_bPause)
                {
                    source.Pause();
                }
            });
        return id;
    }

    public static void StopSound(int id)
    {
        AudioTools tools = audiotools;
        AudioSource source;
        if (tools.m_SoundTable.TryGetValue(id, out source))
        {
            source.Stop();
            tools.RecycleSound(id);
        }
    }

    public static void StopSoundByName(string name)
    {
        AudioTools tools = audiotools;
        List<int> ids = new List<int>();
        foreach (KeyValuePair<int, string> pair in tools.m_SoundNameTable)
        {
            if (pair.Value == name)
            {
                ids.Add(pair.Key);
            }
        }
        // Ids are gathered first because StopSound removes entries from m_SoundNameTable.
        for (int i = 0; i < ids.Count; i++)
        {
            StopSound(ids[i]);
        }
    }

    /// <summary>
    /// 播放背景音乐；同一首正在播放时不重新开始
    /// </summary>
    public static void PlayMusic(string name, float volume = 1f, bool loop = true)
    {
        AudioTools tools = audiotools;
        AudioSource source = tools.m_MusicSource;
        // A repeat of the track that is playing only updates volume and loop; while that track is
        // still loading (clip null), the request is set up again.
        if (tools.m_szMusicName == name && source.clip != null && source.isPlaying)
        {
            source.volume = volume;
            source.loop = loop;
            return;
        }

        source.Stop();
        source.clip = null;
        source.volume = volume;
        source.loop = loop;
        source.mute = !tools.m_bMusicOn;
        // Set before loading so that the callback can tell whether it is still the wanted track.
        tools.m_szMusicName = name;

        tools.LoadClip(name, (AudioClip clip) =>
            {
                // A later PlayMusic or StopMusic replaced this request while it was loading.
                if (tools.m_szMusicName != name || clip == null)
                {
                    return;
                }
                source.clip = clip;
                source.Play();
                if (tools.m_bPause)
                {
                    source.Pause();
                }
            });
    }

    public static void StopMusic()
    {
        AudioTools tools = audiotools;
        tools.m_MusicSource.Stop();
        tools.m_MusicSource.clip = null;
        // Clearing the name makes any pending music load drop its clip.
        tools.m_szMusicName = string.Empty;
    }

    public void PauseAllSound()
    {
        m_bPause = true;
        m_MusicSource.Pause();
        foreach (AudioSource source in m_SoundTable.Values)
        {
            source.Pause();
        }
    }

    /// <summary>
    /// 恢复 PauseAllSound 暂停的声音
    /// </summary>
    public void PlayerAllSound()
    {
        // Sources still loading are skipped; their callbacks start them unpaused, since m_bPause
        // is now false.
        m_bPause = false;
        if (m_MusicSource.clip != null)
        {
            m_MusicSource.UnPause();
        }
        foreach (AudioSource source in m_SoundTable.Values)
        {
            if (source.clip != null)
            {
                source.UnPause();
            }
        }
    }

    /// <summary>
    /// 停止所有音效，背景音乐不受影响
    /// </summary>
    public void StopAllSound()
    {
        // The keys are copied because StopSound removes entries from m_SoundTable.
        List<int> ids = new List<int>(m_SoundTable.Keys);
        for (int i = 0; i < ids.Count; i++)
        {
            StopSound(ids[i]);
        }
    }

    /// <summary>
    /// 音乐、音效开关：关闭时静音，正在播放的也立即生效
    /// </summary>
    public void AudioSetting(bool music, bool sound)
    {
        m_bMusicOn = music;
        m_bSoundOn = sound;
        m_MusicSource.mute = !music;
        foreach (AudioSource source in m_SoundTable.Values)
        {
            source.mute = !sound;
        }
    }

    private AudioSource GetFreeSource()
    {
        if (m_FreeSources.Count > 0)
        {
            AudioSource source = m_FreeSources[m_FreeSources.Count - 1];
            m_FreeSources.RemoveAt(m_FreeSources.Count - 1);
            return source;
        }
        return gameObject.AddComponent<AudioSource>();
    }

    private void RecycleSound(int id)
    {
        AudioSource source;
        if (m_SoundTable.TryGetValue(id, out source))
        {
            source.clip = null;
            m_SoundTable.Remove(id);
            m_SoundNameTable.Remove(id);
            m_FreeSources.Add(source);
        }
    }

    /// <summary>
    /// 已缓存的声音立即回调；同名声音同时只发起一次加载
    /// </summary>
    private void LoadClip(string name, System.Action<AudioClip> callBack)
    {
        AudioClip clip;
        if (m_ClipTable.TryGetValue(name, out clip))
        {
            // A cached clip is handed over synchronously, inside the caller.
            callBack(clip);
            return;
        }

        // Two PlaySound calls for one uncached name, ids 1 and 2, make a single CreateResource
        // request, and when it completes both callbacks receive the clip.
        List<System.Action<AudioClip>> waiting;
        if (m_LoadingTable.TryGetValue(name, out waiting))
        {
            waiting.Add(callBack);
            return;
        }
        waiting = new List<System.Action<AudioClip>>();
        waiting.Add(callBack);
        m_LoadingTable.Add(name, waiting);

        Singleton<ResourceManager>.Instance.CreateResource(name, (int resid, object param) =>
            {
                AudioClip loaded = Singleton<ResourceManager>.Instance.GetResource(name) as AudioClip;
                if (loaded != null)
                {
                    // A failed load is not cached, so the next request for that name tries again.
                    m_ClipTable[name] = loaded;
                }
                else
                {
                    Debug.LogError("AudioTools: sound not found " + name);
                }
                List<System.Action<AudioClip>> callBacks = m_LoadingTable[name];
                // Removed before the callbacks run, so a callback that asks for the same name
                // either starts a fresh load or hits the cache.
                m_LoadingTable.Remove(name);
                for (int i = 0; i < callBacks.Count; i++)
                {
                    // Null on failure; PlaySound then recycles its id and PlayMusic ignores it.
                    callBacks[i](loaded);
                }
            });
    }
}
