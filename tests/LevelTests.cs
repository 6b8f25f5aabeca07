/*
 * Exercises the level scripts: keys and their counters, locked and item-gated doors, start
 * positions, pickups that feed static item counts, and scripted endings that save progress and
 * stop time. Each test builds its objects from scratch and advances the Host by single frames or
 * by seconds. It then checks shown text, the clip on an AudioSource, saved PlayerPrefs values and
 * Time.timeScale. Counters such as BulunanObjeSayisi are static and read through the class, and
 * the expected counts start at zero, so each test relies on a fresh count.
 */
using cakeslice;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Two clips created once and shared by every door test. Only their identity matters, because
    /// Played compares the AudioSource clip with == to tell an opening sound from a refusal.
    /// </summary>
    static readonly AudioClip Open = AudioClip.Create("open", 1000, 1, 1000, false), Refused = AudioClip.Create("refused", 1000, 1, 1000, false);

    /// <summary>
    /// Adds an AudioSource and a Collider before the door script, so both are present when the
    /// script is attached. When no object is passed, a new one named Door is made.
    /// </summary>
    static T Door<T>(GameObject go = null) where T : MonoBehaviour, new()
    {
        go ??= Obj("Door");
        go.AddComponent<AudioSource>();
        go.AddComponent<Collider>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Builds a counted-outline object that needs the given number of AdetArttir calls before its
    /// Outline is enabled. For example, a wanted count of 3 gives off, off, on, on over four calls.
    /// </summary>
    static AdetliOutlineEffect Counted(int wanted)
    {
        var counted = Obj().AddComponent<AdetliOutlineEffect>();
        counted.IstenenAdet = wanted;
        counted.OutlineEffectObject = Off<Outline>();
        return counted;
    }

    /// <summary>
    /// Passes only when the source is playing and holds exactly the given clip, so a clip that was
    /// assigned but never started fails too.
    /// </summary>
    static void Played(GameObject go, AudioClip clip) => Assert.True(go.GetComponent<AudioSource>().isPlaying && go.GetComponent<AudioSource>().clip == clip);

    /// <summary>
    /// Index 0 saves DownStairsKey and index 1 saves ExitKey. The counter reads 0/1 before pickup
    /// and 1/1 after, and the picked key is gone a frame later.
    /// </summary>
    [Theory]
    [InlineData(0, "DownStairsKey")]
    [InlineData(1, "ExitKey")]
    public void KeysAreSavedCountedAndGone(int index, string pref)
    {
        var counter = Obj("Player").AddComponent<AnahtarAlmakGui>();
        counter.KeyIndex = index;
        var key = Obj("Key").AddComponent<KeyScript>();
        key.KeyIndex = index;
        key.TekilOutlineAcilacakMi = true;
        key.TekilOutlineObje = Off<Outline>();
        Host.Frame();
        Assert.True(Shown("0/1"));
        key.GetKey();
        // The single outline is expected on right after GetKey, before any frame runs.
        Assert.True(key.TekilOutlineObje.enabled);
        Host.Frame();
        // (bool)key uses Unity's destroyed-object check, so false here means the key object was
        // removed during the frame.
        Assert.Equal((1, true, false), (PlayerPrefs.GetInt(pref), Shown("1/1"), (bool)key));
        var again = Obj("Key").AddComponent<KeyScript>();
        again.KeyIndex = index;
        // A new key whose index is already saved is expected to remove itself during its first
        // frame.
        Host.Frame();
        Assert.False(again);
    }

    /// <summary>
    /// Counter index 2 accepts either saved key. Either pref alone gives 1/1, and none gives 0/1.
    /// </summary>
    [Theory]
    [InlineData(null, "0/1")]
    [InlineData("DownStairsKey", "1/1")]
    [InlineData("ExitKey", "1/1")]
    public void TheTwoKeyCounterShowsEitherKey(string saved, string text)
    {
        if (saved != null) PlayerPrefs.SetInt(saved, 1);
        Obj("Player").AddComponent<AnahtarAlmakGui>().KeyIndex = 2;
        Host.Frame();
        Assert.True(Shown(text));
    }

    /// <summary>
    /// Sets the scene before the door exists, then runs one frame, after which the tests read
    /// Locked and TipText. The next-level unit starts disabled with button index 4, the value the
    /// unlocked-door test expects saved.
    /// </summary>
    static DoorLockedScript LockedDoor(string key, int index, int scene = 5)
    {
        Host.SetScene(scene);
        var door = Door<DoorLockedScript>();
        door.PlayerPrefsKeyName = key;
        door.DoorIndex = index;
        // Clip order matters: slot 0 is checked as the opening sound and slot 1 as the refusal.
        door.sesler = new[] { Open, Refused };
        door.LoadingScreen = Obj("Loading", active: false);
        door.SiradakiLevel = Off<CurrentLevelControlUnit>();
        door.SiradakiLevel.LevelSelectButtonIndex = 4;
        Host.Frame();
        return door;
    }

    [Fact]
    public void ALockedDoorRefusesAndShowsItsTip()
    {
        var door = LockedDoor("ExitKey", 1);
        Assert.Equal((true, "Subtitle 11"), (door.Locked, door.TipText));
        // With ExitKey unsaved, the door refuses and shows Subtitle 11. The tip is checked as
        // present at 7.9 and gone at 8.2.
        door.ChangeDoorState();
        Played(door.gameObject, Refused);
        Assert.True(At(7.9f, "Subtitle 11"));
        Assert.False(At(8.2f, "Subtitle 11"));
    }

    /// <summary>
    /// ExitKey is saved before the door is built. That unlocks door 3 with that key in scene 5, and
    /// door 4 with an empty key name in scene 15. The scene decides which pref receives button
    /// index 4 and which start position is saved: CurrentLevel and 1, or KabusCurrentLevel and 2.
    /// </summary>
    [Theory]
    [InlineData(5, "ExitKey", 3, "CurrentLevel", 1)]
    [InlineData(15, "", 4, "KabusCurrentLevel", 2)]
    public void AnUnlockedDoorOpensAndSavesTheLevel(int scene, string key, int index, string pref, int startPosition)
    {
        PlayerPrefs.SetInt("ExitKey", 1);
        var door = LockedDoor(key, index, scene);
        Assert.False(door.Locked);
        door.ChangeDoorState();
        Played(door.gameObject, Open);
        // The checks run after two frames, so the enabled next-level unit, the loading screen and
        // timeScale 0 are expected by then rather than at the call itself.
        Host.Frame();
        Host.Frame();
        Assert.Equal((true, true, 0f), (door.SiradakiLevel.enabled, door.LoadingScreen.activeSelf, Time.timeScale));
        Assert.Equal((4, 1, startPosition), (PlayerPrefs.GetInt(pref), PlayerPrefs.GetInt("IsThereSave"), PlayerPrefs.GetInt("StartPositionIndex")));
    }

    /// <summary>
    /// StartPositionIndex 1 moves the player to UstKatKapisiYeri with yaw 270, and 2 moves it to
    /// BodrumKapisiYeri with yaw 0. Index 0 leaves the position and the 45 yaw untouched. Every
    /// case expects the index reset to 0 afterwards.
    /// </summary>
    [Theory]
    [InlineData(1, "UstKatKapisiYeri", 270f)]
    [InlineData(2, "BodrumKapisiYeri", 0f)]
    [InlineData(0, null, 45f)]
    public void StartPositionsPlaceThePlayer(int index, string marker, float yaw)
    {
        PlayerPrefs.SetInt("StartPositionIndex", index);
        foreach (var name in new[] { "UstKatKapisiYeri", "BodrumKapisiYeri" }) Obj(name).transform.position = new Vector3(5, 1, name.Length);
        var player = Obj("Player");
        player.transform.position = new Vector3(1, 0, 1);
        player.transform.localEulerAngles = new Vector3(0, 45, 0);
        player.AddComponent<StartPosition>();
        Host.Frame();
        var expected = marker == null ? new Vector3(1, 0, 1) : GameObject.Find(marker).transform.position;
        // Positions are compared as text, and the yaw is rounded so that float noise from Euler
        // angles, such as 269.99, still matches 270.
        Assert.Equal((expected.ToString(), yaw, 0), (player.transform.position.ToString(), (float)System.Math.Round(player.transform.localEulerAngles.y), PlayerPrefs.GetInt("StartPositionIndex")));
    }

    [Fact]
    public void TheFactoryReturnStartsAtItsMarker()
    {
        PlayerPrefs.SetInt("StartPosition2Index", 1);
        Obj("DonusBaslangic").transform.position = new Vector3(3, 1, 2);
        // Unlike StartPosition, this script is expected to act at AddComponent with no frame run.
        // StartPosition2Index 1 puts the player at DonusBaslangic with yaw 180 and resets the
        // index to 0.
        var player = Obj("Player").AddComponent<FabrikaStartPosition>().transform;
        Assert.Equal(("(3.0, 1.0, 2.0)", 180f, 0), (player.position.ToString(), (float)System.Math.Round(player.localEulerAngles.y), PlayerPrefs.GetInt("StartPosition2Index")));
    }

    [Fact]
    public void TheKeyedDoorOpensWithEnoughItems()
    {
        // The door needs two found objects. After one increment it refuses and shows A key is
        // missing until about 10 seconds. After the second, it plays the open clip, enables its
        // outline and sets once while it turns.
        var door = Door<AnahtarliBolumKapisi>();
        door.GerekliObjeSayisi = 2;
        door.sesler = new[] { Open, Refused };
        door.TekilOutlineAcilacakMi = true;
        door.TekilOutlineObje = Off<Outline>();
        // Starting from Euler(270, 0, 0), the door is expected at Euler(270, 90, 0) after ten
        // seconds, with once cleared again.
        door.transform.localRotation = Quaternion.Euler(270, 0, 0);
        Host.Frame();
        // The count is static, so it is raised through the class rather than the door instance.
        AnahtarliBolumKapisi.BulunanObjeSayisiniArttir();
        door.KapıyıAc();
        Played(door.gameObject, Refused);
        Assert.True(At(9.9f, "A key is missing"));
        Assert.False(At(10.2f, "A key is missing"));
        AnahtarliBolumKapisi.BulunanObjeSayisiniArttir();
        door.KapıyıAc();
        Played(door.gameObject, Open);
        Host.Frame();
        Assert.True(door.once && door.TekilOutlineObje.enabled);
        Host.Run(10);
        Assert.True(!door.once && door.transform.localRotation == Quaternion.Euler(270, 90, 0));
    }

    /// <summary>
    /// The escape door needs 3 pickups. ToplanicakObjeArayüzGoster 1 writes 1/3 into ObjeToplamUI,
    /// while 0 leaves it empty. The scene picks the note and the pref that receives 22: scene 25
    /// uses KacisCurrentLevel, 15 shows Wrong door and uses KabusCurrentLevel, and 5 uses
    /// CurrentLevel.
    /// </summary>
    [Theory]
    [InlineData(25, 1, "A key is missing", "KacisCurrentLevel")]
    [InlineData(15, 0, "Wrong door", "KabusCurrentLevel")]
    [InlineData(5, 1, "A key is missing", "CurrentLevel")]
    public void TheEscapeDoorCountsPickupsAndSavesByScene(int scene, int showCount, string note, string pref)
    {
        Host.SetScene(scene);
        var ui = Label("ObjeToplamUI");
        var door = Door<KacısBolumleriKapı>();
        door.GerekliObjeSayisi = 3;
        door.ToplanicakObjeArayüzGoster = showCount;
        door.LevelSelectButtonIndex = 22;
        door.sesler = new[] { Open, Refused };
        door.SplashScreen = Obj("Splash", active: false);
        Host.Frame();
        KacısBolumleriKapı.BulunanObjeSayisiniArttir();
        Host.Frame();
        Assert.Equal(showCount == 1 ? "1/3" : "", ui.text);
        door.KapıyıAc();
        Host.Frame();
        Played(door.gameObject, Refused);
        Assert.True(Shown(note));
        KacısBolumleriKapı.BulunanObjeSayisiniArttir();
        KacısBolumleriKapı.BulunanObjeSayisiniArttir();
        door.KapıyıAc();
        Host.Frame();
        Played(door.gameObject, Open);
        // Unity destroys components at the end of a frame, so the frame after KapıyıAc is needed
        // before the Collider reads as null.
        Assert.Null(door.GetComponent<Collider>());
        Assert.Equal((0f, 22, 1, true), (Time.timeScale, PlayerPrefs.GetInt(pref), PlayerPrefs.GetInt("IsThereSave"), door.SplashScreen.activeSelf));
    }

    [Fact]
    public void TheLevelExitNeedsItsItems()
    {
        Host.SetScene(25);
        var ui = Label("ObjeToplamUI");
        // The exit needs 2 items. At 1 of 2, BolumuGec shows Items are missing for about 5 seconds
        // and the counter reads 1/2. At 2 it saves 23, stops time and shows the splash at once,
        // without a frame.
        var exit = Obj("Exit").AddComponent<KacisBolumleriItemGecme>();
        exit.GerekliObjeSayisi = 2;
        exit.LevelSelectButtonIndex = 23;
        exit.SplashScreen = Obj("Splash", active: false);
        Host.Frame();
        KacisBolumleriItemGecme.BulunanObjeSayisiniArttir();
        exit.BolumuGec();
        Assert.True(At(4.9f, "Items are missing"));
        Assert.Equal("1/2", ui.text);
        Assert.False(At(5.2f, "Items are missing"));
        KacisBolumleriItemGecme.BulunanObjeSayisiniArttir();
        exit.BolumuGec();
        Assert.Equal((0f, 23, 1, true), (Time.timeScale, PlayerPrefs.GetInt("KacisCurrentLevel"), PlayerPrefs.GetInt("IsThereSave"), exit.SplashScreen.activeSelf));
    }

    [Fact]
    public void PickupsCountOnlyFromAnOpenContainer()
    {
        // Items are children of the drawer. While it is closed, GetItem only enables the single
        // outline and counts nothing. Once ChangeOpenStatus sets open and the IsTrue animator
        // bool, pickups play a sound, count toward KacısBolumleriKapı and are removed.
        var drawer = Obj("Drawer").AddComponent<NesnelerinHareketi>();
        drawer.Animator_ = drawer.gameObject.AddComponent<Animator>();
        var counted = Counted(1);
        ToplanabilenNesneler Item(bool single)
        {
            var item = Obj("Item", drawer.gameObject);
            var pickup = item.AddComponent<ToplanabilenNesneler>();
            Sound(item, 0.5f);
            pickup.Babası = item;
            pickup.TekilOutlineAcilacakMi = single;
            pickup.TekilOutlineObje = Obj().AddComponent<Outline>();
            pickup.AdetliOutlineAcilacakMi = true;
            pickup.AdetliOutlineObje = counted;
            return pickup;
        }
        var single = Item(true);
        Host.Frame();
        single.GetItem();
        Host.Run(1);
        // One second after a closed-drawer pickup, no sound is playing and the item still exists.
        Assert.True(!single.GetComponent<AudioSource>().isPlaying && single && single.TekilOutlineObje.enabled);
        Assert.Equal(0, KacısBolumleriKapı.BulunanObjeSayisi);
        drawer.ChangeOpenStatus();
        Assert.True(drawer.open && drawer.Animator_.GetBool("IsTrue"));
        single.GetItem();
        // Two calls on the same open item count it once: the count reaches 2 only with the second
        // item. The first item's single outline is expected off again.
        single.GetItem();
        Assert.True(single.GetComponent<AudioSource>().isPlaying && !single.TekilOutlineObje.enabled);
        var open = Item(false);
        open.GetItem();
        // With a wanted count of 1, a counted pickup enables the counted outline on its first
        // pickup.
        Assert.True(counted.OutlineEffectObject.enabled);
        Assert.Equal(2, KacısBolumleriKapı.BulunanObjeSayisi);
        // Removal falls between 0.45 and 0.55 seconds after the pickup.
        Host.Run(0.45f);
        Assert.True(open);
        Host.Run(0.1f);
        Assert.False(open);
    }

    [Fact]
    public void FreePickupsCountOnce()
    {
        // Free pickups need no parent. Two GetItem calls raise KacisBolumleriItemGecme's count
        // only to 1, and the object is gone between 0.45 and 0.55 seconds.
        var item = Obj("Item");
        var sound = Sound(item, 0.5f);
        var pickup = item.AddComponent<ToplanabilenNesnelerBabasız>();
        pickup.GetItem();
        pickup.GetItem();
        Assert.True(sound.isPlaying);
        Assert.Equal(1, KacisBolumleriItemGecme.BulunanObjeSayisi);
        Host.Run(0.45f);
        Assert.True(item);
        Host.Run(0.1f);
        Assert.False(item);
    }

    [Fact]
    public void FactoryKnivesCountAndAnimateOnce()
    {
        // The knife counts once and enables the counted outline at once. Its IsTrue bool is set
        // only between 0.45 and 0.55 seconds, when the knife is also removed.
        var knife = Obj("Knife");
        var sound = Sound(knife, 0.5f);
        var pickup = knife.AddComponent<FabrikaKacisBicaklarinHareketi>();
        pickup.Animator_ = Obj().AddComponent<Animator>();
        pickup.AdetliOutlineAcilacakMi = true;
        pickup.AdetliOutlineObje = Counted(1);
        pickup.GetItem();
        pickup.GetItem();
        Assert.True(sound.isPlaying && pickup.AdetliOutlineObje.OutlineEffectObject.enabled);
        Assert.Equal(1, KacısBolumleriKapı.BulunanObjeSayisi);
        Host.Run(0.45f);
        Assert.False(pickup.Animator_.GetBool("IsTrue"));
        Host.Run(0.1f);
        Assert.True(pickup.Animator_.GetBool("IsTrue") && !knife);
    }

    [Fact]
    public void TheCountedOutlineTurnsOnAtTheWantedCountOnly()
    {
        // With a wanted count of 3, the outline is off after calls 1 and 2 and turns on at 3. It
        // stays on at 4, so passing the count does not switch it off.
        var counted = Counted(3);
        Host.Frame();
        var seen = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            counted.AdetArttir();
            seen[i] = counted.OutlineEffectObject.enabled;
        }
        Assert.Equal(new[] { false, false, true, true }, seen);
    }

    [Fact]
    public void DreamSevenKnifeIsCountedOnce()
    {
        // The label reads 0/1 after the first frame. Two pickups give 1/1 and a count of 1, and
        // the knife is gone by 0.6 seconds.
        var ui = Label("ObjeToplamUI");
        var knife = Obj("Knife");
        var sound = Sound(knife, 0.5f);
        var pickup = knife.AddComponent<Dream7BicakAlma>();
        Host.Frame();
        Assert.Equal("0/1", ui.text);
        pickup.GetItem();
        pickup.GetItem();
        Assert.Equal((true, "1/1", 1), (sound.isPlaying, ui.text, Dream7MarthaBicaklama.BulunanObjeSayisi));
        Host.Run(0.6f);
        Assert.False(knife);
    }

    [Fact]
    public void DreamSevenEndingNeedsTheKnifeThenPlaysOut()
    {
        // Without the item, the ending refuses for about 10 seconds. After one increment it
        // disables both joysticks under Controls/Sticks, the player and the idle animator, and it
        // enables Martha's own animator.
        var controls = Obj("Controls");
        var sticks = Obj("Sticks", controls);
        Obj("Pads", controls, false);
        var joysticks = new[] { Obj("L", sticks).AddComponent<ETCJoystick>(), Obj("R", sticks).AddComponent<ETCJoystick>() };
        var martha = Obj("Martha");
        Off<Animator>(martha);
        var end = martha.AddComponent<Dream7MarthaBicaklama>();
        end.GerekliObjeSayisi = 1;
        end.LevelSelectButtonIndex = 17;
        end.MarthaIdleAnim = Obj().AddComponent<Animator>();
        end.Player = Obj("Player");
        end.SplashScreen = Obj("Splash", active: false);
        // Expected sequence from start: source 1 plays slot 0 between 2.2 and 2.4 seconds. By 3.3,
        // source 2 holds slot 1 and source 3 plays slot 2. By 9.1, source 2 holds slot 3. The
        // splash appears between 14.9 and 15.1 with time stopped and 17 saved.
        end.sesler = new[] { Open, Refused, Open, Refused };
        var sources = new[] { end.SesKaynagı1 = Obj().AddComponent<AudioSource>(), end.SesKaynagı2 = Obj().AddComponent<AudioSource>(), end.SesKaynagı3 = Obj().AddComponent<AudioSource>() };
        Host.Frame();
        end.MarthayıBıcakla();
        Assert.True(At(9.9f, "Items are missing"));
        Assert.False(At(10.2f, "Items are missing"));
        Dream7MarthaBicaklama.BulunanObjeSayisiniArttir();
        end.MarthayıBıcakla();
        Assert.False(joysticks[0].enabled || joysticks[1].enabled || end.Player.activeSelf || end.MarthaIdleAnim.enabled);
        Assert.True(martha.GetComponent<Animator>().enabled);
        var start = Time.time;
        Assert.False(At(start + 2.2f, "") || sources[0].isPlaying);
        Host.Run(0.2f);
        Assert.True(sources[0].isPlaying && sources[0].clip == Open);
        Host.Run(0.9f);
        Assert.True(sources[1].clip == Refused && sources[2].clip == Open && sources[2].isPlaying);
        At(start + 9.1f, "");
        Assert.Equal(sources[1].clip, end.sesler[3]);
        At(start + 14.9f, "");
        Assert.False(end.SplashScreen.activeSelf);
        At(start + 15.1f, "");
        Assert.Equal((true, 0f, 17), (end.SplashScreen.activeSelf, Time.timeScale, PlayerPrefs.GetInt("KabusCurrentLevel")));
    }

    [Fact]
    public void TheForestExitSavesAndShowsTheEndButtons()
    {
        Host.SetScene(8);
        // In scene 8, Enter plus one frame shows the end panel, stops time, saves the next-level
        // unit's index 8 to CurrentLevel and sets IsThereSave.
        var exit = Obj("Exit").AddComponent<OrmanNextLevel>();
        exit.BitisButtonlariPanel = Obj("Panel", active: false);
        exit.SiradakiLevel = Off<CurrentLevelControlUnit>();
        exit.SiradakiLevel.LevelSelectButtonIndex = 8;
        Enter(exit.gameObject);
        Host.Frame();
        Assert.Equal((true, 0f, 8, 1), (exit.BitisButtonlariPanel.activeSelf, Time.timeScale, PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("IsThereSave")));
    }
}
