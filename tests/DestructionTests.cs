/*
 * Builds small scenes with the Level helpers and checks how breakable pieces, figures, spawners,
 * the blast and vehicles react to contacts. Each test steps PlayerLoop once so the components
 * start, places touching objects with Touch, then steps again so the contacts register before
 * asserting. Step counts turn into the seconds in the test names at 0.02 s a step, so 50 s is 2500
 * steps. Each test counts the copies made from a Spawns name with Count of that name. It checks
 * removal through the object's truth value, which turns false once the object is destroyed.
 */
using UnityEngine;
using Xunit;
using static Level;

/// <summary>Destruction (Walldestroy), people (moveforward, CreatPeopleManRun), the blast (FORCEcolin) and vehicles (GetHeavy, MoveVehicle).</summary>
public class DestructionTests : SceneTest
{
    static Walldestroy Piece(string kind, float x = 0)
    {
        // Sets the named bool field by reflection, so one helper serves every kind of piece. A
        // misspelt kind makes GetField return null, and SetValue then throws.
        GameObject piece = Make("Piece", x);
        Box(piece, false);
        piece.AddComponent<Renderer>();
        var wall = piece.AddComponent<Walldestroy>();
        typeof(Walldestroy).GetField(kind).SetValue(wall, true);
        // Wall and WindowExp share one spawn, so whichever path a kind takes shows up in
        // Count("Wall").
        wall.Wall = wall.WindowExp = Spawns("Wall");
        return wall;
    }

    [Fact]
    public void A_window_house_hit_by_the_storm_spawns_its_debris_once_and_goes_50_s_later()
    {
        Walldestroy house = Piece("WindowHouse");
        house.mytexture = new Material();
        PlayerLoop.Step();
        GameObject storm = Touch("EXPLODE");
        PlayerLoop.Step();
        // Moving the storm off to x=5 and back makes it touch again, so a count of 1 shows the
        // debris is spawned once per piece, not once per contact.
        storm.transform.position = new Vector3(5, 0, 0);
        PlayerLoop.Step();
        storm.transform.position = Vector3.zero;
        PlayerLoop.Step();
        Assert.Equal(1, Count("Wall"));
        Assert.Same(house.mytexture, house.GetComponent<Renderer>().material);
        // Counting the contact step, 2500 steps (50 s) have run once this returns, and the house
        // is still there. The next step removes it.
        PlayerLoop.Step(2497);
        Assert.True(house);
        PlayerLoop.Step();
        Assert.False(house);
    }

    /// <summary>
    /// Each row gives the flag to set, the contact tag or tags, whether the contact is a trigger,
    /// and whether the piece is removed afterwards. Two tags test that Rooftile breaks with Ground
    /// and File1 in either order. With one tag, tags[^1] equals tags[0], so the same tag touches
    /// twice.
    /// </summary>
    [Theory]
    [InlineData("ARMEDspawn", "Ground", false, true)]
    [InlineData("Rooftile", "Ground File1", false, true)]
    [InlineData("Rooftile", "File1 Ground", false, true)]
    [InlineData("Trees", "EXPLODE", true, true)]
    [InlineData("FuelStation", "EXPLODE", true, false)]
    [InlineData("DeleteSpawnT", "EXPLODE", true, true)]
    [InlineData("DeleteSpawnT", "vehicle", true, true)]
    [InlineData("WindTurbine", "Gen1", true, true)]
    public void Each_kind_breaks_once_on_its_contact(string kind, string tag, bool trigger, bool goes)
    {
        Walldestroy piece = Piece(kind);
        PlayerLoop.Step();
        string[] tags = tag.Split(' ');
        Touch(tags[0], trigger: trigger);
        Touch(tags[^1], 0.2f, trigger: trigger);
        PlayerLoop.Step();
        Assert.Equal(1, Count("Wall"));
        // FuelStation spawns its debris but stays, which is the one row with goes false.
        Assert.Equal(goes, !piece);
    }

