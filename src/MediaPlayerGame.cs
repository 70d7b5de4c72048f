/*
 * Plays a movie through scrMedia and, when it ends or is stopped, unloads it, sets m_bFinish and
 * calls CloseOther with "PlayMovieUI".
 */
using UnityEngine;

public class MediaPlayerGame : MonoBehaviour 
{
    public MediaPlayerCtrl scrMedia;
    
    public bool m_bFinish;

    void Start()
    {   
        scrMedia.OnEnd += new MediaPlayerCtrl.VideoEnd(OnEnd);
    }
	
    public void LoadAndPlay(string moviestr)
    {
        scrMedia.Load(moviestr);
        
        // Cleared before Play, so it stays false until OnEnd runs.
        m_bFinish = false;
        scrMedia.Play();
    }

    public void StopAndUnLoad()
    {
        scrMedia.Stop ();
        scrMedia.UnLoad();
        OnEnd();
   
    }

    void OnEnd()
    {
        scrMedia.Stop ();
        scrMedia.UnLoad();
       
        m_bFinish = true;
        
        LuaFramework.LuaHelper.GetPanelManager().CloseOther("PlayMovieUI");
    }
}
