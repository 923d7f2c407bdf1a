/*
 * Checks the smaller scene scripts: cameras that orbit, follow or copy a target, the MoveOn path
 * follower, StartScript and Movie at scene start, and Destroyy self-removal. Each test places
 * objects by position and steps Host time, then reads positions, active states, and whether an
 * object still exists through its bool conversion.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void Cameras_circle_follow_and_copy_their_targets()
    {
        var target = Go("Target");
        // CameraClass starts 7 units out on x and circles its target at about that distance.
        // CameraFollow keeps its (0, 5, -10) offset, so a target at z 3 puts it at z -7, and Folz
        // copies the target's x.
        var orbit = Go("Orbit").AddComponent<CameraClass>();
        orbit.target = new[] { target };
        var follow = Go("Follow", 0, 5, -10).AddComponent<CameraFollow>();
        follow.player = target;
        var copy = Go("Copy").AddComponent<Folz>();
        copy.Target = target.transform;
        Host.Frame();
        Assert.Equal(7, orbit.transform.position.x, 0);
        Host.Run(1);
        Assert.InRange(Vector3.Distance(orbit.transform.position, target.transform.position), 7.2f, 7.6f);
        Assert.True(orbit.transform.position.z > 5);
        target.transform.position = new Vector3(3, 0, 3);
        Host.Frame();
        Assert.Equal(-7, follow.transform.position.z, 3);
        Assert.Equal(3, copy.transform.position.x, 3);
    }

    [Fact]
    public void Mover_drives_its_path_in_a_loop()
    {
        // At speed 10 the mover reaches p0 and heads for p1. Once it reaches p1 the waypoint id
        // wraps to 0, so it turns back and x falls.
        var mover = Go("Mover").AddComponent<MoveOn>();
        mover.speed = 10;
        mover.pathtofollow = Go("Path").AddComponent<Tr>();
        mover.pathtofollow.path_objs = new List<Transform> { Go("p0", 0, 0, 5).transform, Go("p1", 5, 0, 5).transform };
        Host.Run(0.7f);
        Assert.Equal(1, mover.currentwaypointid);
        Assert.Equal(2.9f, mover.transform.position.x, 0);
        Host.Run(0.4f);
        Assert.Equal(0, mover.currentwaypointid);
        Assert.Equal(1.9f, mover.transform.position.x, 0);
    }

    [Fact]
    public void Scene_starts_restore_time_and_show_the_movie_objects_after_6_seconds()
    {
        // timeScale starts at 0 to show that StartScript restores it on its first frame while
        // hiding multipleitem. Movie hides Arreay until 6 s have passed, then shows all of it and
        // turns off its own Camera and AudioListener.
        Time.timeScale = 0;
        var start = Wired<StartScript>();
        Show(start.multipleitem);
        var movie = Wired<Movie>();
        movie.gameObject.AddComponent<Camera>();
        movie.gameObject.AddComponent<AudioListener>();
        Show(movie.Arreay);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.All(start.multipleitem, i => Assert.False(i.activeSelf));
        Assert.False(movie.Arreay[0].activeSelf);
        Host.Run(6);
        Assert.All(movie.Arreay, i => Assert.True(i.activeSelf));
        Assert.False(movie.GetComponent<Camera>().enabled || movie.GetComponent<AudioListener>().enabled);
    }

    [Fact]
    public void Objects_remove_themselves_after_their_timer_or_shortly_after_a_collision()
    {
        // The 1 s timer removes timed between 0.98 and 1.02 s. Hit has a 10 s timer, so it goes
        // about 0.3 s after the wall overlaps it, showing its Particle first.
        var timed = Wired<Destroyy>(Go("Timed"));
        timed.timer = 1;
        var hit = Wired<Destroyy>(Body("Hit", trigger: false));
        hit.timer = 10;
        Host.Run(0.98f);
        Assert.True(timed);
        Host.Run(0.04f);
        Assert.False(timed);
        Body("Wall", trigger: false);
        Host.Frame();
        Assert.True(hit.Particle.activeSelf);
        Host.Run(0.28f);
        Assert.True(hit);
        Host.Run(0.04f);
        Assert.False(hit);
    }
}
