/*
 * Tests the world's behaviour scripts by building small scenes with the Level helpers, stepping
 * PlayerLoop a counted number of frames and asserting on positions, angles, flags, animator states
 * and active objects. Because each test derives from SceneTest, it starts on an empty scene with
 * no prefs at time scale 1. Touch objects carry a moving body with a box, so their contacts reach
 * the scripts under test. Step counts match the seconds in the test names at fifty steps a second,
 * so 300 steps stand for 6 s and 1250 for 25 s. To end a contact, tests usually move the toucher
 * far off rather than destroy it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

/// <summary>Animals, spinning parts, the general, views, the player's name, the menu key, the sea, trackers, timers and the device.</summary>
public class WorldTests : SceneTest
{
    [Fact]
    public void A_cow_is_pushed_while_special_forces_are_inside_recovers_after_and_stops_reacting_10_s_later()
    {
        // The marks stand at z 20 as the point of reference, and a Ground-tagged FarmLAND object
        // stands under the cow.
        Make("ParticalsGroundmarksF2", 0, 0, 20);
        Make("FarmLAND", tag: "Ground");
        GameObject cow = Touch("Cow");
        var move = cow.AddComponent<Footmove>();
        move.COW = true;
        // One step lets the cow's script run its first frame before the forces appear on it.
        PlayerLoop.Step();
        GameObject forces = Touch("SkySpecialforces");
        PlayerLoop.Step(200);
        // A negative FootSpeed carries the cow back, away from the marks at z 20, which the z
        // below zero confirms.
        Assert.InRange(move.FootSpeed, -0.8f, -0.07f);
        Assert.True(cow.transform.position.z < 0);
        // Moving the forces 10 units off ends the contact without destroying them; 200 steps
        // later, 4 s, FootSpeed is back above zero.
        forces.transform.position = new Vector3(10, 0, 0);
        PlayerLoop.Step(200);
        Assert.True(move.FootSpeed > 0 && move.COW);
        // 320 more steps make 520 since the forces left, 10.4 s, just past the 10 s after which
        // COW is cleared.
        PlayerLoop.Step(320);
        Assert.False(move.COW);
    }

    [Fact]
    public void A_robot_walks_in_steps_toward_the_ground_marks()
    {
        Make("ParticalsGroundmarksF2", 0, 0, 20);
        var robot = Make("Robot").AddComponent<Footmove>();
        robot.Robot = true;
        robot.FootSpeed = 1;
        robot.waitspeed = 0.5f;
        // After 26 steps the robot has made one stride, expected near 0.5 units with FootSpeed 1
        // and waitspeed 0.5.
        PlayerLoop.Step(26);
        float stride = robot.transform.position.z;
        PlayerLoop.Step(50);
        Assert.InRange(stride, 0.45f, 0.55f);
        // For the next 50 steps it stays put to two decimals, the pause between strides.
        Assert.Equal(stride, robot.transform.position.z, 2);
        // 25 steps more start the next stride, carrying it beyond the first by over 0.4.
        PlayerLoop.Step(25);
        Assert.True(robot.transform.position.z > stride + 0.4f);
    }

    [Fact]
    public void An_animal_walks_forward_turning_toward_the_tornado()
    {
        Make("Tornado", 10);
        var animal = Make("Animal").AddComponent<ANIMALmove>();
        animal.MoveAnimal = 1;
        // The tornado stands at x 10, off to one side, so 50 steps bring the animal close to 1
        // unit along z while its yaw swings part way toward it.
        PlayerLoop.Step(50);
        Assert.InRange(animal.transform.position.z, 0.9f, 1);
        Assert.InRange(animal.transform.eulerAngles.y, 1, 89);
    }

    /// <summary>
    /// Builds a turbine with a trigger box and Fanrotate in Windturbine mode, for forces touching
    /// it at the origin.
    /// </summary>
    static Fanrotate Turbine()
    {
        GameObject turbine = Make("Turbine");
        Box(turbine, true);
        var fan = turbine.AddComponent<Fanrotate>();
        fan.Windturbine = true;
        return fan;
    }

    [Fact]
    public void A_turbine_spins_up_to_90_while_special_forces_stay_and_slows_after_they_leave()
    {
        Fanrotate fan = Turbine();
        GameObject forces = Touch("SkySpecialforces");
        // 600 steps, 12 s, let turnspeedplus climb to its cap of 90, with the range allowing up to
        // 90.2.
        PlayerLoop.Step(600);
        Assert.InRange(fan.turnspeedplus, 90, 90.2f);
        Assert.NotEqual(0, fan.transform.eulerAngles.z);
        // Once the forces leave, 10 steps bring turnspeedplus down to between 89 and 89.5, about
        // 0.05 to 0.1 a step.
        forces.transform.position = new Vector3(10, 0, 0);
        PlayerLoop.Step(10);
        Assert.InRange(fan.turnspeedplus, 89, 89.5f);
    }

    [Fact]
    public void SkyArmy_switches_a_turbine_to_EF4_mode_up_to_190()
    {
        Fanrotate fan = Turbine();
        // SkyArmy rather than SkySpecialforces clears Windturbine and sets EF4, and the same 600
        // steps then reach the higher cap of 190.
        Touch("SkyArmy");
        PlayerLoop.Step(600);
        Assert.True(fan.EF4 && !fan.Windturbine);
        Assert.InRange(fan.turnspeedplus, 190, 190.4f);
    }

    [Fact]
    public void TornadoDEL_hides_its_forces_sinks_and_goes_at_25_s()
    {
        var fan = Make("Old storm").AddComponent<Fanrotate>();
        fan.TornadoDEL = fan.Dele25 = true;
        fan.Force1 = Make("Force1");
        fan.Force2 = Make("Force2");
        // 1250 steps, 25 s, find both forces hidden and the object sunk below z 0; one step more
        // destroys it, which Unity's bool conversion reports as false.
        PlayerLoop.Step(1250);
        Assert.False(fan.Force1.activeSelf || fan.Force2.activeSelf);
        Assert.True(fan.transform.position.z < 0);
        PlayerLoop.Step();
        Assert.False(fan);
    }

    [Fact]
    public void The_camera_buttons_set_the_tank_turn_and_parts_move_by_their_flags()
    {
        var tank = Make("Tank").AddComponent<Fanrotate>();
        var tank2 = Make("Tank2").AddComponent<Fanrotate2>();
        var ship = Make("Ship").AddComponent<Fanrotate>();
        var drifting = Make("Drifting").AddComponent<Fanrotate2>();
        var building = Make("Building").AddComponent<Fanrotate>();
        var building2 = Make("Building2").AddComponent<Fanrotate2>();
        // A single chained assignment turns on each object's mode flag; BuildingTurn 90 gives both
        // buildings a turn to make.
        tank.tank = tank2.tank = ship.TitanicBack = drifting.turbine = building.Building = building2.Building = true;
        building.BuildingTurn = building2.BuildingTurn = 90;
        tank.TurnCamL();
        tank2.TurnCamR();
        // The buttons act at once, without a step: Fanrotate's turn has a size of 0.9 and
        // Fanrotate2's a size of 0.5.
        Assert.Equal(-0.9f, tank.turnspeed);
        Assert.Equal(0.5f, tank2.turnspeed);
        // Pressing the other buttons flips the signs; 50 steps later tank2 holds -0.5 and the tank
        // has reached a yaw of 0.9.
        tank.TurnCamR();
        tank2.TurnCamL();
        PlayerLoop.Step(50);
        Assert.Equal(-0.5f, tank2.turnspeed);
        Assert.Equal(0.9f, tank.transform.eulerAngles.y, 2);
        Assert.True(ship.transform.position.y > 0 && ship.transform.eulerAngles.z > 0);
        Assert.True(drifting.transform.position.y < 0 && drifting.transform.position.x > 0);
        Assert.NotEqual(Vector3.zero, building.transform.eulerAngles);
        Assert.NotEqual(Vector3.zero, building2.transform.eulerAngles);
    }

    [Fact]
    public void A_zone_shows_its_message_drops_the_general_raises_him_6_s_later_and_goes_at_7_s()
    {
        GameObject text = Make("GenText");
        text.AddComponent<Text>();
        var general = Make("GenralDropDown").AddComponent<Animator>();
        GameObject zone = Make("Zone");
        Box(zone, true);
        zone.AddComponent<GeneralUpdate>().level1A = true;
        // The zone runs once before the forces enter, and one step after they enter it has written
        // the level 1A message and set the animator to GenPopDown.
        PlayerLoop.Step();
        Touch("SkySpecialforces");
        PlayerLoop.Step();
        Assert.Equal("Take out this house", Label(text));
        Assert.Equal("GenPopDown", general.state);
        // 300 steps, 6 s, switch the animator to GenPopDown2 while the zone still exists; 50 more,
        // 7 s in all, destroy it.
        PlayerLoop.Step(300);
        Assert.Equal("GenPopDown2", general.state);
        Assert.True(zone);
        PlayerLoop.Step(50);
        Assert.False(zone);
    }

    [Fact]
    public void Each_view_leaves_one_camera_and_its_canvas_on()
    {
        var views = Make("Views").AddComponent<EnableDissable>();
        GameObject[] all = { views.Cam1 = Make("Cam1"), views.Cam2 = Make("Cam2"), views.Cam3 = Make("Cam3"), views.Cav1 = Make("Cav1"), views.Cav2 = Make("Cav2"), views.Cav3 = Make("Cav3") };
        string On() => string.Join(" ", all.Where(view => view.activeSelf).Select(view => view.name));
        // The first step leaves only Cam1 and Cav1 on; each button then pairs one camera with its
        // canvas and turns the other four off, with no step needed.
        PlayerLoop.Step();
        Assert.Equal("Cam1 Cav1", On());
        views.SideView();
        Assert.Equal("Cam2 Cav2", On());
        views.CamRotate();
        Assert.Equal("Cam3 Cav3", On());
        views.TopView();
        Assert.Equal("Cam1 Cav1", On());
    }

    [Fact]
    public void The_typed_name_is_saved_as_player_and_winner_and_shown_and_no_name_reads_Enter_Name()
    {
        var field = Make("Name field").AddComponent<InputField>();
        var typed = Make("PlayerName").AddComponent<Text>();
        GameObject placeholder = Make("Placeholder");
        placeholder.AddComponent<Text>();
        Make("Menu").AddComponent<EnterName>().Playername35 = field;
        // With nothing entered, the first step writes Enter Name into the Placeholder label.
        PlayerLoop.Step();
        Assert.Equal("Enter Name", Label(placeholder));
        // The PlayerName text is filled before onEndEdit fires; the next step saves the name under
        // both keys and copies it to the placeholder.
        typed.text = "Ann";
        field.onEndEdit.Invoke("Ann");
        PlayerLoop.Step();
        Assert.Equal("Ann", PlayerPrefs.GetString("Player name"));
        Assert.Equal("Ann", PlayerPrefs.GetString("Winner"));
        Assert.Equal("Ann", Label(placeholder));
    }

    [Theory]
    [InlineData(1f)]
    [InlineData(0f)]
    public void Escape_loads_MenuTA_also_in_a_paused_frame(float timeScale)
    {
        Make("Exit").AddComponent<ExitGame>();
        PlayerLoop.Step();
        // PlayerLoop.level stays null until a load is asked for, so the first step shows nothing
        // loads without the key.
        Assert.Null(PlayerLoop.level);
        // Running with timeScale 0 as well as 1 shows the key is read even when scaled time stands
        // still.
        Time.timeScale = timeScale;
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal("MenuTA", PlayerLoop.level);
    }

    [Fact]
    public void A_deploying_boat_on_the_sea_leaves_one_replacement_and_an_original_goes_on_LifeBoat()
    {
        GameObject boat = Touch("Boat"), original = Touch("Original", 10);
        var deploy = boat.AddComponent<lifeboat>();
        deploy.lifeboatdeploy = true;
        deploy.lifeboataway = Spawns("Afloat");
        original.AddComponent<lifeboat>().LBoriginal = true;
        // One step before the sea appears lets both lifeboat scripts start first.
        PlayerLoop.Step();
        Box(Make("Sea", tag: "SeaSurface"), true);
        Box(Make("Sea", 0.2f, tag: "SeaSurface"), true);
        Box(Make("Boats", 10, tag: "LifeBoat"), true);
        // The deploying boat meets two sea pieces, at x 0 and 0.2, yet Count finds one Afloat
        // copy; the original at x 10 meets the LifeBoat object there, and both touchers are
        // destroyed.
        PlayerLoop.Step(5);
        Assert.Equal(1, Count("Afloat"));
        Assert.False(boat);
        Assert.False(original);
    }

    [Fact]
    public void A_boat_on_water_is_pushed_its_turn_eases_to_zero_and_its_height_locks_after_10_s()
    {
        GameObject boat = Touch("Boat");
        var water = boat.AddComponent<lifeboat>();
        water.OnWater = water.Neg = true;
        water.TurnS = 0.5f;
        water.Speed2 = 10;
        water.Boat = boat.GetComponent<Rigidbody>();
        // Within 200 steps TurnS eases from 0.5 to exactly 0 while Speed2 10 drives a positive x
        // velocity, and constraints are still None at 4 s.
        PlayerLoop.Step(200);
        Assert.Equal(0, water.TurnS);
        Assert.True(water.Boat.velocity.x > 0);
        Assert.Equal(RigidbodyConstraints.None, water.Boat.constraints);
        // 301 steps more, just over 10 s in all, set only FreezePositionY.
        PlayerLoop.Step(301);
        Assert.Equal(RigidbodyConstraints.FreezePositionY, water.Boat.constraints);
    }

    [Fact]
    public void A_fade_runs_over_FadeTime_from_the_first_sea_contact_only_on_its_own_piece()
    {
        GameObject prefab = Prefab("Fading");
        Box(prefab, true, 1, body: true);
        prefab.AddComponent<Renderer>().material = new Material();
        prefab.AddComponent<FadeOut>().FadeTime = 1;
        // Both copies come from one prefab, but only the copy at the origin touches the sea; the
        // other stands 10 units off.
        var fading = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 0, 0));
        var falling = (GameObject)Object.Instantiate(prefab, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
        PlayerLoop.Step();
        Box(Make("Sea", tag: "SeaSurface"), true);
        // 26 steps after the first contact, about half of FadeTime 1, alpha sits near 0.5.
        PlayerLoop.Step(26);
        Assert.InRange(fading.GetComponent<Renderer>().material.color.a, 0.45f, 0.55f);
        // A second sea piece touching later does not restart the fade: 30 more steps, 56 since the
        // first contact, bring alpha near 0, and the far copy stays at 1.
        Box(Make("Sea", 0.2f, tag: "SeaSurface"), true);
        PlayerLoop.Step(30);
        Assert.InRange(fading.GetComponent<Renderer>().material.color.a, 0, 0.03f);
        Assert.Equal(1, falling.GetComponent<Renderer>().material.color.a);
    }

    [Fact]
    public void Hitting_the_Ocean_removes_an_object()
    {
        GameObject falling = Touch("Falling", trigger: false);
        falling.AddComponent<DestroyGameOBJ>();
        PlayerLoop.Step();
        // Both boxes are solid, not triggers, so this checks a collision; one step after the Ocean
        // appears 0.2 away the object is gone.
        Touch("Ocean", 0.2f, trigger: false);
        PlayerLoop.Step();
        Assert.False(falling);
    }

    [Fact]
    public void A_turret_turns_toward_the_player_inside_its_trigger_and_lets_go_when_it_leaves()
    {
        GameObject turret = Make("Turret");
        Box(turret, true, 20);
        var look = turret.AddComponent<lookattag>();
        look.turretpan = Make("Pan").transform;
        GameObject player = Touch("Player", 5);
        // The turret's trigger box of size 20 takes in the player at x 5, and 50 steps turn the
        // pan part way toward it.
        PlayerLoop.Step(50);
        float aim = look.turretpan.eulerAngles.y;
        Assert.InRange(aim, 1, 89);
        // At z -50 the player is outside the box, and the pan holds its angle to one decimal.
        player.transform.position = new Vector3(0, 0, -50);
        PlayerLoop.Step(50);
        Assert.Equal(aim, look.turretpan.eulerAngles.y, 1);
    }

    [Fact]
    public void A_fan_turns_toward_Collider4_Far_only_while_special_forces_are_inside()
    {
        Make("Collider4(Far)", 10);
        GameObject fan = Make("Fan");
        Box(fan, true);
        fan.AddComponent<fanlookat>();
        PlayerLoop.Step(10);
        // Without forces the fan stays at yaw 0 for 10 steps, though the target stands at x 10.
        Assert.Equal(0, fan.transform.eulerAngles.y);
        GameObject forces = Touch("SkySpecialforces");
        PlayerLoop.Step(50);
        forces.transform.position = new Vector3(0, 0, -50);
        // One step is allowed after the forces move off; the 50 after it leave the angle unchanged
        // to one decimal.
        PlayerLoop.Step();
        float aim = fan.transform.eulerAngles.y;
        Assert.InRange(aim, 1, 89);
        PlayerLoop.Step(50);
        Assert.Equal(aim, fan.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void A_shadow_follows_the_closest_Heli_at_0_9_and_goes_without_a_target_or_on_DeleteShaddow()
    {
        GameObject near = Make("Near", 2, 30, 0, "Heli"), far = Make("Far", 50, 30, 0, "Heli");
        var shadow = Make("Shadow").AddComponent<FlyShaddow>();
        shadow.Findclosest = shadow.turn = true;
        GameObject follower = Make("Follower");
        Box(follower, true);
        var follows = follower.AddComponent<FlyShaddow>();
        follows.FollowParent = follows.dontturn = true;
        follows.FollowT = far.transform;
        PlayerLoop.Step();
        // The shadow takes the nearer Heli, at x 2 over x 50, copying its x and z with y at 0.9;
        // the follower copies FollowT the same way.
        Assert.Equal(new Vector3(2, 0.9f, 0), shadow.transform.position);
        Assert.Equal(new Vector3(50, 0.9f, 0), follows.transform.position);
        UnityEngine.Object.Destroy(near);
        UnityEngine.Object.Destroy(far);
        // With both helis destroyed no target is left, and a DeleteShaddow toucher stands at the
        // follower's position; within two steps both shadows are gone.
        Touch("DeleteShaddow", 50, 0.9f);
        PlayerLoop.Step(2);
        Assert.False(shadow);
        Assert.False(follows);
    }

    [Fact]
    public void Timed_objects_go_hide_and_show_in_turn()
    {
        GameObject doomed = Make("Doomed"), hidden = Make("Hidden");
        doomed.AddComponent<DeleteObjecttimer>().timerdel = 1;
        hidden.AddComponent<desable>().settime = 1;
        var timer = Make("Timer").AddComponent<EnableTimer>();
        GameObject[] shown = { timer.enablesomething1 = Make("1"), timer.enablesomething2 = Make("2"), timer.enablesomething3 = Make("3"), timer.enablesomething4 = Make("4"), timer.Disableomething = Make("Last") };
        timer.timerEN1 = timer.timerEN2 = timer.timerEN3 = timer.timerEN4 = 1;
        string Shown() => string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name));
        PlayerLoop.Step();
        // The first step switches the four shown objects off and leaves only Last on.
        Assert.Equal("Last", Shown());
        // After 50 steps, 1 s, the doomed object is destroyed, hidden is off and 1 is on; 2, 3 and
        // 4 are still off though their timers are also 1, so each counts from the one before.
        PlayerLoop.Step(50);
        Assert.False(doomed);
        Assert.False(hidden.activeSelf);
        Assert.Equal("1 Last", Shown());
        // 150 more steps, 4 s in all, bring on 2, 3 and 4 in turn; 100 more, 6 s, turn Last off.
        PlayerLoop.Step(150);
        Assert.Equal("1 2 3 4 Last", Shown());
        PlayerLoop.Step(100);
        Assert.Equal("1 2 3 4", Shown());
    }

    [Fact]
    public void A_bullet_spawns_its_explosion_on_each_hit_and_goes_2_s_after_it_starts()
    {
        GameObject bullet = Touch("Bullet", trigger: false);
        bullet.AddComponent<AAbullets>().Explosion = Spawns("Explosion")[0];
        PlayerLoop.Step();
        Touch("Wall", trigger: false);
        Touch("Wall", 0.2f, trigger: false);
        // Two walls touched in one frame give two explosions.
        PlayerLoop.Step();
        Assert.Equal(2, Count("Explosion"));
        // After 100 steps in all the bullet remains, and the next step removes it, just after 2 s.
        PlayerLoop.Step(98);
        Assert.True(bullet);
        PlayerLoop.Step();
        Assert.False(bullet);
    }

    [Fact]
    public void The_screen_never_sleeps_and_DeleteAllPrefs_wipes_saved_prefs_every_frame()
    {
        Make("App").AddComponent<Appdontsleep>();
        Make("Wipe").AddComponent<DeleteAllPrefs>();
        PlayerPrefs.SetInt("Levelunlock", 3);
        // A pref set before the first step reads back as 0, GetInt's default, and a string set
        // afterwards reads empty after the next step, so the wipe repeats each frame.
        PlayerLoop.Step();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(0, PlayerPrefs.GetInt("Levelunlock"));
        PlayerPrefs.SetString("Player name", "Ann");
        PlayerLoop.Step();
        Assert.Equal("", PlayerPrefs.GetString("Player name"));
    }
}