    [Fact]
    public void A_high_armed_piece_ignores_the_ground_until_high_then_explodes_once_6_s_later()
    {
        Walldestroy piece = Piece("GoHighARMED");
        piece.ARMEDspawn = true;
        PlayerLoop.Step();
        // Without contact with "high", the ground contact is ignored, so no debris is spawned yet.
        Touch("Ground", trigger: false);
        PlayerLoop.Step();
        Touch("high");
        Touch("high", 0.2f);
        // After the first of two contacts with "high", 300 steps (6 s) pass with no debris, and
        // the 301st step brings exactly one.
        PlayerLoop.Step(300);
        Assert.Equal(0, Count("Wall"));
        PlayerLoop.Step();
        Assert.Equal(1, Count("Wall"));
        Assert.False(piece);
    }

    [Fact]
    public void A_turbine_part_falls_on_EXPLODE_and_weighs_4_after_0_2_s()
    {
        Walldestroy part = Piece("WindTurbine");
        // The part starts parented and kinematic, so the assertions after EXPLODE can show that it
        // is detached and handed to physics.
        part.transform.parent = Make("Tower").transform;
        var body = part.gameObject.AddComponent<Rigidbody>();
        body.isKinematic = true;
        PlayerLoop.Step();
        Touch("EXPLODE");
        PlayerLoop.Step();
        Assert.Null(part.transform.parent);
        Assert.True(!body.isKinematic && body.useGravity && body.mass == 1);
        // After 10 more steps (0.2 s), the mass has risen from 1 to 4 and gravity has carried the
        // part below y=0.
        PlayerLoop.Step(10);
        Assert.Equal(4, body.mass);
        Assert.True(part.transform.position.y < 0);
    }

    [Fact]
    public void Sparks_show_on_ground_and_a_particle_trigger_removes_Scud()
    {
        Walldestroy sparks = Piece("Sparks");
        sparks.SparksIT = Make("Sparks");
        sparks.SparksIT.SetActive(false);
        sparks.Vehicle = Make("Vehicle");
        sparks.Vehicle.AddComponent<Renderer>();
        sparks.mytexture = new Material();
        // The particaltrigger piece sits at x=10, so the Scud touched there meets it and not the
        // sparks piece at the origin.
        Piece("particaltrigger", 10);
        PlayerLoop.Step();
        Touch("Ground");
        GameObject scud = Touch("Scud", 10);
        PlayerLoop.Step();
        Assert.True(sparks.SparksIT.activeSelf);
        Assert.Same(sparks.mytexture, sparks.Vehicle.GetComponent<Renderer>().material);
        Assert.False(scud);
        // A further 50 steps is enough for the sparks piece itself to be removed.
        PlayerLoop.Step(50);
        Assert.False(sparks);
    }

    /// <summary>A figure on a body that keeps its height, with its animator.</summary>
    static moveforward Man(string mode)
    {
        GameObject man = Make("Man");
        Box(man, false);
        man.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        man.AddComponent<Animator>();
        var figure = man.AddComponent<moveforward>();
        // A null mode leaves every mode flag at its default, giving the plain figure that the
        // touch tests use.
        if (mode != null)
            typeof(moveforward).GetField(mode).SetValue(figure, true);
        return figure;
    }

    [Fact]
    public void A_walking_figure_has_no_physics_for_3_s_walks_and_goes_4_s_after_ground()
    {
        moveforward man = Man("walkingman");
        // A large ground box tagged "Ground" sits under the figure, giving it the ground contact
        // that later starts its removal countdown.
        Box(Make("Ground", tag: "Ground"), true, 100);
        PlayerLoop.Step(100);
        var body = man.GetComponent<Rigidbody>();
        // At 100 steps (2 s) the figure is still kinematic, has no gravity and has its collider
        // off. It has walked between 2.2 and 2.4 along x.
        Assert.True(body.isKinematic && !body.useGravity && !man.GetComponent<BoxCollider>().enabled);
        Assert.InRange(man.transform.position.x, 2.2f, 2.4f);
        Assert.Equal("WalkingMan", man.GetComponent<Animator>().state);
        // At 160 steps (3.2 s) physics is on. The figure is still present at 350 steps and gone by
        // 360.
        PlayerLoop.Step(60);
        Assert.True(!body.isKinematic && body.useGravity);
        PlayerLoop.Step(190);
        Assert.True(man);
        PlayerLoop.Step(10);
        Assert.False(man);
    }

