/*
 * Exercises the chasing enemy, the fire patrol, the follower and the capture sequence on
 * hand-built objects, checking positions, animator flags, enabled components and which UI objects
 * are active after timed runs. Each test places transforms, wires the behaviour's public fields,
 * then advances the host by frames or seconds, so the expected timings are part of what is tested.
 * DeadPanel and AssertDeadPanel build and check the retry panel that the chase and fire tests
 * share.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class EnemyTests : GameTest
{
    static GameObject DeadPanel()
    {
        // Built inactive so that tests can see the behaviour turn it on; AssertDeadPanel reads the
        // labels by child index, so Retry must be added first.
        var panel = Obj("DeadPanel", active: false);
        Label("RetryButtonText", panel);
        Label("BackToMainMenuButtonText", panel);
        return panel;
    }

    static void AssertDeadPanel(GameObject panel) => Assert.Equal((true, "Retry", "Back to Main Menu"),
        (panel.activeSelf, panel.transform.GetChild(0).GetComponent<Text>().text, panel.transform.GetChild(1).GetComponent<Text>().text));


    [Fact]
    public void TheEnemyChasesCatchesAndReturnsToPatrol()
    {
        var player = Obj("Player");
        player.transform.position = new Vector3(0, 0, 10);
        var enemy = Obj("Enemy");
        // The enemy faces away from the player, who sits 10 units along +z, inside the seek range
        // of 15.
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        var patrol = enemy.AddComponent<PatrolAtes>();
        patrol.Nodes = new[] { player.transform };
        patrol.Patrol_ = true;
        var animator = enemy.AddComponent<Animator>();
        var death = Off<AudioSource>(enemy);
        var seek = enemy.AddComponent<PlayerSeekAndAttack>();
        (seek.Player, seek.SeekRange, seek.AttackRange, seek.Speed) = (player, 15, 2, 0.1f);
        seek.ChaseAudioSource = Off<AudioSource>();
        seek.SettingButton = Obj("SettingsButton");
        seek.SettingButton.AddComponent<Image>();
        seek.Controls = Obj("Controls");
        seek.DeadPanel = DeadPanel();
        // At half time scale the first frame leaves the enemy where it is; at scale 1 one frame
        // moves it exactly Speed, 0.1, toward the player and starts the chase.
        Time.timeScale = 0.5f;
        Host.Frame();
        Assert.Equal(0f, enemy.transform.position.z);
        Time.timeScale = 1;
        Host.Frame();
        Assert.Equal((false, 0.1f, true, true, true), (patrol.Patrol_, enemy.transform.position.z, animator.GetBool("IsFound"), seek.ChaseAudioSource.enabled, Shown("Run!")));
        // Within 1.4 seconds the enemy closes to the attack range of 2 and the catch turns on the
        // death sound, turns off the settings image and controls, and shows the death text.
        Host.Run(1.4f);
        Assert.Equal((true, true, false, false, true), (animator.GetBool("IsCatched"), death.enabled, seek.SettingButton.GetComponent<Image>().enabled, seek.Controls.activeSelf, Shown("You died")));
        // The panel is still hidden 4.3 seconds after the chase frame and is shown by 4.5 seconds.
        Host.Run(2.9f);
        Assert.False(seek.DeadPanel.activeSelf);
        Host.Run(0.2f);
        AssertDeadPanel(seek.DeadPanel);
        // Moving the player out of the seek range clears both animator flags and resumes the
        // patrol.
        player.transform.position = new Vector3(0, 0, 100);
        Host.Frame();
        Assert.Equal((false, false, true), (animator.GetBool("IsFound"), animator.GetBool("IsCatched"), patrol.Patrol_));
        patrol.PatrolOff();
        Host.Frame();
        Assert.False(patrol.Patrol_);
    }

    [Fact]
    public void TheFirePatrolWalksItsNodesAndStops()
    {
        var fire = Obj("Fire").AddComponent<PatrolAtes>();
        fire.Nodes = new[] { Obj("A").transform, Obj("B").transform };
        fire.Nodes[0].position = new Vector3(0, 0, 5);
        fire.Nodes[1].position = new Vector3(5, 0, 5);
        // At speed 0.5 the first frame moves 0.5 toward A at z 5; the node index advances once the
        // fire is within 1 unit of the current node.
        fire.PatrolSpeed = 0.5f;
        fire.PatrolOn();
        Host.Frame();
        Assert.Equal("(0.0, 0.0, 0.5)", fire.transform.position.ToString());
        while (fire.NodeIndex == 0) Host.Frame();
        Assert.True(Vector3.Distance(fire.transform.position, fire.Nodes[0].position) <= 1);
        while (fire.NodeIndex == 1) Host.Frame();
        Assert.True(Vector3.Distance(fire.transform.position, fire.Nodes[1].position) <= 1);
        fire.PatrolOff();
        var stopped = fire.transform.position;
        Host.Frame();
        fire.PatrolOn();
        // After PatrolOff and PatrolOn, a time scale of 0 holds the fire in place, while scale 1
        // moves it again.
        Time.timeScale = 0;
        Host.Frame();
        Assert.Equal(stopped, fire.transform.position);
        Time.timeScale = 1;
        Host.Frame();
        Assert.NotEqual(stopped, fire.transform.position);
    }

    [Fact]
    public void FireBurnsOnlyThePlayer()
    {
        var fire = Obj("Fire");
        var sound = Off<AudioSource>(fire);
        fire.AddComponent<Collider>();
        var patrol = fire.AddComponent<PatrolAtes>();
        patrol.SettingButton = Obj("SettingsButton");
        patrol.SettingButton.AddComponent<Image>();
        patrol.Controls = Obj("Controls");
        patrol.PlayerMainCamera = Obj("Camera");
        var blur = Off<Blur>(patrol.PlayerMainCamera);
        patrol.DeadPanel = DeadPanel();
        Host.Frame();
        // An entry by an object named Box leaves the sound off and Die false; only the default
        // entry below burns.
        Enter(fire, "Box");
        Host.Frame();
        Assert.False(sound.enabled || patrol.Die);
        Enter(fire);
        Host.Frame();
        Assert.Equal((true, true, false, false, true), (sound.enabled, Shown("You burned"), patrol.SettingButton.GetComponent<Image>().enabled, patrol.Controls.activeSelf, blur.enabled));
        // The dead panel shows 3.1 seconds after the burn.
        Host.Run(3.1f);
        AssertDeadPanel(patrol.DeadPanel);
    }

    [Fact]
    public void TheFollowerComesUpToItsDistance()
    {
        var player = Obj("Player");
        player.transform.position = new Vector3(0, 0, 10);
        var follower = Obj("Follower");
        follower.transform.rotation = Quaternion.Euler(0, 180, 0);
        follower.AddComponent<Animator>();
        follower.AddComponent<AudioSource>();
        var follow = follower.AddComponent<FollowPlayer>();
        (follow.Player, follow.SeekRange, follow.Speed, follow.FollowDistance) = (player, 15, 0.5f, 3);
        Host.Run(2);
        var distance = Vector3.Distance(player.transform.position, follower.transform.position);
        Assert.InRange(distance, 2.5f, 3f);
        Assert.True(follower.transform.localEulerAngles.y > 179 && follower.transform.localEulerAngles.y < 181);
    }

    [Theory]
    [InlineData(10f, true)]
    [InlineData(90f, false)]
    public void TheFollowerScreamsWhenThePlayerTurnsToIt(float yaw, bool screams)
    {
        var follower = Obj("Follower");
        follower.transform.localEulerAngles = new Vector3(0, yaw, 0);
        var animator = Off<Animator>(follower);
        var sound = Off<AudioSource>(follower);
        var follow = follower.AddComponent<FollowPlayer>();
        follow.Player = Obj("Player");
        follow.Player.transform.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.Equal((screams, false), (animator.enabled, sound.enabled));
        Host.Run(0.6f);
        Assert.Equal(screams, sound.enabled);
    }

    [Fact]
    public void TheCaptureBlursHidesAndRespawnsThePlayerOnce()
    {
        var enemy = Obj("Enemy");
        var capture = enemy.AddComponent<Dream8Manager>();
        // The capture is started by the IsCatched flag being already set when the first frame
        // runs.
        enemy.AddComponent<Animator>().SetBool("IsCatched", true);
        capture.Player = Obj("Player");
        var camera = Obj("Camera", capture.Player);
        camera.AddComponent<Camera>();
        var blur = Off<Blur>(camera);
        capture.SettingsButton = Obj("SettingsButton");
        capture.Controls = Obj("Controls");
        capture.PlayerEl = Obj("Hand", active: false);
        capture.UyanmaAnim = Obj("Wake", active: false);
        capture.MarthaCıglıkAnim = Obj("Scream", active: false);
        capture.PlayerIsınlanmaNoktası = Obj("Spawn").transform;
        capture.PlayerIsınlanmaNoktası.position = new Vector3(4, 0, 4);
        capture.PlayerIsınlanmaNoktası.rotation = Quaternion.Euler(0, 90, 0);
        Host.Frame();
        Assert.Equal((true, false, false), (blur.enabled, capture.SettingsButton.activeSelf, capture.Controls.activeSelf));
        // At 4 seconds the player is hidden and the wake and scream objects are shown; by 14.5
        // seconds the player is back at the spawn point with a yaw of 90 and the UI is restored.
        Host.Run(4);
        Assert.Equal((false, true, true), (capture.Player.activeSelf, capture.UyanmaAnim.activeSelf, capture.MarthaCıglıkAnim.activeSelf));
        Host.Run(10.5f);
        Assert.Equal((false, false, true, true, true, true), (capture.MarthaCıglıkAnim.activeSelf, blur.enabled, capture.Player.activeSelf, capture.PlayerEl.activeSelf, capture.SettingsButton.activeSelf, capture.Controls.activeSelf));
        Assert.Equal(("(4.0, 0.0, 4.0)", true), (capture.Player.transform.position.ToString(), capture.Player.transform.rotation == Quaternion.Euler(0, 90, 0)));
        // IsCatched is still set, yet one more frame leaves the controls on, so the capture does
        // not run again.
        Host.Frame();
        Assert.True(capture.Controls.activeSelf);
    }
}
