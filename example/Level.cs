using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes in code, as the engine builds them from a level's scene: the objects, their
/// components and the fields set in the editor. The scripts do the rest once the loop runs.
/// </summary>
public static class Level
{
    public static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>A cube collider of that size; a body adds a Rigidbody without gravity.</summary>
    public static BoxCollider Box(GameObject owner, bool trigger, float size = 1, bool body = false)
    {
        var box = owner.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        box.size = new Vector3(size, size, size);
        if (body)
            owner.AddComponent<Rigidbody>().useGravity = false;
        return box;
    }

    /// <summary>A prefab is kept under an inactive parent: it never wakes, and only its copies play.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject holder = Make("Prefabs");
        holder.SetActive(false);
        GameObject prefab = Make(name);
        prefab.transform.parent = holder.transform;
        return prefab;
    }

    /// <summary>The HUD objects that Countdown finds by name in Awake, each with a Text.</summary>
    public static Dictionary<string, GameObject> Hud()
    {
        var hud = new Dictionary<string, GameObject>();
        foreach (string name in ("GOALholder,TickAnimation1,TickAnimation2,TickAnimation3,TickAnimation4,TickAnimation5,TickAnimation6,"
            + "TickAnimation7,TickAnimation8,FuelText,HouseText,BarnText,Windtext,solarText,powerText,CarText,siloText,CountdownText,"
            + "Small Vortex,ParticalsGroundmarksF4,Timer,SCORE,F2,F3,F4,F5,DesplayTextBIG,DesplayTextSMALL").Split(','))
            (hud[name] = Make(name)).AddComponent<Text>();
        hud["SCORE"].AddComponent<Animator>();
        foreach (string stage in new[] { "F2", "F3", "F4", "F5" })
            hud[stage].AddComponent<Fanrotate>().enabled = false;
        hud["DesplayTextBIG"].AddComponent<TextPopUpBig>();
        hud["DesplayTextSMALL"].AddComponent<TextPopUpSmall>();
        return hud;
    }

    /// <summary>
    /// Level 1: the storm with its clock and controls, a camera over a FORWARD zone, and three houses
    /// and a shed in the storm's path whose debris scores the level's goals.
    /// </summary>
    public static Dictionary<string, GameObject> Build()
    {
        Dictionary<string, GameObject> hud = Hud();
        GameObject storm = hud["Tornado"] = Make("Tornado", tag: "EXPLODE");
        Box(storm, true, 4, body: true);
        var clock = storm.AddComponent<Countdown>();
        clock.L1 = clock.CountDOWNtimer = clock.Housetextbool = clock.Shedtextbool = true;
        clock.SetTIMEtogo = 90;
        clock.HouseEnterCopy = " of 3 houses";
        clock.ShedEnterCopy = " of 1 shed";
        var control = storm.AddComponent<UserControl2>();
        control.L1 = true;
        control.STUFFholder1 = Make("STUFFHOLER1 (1)");
        control.STUFFholder2 = Make("STUFFHOLER1 (2)");
        control.STUFFholder3 = Make("STUFFHOLER1 (3)");
        control.STUFFholder4 = Make("STUFFHOLER1 (4)");
        control.STUFFholder5 = Make("STUFFHOLER1 (5)");
        control.Maskedlayers = 1 << 8;

        // The camera looks along z at the control zone, well away from the ground the storm crosses.
        Make("Main Camera", 0, -100, 0, "MainCamera").AddComponent<Camera>();
        GameObject zone = Make("Forward", 0, -100, 10, "FORWARD");
        zone.layer = 8;
        Box(zone, true, 2);

        var debris = new[] { Prefab("HouseDebris"), Prefab("ShedDebris") };
        var points = debris[0].AddComponent<AddPoints>();
        points.House = true;
        points.PointVALUE = 80;
        points = debris[1].AddComponent<AddPoints>();
        points.Shed = true;
        points.PointVALUE = 30;
        var ruined = new Material();
        for (int i = 0; i < 4; i++)
        {
            GameObject building = Make(i < 3 ? "House" : "Shed", i % 2 * 2 - 1, 0, 12 + 6 * i);
            Box(building, false, 2);
            building.AddComponent<Renderer>();
            var wall = building.AddComponent<Walldestroy>();
            wall.WindowHouse = true;
            wall.WindowExp = new[] { debris[i / 3] };
            wall.mytexture = ruined;
        }
        return hud;
    }
}
