// Stand-in for the Easy Movie Texture MediaPlayerCtrl component (plain .NET, keeps state, plays nothing).
using System;
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public delegate void VideoEnd();

    public VideoEnd OnEnd;

    private string fileName;
    private bool loaded;
    private bool playing;

    public void Load(string strFileName)
    {
        fileName = strFileName;
        string path = strFileName == null ? null : strFileName.Replace("file://", string.Empty);
        loaded = path != null && (File.Exists(path) || File.Exists(Path.Combine(Application.streamingAssetsPath, path)));
        playing = false;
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
    }
}
