/*
 * Drives the Genral level controller through Level(index), which rebuilds a wired level, and
 * checks the flow by reading which objects are active, Time.timeScale, PlayerPrefs and the
 * interstitial list that ConsoliAds.Instance records. Kill progress is set directly on the static
 * BasicAI.counter and BasicAI2.counter, and Host.Run then advances time so the level's timed
 * checks can react. Level resets the host but not PlayerPrefs, so a second Level call in the same
 * test sees what the first one saved, while the base constructor clears everything between tests.
 */
using System;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void Level_starts_frozen_and_shows_the_control_help_only_the_first_time()
    {
        // On the first run of level 2 time is frozen on the instruction panel with the minimap
        // hidden, and the control help only appears after ContinueOffcontinue.
        var g = Level(2);
        Assert.Equal(0, Time.timeScale);
        Assert.True(g.Instructionpanel.activeSelf);
        Assert.False(g.Minimap.activeSelf);
        g.ContinueOffcontinue();
        Assert.True(g.DogControlinstruction.activeSelf);
        Assert.False(g.Instructionpanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        g.Continueinstruciton();
        Assert.False(g.DogControlinstruction.activeSelf);
        Assert.True(g.Minimap.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // This second load of level 2 shares saved progress with the first, so ContinueOffcontinue
        // skips the help and resumes play at once with the pause canvas up.
        g = Level(2);
        g.ContinueOffcontinue();
        Assert.False(g.DogControlinstruction.activeSelf || g.Instructionpanel.activeSelf);
        Assert.True(g.PauseCanvas.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Car_turns_into_the_robot_and_back_in_slow_motion()
    {
        var g = Level(2);
        g.Continueinstruciton();
        // Moving the car to z 4 lets the next asserts show that the robot is placed at the car's
        // z.
        g.CAr.transform.position = new Vector3(3, 0, 4);
        // CarToRobot slows time to 0.3 and makes the car kinematic while its animation plays, and
        // the 3.4 s run is long enough for the swap to finish and normal speed to return.
        g.CarToRobot();
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(g.CAr.GetComponent<Rigidbody>().isKinematic && g.Caranimation.activeSelf);
        Assert.Equal(4, g.Robot.transform.position.z);
        Host.Run(3.4f);
        Assert.False(g.CAr.activeSelf || g.Carcameras[0].activeSelf || g.CArcontroler.activeSelf || g.Caranimation.activeSelf);
        Assert.True(g.Robot.activeSelf && g.RobotControler.activeSelf);
        Assert.False(g.CAr.GetComponent<Rotation>().enabled);
        Assert.Equal(1, Time.timeScale);

        // RobotToCar sets the statics bl_MiniMap.i, BasicAI.i and LookAtt.changer to 1 and lifts
        // the car to y 2 before it reappears.
        g.RobotToCar();
        Assert.Equal(new[] { 1, 1, 1 }, new[] { bl_MiniMap.i, BasicAI.i, LookAtt.changer });
        Assert.False(g.RobotCamera[0].activeSelf);
        Assert.Equal(2, g.CAr.transform.position.y);
        Host.Run(3.4f);
        Assert.True(g.CAr.activeSelf && g.Carcameras[0].activeSelf && g.CArcontroler.activeSelf && g.RobotCamera[0].activeSelf);
        Assert.False(g.Robot.activeSelf || g.RobotControler.activeSelf || g.RobotRotationcamera.activeSelf);
        // The first return to the car stops on the car-control help until ContniueCartransform,
        // and a second return skips that help.
        Assert.True(g.CArControlinstruction.activeSelf);
        Assert.Equal(0, Time.timeScale);
        g.ContniueCartransform();
        Assert.Equal(1, Time.timeScale);
        g.RobotToCar();
        Host.Run(3.4f);
        Assert.False(g.CArControlinstruction.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Camera_buttons_cycle_four_cameras_keeping_one_on()
    {
        var g = Level(2);
        g.Continueinstruciton();
        // SwichCam steps through Carcameras and hides the minimap, and four presses wrap back to
        // camera 0 with exactly one camera on.
        g.SwichCam();
        Assert.True(g.Carcameras[1].activeSelf);
        Assert.False(g.Carcameras[0].activeSelf || g.Minimap.activeSelf);
        g.SwichCam();
        g.SwichCam();
        g.SwichCam();
        Assert.Single(g.Carcameras, c => c.activeSelf);
        Assert.True(g.Carcameras[0].activeSelf);
        // SwichCam2 does the same for RobotCamera, moving from camera 0 to camera 1.
        g.SwichCam2();
        Assert.Single(g.RobotCamera, c => c.activeSelf);
        Assert.True(g.RobotCamera[1].activeSelf);
        g.Minnimapoff();
        Assert.True(g.Minimap.activeSelf);
    }

    [Fact]
    public void Pause_resume_restart_menu_and_next()
    {
        // Level 3 is used so that Restart, Next and Mainmenu load three different indices: 3, 4
        // and 1.
        var g = Level(3);
        g.Continueinstruciton();
        g.Pausee();
        Assert.Equal(0, Time.timeScale);
        Assert.True(g.pausepanel.activeSelf && AudioListener.pause);
        Assert.False(g.CarCanvas.activeSelf || g.Minimap.activeSelf);
        g.Resum();
        Assert.Equal(1, Time.timeScale);
        Assert.False(g.pausepanel.activeSelf || AudioListener.pause);
        Assert.True(g.CarCanvas.activeSelf && g.RobotCanvas.activeSelf);
        // Each button runs on a freshly built level 3, and time must be back at 1 so the next
        // scene does not start frozen.
        foreach (var (button, index) in new (Action<Genral>, int)[] { (l => l.Restart(), 3), (l => l.Next(), 4), (l => l.Mainmenu(), 1) })
        {
            g = Level(3);
            button(g);
            Host.Frame();
            Assert.Equal(index, loaded);
            Assert.Equal(1, Time.timeScale);
        }
        // Across the pause and the three buttons exactly two interstitials are requested, with
        // index 2 and then index 0.
        Assert.Equal(new[] { 2, 0 }, ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void No_ads_bought_keeps_every_interstitial_and_the_banner_away()
    {
        // The NoAdsPrefs flag saved before the level loads must suppress every interstitial here
        // (pause, completion, the menu return, Playy and StartGame) and keep the banner hidden.
        PlayerPrefs.SetInt("NoAdsPrefs", 1);
        var g = Level(2);
        g.Pausee();
        g.Resum();
        // One soldier and one robot is level 2's goal, as in the theory below, so the complete
        // panel shows half a second later.
        BasicAI.counter = BasicAI2.counter = 1;
        Host.Run(0.5f);
        Assert.True(g.completepanel.activeSelf);
        g.Mainmenu();
        Host.Frame();
        var m = Wired<MainmenuScript>();
        Host.Frame();
        m.Playy();
        m.StartGame(2);
        Assert.False(ConsoliAds.Instance.bannerShown);
        Assert.Empty(ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Light_and_sound_buttons()
    {
        var g = Level(2);
        // LightDOWN and LightUP switch backlights on and off, while PoliceLigh toggles policelight
        // with each press.
        g.LightDOWN();
        Assert.True(g.backlights.activeSelf);
        g.LightUP();
        Assert.False(g.backlights.activeSelf);
        g.PoliceLigh();
        Assert.True(g.policelight.activeSelf);
        g.PoliceLigh();
        Assert.False(g.policelight.activeSelf);
        g.ToggleSound();
        Assert.True(g.Toggle.activeSelf);
    }

    [Fact]
    public void Rate_prompt_comes_before_level_4_completes()
    {
        // Level 4 asks for a rating. With its goal of 2 and 2 met, the rate panel opens in place
        // of the complete panel and pauses audio.
        var g = Level(4);
        g.Continueinstruciton();
        Genral.Enemycounter = 4;
        BasicAI.counter = BasicAI2.counter = 2;
        Host.Run(1.1f);
        Assert.True(g.RateUsPanel.activeSelf && AudioListener.pause);
        Assert.False(g.completepanel.activeSelf || g.CarCanvas.activeSelf);
        // NowRate opens a store page, and half a second later the complete panel shows, time
        // freezes, 3 is saved under selectedlevel3, and Enemycounter's 4 appears as the
        // remaining-enemy text.
        g.NowRate();
        Assert.Contains("policerobot", Application.openedURL);
        Host.Run(0.5f);
        Assert.True(g.completepanel.activeSelf);
        Assert.False(g.RateUsPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(3, PlayerPrefs.GetInt("selectedlevel3"));
        Assert.Equal("4", g.RemainingEnemy.text);
    }

    [Theory]
    [InlineData(2, 1, 1)] [InlineData(3, 1, 2)] [InlineData(4, 2, 2)] [InlineData(5, 2, 3)] [InlineData(6, 2, 4)]
    [InlineData(7, 3, 4)] [InlineData(8, 4, 4)] [InlineData(9, 4, 5)] [InlineData(10, 4, 6)] [InlineData(11, 5, 6)]
    public void Each_level_completes_on_its_own_kill_counts_and_opens_the_next(int level, int soldiers, int robots)
    {
        // Each row gives a level and its goal of soldier and robot kills. One robot short must not
        // complete: for example, level 5 stays open at 2 and 2 and completes at 2 and 3.
        var g = Level(level);
        g.Continueinstruciton();
        BasicAI.counter = soldiers;
        BasicAI2.counter = robots - 1;
        Host.Run(1.2f);
        Assert.False(g.completepanel.activeSelf || g.RateUsPanel.activeSelf);
        BasicAI2.counter = robots;
        Host.Run(1.2f);
        // Level 4 shows the rate prompt first, and LaterRate dismisses it so the complete panel
        // can appear.
        if (level == 4) g.LaterRate();
        Host.Run(0.5f);
        Assert.True(g.completepanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { 3 }, ConsoliAds.Instance.interstitials);
        // Completing level N writes N-1 under selectedlevel(N-1), for example 4 under
        // selectedlevel4 for level 5, which is the value the unlock screen needs to open the next
        // lock. For level 11 that key reads 0.
        Assert.Equal(level == 11 ? 0 : level - 1, PlayerPrefs.GetInt("selectedlevel" + (level - 1)));
    }

    [Fact]
    public void A_paused_level_completes_only_after_resume()
    {
        // While paused, two seconds with the goal met do not complete the level. The check only
        // succeeds once Resum has restored time.
        var g = Level(2);
        g.Continueinstruciton();
        g.Pausee();
        BasicAI.counter = BasicAI2.counter = 1;
        Host.Run(2);
        Assert.False(g.completepanel.activeSelf);
        g.Resum();
        Host.Run(0.5f);
        Assert.True(g.completepanel.activeSelf);
    }
}