    [Fact]
    public void Nukedamage_lights_the_trail_blocks_Totaldestroy_and_removes_the_figure_10_s_later()
    {
        moveforward man = Man(null);
        // The figure's own trail starts disabled, so the assertion after Nukedamage shows that the
        // contact turned it on.
        man.gameObject.AddComponent<TrailRenderer>().enabled = false;
        GameObject trail = Make("Trail");
        trail.transform.parent = man.transform;
        man.emit2 = trail.AddComponent<TrailRenderer>();
        man.Burn = Spawns("Burn");
        // Stepping 160 steps (3.2 s) first gets past the window in which, as the walking test
        // shows, the figure's collider is off.
        PlayerLoop.Step(160);
        Touch("Nukedamage");
        PlayerLoop.Step();
        Assert.True(man.GetComponent<TrailRenderer>().enabled);
        Touch("Totaldestroy");
        // The Totaldestroy contact after Nukedamage spawns no Burn. Counting from the Nukedamage
        // step, the figure lasts 500 steps (10 s) and goes on the next, taking the child trail
        // with it.
        PlayerLoop.Step(499);
        Assert.Equal(0, Count("Burn"));
        Assert.True(man);
        PlayerLoop.Step();
        Assert.False(man);
        Assert.False(trail);
    }

    [Theory]
    [InlineData("Totaldestroy", "Burn")]
    [InlineData("AAplane", "Explode1")]
    [InlineData("IronCannon", "Explode2iron")]
    [InlineData("Acid", "Explode3acid")]
    public void A_deadly_touch_spawns_its_effect_once_and_removes_the_figure(string tag, string effects)
    {
        moveforward man = Man(null);
        // Each tag's matching effect field is set by reflection. Two contacts in the same step
        // must still give one effect.
        typeof(moveforward).GetField(effects).SetValue(man, Spawns("Effect"));
        PlayerLoop.Step(160);
        Touch(tag);
        Touch(tag, 0.2f);
        PlayerLoop.Step();
        Assert.Equal(1, Count("Effect"));
        Assert.False(man);
    }

    [Fact]
    public void A_dying_figure_bursts_twice_and_goes()
    {
        moveforward man = Man("dieingman");
        man.CemExplode = Spawns("Burst");
        // After 251 steps the animator is in DieMan and one burst exists. Fifty steps later a
        // second burst appears and the figure is gone.
        PlayerLoop.Step(251);
        Assert.Equal("DieMan", man.GetComponent<Animator>().state);
        Assert.Equal(1, Count("Burst"));
        PlayerLoop.Step(50);
        Assert.Equal(2, Count("Burst"));
        Assert.False(man);
    }

    [Fact]
    public void A_figure_turns_round_after_20_s_and_on_collisions_only_after_20_s()
    {
        moveforward man = Man(null);
        PlayerLoop.Step(160);
        // This wall contact comes at 3.2 s and leaves the heading alone. By 1010 steps (20.2 s)
        // the figure has turned to 180 on its own.
        Touch("Wall", trigger: false);
        PlayerLoop.Step(850);
        Assert.Equal(180, man.transform.eulerAngles.y, 1);
        // A contact after 20 s turns the figure back, to 0 modulo 360, checked to one decimal
        // place.
        Touch("Wall", 0.2f, trigger: false);
        PlayerLoop.Step();
        Assert.Equal(0, man.transform.eulerAngles.y % 360, 1);
    }

    static CreatPeopleManRun Spawner(float x = 0)
    {
        GameObject spawner = Make("Spawner", x);
        Box(spawner, true);
        return spawner.AddComponent<CreatPeopleManRun>();
    }

