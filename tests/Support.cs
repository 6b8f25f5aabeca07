using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test, and the one helper for making objects.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        AdsManager.ggType = 0;
        AdsManager.isGGShow = true;
        AdsManager.MenuOpeningCount = -1;
        AdsManager.SignOpeningCount = 0;
        AdsManager.freeCoinsTimes = AdsManager.freeEquipTimes = 0;
        KacısBolumleriKapı.BulunanObjeSayisi = KacisBolumleriItemGecme.BulunanObjeSayisi = Dream7MarthaBicaklama.BulunanObjeSayisi = 0;
    }

    /// <summary>A new object; inactive ones get Awake only once a test activates them.</summary>
    protected static GameObject Obj(string name = "o", GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>A behaviour that starts switched off, for a script to switch on.</summary>
    protected static T Off<T>(GameObject go = null) where T : Behaviour, new()
    {
        var behaviour = (go ?? Obj()).AddComponent<T>();
        behaviour.enabled = false;
        return behaviour;
    }

    protected static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    protected static AudioSource Sound(GameObject go, float seconds = 1)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false);
        return source;
    }

    protected static Animator Anim(GameObject go, float clipSeconds = 1)
    {
        var animator = go.AddComponent<Animator>();
        animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = clipSeconds } } };
        return animator;
    }

    /// <summary>Something named who enters the trigger, as the engine would send it.</summary>
    protected static void Enter(GameObject trigger, string who = "Player") => trigger.SendMessage("OnTriggerEnter", Obj(who).AddComponent<Collider>());

    protected static bool Shown(string text) => Host.Drawn.Exists(d => d.Text == text);

    /// <summary>Runs on to t seconds of scaled time and tells whether the label is shown then.</summary>
    protected static bool At(float t, string text)
    {
        Host.Run(t - Time.time);
        return Shown(text);
    }

    protected static AdsManager Ads(int type)
    {
        var ads = Obj("AdsManager").AddComponent<AdsManager>();
        ads.addMoneyGG1 = ads.addEquipGG2 = new GameObject[0];
        ads.gameObject.AddComponent<AdEvent>();
        ads.setGGType(type.ToString());
        return ads;
    }
}
