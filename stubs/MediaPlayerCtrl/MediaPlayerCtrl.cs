// Stand-in for the Easy Movie Texture MediaPlayerCtrl component (plain .NET, keeps state, decodes nothing:
// a loaded movie plays for Duration seconds of frame time, then OnEnd is called).
using System;
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public delegate void VideoEnd();

    public VideoEnd OnEnd;

    public const float Duration = 1f;

    private string fileName;
    private bool loaded;
    private bool playing;
    private float position;

    public void Load(string strFileName)
    {
        fileName = strFileName;
        string path = strFileName == null ? null : strFileName.Replace("file://", string.Empty);
        loaded = path != null && (File.Exists(path) || File.Exists(Path.Combine(Application.streamingAssetsPath, path)));
        playing = false;
        position = 0f;
    }

    public void Play()
    {
        playing = loaded;
    }

    public void Stop()
    {
        playing = false;
    }

    public void UnLoad()
    {
        playing = false;
        loaded = false;
        fileName = null;
        position = 0f;
    }

    public bool IsPlaying()
    {
        return playing;
    }

    public string GetFileName()
    {
        return fileName;
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        position += Time.deltaTime;
        if (position >= Duration)
        {
            playing = false;
            if (OnEnd != null)
            {
                OnEnd();
            }
        }
    }
}
