/*
 * Drives the chase-stage scripts through the host frame by frame and checks what they show, hide,
 * move and count. Each test builds its scene from bodies and wired scripts using helpers it
 * inherits, advances time with Host.Frame and Host.Run, and asserts on active flags,
 * Time.timeScale, panel texts and positions. Scripts that should start later are added disabled,
 * so finding them enabled shows that the script under test switched them on.
 */
using UnityEngine;
using Xunit;

public class ChaseTests : GameTest
{
    [Fact]
    public void Caught_robbers_vanish_and_the_getaway_car_drives_off_behind_smoke()
    {
        Host.Reset(5);
        var robber = Wired<Robber>(Body("Hideout", radius: 2));
        robber.car.AddComponent<AgentTraffic>().enabled = false;
        robber.car.GetComponent<AgentTraffic>().path = Wired<PathTraffic>();
        // Node 0 sits 100 units down +z, so during the second checked below the car is still
        // driving straight at it and forward.z stays near 1.
        robber.car.GetComponent<AgentTraffic>().path.nodes[0].position = new Vector3(0, 0, 100);
        robber.Tyre.AddComponent<Rotation>().enabled = false;
        robber.Tyre1.AddComponent<Rotation>().enabled = false;
        Show(robber.car, robber.Robber1, robber.Robber2, robber.MovieCam, robber.minimap, robber.RobotCanvas);
        Host.Frame();
        Assert.False(robber.minimap.activeSelf || robber.RobotCanvas.activeSelf);
        Body("Robber", 0, 0, 1, "Robber");
        Host.Frame();
        Assert.False(robber.Robber1.activeSelf || robber.Robber2.activeSelf);
        // Times add up from the robber's arrival: smoke and tyre particles by 1.5 s, the chase
        // health bar and tyre spin with the smoke gone by 4 s, the car near z 10 by 5 s, and the
        // frozen fight setup by 7.5 s.
        Host.Run(1.5f);
        Assert.True(robber.smokeparticle.activeSelf && robber.Tyreparticle.activeSelf);
        Host.Run(2.5f);
        Assert.True(robber.ChaseCArHelath.activeSelf && robber.Tyre.GetComponent<Rotation>().enabled);
        Assert.False(robber.smokeparticle.activeSelf);
        Host.Run(1);
        // With precision 0, xUnit rounds both sides to whole numbers, so any z that rounds to 10
        // passes, about 9.5 to 10.5.
        Assert.Equal(10, robber.car.transform.position.z, 0);
        Assert.Equal(1, robber.car.transform.forward.z, 3);
        Host.Run(2.5f);
        Assert.True(robber.RobotController.activeSelf && robber.InstructionPanel.activeSelf);
        Assert.False(robber.MovieCam.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(" Chase the Robbers Car ", robber.InstructiuonText.text);
        robber.OkBtn();
        Assert.Equal(1, Time.timeScale);
        Assert.True(robber.minimap.activeSelf && robber.RobotCanvas.activeSelf);
        Assert.False(robber.InstructionPanel.activeSelf);
    }

    [Fact]
    public void Getaway_car_goes_on_from_the_last_node_to_node_0()
    {
        var agent = Go("Car").AddComponent<AgentTraffic>();
        agent.path = Go("Path").AddComponent<PathTraffic>();
        // n0 at x 0 and n1 at x 5. Rounded to whole numbers, x is near 3 heading +x toward n1, and
        // 0.4 s later x is near 1 with forward.x below -0.6, so after n1 the car turns back toward
        // n0 instead of stopping.
        agent.path.nodes = new[] { Go("n0", 0, 0, 5).transform, Go("n1", 5, 0, 5).transform };
        Host.Run(0.7f);
        Assert.Equal(2.9f, agent.transform.position.x, 0);
        Assert.True(agent.transform.forward.x > 0.98f);
        Host.Run(0.4f);
        Assert.Equal(1.3f, agent.transform.position.x, 0);
        Assert.True(agent.transform.forward.x < -0.6f);
    }

    [Fact]
    public void Chase_car_loses_life_to_hits_and_an_empty_bar_completes_the_chase()
    {
        var life = Wired<ChaseCarLife>(Body("ChaseCar", radius: 1));
        Show(life.RccConstroller, life.RobotController);
        Body("Shell", tag: "Fire");
        Body("Punch", tag: "enemypunch");
        Host.Frame();
        // Precision 4 makes this nearly exact: one Fire shell and one enemypunch touching in the
        // same frame take the bar 0.07 below the Image's starting fill of 1.
        Assert.Equal(0.93f, life.CarLife.fillAmount, 4);
        Assert.False(life.Completedpanel.activeSelf);
        life.CarLife.fillAmount = 0.04f;
        Body("Shell", tag: "Fire");
        Host.Run(0.04f);
        Assert.True(life.Completedpanel.activeSelf);
        Assert.False(life.RccConstroller.activeSelf || life.RobotController.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Chase_ends_in_the_robot_fight_or_fails_when_the_car_reaches_its_trigger()
    {
        var fight = Wired<ChaseTOFight>(Body("Garage gate", radius: 2));
        fight.garage.AddComponent<BoxCollider>().enabled = false;
        var car = Body("Enemy car", 0, 0, 20, "ChaseCar");
        fight.enemycar = car;
        Host.Frame();
        car.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(fight.garage.GetComponent<BoxCollider>().enabled && fight.EnemyRobot.activeSelf && fight.InstructionPanel.activeSelf);
        // Assert.False on a GameObject goes through Object's implicit bool, so it passes once the
        // car is destroyed even though the reference is not null.
        Assert.False(car);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Transform into robot form", fight.InstructiuonText.text);
        fight.OkBtn();
        Assert.Equal(1, Time.timeScale);
        Assert.False(fight.InstructionPanel.activeSelf);

        var over = Wired<Gameover>(Body("Hideout", 0, 0, 50, radius: 2));
        Show(over.Minimap, over.RccConstroller, over.RobotController);
        Body("Getaway car", 0, 0, 50, "ChaseCar");
        Host.Frame();
        Assert.True(over.Fail.activeSelf);
        Assert.False(over.Minimap.activeSelf || over.RccConstroller.activeSelf || over.RobotController.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { 3 }, ConsoliAds.Instance.interstitials);
    }

    [Theory]
    [InlineData(2, " Eliminate the Enemy Robots ")]
    [InlineData(5, "set in the scene")]
    [InlineData(11, " Shoot down the Enemy Robots ")]
    public void Level_instructions_freeze_the_start_with_the_text_of_their_level(int level, string text)
    {
        Host.Reset(level);
        var help = Wired<Level1Instructions>();
        // Level 5 must leave this text alone, which is why its expected string is this one; levels
        // 2 and 11 overwrite it.
        help.InstructiuonText.text = "set in the scene";
        Show(help.minimap, help.Robotcanvas);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(help.InstructionPanel.activeSelf);
        Assert.False(help.minimap.activeSelf || help.Robotcanvas.activeSelf);
        Assert.Equal(text, help.InstructiuonText.text);
        help.OkBtn();
        Assert.Equal(1, Time.timeScale);
        Assert.True(help.minimap.activeSelf && help.Robotcanvas.activeSelf);
        Assert.False(help.InstructionPanel.activeSelf);
    }
}
