/*
 * Exercises the player-side scripts: TankShooting with ShellExplosion shells, the robot and car
 * health bars in PlayerHealth and PlayerHealth1, the joystick and joystickmouse sticks moving a
 * CharacterMotorC player, and the countdown Timer. Objects built with Body overlap by position and
 * radius, so a bullet body created on the player registers a hit on the next frame. Input comes
 * from Host.touches and the Host mouse fields and elapsed time from Host.Run, so distances are
 * checked as speed times duration.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void Tank_fires_a_shell_every_tenth_of_a_second_until_Fireee_and_shells_push_and_remove_targets()
    {
        Go("BulletsPrefabs");
        // The shell template is a Fire-tagged trigger with a Rigidbody. It is deactivated so that
        // only its clones fly.
        var shell = Body("Shell", tag: "Fire", radius: 0.3f);
        shell.AddComponent<Rigidbody>();
        var blast = Wired<ShellExplosion>(shell);
        // Only layer 8 is in the blast mask, so the crate, on layer 8 with a Rigidbody, is what
        // the explosion can push.
        blast.m_TankMask = 1 << 8;
        blast.m_ExplosionParticles.transform.parent = shell.transform;
        shell.SetActive(false);
        var tank = Wired<TankShooting>();
        tank.m_Shell = shell.GetComponent<Rigidbody>();
        // Shells leave from z 2 along +z. The Cool target at z 6 is in their path, the crate is 2
        // units to its side, and a wall stands at z 12.
        tank.m_FireTransform.position = new Vector3(0, 0, 2);
        var cool = Body("Target", 0, 0, 6, "Cool", trigger: false);
        Body("Wall", 0, 0, 12, trigger: false);
        var crate = Body("Crate", 2, 0, 6, trigger: false);
        crate.layer = 8;
        var pushed = crate.AddComponent<Rigidbody>();
        Host.Frame();
        // Fire starts repeated firing. By 0.15 s a clone moves at 15 units per second along z and
        // canvassound is on.
        tank.Fire();
        Host.Run(0.15f);
        Assert.Equal(15, GameObject.Find("Shell(Clone)").GetComponent<Rigidbody>().velocity.z, 3);
        Assert.True(tank.canvassound.activeSelf);
        Host.Run(0.3f);
        // A shell reaching the Cool target removes it, plays the explosion sound and pushes the
        // crate along x faster than 1.
        Assert.False(cool);
        Assert.True(blast.m_ShootingAudio.isPlaying);
        Assert.True(pushed.velocity.x > 1);
        // Fireee stops the repeat and hides canvassound, and within one second no clone is left.
        tank.Fireee();
        Assert.False(tank.canvassound.activeSelf);
        Host.Run(1);
        Assert.Null(GameObject.Find("Shell(Clone)"));
        // With whengameover set, Fire2 spawns nothing.
        TankShooting.whengameover = true;
        tank.Fire2();
        Host.Run(0.3f);
        Assert.Null(GameObject.Find("Shell(Clone)"));
    }

    static GameObject[] GrayCameras()
    {
        var cameras = new GameObject[2];
        for (int i = 0; i < 2; i++) cameras[i] = Go("Camera" + i).AddComponent<Grayscale>().gameObject;
        return cameras;
    }

    [Fact]
    public void Robot_loses_health_to_enemy_bullets_and_dies_into_the_fail_panel()
    {
        // A radius of 1 makes the robot overlap the bullets that are created at the origin.
        var robot = Body("Robot", radius: 1);
        robot.AddComponent<Animation>();
        var health = robot.AddComponent<PlayerHealth>();
        health.robot = robot;
        health.cameras = GrayCameras();
        Host.Wire(health);
        Show(health.Joystick, health.Controls);
        Host.Frame();
        Assert.False(health.cameras[0].GetComponent<Grayscale>().enabled);
        // One EnemyBullet takes 0.005 off the bar (1 to 0.995), shows the spark particle for under
        // 0.6 s and is destroyed.
        var bullet = Body("Bullet", tag: "EnemyBullet");
        Host.Frame();
        Assert.Equal(0.995f, health.PlayrHealth.fillAmount, 4);
        Assert.True(health.sparkparticle.activeSelf);
        Assert.False(bullet);
        Host.Run(0.6f);
        Assert.False(health.sparkparticle.activeSelf);
        // At 0.004 the next hit takes the bar past zero. That plays death, hides the controls,
        // greys camera 1, sets whengameover and slows time to 0.3.
        health.PlayrHealth.fillAmount = 0.004f;
        Body("Bullet", tag: "EnemyBullet");
        Host.Frame();
        Assert.True(robot.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(health.Joystick.activeSelf || health.Controls.activeSelf);
        Assert.True(health.cameras[1].GetComponent<Grayscale>().enabled && TankShooting.whengameover);
        Assert.Equal(0.3f, Time.timeScale);
        // The fail panel shows within 2.4 s. About 8 s later time is frozen, and one interstitial
        // with index 3 has been requested.
        Host.Run(2.4f);
        Assert.True(health.Failpanel.activeSelf);
        Assert.False(health.minimap.activeSelf);
        Host.Run(8);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(new[] { 3 }, ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Car_loses_health_to_enemy_bullets_and_is_wrecked_into_the_fail_panel()
    {
        // The car's health works on cameras[0] and the car's Rigidbody rather than an animation.
        var car = Body("Car", radius: 1);
        car.AddComponent<Rigidbody>();
        var health = car.AddComponent<PlayerHealth1>();
        health.CAr = car;
        health.cameras = GrayCameras();
        Host.Wire(health);
        Show(health.Rcccanvas, health.cardestroy);
        Host.Frame();
        Assert.False(health.cardestroy.activeSelf);
        Body("Bullet", tag: "EnemyBullet");
        Host.Frame();
        Assert.Equal(0.995f, health.PlayrHealth.fillAmount, 4);
        // Setting the bar to 0 directly is enough, because the check runs on the next frame
        // without another hit.
        health.PlayrHealth.fillAmount = 0;
        Host.Frame();
        Assert.True(health.cardestroy.activeSelf && car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(health.Rcccanvas.activeSelf);
        Assert.True(health.cameras[0].GetComponent<Grayscale>().enabled);
        // The fail panel shows between 3.9 and 4.1 s after the wreck. The frame after it makes the
        // Rigidbody non-kinematic again and clears whengameover.
        Host.Run(3.9f);
        Assert.False(health.Failpanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(health.Failpanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Host.Frame();
        Assert.False(car.GetComponent<Rigidbody>().isKinematic || TankShooting.whengameover);
        Assert.Equal(new[] { 3 }, ConsoliAds.Instance.interstitials);
    }

    /// <summary>A player with a CharacterController and a stick at viewport (0.1, 0.22) whose texture covers 100 px around it.</summary>
    static (GameObject, T) Stick<T>() where T : MonoBehaviour
    {
        var player = Go("Player");
        player.AddComponent<CharacterController>();
        // The 0.5 s Jump clip sets how long a jump lasts in the jump checks.
        player.AddComponent<Animation>()["Jump"].length = 0.5f;
        player.AddComponent<CharacterMotorC>().inputJump = true;
        var stick = Go("Stick", 0.1f, 0.22f);
        // The stick's viewport point (0.1, 0.22) on the 1000 px screen is (100, 220), and the
        // inset reaches 100 px around it.
        stick.AddComponent<GUITexture>().pixelInset = new Rect(-100, -100, 200, 200);
        // dynamic sets player and player1 by name on whichever stick type T is.
        dynamic js = stick.AddComponent<T>();
        js.player = new[] { player.transform };
        js.player1 = player.transform;
        Host.Wire((T)js);
        Host.Frame();
        return (player, (T)js);
    }

    static Touch Finger(float x, float y, TouchPhase phase = TouchPhase.Moved, int id = 0)
    {
        // The phase defaults to Moved, and the id tells fingers apart.
        return new Touch { position = new Vector2(x, y), phase = phase, fingerId = id };
    }

    [Fact]
    public void Touch_joystick_walks_turns_runs_backs_and_jumps_the_player()
    {
        var (player, js) = Stick<joystick>();
        js.fastruuning.AddComponent<ParticleSystem>();
        js.fastruuning.AddComponent<AudioSource>();
        // The finger is 80 px above the stick centre (100, 220). Over 1 s that walks the player
        // 1.5 forward and starts walk and the running sound.
        Host.touches.Add(Finger(100, 300));
        Host.Run(1);
        Assert.Equal(1.5f, player.transform.position.z, 1);
        Assert.True(player.GetComponent<Animation>().IsPlaying("walk") && js.runingsound.activeSelf);
        // After run(), one more second adds 4.5, reaching z 6, with run playing and fastruuning
        // on. runup() turns fastruuning off within 2.1 s.
        js.run();
        Host.Run(1);
        Assert.Equal(6, player.transform.position.z, 1);
        Assert.True(player.GetComponent<Animation>().IsPlaying("run") && js.fastruuning.activeSelf);
        js.runup();
        Host.Run(2.1f);
        Assert.False(js.fastruuning.activeSelf);
        float z = player.transform.position.z;
        // At (100, 150), 70 px below centre, the player walks back 0.75 in a second.
        Host.touches[0] = Finger(100, 150);
        Host.Run(1);
        Assert.Equal(z - 0.75f, player.transform.position.z, 1);
        // A finger right of centre turns the player, so its forward gains a positive x.
        Host.touches[0] = Finger(180, 220);
        Host.Frame();
        Assert.True(player.transform.forward.x > 0.01f);
        // A jump raises the controller centre from 1 to 2, and it is back at 1 once the 0.5 s clip
        // is over.
        js.JumpButtonClickListener();
        Assert.Equal(2, player.GetComponent<CharacterController>().center.y);
        Host.Run(0.6f);
        Assert.Equal(1, player.GetComponent<CharacterController>().center.y);
        // With no fingers the stick snaps back to y 0.22 and the player idles.
        Host.touches.Clear();
        Host.Frame();
        Assert.Equal(0.22f, js.transform.position.y);
        Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));

        // The stick follows its own finger when an earlier finger lifts, and lets go when it lifts.
        Host.touches.AddRange(new[] { Finger(900, 900, id: 1), Finger(100, 300, id: 2) });
        Host.Frame();
        // Removing finger 1 moves finger 2 to index 0 and the stick stays held. At 684, finger 1
        // at index 0 releases it, so the stick tracks its finger by fingerId.
        Host.touches.RemoveAt(0);
        Host.Frame();
        Assert.True(joystick.isJoyStickTouched);
        Host.touches[0] = Finger(900, 900, id: 1);
        Host.Frame();
        Assert.False(joystick.isJoyStickTouched);
        Assert.Equal(0.22f, js.transform.position.y);
    }

    [Fact]
    public void Mouse_joystick_moves_the_player_with_the_mouse_or_with_touches_on_a_phone()
    {
        var (player, js) = Stick<joystickmouse>();
        // A press at (100, 230) inside the stick, dragged to (100, 300), moves the player about
        // 10.5 in 1 s.
        Host.mousePosition = new Vector2(100, 230);
        Host.mouseDown = true;
        Host.Frame();
        Host.mousePosition = new Vector2(100, 300);
        Host.Run(1);
        Assert.Equal(10.5f, player.transform.position.z, 0);
        Assert.True(js.runingsound.activeSelf);
        // mouseUp releases the stick, stops the running sound and leaves the player where it was.
        Host.mouseUp = true;
        Host.Run(0.5f);
        Assert.False(js.isJoyStickTouched || js.runingsound.activeSelf);
        Assert.Equal(10.5f, player.transform.position.z, 0);
        // After 0.6 s, longer than the 0.5 s clip, inputJump has been cleared.
        js.JumpButtonClickListener();
        Host.Run(0.6f);
        Assert.False(player.GetComponent<CharacterMotorC>().inputJump);

        // On Android touches drive this stick instead of the mouse. A Began touch at the same
        // point adds about 10.5 more, reaching 21, and Ended releases it.
        Application.platform = RuntimePlatform.Android;
        Host.touches.Add(Finger(100, 300, TouchPhase.Began));
        Host.Run(1);
        Assert.Equal(21, player.transform.position.z, 0);
        Host.touches[0] = Finger(100, 300, TouchPhase.Ended);
        Host.Frame();
        Assert.False(js.isJoyStickTouched);
    }

    [Fact]
    public void Countdown_shows_whole_seconds_turns_red_under_10_and_ends_the_game_below_0()
    {
        var timer = Wired<Timer>();
        // 10.3 shows as the whole number 10 in white, and it turns red once the remaining time is
        // under 10.
        timer.timer = 10.3f;
        Host.Frame();
        Assert.Equal("10", timer.Text.text);
        Assert.Equal(Color.white, timer.Text.color);
        Host.Run(0.5f);
        Assert.Equal(Color.red, timer.Text.color);
        // The three runs total 10.3 s. With 0.1 left the game goes on, and once the timer passes
        // zero the panel shows, the text hides, time freezes and timer is held at 0.
        Host.Run(9.7f);
        Assert.False(timer.gameoverpanel.activeSelf);
        Host.Run(0.1f);
        Assert.True(timer.gameoverpanel.activeSelf);
        Assert.False(timer.Text.enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, timer.timer);
    }
}
