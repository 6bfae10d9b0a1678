/*
 * Checks that each arcade machine in the office, and the playgame message sent to Room, loads its
 * minigame scene and takes control away from the office. It also checks that the roulette wheel
 * builds its arcs, spins, slows while B is held and stops on a win or loss screen. Wheel starts
 * the roulette and fixes its green number, and Started and Screen hold the shared assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MinigameTests
{
    static void Started(string scene)
    {
        // The whole list must hold only this scene, so it has to be empty each time an office is
        // built; Find sees active objects only, so a null camera means none is active under that
        // name.
        Assert.Equal(new[] { scene }, SceneManager.loaded);
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.True(GameObject.Find("Player1").GetComponent<PlayerController>().disabled);
        Assert.DoesNotContain(Host.objects, o => o.activeSelf && o.GetComponent<Interaction>() != null);
    }

    [Fact]
    public void EachMachineAndTheRoomsPlaygameStartItsScene()
    {
        // The number beside each scene, doubled, is how many frames the stick is held right to
        // reach that machine; BulletHell's 70 gives 140.
        var machines = new[] { ("BulletHell", 70), ("HackSimulator", 80), ("Contain", 90), ("PreyHack", 100), ("Roulette", 110) };
        foreach (var (scene, x) in machines)
        {
            Scenes.Office();
            Scenes.Play("L_XAxis_1=1 " + 2 * x + " L_XAxis_1=0 TriggersR_1=1 1");
            Started(scene);
        }
        Scenes.Office();
        Scenes.Play("Room.playgame 1");
        Started("Roulette");
    }

    static PartController Wheel(int greenNumber)
    {
        Scenes.Office();
        Scenes.Play("Room.playgame");
        var wheel = GameObject.Find("Wheel").GetComponent<PartController>();
        wheel.greenNumber = greenNumber;
        return wheel;
    }

    // The screen that the stopped wheel shows stands upright
    static string Screen(PartController wheel)
    {
        var screen = wheel.transform.GetChild(wheel.transform.childCount - 1);
        Assert.Equal(0f, screen.eulerAngles.z);
        return screen.gameObject.name;
    }

    [Fact]
    public void AWheelFullOfGreenSpinsBrakesAndWins()
    {
        var wheel = Wheel(12);
        Scenes.Play("2");
        var arcs = Enumerable.Range(0, 8).Select(i => wheel.transform.GetChild(i).GetComponent<MakeTriangle>()).ToList();
        // Each of the eight arcs turns by a different angle modulo 360.
        Assert.Equal(8, arcs.Select(a => a.turnAngle % 360).Distinct().Count());
        Assert.Equal(40f, wheel.transform.eulerAngles.z);
        var mesh = arcs[0].GetComponent<MeshFilter>().mesh;
        Assert.Same(mesh, arcs[0].GetComponent<MeshCollider>().sharedMesh);
        // The arc's mesh is a fan: 9 vertices with the centre first at the origin, and 21 indices,
        // or seven triangles, the second of them 0, 2, 3.
        Assert.Equal(9, mesh.vertices.Length);
        Assert.Equal(Vector3.zero, mesh.vertices[0]);
        Assert.Equal(new[] { 0, 2, 3 }, mesh.triangles.Skip(3).Take(3));
        Assert.Equal(21, mesh.triangles.Length);
        Assert.StartsWith("Sponsored by ", GameObject.Find("Sponsor").GetComponent<UnityEngine.UI.Text>().text);
        Scenes.Play("10");
        Assert.Equal(20f, wheel.speeeeeeeed);
        Scenes.Play("B_1=1 1");
        // One frame with B held takes the speed from 20 to 16.
        Assert.Equal(16f, wheel.speeeeeeeed);
        Scenes.Play("30");
        var z = wheel.transform.eulerAngles.z;
        Scenes.Play("10");
        Assert.Equal("WinScreen(Clone)", Screen(wheel));
        Assert.Equal(9, wheel.transform.childCount);
        // Nine children are the eight arcs plus the result screen, and the wheel does not turn
        // once it has stopped.
        Assert.Equal(z, wheel.transform.eulerAngles.z);
    }

    [Fact]
    public void AWheelWithOneArcWinsOnlyWhenTheArcCoversAngle0()
    {
        for (int i = 0; i < 20; i++)
        {
            var wheel = Wheel(0);
            Scenes.Play("B_1=1 40");
            var arc = wheel.transform.GetChild(0).GetComponent<MakeTriangle>();
            // The wheel's angle minus the arc's start, wrapped into 0 to 360, must fall within the
            // arc: with z 30 and turnAngle 350 this gives 40, a win only if angle is at least 40.
            var covered = ((wheel.transform.eulerAngles.z - arc.turnAngle) % 360 + 360) % 360 <= arc.angle;
            Assert.Equal(2, wheel.transform.childCount);
            Assert.Equal(covered ? "WinScreen(Clone)" : "LostScreen(Clone)", Screen(wheel));
        }
    }
}
