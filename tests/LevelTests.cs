/*
 * Tests Countdown's clock, HUD, goals, storm stages and score, AddPoints, and UserControl2's
 * steering by building scenes with the Level helpers and stepping PlayerLoop. The tests set
 * Countdown's static counters such as Damagescore, House and Shed directly. They read results back
 * from HUD labels, active flags, PlayerPrefs and PlayerLoop.level, which holds the last level name
 * passed to a level load. Step counts become seconds at 0.02 s a step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

/// <summary>The level's clock, goals, stages and score (Countdown, AddPoints) and the storm's controls (UserControl2).</summary>
public class LevelTests : SceneTest
{
    /// <summary>
    /// Filled by Clock, so the assertions can find HUD objects by name.
    /// </summary>
    Dictionary<string, GameObject> hud;

    Countdown Clock(string flags)
    {
        hud = Hud();
        var clock = Make("Storm").AddComponent<Countdown>();
        // Each space-separated flag names a bool field on Countdown that is set to true. An
        // unknown name makes GetField return null, and SetValue then throws.
        foreach (string flag in flags.Split(' '))
            typeof(Countdown).GetField(flag).SetValue(clock, true);
        return clock;
    }

    [Fact]
    public void Clock_and_HUD_count_down_in_colour_and_count_the_score_up_one_a_check()
    {
        Countdown clock = Clock("CountDOWNtimer Housetextbool");
        clock.SetTIMEtogo = 31;
        clock.HouseEnterCopy = " houses";
        PlayerLoop.Step();
        Assert.False(hud["TickAnimation1"].activeSelf || hud["F3"].activeSelf || hud["Small Vortex"].activeSelf || hud["ParticalsGroundmarksF4"].activeSelf);
        Assert.Equal("31", Label(hud["Timer"]));
        Countdown.Damagescore = 3;
        Countdown.House = 2;
        // The shown score climbs toward Damagescore one point at a time. It reads 1 at 7 steps and
        // at 10, and 3 at 73.
        PlayerLoop.Step(6);
        Assert.Equal("EF2: 1", Label(hud["SCORE"]));
        PlayerLoop.Step(3);
        Assert.Equal("EF2: 1", Label(hud["SCORE"]));
        Assert.Equal("2 houses", Label(hud["HouseText"]));
        PlayerLoop.Step(63);
        Assert.Equal("EF2: 3", Label(hud["SCORE"]));
        // With 31 s set, the timer turns orange by 73 steps and red by 623.
        Assert.Equal(new Color(1f, 150 / 255f, 0f, 202 / 255f), hud["Timer"].GetComponent<Text>().color);
        PlayerLoop.Step(550);
        Assert.Equal(new Color(1f, 0f, 0f, 202 / 255f), hud["Timer"].GetComponent<Text>().color);
    }

    [Fact]
    public void Level_one_is_won_by_driving_the_storm_through_three_houses_and_a_shed()
    {
        Dictionary<string, GameObject> level = Build();
        Input.SetMouseButton(0, true);
        // Holding button 0 for 1500 steps (30 s) drives the storm through the built level one. It
        // ends with both ticks shown, unlock 1 and MenuTA loaded.
        PlayerLoop.Step(1500);
        Assert.True(level["TickAnimation1"].activeSelf && level["TickAnimation8"].activeSelf);
        Assert.Equal("3 of 3 houses", Label(level["HouseText"]));
        Assert.Equal("Mission Complete", Label(level["DesplayTextSMALL"]));
        Assert.Equal(1, PlayerPrefs.GetInt("Levelunlock"));
        Assert.Equal("MenuTA", PlayerLoop.level);
    }

    [Theory]
    [InlineData(1, "House=3 Shed=1")]
    [InlineData(2, "House=5 Shed=3")]
    [InlineData(3, "House=6 Car=4")]
    [InlineData(4, "House=6 Car=6 Windturbine=6")]
    [InlineData(5, "House=6 Shed=6 SolarPanel=20")]
    [InlineData(6, "Windturbine=6 PowerLine=6 Car=3 SolarPanel=20")]
    [InlineData(7, "Windturbine=8 PowerLine=8 Barn=3")]
    [InlineData(8, "Windturbine=8 PowerLine=3")]
    [InlineData(9, "Shed=6 SolarPanel=20 Windturbine=6 PowerLine=6 House=6")]
    [InlineData(10, "PowerLine=10 SolarPanel=10")]
    [InlineData(11, "Shed=8 fuelstation=3 Windturbine=8 Barn=16 House=12")]
    public void A_level_is_won_only_once_all_its_goals_are_met(int number, string goals)
    {
        Clock("L" + number);
        PlayerLoop.Step();
        // Each goal is a "Field=value" pair whose value is parsed as a float into a static
        // Countdown field. For level 1, House becomes 3 and Shed becomes 1.
        string[][] counts = goals.Split(' ').Select(goal => goal.Split('=')).ToArray();
        foreach (string[] count in counts)
            typeof(Countdown).GetField(count[0]).SetValue(null, float.Parse(count[1]));
        FieldInfo last = typeof(Countdown).GetField(counts[^1][0]);
        // Takes one off the last goal, so Shed drops to 0 for level 1, to show that a single unmet
        // goal blocks the win. The float cast needs the field to be a float.
        last.SetValue(null, (float)last.GetValue(null) - 1);
        PlayerLoop.Step();
        Assert.Null(Label(hud["DesplayTextSMALL"]));
        last.SetValue(null, (float)last.GetValue(null) + 1);
        PlayerLoop.Step();
        Assert.Equal("Mission Complete", Label(hud["DesplayTextSMALL"]));
        Assert.Equal(number, PlayerPrefs.GetInt("Levelunlock"));
    }

    [Fact]
    public void A_won_level_keeps_a_higher_unlock_freezes_the_timer_and_loads_the_menu_8_s_later()
    {
        PlayerPrefs.SetInt("Levelunlock", 5);
        Clock("L1 CountDOWNtimer").SetTIMEtogo = 3;
        PlayerLoop.Step();
        Countdown.House = 3;
        Countdown.Shed = 1;
        PlayerLoop.Step();
        string frozen = Label(hud["Timer"]);
        // For 399 steps after the winning step, no level is loaded and the timer text stays
        // frozen. The menu loads on the 400th step (8 s).
        PlayerLoop.Step(399);
        Assert.Null(PlayerLoop.level);
        Assert.Equal(frozen, Label(hud["Timer"]));
        PlayerLoop.Step();
        Assert.Equal("MenuTA", PlayerLoop.level);
        // The stored unlock of 5 is above level 1, so winning level 1 leaves it at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("Levelunlock"));
    }

    [Fact]
    public void A_count_down_below_zero_loads_MenuTA()
    {
        Clock("CountDOWNtimer").SetTIMEtogo = 0.03f;
        // 0.03 s less one 0.02 s step leaves 0.01, so nothing loads yet. The second step takes the
        // time below zero.
        PlayerLoop.Step();
        Assert.Null(PlayerLoop.level);
        PlayerLoop.Step();
        Assert.Equal("MenuTA", PlayerLoop.level);
    }

    [Fact]
    public void The_normal_timer_loads_Menu_above_900_s_and_level_12_hides_its_goals()
    {
        Countdown clock = Clock("Normaltimer L12");
        PlayerLoop.Step();
        Assert.Equal("00", Label(hud["Timer"]));
        Assert.False(hud["GOALholder"].activeSelf);
        // One step adds 0.02 to the timer, giving 900.01, which passes 900.
        clock.timeLeft = 899.99f;
        PlayerLoop.Step();
        Assert.Equal("Menu", PlayerLoop.level);
    }

    [Fact]
    public void The_storm_grows_a_stage_as_the_score_passes_240_600_and_1000()
    {
        Clock("L1");
        PlayerLoop.Step();
        Countdown.Damagescore = 241;
        PlayerLoop.Step();
        // Damagescore 241 gives EF3: F2's rotation turns on and F3 shows, while F4 and the vortex
        // stay hidden until 401 and 601.
        Assert.Equal("EF3", Label(hud["DesplayTextBIG"]));
        Assert.True(hud["F2"].GetComponent<Fanrotate>().enabled && hud["F3"].activeSelf);
        Assert.False(hud["F4"].activeSelf || hud["Small Vortex"].activeSelf);
        Countdown.Damagescore = 401;
        PlayerLoop.Step();
        Assert.True(hud["Small Vortex"].activeSelf);
        Countdown.Damagescore = 601;
        PlayerLoop.Step();
        Assert.Equal("EF4", Label(hud["DesplayTextBIG"]));
        Assert.True(hud["F3"].GetComponent<Fanrotate>().enabled && hud["F4"].activeSelf);
        Assert.False(hud["F5"].activeSelf);
        Countdown.Damagescore = 1001;
        PlayerLoop.Step();
        Assert.Equal("EF5", Label(hud["DesplayTextBIG"]));
        Assert.True(hud["F4"].GetComponent<Fanrotate>().enabled && hud["F5"].activeSelf && hud["ParticalsGroundmarksF4"].activeSelf);
        PlayerLoop.Step();
        Assert.StartsWith("EF5: ", Label(hud["SCORE"]));
    }

    [Fact]
    public void A_jump_past_1000_still_takes_every_stage_in_order()
    {
        Clock("L1");
        PlayerLoop.Step();
        Countdown.Damagescore = 1001;
        // Damagescore jumps straight to 1001, and within three steps EF5 is shown with every
        // earlier stage's rotation on.
        PlayerLoop.Step(3);
        Assert.Equal("EF5", Label(hud["DesplayTextBIG"]));
        Assert.All(new[] { "F2", "F3", "F4" }, stage => Assert.True(hud[stage].GetComponent<Fanrotate>().enabled));
    }

    [Fact]
    public void Level_10_starts_at_160_points_short_of_EF3()
    {
        Clock("L10");
        PlayerLoop.Step(2);
        // L10 sets the score to 160 within its first two steps. F3 stays hidden, since the stage
        // test shows F3 only from 241.
        Assert.Equal(160, Countdown.Damagescore);
        Assert.False(hud["F3"].activeSelf);
    }

    [Fact]
    public void Touching_the_finish_line_stores_the_time_and_opens_the_score_screen()
    {
        Countdown clock = Clock("CountDOWNtimer");
        clock.SetTIMEtogo = 50;
        // Gives the clock's storm a body and box, so the "timer" object placed by Touch registers
        // as a contact.
        Box(clock.gameObject, true, 1, body: true);
        PlayerLoop.Step();
        Touch("timer");
        PlayerLoop.Step();
        Assert.Equal(clock.timeLeft, PlayerPrefs.GetFloat("Fastesttime"));
        Assert.Equal("ScoreScreen", PlayerLoop.level);
    }

    [Fact]
    public void A_copy_of_a_prefab_with_AddPoints_adds_its_points_when_it_starts()
    {
        Clock("L1");
        GameObject prefab = Prefab("Debris");
        var points = prefab.AddComponent<AddPoints>();
        points.PointVALUE = 25;
        points.Singalpoint = 2;
        points.House = points.Car = true;
        PlayerLoop.Step();
        UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 0, 0));
        // The prefab's own start in the step above added nothing. The copy adds nothing until the
        // next step starts it.
        Assert.Equal(0, Countdown.Damagescore);
        PlayerLoop.Step();
        Assert.Equal(25, Countdown.Damagescore);
        // Singalpoint 2 is added to each flagged counter, here House and Car, while unflagged Shed
        // stays 0.
        Assert.Equal(2, Countdown.House);
        Assert.Equal(2, Countdown.Car);
        Assert.Equal(0, Countdown.Shed);
    }

    /// <summary>
    /// The index in this array sets each zone's x and pixel x: 0, 10, 20 and 30.
    /// </summary>
    static readonly string[] zones = { "FORWARD", "BACK", "LEFT", "RIGHT" };

    /// <summary>The storm with its controls; the camera looks at the four control zones, a zone each 10 pixels.</summary>
    static UserControl2 Storm(float launches)
    {
        // Each UserControl2 start raises this count by one.
        PlayerPrefs.SetFloat("Loyaltycount", launches);
        Make("Camera", 0, -100, 0, "MainCamera").AddComponent<Camera>();
        for (int i = 0; i < zones.Length; i++)
        {
            // Each zone sits at z=10 in front of the camera. With an unturned camera,
            // ScreenPointToRay from pixel x = 10*i starts at (10*i, -100, 0) and runs along +z
            // into that zone.
            GameObject zone = Make(zones[i], 10 * i, -100, 10, zones[i]);
            zone.layer = 8;
            Box(zone, true);
        }
        GameObject storm = Make("Storm");
        Box(storm, true, 1, body: true);
        var control = storm.AddComponent<UserControl2>();
        control.L1 = true;
        // Bit 8 (256) matches the zones' layer 8, so only the zones are picked by the cast.
        control.Maskedlayers = 1 << 8;
        control.STUFFholder1 = Make("Holder1");
        control.STUFFholder2 = Make("Holder2");
        control.STUFFholder3 = Make("Holder3");
        control.STUFFholder4 = Make("Holder4");
        control.STUFFholder5 = Make("Holder5");
        control.myTargetL = Make("Left", -10).transform;
        control.myTargetR = Make("Right", 10).transform;
        return control;
    }

    static void Hold(string zone)
    {
        // "LEFT" has index 2, which gives pixel x 20 and the LEFT zone. The button stays held
        // across later Hold calls.
        Input.mousePosition = new Vector3(10 * Array.IndexOf(zones, zone), 0, 0);
        Input.SetMouseButton(0, true);
    }

    [Fact]
    public void Steering_counts_launches_shows_holder_one_from_four_and_drives_the_storm()
    {
        UserControl2 control = Storm(3);
        control.MaxSpeed = 0.5f;
        PlayerLoop.Step();
        // One start lifts 3 launches to 4. That shows holder 1 and leaves holder 2 hidden.
        Assert.Equal(4, PlayerPrefs.GetFloat("Loyaltycount"));
        Assert.True(control.STUFFholder1.activeSelf);
        Assert.False(control.STUFFholder2.activeSelf);
        Hold("FORWARD");
        PlayerLoop.Step(50);
        // Holding FORWARD for 50 steps leaves Speed at -10. The storm moves toward +z at under
        // 0.55, with MaxSpeed at 0.5.
        Assert.Equal(-10, control.Speed, 2);
        Vector3 velocity = control.GameUnit.velocity;
        Assert.True(velocity.z > 0 && velocity.magnitude < 0.55f);
        Input.SetMouseButton(0, false);
        // After release, 51 steps bring Speed back to 0.
        PlayerLoop.Step(51);
        Assert.Equal(0, control.Speed);
    }

    [Fact]
    public void Holder_one_stays_hidden_below_four_launches()
    {
        UserControl2 control = Storm(2);
        PlayerLoop.Step();
        // Two stored launches become 3 on start, which is below the 4 that holder 1 needs.
        Assert.False(control.STUFFholder1.activeSelf);
    }

    [Fact]
    public void Back_stops_adding_at_3050_and_forward_bottoms_out_at_minus_10000()
    {
        UserControl2 control = Storm(0);
        control.Acceleration = 1e6f;
        Hold("BACK");
        PlayerLoop.Step(100);
        // With a huge Acceleration, Speed passes 3050 by at most one step's addition of 1630 *
        // 0.02 = 32.6 and then stops growing.
        Assert.InRange(control.Speed, 3050, 3050 + 1630 * 0.02f);
        Hold("FORWARD");
        PlayerLoop.Step();
        // One FORWARD step sends Speed straight to its floor of -10000.
        Assert.Equal(-10000, control.Speed);
    }

    [Fact]
    public void A_held_turn_speeds_up_to_0_07_and_the_other_side_starts_from_rest()
    {
        UserControl2 control = Storm(0);
        Hold("LEFT");
        PlayerLoop.Step(300);
        // After 300 steps of LEFT, turnSpeed has reached 0.07 and the heading lies between 270 and
        // 359.
        Assert.Equal(0.07f, control.turnSpeed);
        Assert.InRange(control.transform.eulerAngles.y, 270, 359);
        Hold("RIGHT");
        PlayerLoop.Step();
        // Switching to RIGHT puts turnSpeed at 0 after one step, so the new side starts from rest.
        Assert.Equal(0, control.turnSpeed);
    }
}
