/*
 * Drives the game's scene scripts through the StandIn host, which advances frames and scaled time
 * and feeds taps, key presses and trigger entries. Each case then checks object activity,
 * component enablement, scene loads or drawn values. Every case builds its own objects with the
 * GameTest helpers on an engine that the base constructor resets, so no state carries between
 * cases. TapTimes and LoadedAfter share the host clock: TapTimes moves time on while tapping, and
 * LoadedAfter measures a scene load from wherever the clock already stands. Timed events are
 * bracketed with checks a tenth of a second before and after.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests : GameTest
{

    /// <summary>Taps once a frame; a long last frame lets the time run out just after the last tap.</summary>
    static void TapTimes(int taps, float lastFrame = 1 / 60f)
    {
        // Each pass taps the screen point (960, 540) and advances one frame, and only the final
        // pass uses lastFrame. For example, 10 taps with lastFrame 4.5 run nine frames of 1/60 s
        // and then one frame of 4.5 s.
        for (int i = 0; i < taps; i++)
        {
            Host.Tap(960, 540);
            Host.Frame(i == taps - 1 ? lastFrame : 1 / 60f);
        }
        // One more frame of lastFrame after the loop gives the script a frame to react to the
        // final tap before the caller looks at the result.
        Host.Frame(lastFrame);
    }

    /// <summary>
    /// Expects scene "11-CennetTasviri" to become active in a window around seconds from now. The
    /// build list puts that scene at index 1, so it can load by name or index. The first run stops
    /// 0.1 s early and must not find index 1 active, and the second run goes 0.2 s further and must
    /// find the scene by name. For example, seconds 9.3 checks 9.2 s (not loaded) and 9.4 s
    /// (loaded).
    /// </summary>
    static bool LoadedAfter(float seconds)
    {
        Host.BuildScenes = new[] { "0", "11-CennetTasviri" };
        Host.Run(seconds - 0.1f);
        var early = SceneManager.GetActiveScene().buildIndex == 1;
        Host.Run(0.2f);
        return !early && SceneManager.GetActiveScene().name == "11-CennetTasviri";
    }

    [Fact]
    public void TheWifesStruggleStartsAfterTheIntro()
    {
        var go = Obj();
        var intro = go.AddComponent<ActiveScript2>();
        intro.script = Off<KarimizOlum>(go);
        intro.Giris = Obj("Giris");
        // A zero time scale at the start is what lets the first assertion show that the intro sets
        // it back to 1.
        Time.timeScale = 0;
        // By 6.1 s the intro has restored the time scale but not handed over yet. By 6.2 s it has
        // enabled the struggle script and hidden the intro object, so the handover falls between
        // the two.
        Host.Run(6.1f);
        Assert.Equal((1f, false, true), (Time.timeScale, intro.script.enabled, intro.Giris.activeSelf));
        Host.Run(0.1f);
        Assert.Equal((true, false), (intro.script.enabled, intro.Giris.activeSelf));
    }

    /// <summary>
    /// Ten taps escape and nine don't. The 4.5 s last frame checks that a slow final frame still
    /// counts the tenth tap. loadDelay is measured from the moment the outcome shows: 9.3 s for an
    /// escape and 14 s for a death.
    /// </summary>
    [Theory]
    [InlineData(10, 9.3f, 1 / 60f)]
    [InlineData(10, 9.3f, 4.5f)]
    [InlineData(9, 14f, 1 / 60f)]
    public void TheWifesStruggleCountsTapsAfterOneSecond(int taps, float loadDelay, float lastFrame)
    {
        var struggle = Obj().AddComponent<KarimizOlum>();
        (struggle.Martha, struggle.BogusmaItem, struggle.OlmeItem, struggle.KurtulmaItem) = (Obj("Martha"), Obj("Bogusma"), Obj("Olme"), Obj("Kurtulma"));
        (struggle.BogusmaAnim, struggle.OlmeAnim, struggle.KurtulmaAnim) = (Anim(Obj()), Anim(Obj()), Anim(Obj(), 2));
        struggle.OlmeAnim.enabled = struggle.KurtulmaAnim.enabled = false;
        // This tap comes before the one-second pause. Nine taps after the pause must still fail,
        // so this early tap is expected not to count.
        TapTimes(1);
        Assert.Equal((false, true), (struggle.Martha.activeSelf, struggle.BogusmaItem.activeSelf));
        Host.Run(1);
        TapTimes(taps, lastFrame);
        // With fewer than ten counted taps, frames run until the death object appears.
        var escaped = taps == 10;
        while (!escaped && !struggle.OlmeItem.activeSelf) Host.Frame();
        Assert.Equal((escaped, escaped, !escaped, !escaped), (struggle.KurtulmaItem.activeSelf, struggle.KurtulmaAnim.enabled, struggle.OlmeItem.activeSelf, struggle.OlmeAnim.enabled));
        // A failed struggle is expected to end only after more than 6 s of game time.
        Assert.True(escaped || Time.time > 6);
        // The escape object must be hidden again within 2.1 s, just over the 2 s clip given to
        // KurtulmaAnim.
        if (escaped) Host.Run(2.1f);
        Assert.False(struggle.KurtulmaItem.activeSelf);
        // The 2.1 s already run is subtracted so the load time stays measured from the end of the
        // taps. For example, 9.3 - 2.1 leaves 7.2 s more.
        Assert.True(LoadedAfter(loadDelay - (escaped ? 2.1f : 0)));
    }

    [Fact]
    public void TheDaughtersDragThenHerStruggle()
    {
        var trigger = Obj("Trigger");
        var scene = trigger.AddComponent<ActiveScript>();
        (scene.DuranKiz, scene.Player, scene.Controls) = (Obj("Kiz"), Obj("Player"), Obj("Controls"));
        (scene.OdayaGiris, scene.Suruklenme, scene.AudioSource) = (Obj("Giris", active: false), Obj("Suruklenme", active: false), Obj("Audio", active: false));
        scene.SuruklenmeAnim = Anim(Obj(), 3);
        // Off with no object puts the disabled script on its own new object.
        scene.script = Off<KizimizOlum>();
        // Entering as "Player" hides the standing girl, the player and the controls, and shows the
        // entry and drag objects at once.
        Enter(trigger);
        Assert.Equal((false, false, false, true, true), (scene.DuranKiz.activeSelf, scene.Player.activeSelf, scene.Controls.activeSelf, scene.OdayaGiris.activeSelf, scene.Suruklenme.activeSelf));
        // The handover to KizimizOlum falls between 2.4 s and 2.6 s after entry, at which point
        // the entry and drag objects are hidden.
        Host.Run(2.4f);
        Assert.False(scene.script.enabled);
        Host.Run(0.2f);
        Assert.Equal((false, false, true), (scene.OdayaGiris.activeSelf, scene.Suruklenme.activeSelf, scene.script.enabled));
        // The audio object comes on between 14.9 s (2.6 + 12.3) and 15.1 s after entry.
        Host.Run(12.3f);
        Assert.False(scene.AudioSource.activeSelf);
        Host.Run(0.2f);
        Assert.True(scene.AudioSource.activeSelf);
    }

    /// <summary>
    /// Unlike the wife's struggle, taps count from the first frame. The load follows 14 s after an
    /// escape and 11 s after a death, measured from when the outcome shows.
    /// </summary>
    [Theory]
    [InlineData(10, 14f, 1 / 60f)]
    [InlineData(10, 14f, 4.5f)]
    [InlineData(9, 11f, 1 / 60f)]
    public void TheDaughtersStruggleCountsTapsAtOnce(int taps, float loadDelay, float lastFrame)
    {
        var struggle = Obj().AddComponent<KizimizOlum>();
        (struggle.player, struggle.BogusmaItem, struggle.OlmeItem, struggle.KurtulmaItem) = (Obj("Player"), Obj("Bogusma"), Obj("Olme"), Obj("Kurtulma"));
        (struggle.BogusmaAnim, struggle.OlmeAnim, struggle.KurtulmaAnim) = (Anim(Obj()), Anim(Obj()), Anim(Obj(), 2));
        // The audio source starts disabled so that the first frame can be seen enabling it.
        struggle.audio = Off<AudioSource>(struggle.gameObject);
        Host.Frame();
        Assert.Equal((false, true), (struggle.player.activeSelf, struggle.audio.enabled));
        TapTimes(taps, lastFrame);
        var escaped = taps == 10;
        while (!escaped && !struggle.OlmeItem.activeSelf) Host.Frame();
        Assert.Equal((escaped, !escaped), (struggle.KurtulmaItem.activeSelf, struggle.OlmeItem.activeSelf));
        // Here a failed struggle only has to end after more than 5 s, one second less than the 6 s
        // expected for the wife.
        Assert.True(escaped || Time.time > 5);
        Assert.True(LoadedAfter(loadDelay));
    }

    [Fact]
    public void LevelTriggersFireOnEntering()
    {
        var door = Obj("Door");
        // The door and traps get colliders because their scripts are expected to remove them on
        // entry. The first trap's script is expected to remove itself as well.
        door.AddComponent<Collider>();
        var animated = door.AddComponent<Trigger>();
        animated.anim = Anim(Obj());
        var car = Obj("Car").AddComponent<ArabaSilTrigger>();
        (car.pickup, car.pickup1) = (Obj("a", active: false), Obj("b"));
        var trap = Obj("Trap");
        trap.AddComponent<Collider>();
        trap.AddComponent<ArkanaBakTuzakScript>().Plane = Obj("Plane");
        var trap2 = Obj("Trap2");
        trap2.AddComponent<Collider>();
        var look = trap2.AddComponent<ArkanaBakTuzakScript2>();
        look.Plane = Obj("Plane2");
        // ArkanaBakTuzakScript2 is expected to find the object named "20" on its first frame and
        // hide it when the trap fires.
        var note = Obj("20");
        var exit = Obj("Exit").AddComponent<Nextlevel>();
        exit.levelToLoad = "Orman";
        // The exit loads by name, so "Orman" is placed at build index 2.
        Host.BuildScenes = new[] { "0", "1", "Orman" };
        // Before any entry, the first frame must disable the animator, show pickup a, and hide
        // pickup b and the trap plane.
        Host.Frame();
        Assert.Equal((false, true, false, false), (animated.anim.enabled, car.pickup.activeSelf, car.pickup1.activeSelf, trap.GetComponent<ArkanaBakTuzakScript>().Plane.activeSelf));
        Assert.Same(note, look.Note);
        // All five triggers are entered together, and one frame later every effect shows,
        // including the load to index 2.
        foreach (var trigger in new[] { door, car.gameObject, trap, trap2, exit.gameObject }) Enter(trigger);
        var plane = trap.GetComponent<ArkanaBakTuzakScript>().Plane;
        Host.Frame();
        Assert.Equal((true, false, true, true), (animated.anim.enabled, car.pickup.activeSelf, car.pickup1.activeSelf, plane.activeSelf));
        // The ?? chain yields null only if the door collider, the trap collider and the trap
        // script have all been destroyed.
        Assert.Null(door.GetComponent<Collider>() ?? trap.GetComponent<Collider>() ?? (object)trap.GetComponent<ArkanaBakTuzakScript>());
        Assert.Equal((false, false), (look.Plane.activeSelf, note.activeSelf));
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheLightFlickersWithWholeSecondWaits()
    {
        var light = Obj("Light");
        Obj().AddComponent<SeyirenIsik>().myLight = light;
        var switches = new System.Collections.Generic.List<float>();
        var was = light.activeSelf;
        // Records the time of each on/off switch of the light over 10 s of frames.
        while (Time.time < 10)
        {
            Host.Frame();
            if (light.activeSelf != was) switches.Add(Time.time);
            was = light.activeSelf;
        }
        // At least two switches are required, the first by 4.1 s. Each later gap must be a whole
        // number of seconds from 1 to 3, within 0.02 s for frame steps. For example, a gap of 2.01
        // passes and 1.5 fails.
        Assert.True(switches.Count >= 2);
        Assert.True(switches[0] <= 4.1f);
        for (int i = 1; i < switches.Count; i++)
        {
            var wait = switches[i] - switches[i - 1];
            Assert.InRange(wait, 0.99f, 3.02f);
            Assert.True(System.Math.Abs(wait - System.Math.Round(wait)) < 0.02);
        }
    }

    [Fact]
    public void TheAttackLoopRespawnsItsCloneEveryClip()
    {
        var prefab = Obj("KapıyaVurmaPrefab");
        // The 2 s clip on the prefab sets the respawn period. The first clone lives to 1.9 s and
        // is gone by 2.1 s, replaced by a new clone under the loop.
        Anim(prefab, 2);
        var loop = Obj("Loop").AddComponent<AnimasyonLoop>();
        loop.MarthaAttack = prefab;
        Host.Frame();
        var first = GameObject.Find("KapıyaVurmaPrefab(Clone)");
        Assert.Same(loop.transform, first.transform.parent);
        Host.Run(1.9f);
        Assert.True(first);
        Host.Run(0.2f);
        var second = GameObject.Find("KapıyaVurmaPrefab(Clone)");
        // This relies on a destroyed Unity object converting to false.
        Assert.False(first);
        Assert.True(second && second != first && second.transform.parent == loop.transform);
    }

    [Fact]
    public void TheSphereMirrorsItsUvs()
    {
        var mesh = Obj().AddComponent<MeshFilter>();
        // Each u becomes 1 - u while v is kept, so 0.25 becomes 0.75 and 1 becomes 0.
        mesh.mesh.uv = new[] { new Vector2(0.25f, 0.5f), new Vector2(1, 0) };
        mesh.gameObject.AddComponent<SphereMirror>();
        Host.Frame();
        Assert.Equal(new[] { new Vector2(0.75f, 0.5f), new Vector2(0, 0) }, mesh.mesh.uv);
    }

    [Fact]
    public void SmallScriptsKeepTextObjectsAndVisibility()
    {
        var mesh = Obj().AddComponent<TextMesh>();
        mesh.text = "KAPI";
        mesh.gameObject.AddComponent<Text3D>();
        var kept = Obj("Kept");
        // Dont must keep its object through the scene load, while the plain object is destroyed.
        kept.AddComponent<Dont>();
        var other = Obj("Other");
        var back = Obj().AddComponent<BackDisEnable>();
        back.bg = Obj().AddComponent<Image>();
        // A transparent background must make the label transparent on the first frame. The
        // background is then set to white, and after the load the label's alpha must be 1.
        back.bg.color = new Color(0, 0, 0, 0);
        back.text = Label("t");
        Host.Frame();
        Assert.Equal(("KAPI", 0f), (mesh.text, back.text.color.a));
        back.bg.color = Color.white;
        SceneManager.LoadScene(1);
        Host.Frame();
        Assert.Equal((true, false, 1f), ((bool)kept, (bool)other, back.text.color.a));
    }

    [Fact]
    public void TheSoundTestCyclesItsClips()
    {
        var go = Obj();
        var source = go.AddComponent<AudioSource>();
        var test = go.AddComponent<playaudioclips>();
        test.audioclips = new[] { AudioClip.Create("1", 1, 1, 1, false), AudioClip.Create("2", 1, 1, 1, false), AudioClip.Create("3", 1, 1, 1, false) };
        test.counterTEXT = Label("countertext");
        // Each Space press followed by a frame moves to the next clip. The first press plays clip
        // 0, with the text numbering from 1.
        Host.Press(KeyCode.Space);
        Host.Frame();
        Assert.Equal((test.audioclips[0], true, "SOUND 1 IS CURRENTLY BEING PLAYED"), (source.clip, source.isPlaying, test.counterTEXT.text));
        // Three more presses wrap the three-clip list back round to clip 0.
        for (int i = 0; i < 3; i++)
        {
            Host.Press(KeyCode.Space);
            Host.Frame();
        }
        Assert.Equal(test.audioclips[0], source.clip);
        // Calling Main directly must reset the counter to 0, and the text then reads SOUND 0.
        test.Main();
        Assert.Equal((0, "SOUND 0 IS CURRENTLY BEING PLAYED"), (test.clipCounter, test.counterTEXT.text));
    }

    [Fact]
    public void XmlUnescaping()
    {
        // Decoding goes one level deep only: &amp;lt; must yield the literal &lt; and not <.
        Assert.Equal("<a> \"b\" 'c' &lt;", "&lt;a&gt; &quot;b&quot; &apos;c&apos; &amp;lt;".UnescapeXML());
        // Null must come back as null and empty as empty, with no exception.
        Assert.Null(((string)null).UnescapeXML());
        Assert.Equal("", "".UnescapeXML());
    }
}
