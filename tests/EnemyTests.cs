/*
 * Exercises the enemy scripts (patrolling soldiers, guns, the shooting bot, burning robots, the
 * punch fight and the aim switch) against a player body that the constructor puts at the origin.
 * Small builders set up each enemy, filling fields by hand or through dynamic. The tests step
 * frames with Host.Frame and Host.Run and move the player or hit bodies to chosen distances.
 * Checks read back state values, animation clips, GetBool flags, health bars, static counters and
 * whether a GameObject still exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class EnemyTests : GameTest
{
    readonly GameObject player;

    /// <summary>
    /// Tagged Player with radius 1; tests move it to chosen distances from each enemy.
    /// </summary>
    public EnemyTests() { player = Body("Player", 0, 0, 0, "Player", 1); }

    /// <summary>A soldier at z 30 patrolling between x 5 and x -5, tracking the player, with a health bar and its gun.</summary>
    dynamic Soldier<T>() where T : MonoBehaviour
    {
        var go = Body("Soldier", 0, 0, 30, radius: 1, trigger: false);
        go.AddComponent<Animation>();
        go.AddComponent<UnityEngine.AI.NavMeshAgent>();
        go.AddComponent<ThirdPersonCharacter>();
        Host.Wire(go.AddComponent<LookAtt>());
        // dynamic lets one setup fill the same-named fields of BasicAI and BasicAI2, which the
        // MonoBehaviour constraint alone can't reach.
        dynamic ai = go.AddComponent<T>();
        // Matches the 0.25 step the soldier test expects: 0.75 left after one hit and death after
        // four.
        ai.Enemyhealth = 0.25f;
        ai.Target = new[] { player.transform, player.transform };
        ai.waypoints = new[] { Go("wp0", 5, 0, 30), Go("wp1", -5, 0, 30) };
        Host.Wire((T)ai);
        Host.Frame();
        return ai;
    }

    void Hit(GameObject target, string tag = "Fire", int times = 1)
    {
        // All shots are placed on the target before a single frame, so they touch it together.
        for (int i = 0; i < times; i++) Body("Shot", target.transform.position.x, 0, target.transform.position.z, tag);
        Host.Frame();
    }

    [Fact]
    public void Soldier_patrols_chases_aims_and_dies_after_four_hits()
    {
        var ai = Soldier<BasicAI>();
        GameObject go = ai.gameObject;
        Host.Run(1);
        Assert.Equal(BasicAI.State.PETROL, ai.state);
        // x between 0.4 and 0.6 after a second means it has moved about half a unit from x 0
        // toward wp0 at x 5.
        Assert.InRange(go.transform.position.x, 0.4f, 0.6f);
        // At 15 units from the soldier at z 30 the chase starts; at z 22, about 7 units from a
        // soldier near z 29, it idles and aims.
        player.transform.position = new Vector3(0, 0, 15);
        Host.Run(1);
        Assert.Equal(BasicAI.State.CHASE, ai.state);
        Assert.True(EnemyShoot.chalao);
        Assert.InRange(go.transform.position.z, 28.9f, 29.2f);
        player.transform.position = new Vector3(0, 0, 22);
        Host.Frame();
        Assert.Equal(BasicAI.State.IDLE, ai.state);
        Assert.True(go.GetComponent<LookAtt>().enabled);
        Hit(go);
        Assert.Equal(0.75f, ai.EnemyHealth.fillAmount, 3);
        Hit(go, times: 3);
        Assert.False(EnemyShoot.chalao);
        Assert.True(BasicAI.xyz);
        Host.Run(3);
        // The counts of 1 assume the static counters start from zero in each test.
        Assert.Equal(1, BasicAI.counter);
        Assert.Equal(1, Genral.Enemycounter);
        Assert.False(go);
    }

    [Fact]
    public void Hits_on_an_empty_bar_count_one_kill_and_other_enemies_hold_still_meanwhile()
    {
        var ai = Soldier<BasicAI>();
        // Eight hits where four empty the bar: the counter still ends at 1, and even with the
        // player back at chase distance the state stays PETROL.
        Hit(ai.gameObject, times: 6);
        Hit(ai.gameObject, times: 2);
        player.transform.position = new Vector3(0, 0, 15);
        Host.Run(1);
        Assert.Equal(BasicAI.State.PETROL, ai.state);
        Host.Run(3);
        Assert.Equal(1, BasicAI.counter);
    }

    [Fact]
    public void Animated_soldier_runs_idles_within_5_and_plays_its_death()
    {
        var ai = Soldier<BasicAI2>();
        Animation clips = ai.GetComponent<Animation>();
        Host.Frame();
        // Clips follow distance: run at first, and idle once the player at z 26 is about 4 units
        // off, inside 5.
        Assert.True(clips.IsPlaying("run"));
        player.transform.position = new Vector3(0, 0, 22);
        Host.Run(0.1f);
        Assert.Equal(BasicAI2.State.CHASE, ai.state);
        Assert.True(NewShoot.chalao);
        player.transform.position = new Vector3(0, 0, 26);
        Host.Run(0.1f);
        Assert.True(clips.IsPlaying("idle"));
        Assert.True(ai.GetComponent<LookAtt>().enabled);
        Hit(ai.gameObject, times: 4);
        Host.Frame();
        Assert.True(clips.IsPlaying("death"));
        Assert.False(NewShoot.chalao);
        Host.Run(3);
        Assert.Equal(1, BasicAI2.counter);
        Assert.False(ai.gameObject);
    }

    static T Gun<T>(float z) where T : MonoBehaviour
    {
        Go("EnemyBullet");
        var bullet = Body("Bullet", tag: "EnemyBullet").AddComponent<Rigidbody>();
        bullet.gameObject.SetActive(false);
        var gun = Go("Gun", 0, 0, z).AddComponent<T>();
        dynamic d = gun;
        d.prefabBullet = bullet;
        d.shootForce = 100f;
        d.shootPosition = gun.transform;
        Host.Wire(gun);
        Host.Frame();
        return gun;
    }

    [Fact]
    public void Enemy_guns_fire_while_their_flag_is_on()
    {
        var gun = Gun<EnemyShoot>(0);
        Host.Run(1.5f);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        // The zone at z 10 with radius 2 turns the flag on while the player stands in it; back at
        // the origin, 10 units away, it turns off.
        var zone = Body("Zone", 0, 0, 10, radius: 2).AddComponent<ShootON>();
        player.transform.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.True(EnemyShoot.chalao);
        Assert.True(gun.ExplotionPostion.activeSelf);
        Host.Run(1);
        Assert.Equal(2, GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody>().velocity.z, 3);
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.False(EnemyShoot.chalao);

        // NewShoot's flag is set by hand; no bullet exists at 0.2 s and one does by 0.4 s, so the
        // first shot falls between those times.
        Host.Reset();
        var gun2 = Gun<NewShoot>(0);
        NewShoot.chalao = true;
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
    }

    BotNormalShooting Bot()
    {
        // The projectile template sits at y 50, so a shot found at y 0 shows it was placed from
        // the bot, not at the template.
        var projectile = Go("Projectile", 0, 50).AddComponent<Rigidbody>();
        projectile.gameObject.SetActive(false);
        var bot = Go("Bot", 0, 0, 8).AddComponent<BotNormalShooting>();
        bot.player = bot.Targetplayer = player.transform;
        bot.myTransform = bot.transform;
        bot.projectile = projectile;
        return bot;
    }

    [Fact]
    public void Bot_faces_the_player_closes_in_to_3_and_fires()
    {
        var bot = Bot();
        // From z 8 the bot closes to about 3 units from the player at the origin, facing -z, and
        // fires toward it within the next 0.1 s.
        Host.Run(2.1f);
        Assert.InRange(bot.transform.position.z, 2.9f, 3.1f);
        Assert.True(bot.transform.forward.z < -0.99f);
        Host.Run(0.1f);
        var shot = GameObject.Find("Projectile(Clone)");
        Assert.True(shot.GetComponent<Rigidbody>().velocity.z < -99);
        Assert.Equal(0, shot.transform.position.y, 3);
    }

    [Fact]
    public void Bot_holds_fire_while_the_player_is_out_of_range()
    {
        var bot = Bot();
        // Range 5 and Range1 7 both fall short of the player 8 units away, so the bot neither
        // fires nor moves.
        bot.range = 5;
        bot.Range1 = 7;
        Host.Run(4);
        Assert.Null(GameObject.Find("Projectile(Clone)"));
        Assert.Equal(8, bot.transform.position.z);
    }

    EnmyLife BurningRobot(float health)
    {
        var bot = Bot();
        bot.range = 0;
        bot.Range1 = 0;
        bot.gameObject.AddComponent<Collider>().radius = 1;
        var life = Wired<EnmyLife>(bot.gameObject);
        life.EnemyRobot = bot.gameObject;
        life.healthh = health;
        Host.Frame();
        return life;
    }

    [Fact]
    public void Burning_robot_dies_stops_its_bot_and_counts_once()
    {
        var life = BurningRobot(10);
        // Range 50 would let the bot fire, so finding no projectile in the 3 s after death shows
        // that the death disabled it.
        life.GetComponent<BotNormalShooting>().range = 50;
        Hit(life.gameObject);
        Host.Run(1);
        Assert.True(life.Enemy.GetBool("death"));
        Assert.False(life.Enemy.GetBool("idle"));
        Assert.False(life.GetComponent<BotNormalShooting>().enabled);
        Host.Run(3);
        Assert.Null(GameObject.Find("Projectile(Clone)"));
        Host.Run(2);
        Assert.Equal(1, EnmyLife.Counter);
        Assert.False(life.gameObject);
    }

    [Fact]
    public void A_fire_hit_burns_for_3_seconds_only()
    {
        var life = BurningRobot(100);
        Hit(life.gameObject);
        Host.Run(4);
        // From 100 health, 54 to 56 left after 4 s is about 45 lost, which the test name ties to a
        // burn lasting 3 s.
        Assert.InRange(life.healthh, 54, 56);
        Assert.Equal(life.healthh.ToString("0"), life.Enmyhelth.text);
        Assert.False(life.Enemy.GetBool("death"));
    }

    (RobotContro, EnemyPuch, EnemyRange) Fight()
    {
        player.AddComponent<Animation>();
        var controls = Wired<RobotContro>();
        controls.robot = player;
        var enemy = Wired<EnemyPuch>(Body("Enemy", 0, 0, 10, radius: 1));
        enemy.healthh = 10;
        Host.Wire(enemy.LookAtoff.AddComponent<LookAtt>());
        Show(enemy.LookAtoff, enemy.RobotToggleButton, enemy.CarToggleButton);
        // The range body shares the enemy's spot with radius 5 against the enemy's 1, so an
        // approaching player trips the range first and the punch only closer in.
        var range = Body("Range", 0, 0, 10, radius: 5).AddComponent<EnemyRange>();
        range.Enemy = enemy.Enemy;
        range.RobotToggleButton = enemy.RobotToggleButton;
        range.CarToggleButton = enemy.CarToggleButton;
        Host.Frame();
        return (controls, enemy, range);
    }

    [Fact]
    public void Punches_in_contact_drain_the_enemy_and_range_toggles_buttons()
    {
        var (controls, enemy, range) = Fight();
        // The fist starts at z -10, away from the enemy, so no punch lands until it is moved onto
        // the enemy at z 10.
        var fist = Body("Fist", 0, 0, -10, "playerpunch");
        // At z 5 the player's radius 1 reaches into the range's radius 5 but not the enemy's
        // radius 1.
        player.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.False(enemy.RobotToggleButton.activeSelf);
        Assert.True(enemy.Enemy.GetBool("range"));
        player.transform.position = new Vector3(0, 0, 9);
        // At z 9 the player's radius 1 meets the enemy's radius 1, so the enemy punches and its
        // aim switches off.
        Host.Run(0.04f);
        Assert.True(enemy.Enemy.GetBool("punch"));
        Assert.False(enemy.LookAtoff.GetComponent<LookAtt>().enabled);
        controls.PunchDown();
        Assert.True(player.GetComponent<Animation>().IsPlaying("Punch"));
        Assert.False(controls.punch.activeSelf);
        controls.Punch();
        controls.KickDown();
        Assert.True(player.GetComponent<Animation>().IsPlaying("Kick"));
        controls.Kick();
        Assert.True(controls.punch.activeSelf && controls.kick.activeSelf);
        fist.transform.position = new Vector3(0, 0, 10);
        Host.Run(1);
        Assert.True(enemy.Enemy.GetBool("death"));
        Host.Run(5);
        Assert.Equal(1, EnemyPuch.Counter);
        Assert.False(enemy);
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(enemy.RobotToggleButton.activeSelf && enemy.CarToggleButton.activeSelf);
        Assert.True(range.Enemy.GetBool("idle"));
    }

    [Fact]
    public void A_punch_counts_only_in_contact_and_leaving_contact_needs_a_new_punch()
    {
        var (controls, enemy, _) = Fight();
        controls.PunchDown();
        var fist = Body("Fist", 0, 0, 10, "playerpunch");
        // The fist is on the enemy but the player is 10 units away, and the punch already pressed
        // does nothing: health stays 10.
        Host.Run(1);
        Assert.Equal(10, enemy.healthh);
        player.transform.position = new Vector3(0, 0, 9);
        Host.Frame();
        player.transform.position = Vector3.zero;
        fist.transform.position = new Vector3(0, 0, -10);
        Host.Frame();
        Assert.False(RobotContro.PuchON);
        // Re-entering contact without a new PunchDown does no damage, so a punch does not carry
        // over from an earlier contact.
        player.transform.position = new Vector3(0, 0, 9);
        fist.transform.position = new Vector3(0, 0, 10);
        Host.Run(1);
        Assert.Equal(10, enemy.healthh);
    }

    [Fact]
    public void Enemy_aim_switches_between_near_and_far_targets_of_each_form()
    {
        var look = Wired<LookAtt>();
        // Targets at +z 8, +x 8, -z 4 and -x 20. Form 0 ends facing +x. After bl_MiniMap.i = 1 it
        // faces the -z target at 4, and once that target is moved to 15 it faces the -x one at 20,
        // so the choice is not simply the nearest.
        float[,] at = { { 0, 8 }, { 8, 0 }, { 0, -4 }, { -20, 0 } };
        for (int i = 0; i < 4; i++) look.target[i].transform.position = new Vector3(at[i, 0], 0, at[i, 1]);
        Host.Frame();
        Assert.Equal(1, LookAtt.changer);
        Host.Frame();
        Assert.True(look.transform.forward.x > 0.99f);
        bl_MiniMap.i = 1;
        Host.Frame();
        Assert.True(look.transform.forward.z < -0.99f);
        look.target[2].transform.position = new Vector3(0, 0, -15);
        Host.Frame();
        Host.Frame();
        Assert.True(look.transform.forward.x < -0.99f);
    }
}