    [Fact]
    public void A_bomb_spawns_a_person_and_the_spawner_rests_18_s()
    {
        Spawner().People = Spawns("Person");
        PlayerLoop.Step();
        Touch("Bomb");
        PlayerLoop.Step();
        Assert.Equal(1, Count("Person"));
        // Counting the Bomb step, the Nuke contact lands on step 900 (18 s) and spawns nobody. A
        // fresh contact two steps later spawns the second person.
        PlayerLoop.Step(898);
        Touch("Nuke", 0.2f);
        PlayerLoop.Step();
        Assert.Equal(1, Count("Person"));
        PlayerLoop.Step();
        Touch("Nuke", 0.3f);
        PlayerLoop.Step();
        Assert.Equal(2, Count("Person"));
    }

    [Fact]
    public void AAA_spawns_one_random_person_at_the_building_or_at_SPAW_for_a_truck()
    {
        CreatPeopleManRun building = Spawner(), truck = Spawner(10);
        building.building = truck.truck = true;
        building.RandomPeople = truck.RandomPeople = Spawns("Person");
        truck.SPAW = Make("Spawn point", 10, 0, 5);
        PlayerLoop.Step();
        Touch("AAA");
        // The first AAA touch hits the building and the second hits the truck at x=10. The third,
        // back at the building, must not add a person, so only 2 exist.
        Touch("AAA", 10);
        PlayerLoop.Step();
        Touch("AAA", 0.2f);
        PlayerLoop.Step();
        GameObject[] people = GameObject.FindGameObjectsWithTag("Person");
        Assert.Equal(2, people.Length);
        // The truck's person appears at SPAW, whose z is 5, and not at the spawner.
        Assert.Contains(people, person => person.transform.position.z == 5);
    }

    [Fact]
    public void The_blast_pushes_bodies_within_its_radius_away()
    {
        Make("Blast").AddComponent<FORCEcolin>();
        // With the blast at the origin, the body at x=1 is pushed toward +x and the one at x=3
        // stays still, so the radius lies between 1 and 3.
        GameObject near = Touch("Near", 1), far = Touch("Far", 3);
        PlayerLoop.Step();
        Assert.True(near.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.Equal(0, far.GetComponent<Rigidbody>().velocity.sqrMagnitude);
    }

    static GameObject Vehicle()
    {
        GameObject vehicle = Touch("Vehicle");
        vehicle.AddComponent<GetHeavy>();
        // A size-5 box tagged EXPLODE encloses the vehicle at the origin, so GetHeavy sees it
        // inside the storm from the start.
        Box(Make("Storm", tag: "EXPLODE"), true, 5);
        return vehicle;
    }

    [Fact]
    public void A_vehicle_grows_heavy_inside_the_storm_and_drives_off_once_rescued()
    {
        GameObject vehicle = Vehicle();
        var drive = vehicle.AddComponent<MoveVehicle>();
        drive.enabled = false;
        drive.SpeedHigh = 2;
        PlayerLoop.Step(60);
        // After 60 steps inside the storm, the mass reads 1.04.
        Assert.Equal(1.04f, vehicle.GetComponent<Rigidbody>().mass, 3);
        Box(Make("Rescue", tag: "SkyRescue"), true, 5);
        // Within 51 steps of the SkyRescue box appearing, MoveVehicle is enabled and has carried
        // the vehicle to z=2.
        PlayerLoop.Step(51);
        Assert.True(drive.enabled);
        Assert.Equal(2, vehicle.transform.position.z, 3);
    }

    [Fact]
    public void Leaving_Boundry2_resets_the_tracked_mass_for_the_next_gain()
    {
        GameObject vehicle = Vehicle();
        GameObject bound = Make("Bound", tag: "Boundry2");
        Box(bound, true, 5);
        PlayerLoop.Step(30);
        // Moving the Boundry2 box away takes the vehicle out of it. The next 31 steps in the storm
        // leave the mass at 1.02 rather than carrying on from the earlier gain.
        bound.transform.position = new Vector3(100, 0, 0);
        PlayerLoop.Step(31);
        Assert.Equal(1.02f, vehicle.GetComponent<Rigidbody>().mass, 3);
    }
}
