// The start. Unity would load the game's scenes from its build; here this program plays the
// host's part: it builds each scene in code from the game's own scripts, wired as the Inspector
// would wire them, with blank placeholders for art, then plays it frame by frame from the
// player's commands on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.ImageEffects;

static class Program
{
    /// <summary>Objects a button can reach by name, and the scripts whose panels, texts and bars a player sees.</summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    static readonly List<Component> shown = new List<Component>();

    static void Main()
    {
        // Set before Load(0), because Load calls this hook to build the scene; later level loads
        // from the game come back through it as well.
        Host.sceneBuilder = Build;
        Host.Load(0);
        // Reads until input ends; each line is one command of space-separated words, and blank
        // lines are skipped.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            // A click with no number, or one that does not parse, passes 0. A key counts only for
            // the next frame, since Host clears keys at the end of each frame. wait runs
            // Math.Round(seconds / 0.02) frames: wait 1 runs 50, and wait 0.01 rounds 0.5 to even
            // and runs none.
            if (word[0] == "click" && word.Length >= 3) Click(word[1], word[2], word.Skip(3).FirstOrDefault());
            else if (word[0] == "key" && word.Length == 2 && Enum.TryParse(word[1], out KeyCode key)) Host.keys.Add(key);
            else if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], out float seconds)) Host.Run(seconds);
            else if (word[0] == "show") Show();
            else Console.WriteLine("unknown command: " + line);
        }
        // Once input ends, the final state is printed one more time.
        Show();
    }

    static void Click(string name, string method, string number)
    {
        // !go is also true for an object that has been destroyed, so a stale name is reported as
        // missing.
        if (!named.TryGetValue(name, out var go) || !go)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        // DeclaredOnly restricts the lookup to public instance methods that the script's own class
        // declares, so inherited methods can't be clicked.
        const BindingFlags button = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        // The first script on the object that declares the method is used; later scripts with the
        // same method are not reached.
        var script = go.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(method, button) != null);
        if (script == null)
        {
            Console.WriteLine($"{name} has no button {method}");
            return;
        }
        var handler = script.GetType().GetMethod(method, button);
        // A handler with exactly one parameter gets the number as an int; a handler with any other
        // number of parameters is invoked with no arguments.
        handler.Invoke(script, handler.GetParameters().Length == 1 ? new object[] { int.TryParse(number, out int n) ? n : 0 } : null);
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel}, time scale {Time.timeScale:0.##}");
        // seen makes an object that several scripts or fields point to appear only once.
        var seen = new HashSet<object>();
        var lists = new Dictionary<string, List<string>> { ["active"] = new List<string>(), ["texts"] = new List<string>(), ["bars"] = new List<string>() };
        // Where(s => s) skips destroyed scripts. Each public instance field is checked, and for an
        // array field each of its elements.
        foreach (var script in shown.Where(s => s))
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                foreach (var value in field.GetValue(script) is Array a ? a.Cast<object>() : new[] { field.GetValue(script) })
                    if (value != null && seen.Add(value))
                    {
                        // Only objects active in hierarchy are listed, so a panel that is switched
                        // off does not appear.
                        if (value is GameObject g && g.activeInHierarchy) lists["active"].Add(g.name);
                        if (value is Text t) lists["texts"].Add($"{t.gameObject.name} \"{t.text}\"");
                        // Every Image field counts as a bar and prints its fill amount, for
                        // example a bar at a quarter prints 0.25.
                        if (value is Image i) lists["bars"].Add($"{i.gameObject.name} {i.fillAmount:0.00}");
                    }
        // Lists that are still empty are left out.
        foreach (var list in lists.Where(l => l.Value.Count > 0)) Console.WriteLine($"{list.Key}: {string.Join(", ", list.Value)}");
    }

    /// <summary>
    /// Every object made here is entered in named under its name so that click can reach it; a
    /// later object with the same name replaces the earlier entry.
    /// </summary>
    static GameObject Go(string name, float z = 0, string tag = "Untagged", float radius = 0, bool trigger = false)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(0, 0, z);
        // A collider is added only when radius > 0: a sphere of that radius, and a trigger if
        // asked.
        if (radius > 0)
        {
            var c = go.AddComponent<Collider>();
            c.radius = radius;
            c.isTrigger = trigger;
        }
        return named[name] = go;
    }

    /// <summary>
    /// Recording the script in shown makes Show print its public fields.
    /// </summary>
    static T Script<T>(GameObject on) where T : Component
    {
        var script = on.AddComponent<T>();
        shown.Add(script);
        return script;
    }

    /// <summary>
    /// Host calls this on every load. The registries are cleared first because Load has already
    /// destroyed the objects of the previous scene. Index 0 builds the trailer, 1 the menu, and any
    /// other index the level.
    /// </summary>
    static void Build(int level)
    {
        named.Clear();
        shown.Clear();
        if (level == 0) Trailer();
        else if (level == 1) Menu();
        else Level();
    }

    static void Trailer()
    {
        var trailer = Host.Wire(Script<Trailer>(Go("Trailer")));
        // Wire creates GameObject fields inactive, so the camera has to be switched on here.
        trailer.maincam.SetActive(true);
    }

    static void Menu()
    {
        var menu = Go("Menu");
        var script = Host.Wire(Script<MainmenuScript>(menu));
        // These buttons come from Wire inactive; activating them makes them show as active.
        foreach (var button in new[] { script.NoAdsButton, script.NoAdsButton2, script.RemoveEverythingbtn, script.UnlockLevlsBTn }) button.SetActive(true);
        // Added without Wire and without shown, so its fields are never printed; its Awake sets
        // Purchaser.Instance on the first frame.
        menu.AddComponent<Purchaser>();
        var locks = Host.Wire(Script<unlock>(menu));
        // Reads every GameObject field of unlock by reflection, so a newly added lock field is
        // switched on too.
        foreach (var levelLock in typeof(unlock).GetFields().Select(f => f.GetValue(locks)).OfType<GameObject>()) levelLock.SetActive(true);
        Host.Wire(menu.AddComponent<StartScript>());
    }

    /// <summary>Cameras with their grayscale effect, the first one on.</summary>
    static GameObject[] Cameras(string name, Transform parent)
    {
        var cameras = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            cameras[i] = Go(name + i);
            cameras[i].AddComponent<Camera>();
            cameras[i].AddComponent<Grayscale>();
            // A parent of null leaves the cameras at top level; under a parent, they go inactive
            // with it.
            cameras[i].transform.parent = parent;
            // Only camera 0 starts active.
            cameras[i].SetActive(i == 0);
        }
        return cameras;
    }

    /// <summary>A prefab the host keeps inactive: a moving trigger that removes itself after a while.</summary>
    static Rigidbody Prefab(string name, string tag, float lifetime)
    {
        var prefab = Go(name, 0, tag, 0.3f, true);
        var body = prefab.AddComponent<Rigidbody>();
        var end = Host.Wire(prefab.AddComponent<Destroyy>());
        end.timer = lifetime;
        // Parenting puts the particle object under the prefab, which matters because Clone copies
        // only the hierarchy under the original.
        end.Particle.transform.parent = prefab.transform;
        // The prefab stays inactive and runs no scripts, while Clone makes each copy's root
        // active.
        prefab.SetActive(false);
        return body;
    }

    /// <summary>An enemy out of the player's reach, patrolling the line of fire between z and z + 8.</summary>
    static T Enemy<T>(string name, float z, Genral g, Rigidbody bullet) where T : MonoBehaviour
    {
        var enemy = Go(name, z, "Enemy", 1);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<ThirdPersonCharacter>();
        enemy.AddComponent<Animation>();
        // Assigned after Wire, so this array of robot, robot, car, car replaces the one Wire made.
        Host.Wire(enemy.AddComponent<LookAtt>()).target = new[] { g.Robot, g.Robot, g.CAr, g.CAr };
        // dynamic lets these assignments work for both AI types T may be. Names are resolved at
        // run time, so a field T lacks throws there.
        dynamic ai = Script<T>(enemy);
        ai.Enemyhealth = 0.25f;
        ai.EnemyHealth = Go(name + "Health").AddComponent<Image>();
        ai.GameComplete = g.completepanel;
        ai.Target = new[] { g.Robot.transform, g.CAr.transform };
        // The patrol runs between two waypoints, for example from 21 to 29 for the soldier.
        ai.waypoints = new[] { Go(name + "Waypoint0", z), Go(name + "Waypoint1", z + 8) };
        // Wire runs after these assignments, so it fills only the fields that are still null.
        Host.Wire((T)ai);
        // BasicAI gets EnemyShoot and every other T gets NewShoot; both take the same three
        // fields.
        dynamic gun = typeof(T) == typeof(BasicAI) ? enemy.AddComponent<EnemyShoot>() : enemy.AddComponent<NewShoot>();
        gun.prefabBullet = bullet;
        gun.shootForce = 500f;
        gun.shootPosition = enemy.transform;
        Host.Wire((MonoBehaviour)gun);
        return (T)ai;
    }

    static void Level()
    {
        var g = Script<Genral>(Go("Genral"));
        Go("BulletsPrefabs");
        Go("EnemyBullet");
        g.CAr = Go("Car", 0, "car", 1);
        g.CAr.AddComponent<Rigidbody>();
        g.CAr.AddComponent<Rotation>().enabled = false;
        g.Robot = Go("Robot", 0, "Player", 1);
        g.Robot.AddComponent<Rotation>().enabled = false;
        g.Robot.AddComponent<Animation>();
        g.Carcameras = Cameras("CarCamera", null);
        g.RobotCamera = Cameras("RobotCamera", g.Robot.transform);
        // Wire runs after CAr, Robot and both camera arrays are set, so it fills only the rest of
        // Genral.
        Host.Wire(g);
        foreach (var on in new[] { g.CArcontroler, g.CarCanvas, g.backlights }) on.SetActive(true);

        var shell = Prefab("Shell", "Fire", 3);
        var blast = Host.Wire(shell.gameObject.AddComponent<ShellExplosion>());
        // Like the particle object in Prefab, this is parented under the shell so that each clone
        // carries it.
        blast.m_ExplosionParticles.transform.parent = shell.transform;
        var tank = Script<TankShooting>(g.CAr);
        tank.m_Shell = shell;
        tank.m_FireTransform = Go("FirePoint", 2).transform;
        tank.canvassound = g.CarCanvas;
        Host.Wire(tank);
        var carHealth = Script<PlayerHealth1>(g.CAr);
        carHealth.PlayrHealth = Go("CarHealth").AddComponent<Image>();
        carHealth.Rcccanvas = g.CarCanvas;
        carHealth.minimap = g.Minimap;
        carHealth.CAr = g.CAr;
        carHealth.cameras = g.Carcameras;
        Host.Wire(carHealth);
        var robotHealth = Script<PlayerHealth>(g.Robot);
        robotHealth.PlayrHealth = Go("RobotHealth").AddComponent<Image>();
        robotHealth.robot = g.Robot;
        robotHealth.Controls = g.RobotControler;
        // Relies on Wire at 200 having created the car's Failpanel, so it must come after that
        // call; both health scripts then share one panel.
        robotHealth.Failpanel = carHealth.Failpanel;
        robotHealth.minimap = g.Minimap;
        robotHealth.cameras = g.RobotCamera;
        Host.Wire(robotHealth);
        // Deactivated after wiring; its parented cameras become inactive in hierarchy along with
        // it.
        g.Robot.SetActive(false);

        // One bullet prefab, tagged EnemyBullet and lasting 2 seconds, serves both enemies.
        var bullet = Prefab("Bullet", "EnemyBullet", 2);
        // Gameover is set after Enemy returns, which replaces the object Wire made with the car's
        // fail panel.
        Enemy<BasicAI>("Soldier", 21, g, bullet).Gameover = carHealth.Failpanel;
        Enemy<BasicAI2>("Robot soldier", 30, g, bullet).Gameover = carHealth.Failpanel;
    }
}
