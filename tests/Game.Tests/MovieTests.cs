/*
 * Checks the movie panel's MediaPlayerGame and its MediaPlayerCtrl. A file played through Lua
 * plays for some frames, then sets m_bFinish, clears the file name and removes the panel. A file
 * that does not exist never plays, and StopAndUnLoad marks the movie finished and removes the
 * panel after one frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class MovieTests
{
    // The movie panel as its prefab holds it: the player and MediaPlayerGame with scrMedia set before Start.
    private static MediaPlayerGame CreateMoviePanel()
    {
        GameObject panel = new GameObject("PlayMovieUI");
        panel.SetActive(false);
        MediaPlayerGame game = panel.AddComponent<MediaPlayerGame>();
        game.scrMedia = panel.AddComponent<MediaPlayerCtrl>();
        panel.SetActive(true);
        return game;
    }

    [Fact]
    public void MoviePlaysToItsEndThenClosesTheMoviePanel()
    {
        WidgetGameStart.Ensure();
        string movie = Path.Combine(Path.GetTempPath(), "i10_opening.mp4");
        File.WriteAllBytes(movie, new byte[16]);
        MediaPlayerGame game = CreateMoviePanel();
        // One step so Start runs on the new panel.
        EngineLoop.Step();

        // The movie panel's Lua plays it through the MediaPlayerGame wrap.
        AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr").DoString(
            "UnityEngine.GameObject.Find('PlayMovieUI'):GetComponent('MediaPlayerGame'):LoadAndPlay('file://" + movie + "')");
        Assert.True(game.scrMedia.IsPlaying());
        // Not finished after 10 frames, finished by 40.
        EngineLoop.Run(10);
        Assert.False(game.m_bFinish);
        EngineLoop.Run(30);

        Assert.True(game.m_bFinish);
        Assert.Null(game.scrMedia.GetFileName());
        Assert.Null(GameObject.Find("PlayMovieUI"));
    }

    [Fact]
    public void StoppingEndsTheMovieAndAMissingFileNeverPlays()
    {
        WidgetGameStart.Ensure();
        MediaPlayerGame game = CreateMoviePanel();
        EngineLoop.Step();

        // A relative name with no such file behind it.
        game.LoadAndPlay("nosuchmovie.mp4");
        Assert.False(game.scrMedia.IsPlaying());
        game.StopAndUnLoad();
        Assert.True(game.m_bFinish);
        EngineLoop.Step();
        Assert.Null(GameObject.Find("PlayMovieUI"));
    }
}
