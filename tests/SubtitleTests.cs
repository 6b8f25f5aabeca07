/*
 * Checks the subtitle scripts by moving the host clock on and reading which labels the host has
 * drawn. Each subtitle set is picked by build index, and in scene 12 also by the current language.
 * Timed lines are checked just before and after their start and end, and triggered lines are
 * checked by entering their trigger objects as the player. At only moves time forward, so every
 * case checks its times in rising order.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SubtitleTests : GameTest
{
    [Fact]
    public void LevelSubtitlesFollowTheirTimes()
    {
        Host.SetScene(2);
        Obj("Player").AddComponent<Altyazilar>();
        Assert.False(At(0.9f, "Subtitle 2"));
        Assert.True(At(1.1f, "Subtitle 2"));
        var box = Host.Drawn[0].Rect;
        // The subtitle box is 1280 wide and starts at x 320.
        Assert.Equal((320f, 1280f), (box.x, box.width));
        Assert.True(At(3.9f, "Subtitle 2"));
        Assert.True(At(4.1f, "Subtitle 3"));
        Assert.True(At(7.4f, "Subtitle 3"));
        Host.Run(0.2f);
        Assert.Empty(Host.Drawn);
        Assert.False(At(25.9f, "Subtitle 4"));
        Assert.True(At(26.1f, "Subtitle 4"));
    }

    [Theory]
    [InlineData(1, "EN", 20.8f, "Subtitle 1")]
    [InlineData(12, "ZH", 5f, "Vision subtitle 1")]
    [InlineData(12, "TR", 5f, "Tasvir altyazısı 1")]
    public void TheSceneAndLanguagePickTheSubtitleSet(int scene, string language, float start, string text)
    {
        // Only the scene 1 row expects its line to be gone 3.6 s after it starts. In scene 12 the
        // text follows the language, and ZH must get the English vision text.
        Host.SetScene(scene);
        Language.SwitchLanguage(language);
        Obj("Player").AddComponent<Altyazilar>();
        Assert.False(At(start - 0.1f, text));
        Assert.True(At(start + 0.1f, text));
        Assert.Equal(scene == 1, !At(start + 3.6f, text));
        // The chosen language must read back unchanged, ZH included.
        Assert.Equal(language, Language.CurrentLanguage());
    }

    [Theory]
    [InlineData(7, new[] { 5f, 22.5f, 50f, 53f }, new[] { "Subtitle 18", "Subtitle 19", "Subtitle 20", "Subtitle 21" })]
    [InlineData(3, new[] { 1f }, new[] { "Subtitle 8" })]
    public void ForestSubtitlesShowThreeSecondsEach(int scene, float[] starts, string[] texts)
    {
        // Each line shows for three seconds, present from start + 0.1 to start + 2.9.
        Host.SetScene(scene);
        Obj("Player").AddComponent<AltyazilarOrman>();
        for (int i = 0; i < starts.Length; i++)
        {
            Assert.False(At(starts[i] - 0.1f, texts[i]));
            Assert.True(At(starts[i] + 0.1f, texts[i]) && At(starts[i] + 2.9f, texts[i]));
        }
        // The result is ignored, and the call only moves time on, for example to 53 + 3.2 = 56.2 s
        // in the first row, so nothing should be drawn.
        At(starts[^1] + 3.2f, "");
        Assert.Empty(Host.Drawn);
    }

    [Fact]
    public void GroundFloorSubtitlesTimedTriggeredAndFromTheComputer()
    {
        var subtitles = Obj("Player").AddComponent<AltyazilarZemin>();
        var trigger = Obj("Tetik");
        trigger.AddComponent<AltyazilarZeminTetik1>().Altyazi = subtitles;
        Assert.True(At(1.1f, "Subtitle 8") && At(3.9f, "Subtitle 8"));
        Assert.False(At(4.2f, "Subtitle 8"));
        Enter(trigger);
        Host.Frame();
        Assert.True(Shown("Subtitle 9"));
        Assert.False(trigger);
        Assert.True(At(9.1f, "Subtitle 9"));
        Assert.False(At(9.4f, "Subtitle 9"));
        subtitles.BilgisayarNotuAc();
        Assert.False(At(27.3f, "Subtitle 10"));
        Assert.True(At(27.5f, "Subtitle 10") && At(32.3f, "Subtitle 10"));
        Assert.False(At(32.5f, "Subtitle 10"));
    }

    [Theory]
    [InlineData(0, 4.5f, 8.5f, "Subtitle 15")]
    [InlineData(1, 0f, 3f, "Subtitle 16")]
    [InlineData(2, 0f, 4f, "Subtitle 17")]
    public void BasementTriggersShowTheirLineOnce(int index, float from, float until, string text)
    {
        Obj("Player").AddComponent<AltyazilarBodrum>();
        var trigger = Obj("Tetik");
        trigger.AddComponent<AltyazilarBodrumTetikleri>().AltyaziIndex = index;
        // Running 1 s first puts the entry at t = 1, which every 1 + offset below assumes.
        Host.Run(1);
        Enter(trigger);
        // Index 0 starts 4.5 s after entry and ends at 8.5 s. The other indexes start at once, and
        // every trigger object is destroyed.
        if (from > 0) Assert.False(At(1 + from - 0.1f, text));
        Assert.True(At(1 + from + 0.1f, text) && At(1 + until - 0.1f, text));
        Assert.False(At(1 + until + 0.1f, text));
        Assert.False(trigger);
    }

    [Fact]
    public void OneShotTriggersShowTheirLineForFiveSeconds()
    {
        var key = Obj("Key");
        key.AddComponent<Collider>();
        key.AddComponent<AnahtarBulunmaAltyaziTetik>();
        var hall = Obj("Hall");
        hall.AddComponent<Collider>();
        hall.AddComponent<AltyaziTrigger>();
        Host.Frame();
        Enter(key);
        Enter(hall);
        // Both one-shot triggers fire together, and their lines must still show at 4.8 s.
        Assert.True(At(4.8f, "Subtitle 13") && Shown("Subtitle 14"));
        // Both colliders must be removed, and by 5.3 s nothing is drawn.
        Assert.Null(key.GetComponent<Collider>() ?? hall.GetComponent<Collider>());
        At(5.3f, "");
        Assert.Empty(Host.Drawn);
    }

    [Fact]
    public void NotesOpenCloseWithTheButtonAndReopenWider()
    {
        var go = Obj("Note");
        var sound = Sound(go);
        go.AddComponent<Renderer>().material.mainTexture = new Texture2D(8, 8);
        var note = go.AddComponent<NoteOpen>();
        Host.Frame();
        // Until OpenAble is set, ChangeOpenStatus must neither open the note nor play the sound.
        note.ChangeOpenStatus();
        Assert.False(note.open || sound.isPlaying);
        note.OpenAble = true;
        note.ChangeOpenStatus();
        Host.Frame();
        Assert.True(sound.isPlaying);
        // The first opening draws the note texture at x 617, about 686 wide, followed by a Return
        // label.
        Assert.Equal((617, 686), ((int)Host.Drawn[0].Rect.x, (int)System.Math.Round(Host.Drawn[0].Rect.width)));
        Assert.Equal(("texture", go.GetComponent<Renderer>().material.mainTexture, "Return"), (Host.Drawn[0].Kind, Host.Drawn[0].Texture, Host.Drawn[1].Text));
        // A tap at (900, 900) closes the note, and an immediate reopen must fail. After 6.1 s
        // more, the note reopens at x 480 and 960 wide.
        Host.Tap(900, 900);
        Host.Frame();
        Assert.False(note.open);
        note.ChangeOpenStatus();
        Assert.False(note.open);
        Host.Run(6.1f);
        note.ChangeOpenStatus();
        Host.Frame();
        Assert.Equal((480f, 960f), (Host.Drawn[0].Rect.x, Host.Drawn[0].Rect.width));
    }

    [Fact]
    public void TheStoryEndShowsItsButtonsAndReplaysOrReturns()
    {
        Host.SetScene(12);
        var canvas = Obj("Canvas", active: false);
        Label("BackToMainMenuButtonText", canvas);
        Label("ReplayButtonText", canvas);
        var video = Obj("Video");
        var end = Obj().AddComponent<TasvirScript>();
        end.Canvas = canvas;
        end.Video = video;
        // Starting this scene must store CurrentLevel 10, and the canvas replaces the video
        // between 66.9 s and 67.1 s.
        Host.Run(66.9f);
        Assert.Equal((10, false, true), (PlayerPrefs.GetInt("CurrentLevel"), canvas.activeSelf, video.activeSelf));
        Host.Run(0.2f);
        Assert.Equal((true, false), (canvas.activeSelf, video.activeSelf));
        // The first two canvas children get "Continue" and "Replay", although the first child is
        // the label named for the main-menu button.
        Assert.Equal(("Continue", "Replay"), (canvas.transform.GetChild(0).GetComponent<Text>().text, canvas.transform.GetChild(1).GetComponent<Text>().text));
        // Replay reloads index 12, which destroys the canvas, while the main-menu action loads
        // index 13.
        end.ReplayScene();
        Host.Frame();
        Assert.Equal((false, 12), ((bool)canvas, SceneManager.GetActiveScene().buildIndex));
        end.OpenMainMenu();
        Host.Frame();
        Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
    }
}
