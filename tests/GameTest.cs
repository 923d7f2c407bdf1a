using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, no saved progress and the game's statics as a fresh start leaves them.</summary>
public abstract class GameTest
{
    /// <summary>The build index the game last asked to load, -1 before that.</summary>
    protected int loaded = -1;

    protected GameTest()
    {
        Host.Reset();
        Host.sceneBuilder = i => loaded = i;
        PlayerPrefs.DeleteAll();
        ConsoliAds.Instance.interstitials.Clear();
        ConsoliAds.Instance.initialized = ConsoliAds.Instance.bannerShown = GameAnalytics.initialized = false;
        BasicAI.xyz = BasicAI2.xyz = EnemyShoot.chalao = NewShoot.chalao = TankShooting.whengameover = false;
        joystick.isJoyStickTouched = joystick.joyR = joystickmouse.joyR = RobotContro.PuchON = false;
        BasicAI.counter = BasicAI2.counter = BasicAI.i = BasicAI2.i = LookAtt.changer = bl_MiniMap.i = joystick.a = joystickmouse.a = 0;
        Screen.width = Screen.height = 1000;
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    protected static GameObject Go(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A sphere collider on a new object, a trigger unless said otherwise.</summary>
    protected static GameObject Body(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", float radius = 0.5f, bool trigger = true)
    {
        var go = Go(name, x, y, z, tag);
        var c = go.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return go;
    }

    protected static T Wired<T>(GameObject on = null) where T : Component
    {
        return Host.Wire((on ?? new GameObject(typeof(T).Name)).AddComponent<T>());
    }

    protected static void Show(params GameObject[] objects)
    {
        foreach (var o in objects) o.SetActive(true);
    }

    /// <summary>A level as its scene wires Genral: the car with its Rigidbody and Rotation, the robot hidden, camera 0 of each on.</summary>
    protected Genral Level(int index)
    {
        Host.Reset(index);
        Host.sceneBuilder = i => loaded = i;
        var g = new GameObject("Genral").AddComponent<Genral>();
        g.CAr = Go("Car");
        g.CAr.AddComponent<Rigidbody>();
        g.CAr.AddComponent<Rotation>().enabled = false;
        g.Robot = Go("Robot");
        g.Robot.AddComponent<Rotation>().enabled = false;
        g.Robot.SetActive(false);
        Host.Wire(g);
        Show(g.Carcameras[0], g.RobotCamera[0], g.CArcontroler, g.CarCanvas);
        Host.Frame();
        return g;
    }
}
