/*
 * Runs one level's HUD and rules. Awake zeroes the static tallies that AddPoints raises, finds
 * scene objects by name, and hides the goal ticks and higher tornado stages. Each FixedUpdate
 * advances the clock, steps the shown score toward Damagescore, and writes category counts to
 * their texts. It also checks the goal of whichever L flag is set and promotes the tornado through
 * EF3, EF4 and EF5 as Damagescore passes thresholds. A met goal saves unlock progress, freezes the
 * clock and starts MissionDone, which returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Countdown : MonoBehaviour
{
    /// <summary>
    /// Animator on the SCORE object, played each time the shown score steps up.
    /// </summary>
    Animator anim;

    public static int timeCount = 0;

    /// <summary>
    /// Static copy of the value stored under Fastesttime when a timer-tagged trigger is entered.
    /// </summary>
    public static float fastesttime;
    /// <summary>
    /// Total damage added by AddPoints; drives the counted-up score and the EF stage thresholds.
    /// Being static, it keeps its value across scene loads until Awake resets it.
    /// </summary>
    public static float Damagescore;

    /// <summary>
    /// Per-category tallies raised by AddPoints and compared against each level's targets; all are
    /// zeroed in Awake.
    /// </summary>
    public static float House;
    public static float Barn;
    public static float Shed;
    public static float fuelstation;
    public static float Windturbine;
    public static float SolarPanel;
    public static float Bus;
    public static float Truck;
    public static float Car;
    public static float StormChasers;
    public static float PowerLine;
    public static float Tracktor;
    public static float AirPlane;
    public static float Harvester;
    public static float Sheep;
    public static float Cows;

    /// <summary>
    /// Goal ticks. Only the eight looked up in Awake are the ones the goal checks show; they start
    /// hidden.
    /// </summary>
    public GameObject Tick1house;
    public GameObject Tick2barn;
    public GameObject Tick3wind;
    public GameObject Tick4solar;
    public GameObject Tick5bus;
    public GameObject Tick6truck;
    public GameObject Tick7car;
    public GameObject Tick8storm;
    public GameObject Tick9power;
    public GameObject Tick10tracktor;
    public GameObject Tick11airplane;
    public GameObject Tick12harvester;
    public GameObject Tick13sheep;
    public GameObject Tick14cow;
    public GameObject Tick15fuelstation;
    public GameObject Tick16shed;
    
    public GameObject GOALholder;

    /// <summary>
    /// UI objects whose Text is rewritten every FixedUpdate. Awake finds the timer, score, clock
    /// and eight category texts by name; any other text with its display flag on needs an Inspector
    /// value.
    /// </summary>
    public GameObject timertext, fuelstationtext, Points, Housetext, Barntext, Windturbinetext, SolarPaneltext, Bustext, Trucktext, Cartext, StormChaserstext, PowerLinetext, Tracktortext, AirPlanetext, Harvestertext, Sheeptext, Cowstext, Shedtext, CountDownClocktext;

    /// <summary>
    /// Level selectors. Each of L1 to L11 makes FixedUpdate check one goal and unlock the next
    /// level number. L12 only hides GOALholder, and L10 also starts with bonus damage.
    /// </summary>
    public bool L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, L11, L12;
    /// <summary>
    /// Each flag turns on rewriting that category's count text every step.
    /// </summary>
    public bool Housetextbool, Barntextbool, fuelstationtextbool, Windturbinetextbool, SolarPaneltextbool, Bustextbool, Trucktextbool, Cartextbool, StormChaserstextbool, PowerLinetextbool, Tracktortextbool, AirPlanetextbool, Harvestertextbool, Sheeptextbool, Cowstextbool, Shedtextbool;

    /// <summary>
    /// CountDOWNtimer counts timeLeft down from SetTIMEtogo, while Normaltimer counts it up.
    /// </summary>
    public bool CountDOWNtimer, Normaltimer;
    /// <summary>
    /// Suffixes appended after each count; e.g. House = 3 with HouseEnterCopy "/5" shows "3/5".
    /// </summary>
    public string HouseEnterCopy, fuelstationEnterCopy, BarnEnterCopy, WindTurbineEnterCopy, SolarEnterCopy, BusEnterCopy, CarEnterCopy, TruckEnterCopy, StormChaEnterCopy, PowerlineEnterCopy, TracktorEnterCopy, AirPlaneEnterCopy, HavesterEnterCopy, CowEnterCopy, SheepEnterCopy, CountEnterCopy, ShedEnterCopy;


    /// <summary>
    /// Starting seconds for the countdown, copied into timeLeft in Awake only when CountDOWNtimer
    /// is set.
    /// </summary>
    public float SetTIMEtogo;
    /// <summary>
    /// F333, F444 and F555 gate the EF3, EF4 and EF5 promotions so each fires once and in order.
    /// Only F333 starts true, and each promotion arms the next.
    /// </summary>
    private bool F333 = true;
	public GameObject F2,F3, F4, F5, SmallVortex, F2GM, F3GM, F4GM, F5GM;
	/// <summary>
	/// Prefix shown before the score; e.g. "EF2: " with a score of 37 shows "EF2: 37".
	/// </summary>
	public string TornadowType;
	private bool F444;
	private bool F555;
	
    void Awake()
    {
        Loyaltycount = PlayerPrefs.GetFloat("Loyaltycount");
        // The tallies are static, so they are zeroed here. Awake of scene objects runs before any
        // Start, so this happens before AddPoints instances begin adding.
        Damagescore = 0;
        House = 0;
        Barn = 0;
        Shed = 0;
        fuelstation = 0;
        Windturbine = 0;
        SolarPanel = 0;
        Bus = 0;
        Truck = 0;
        Car = 0;
        StormChasers = 0;
        PowerLine = 0;
        Tracktor = 0;
        AirPlane = 0;
        Harvester = 0;
        Sheep = 0;
        Cows = 0;
        // GameObject.Find returns only active objects, so each named object must be active when
        // Awake runs. Several are deactivated just below.
        GOALholder = GameObject.Find("GOALholder");
   
        Tick1house = GameObject.Find("TickAnimation1");
        Tick2barn = GameObject.Find("TickAnimation2");
        Tick3wind = GameObject.Find("TickAnimation3");
        Tick4solar = GameObject.Find("TickAnimation4");
        Tick7car = GameObject.Find("TickAnimation5");
        Tick9power = GameObject.Find("TickAnimation6");
        Tick15fuelstation = GameObject.Find("TickAnimation7");
        Tick16shed = GameObject.Find("TickAnimation8");
        fuelstationtext = GameObject.Find("FuelText");
        Housetext = GameObject.Find("HouseText");
        Barntext = GameObject.Find("BarnText");
        Windturbinetext = GameObject.Find("Windtext");
        SolarPaneltext = GameObject.Find("solarText");
        PowerLinetext = GameObject.Find("powerText");
        Cartext = GameObject.Find("CarText");
        Shedtext = GameObject.Find("siloText");
        CountDownClocktext = GameObject.Find("CountdownText");

         F2 = GameObject.Find("F2");
        F3 = GameObject.Find("F3");
        F4 = GameObject.Find("F4");
        F5 = GameObject.Find("F5");

     
        // The ticks start hidden; the goal checks show each one once its target is reached.
        Tick1house.SetActive(false);
        Tick2barn.SetActive(false);
        Tick3wind.SetActive(false);
        Tick4solar.SetActive(false);
        Tick7car.SetActive(false);
        Tick9power.SetActive(false);
        Tick15fuelstation.SetActive(false);
        Tick16shed.SetActive(false);

		SmallVortex = GameObject.Find("Small Vortex");
		F4GM = GameObject.Find("ParticalsGroundmarksF4");

		
		// Only the EF2 stage (F2) stays visible. F3, F4, F5, the small vortex and the F4 ground
		// marks are revealed later by the Damagescore thresholds.
		F3.SetActive(false);
        F4.SetActive(false);
        F5.SetActive(false);

		SmallVortex.SetActive(false);
		F4GM.SetActive(false);
	
	    popup = GameObject.Find("DesplayTextBIG");
        popupsmall = GameObject.Find("DesplayTextSMALL");
        timertext = GameObject.Find("Timer");
        Points = GameObject.Find("SCORE");

        TornadowType = "EF2: ";
        // Highest level already unlocked. The goal checks only write a higher value, so replaying
        // an earlier level never lowers it.
        LEVNO = PlayerPrefs.GetInt("Levelunlock");
        anim = Points.GetComponent<Animator>();
        Stuff1 = GameObject.Find("STUFFHOLER1 (1)");
        Stuff2 = GameObject.Find("STUFFHOLER1 (2)");
        Stuff3 = GameObject.Find("STUFFHOLER1 (3)");
        Stuff4 = GameObject.Find("STUFFHOLER1 (4)"); 
        Stuff5 = GameObject.Find("STUFFHOLER1 (5)");
     

        if (CountDOWNtimer == true)
        {
            timeLeft = SetTIMEtogo;
        }

        // Level 10 starts with 160 damage already counted, so its shown score begins counting up
        // from 0 toward 160 immediately.
        if (L10)
        {
            Damagescore += 160;

        }

    }



    static void Start()
    {
        Damagescore = 0;

    }



    /// <summary>
    /// timeLeft is the on-screen clock. LevelScoreCountup is the shown score, which climbs one
    /// point at a time toward Damagescore.
    /// </summary>
    public float timeLeft, LevelScore, LevelScoreCountup;
    /// <summary>
    /// Seconds since the shown score last stepped; it paces the count-up.
    /// </summary>
    float Timer;

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed timestep, so the timers advance at
        // real-time rate.
        Timer += Time.deltaTime;

        // The count-up clock sits outside the TimerFreez check, so it keeps running after a goal
        // is met.
        if (Normaltimer == true)
        {
            timeLeft += Time.deltaTime;
            timertext.GetComponent<Text>().text = string.Format("{0:00}", timeLeft);
        }

        // TimerFreez is set when a goal completes, which stops the countdown and the score
        // count-up.
        if (TimerFreez == false)
        {

            if (CountDOWNtimer == true)
            {
                timeLeft -= Time.deltaTime;

                // Colour warns as time runs out: orange from 30 to 20 s, red from 19 to 1 s. A
                // value like 19.5 falls in neither range and keeps the previous colour.
                if (timeLeft >= 20 && timeLeft <= 30) { timertext.GetComponent<Text>().color = new Color(1f, 150 / 255f, 0f, 202 / 255f); }
                if (timeLeft >= 1 && timeLeft <= 19) { timertext.GetComponent<Text>().color = new Color(1f, 0f, 0f, 202 / 255f); }

                // Running out of time sends the player back to the MenuTA scene.
                if (timeLeft < 0)
                {
                    Application.LoadLevel("MenuTA");
                }
            }

            // Two-digit formatting rounds the value; e.g. 7.6 shows as "08".
            timertext.GetComponent<Text>().text = string.Format("{0:00}", timeLeft);

            // Steps the shown score by at most one point per 0.12 s, so a 50-point damage jump
            // takes about 6 s to appear in full. Timer is reset only when a step happens.
            if (Timer > 0.12f)
            {

                if (LevelScoreCountup < Damagescore)
                {
                    LevelScoreCountup += 1;
                    anim.Play("SCORE");
                    anim.Play("SCORE2");
                    Timer = 0;
                }

            }

        }
        // Rewritten every step even while frozen; e.g. prefix "EF3: " and 250 give "EF3: 250".
        string SCORETWES = (TornadowType + LevelScoreCountup);
        Points.GetComponent<Text>().text = SCORETWES;

        //equals picked up count
        if (CountDOWNtimer == true)
        {
            // In countdown mode, the same clock value plus CountEnterCopy also goes to
            // CountDownClocktext.
            string JOINcount = (string.Format("{0:00}", timeLeft) + CountEnterCopy);
            CountDownClocktext.GetComponent<Text>().text = JOINcount;
        }

        // Each enabled category text shows its tally followed by its suffix string.
        if (fuelstationtextbool == true)
        {
            string JOINfuelstation = (fuelstation + fuelstationEnterCopy);
            fuelstationtext.GetComponent<Text>().text = JOINfuelstation;
        }

        if (Housetextbool == true)
        {
            string JOINHouse = (House + HouseEnterCopy);
            Housetext.GetComponent<Text>().text = JOINHouse;
        }

        if (Barntextbool == true)
        {
            string JOINBarn = (Barn + BarnEnterCopy);
            Barntext.GetComponent<Text>().text = JOINBarn;
        }
        if (Windturbinetextbool == true)
        {
            string JOINWindturbine = (Windturbine + WindTurbineEnterCopy);
            Windturbinetext.GetComponent<Text>().text = JOINWindturbine;
        }

        if (SolarPaneltextbool == true)
        {
            string JOINSolarPanel = (SolarPanel + SolarEnterCopy);
            SolarPaneltext.GetComponent<Text>().text = JOINSolarPanel;
        }

        if (Bustextbool == true)
        {
            string JOINBus = (Bus + BusEnterCopy);
            Bustext.GetComponent<Text>().text = JOINBus;
        }

        if (Trucktextbool == true)
        {
            string JOINTruck = (Truck + TruckEnterCopy);
            Trucktext.GetComponent<Text>().text = JOINTruck;
        }

        if (Cartextbool == true)
        {
            string JOINCar = (Car + CarEnterCopy);
            Cartext.GetComponent<Text>().text = JOINCar;
        }

        if (StormChaserstextbool == true)
        {
            string JOINStormChasers = (StormChasers + StormChaEnterCopy);
            StormChaserstext.GetComponent<Text>().text = JOINStormChasers;
        }

        if (PowerLinetextbool == true)
        {
            string JOINPowerLine = (PowerLine + PowerlineEnterCopy);
            PowerLinetext.GetComponent<Text>().text = JOINPowerLine;
        }

        if (Tracktortextbool == true)
        {
            string JOINTracktor = (Tracktor + TracktorEnterCopy);
            Tracktortext.GetComponent<Text>().text = JOINTracktor;
        }

        if (AirPlanetextbool == true)
        {
            string JOINAirPlane = (AirPlane + AirPlaneEnterCopy);
            AirPlanetext.GetComponent<Text>().text = JOINAirPlane;
        }

        if (Harvestertextbool == true)
        {
            string JOINHarvester = (Harvester + HavesterEnterCopy);
            Harvestertext.GetComponent<Text>().text = JOINHarvester;
        }

        if (Sheeptextbool == true)
        {
            string JOINSheep = (Sheep + SheepEnterCopy);
            Sheeptext.GetComponent<Text>().text = JOINSheep;
        }

        if (Cowstextbool == true)
        {
            string JOINCows = (Cows + CowEnterCopy);
            Cowstext.GetComponent<Text>().text = JOINCows;
        }

        if (Shedtextbool == true)
        {
            string JOINShed = (Shed + ShedEnterCopy);
            Shedtext.GetComponent<Text>().text = JOINShed;
        }


        // END stays true until MissionDone starts, so the goals are rechecked every step until one
        // is met. Ticks appear as soon as each individual target is reached, before the whole goal
        // is complete.
        if (END == true)
        {

            // Level 1 goal: 3 houses and 1 shed. Every level completes only when all of its
            // targets hold in the same step.
            if (L1 == true)
            {
                if (House >= 3) { Tick1house.SetActive(true); }
                if (Shed >= 1) { Tick16shed.SetActive(true); }


                if (House >= 3)
                {
                    if (Shed >= 1)
                    {

                        // Writes 1 only if the stored progress is 0 or lower, so saved progress is
                        // never lowered.
                        if (LEVNO <= 0)
                        {
                            PlayerPrefs.SetInt("Levelunlock", 1);
                        }

                        // Freezing first keeps the countdown from sending the player to MenuTA
                        // during the wait in MissionDone.
                        TimerFreez = true;
                        StartCoroutine(MissionDone());
                    }
                }
            }
            // Level 2 goal: 5 houses and 3 sheds.
            if (L2 == true)
            {
                if (House >= 5) { Tick1house.SetActive(true); }
                if (Shed >= 3) { Tick16shed.SetActive(true); }
                if (House >= 5)

                    if (Shed >= 3)
                    { 

                        if (LEVNO <= 1)
                        {
                            PlayerPrefs.SetInt("Levelunlock", 2);
                        }

                        TimerFreez = true;
                        StartCoroutine(MissionDone());
                    }

            }
            // Level 3 goal: 6 houses and 4 cars.
            if (L3 == true)
            {
                if (House >= 6) { Tick1house.SetActive(true); }
                if (Car >= 4) { Tick7car.SetActive(true); }

                if (House >= 6)
                    if (Car >= 4)
                    {
                        if (LEVNO <= 2)
                        {
                            PlayerPrefs.SetInt("Levelunlock", 3);
                        }

                        TimerFreez = true;
                        StartCoroutine(MissionDone());

                    }
            }
            // Level 4 goal: 6 houses, 6 cars and 6 wind turbines.
            if (L4 == true)
            {
                if (House >= 6) { Tick1house.SetActive(true); }
                if (Car >= 6) { Tick7car.SetActive(true); }
                if (Windturbine >= 6) { Tick3wind.SetActive(true); }
                if (House >= 6)
                    if (Car >= 6)
                        if (Windturbine >= 6)
                        {
                            if (LEVNO <= 3)
                            {
                                PlayerPrefs.SetInt("Levelunlock", 4);
                            }

                            TimerFreez = true;
                            StartCoroutine(MissionDone());
                        }
            }
            // Level 5 goal: 6 houses, 6 sheds and 20 solar panels.
            if (L5 == true)
            {
                if (House >= 6) { Tick1house.SetActive(true); }
                if (Shed >= 6) { Tick16shed.SetActive(true); }
                if (SolarPanel >= 20) { Tick4solar.SetActive(true); }
                if (House >= 6)
                    if (Shed >= 6)
                        if (SolarPanel >= 20)
                        {
                            if (LEVNO <= 4)
                            {
                                PlayerPrefs.SetInt("Levelunlock", 5);
                            }

                            TimerFreez = true;
                            StartCoroutine(MissionDone());
                        }
            }
            // Level 6 goal: 6 power lines, 3 cars, 20 solar panels and 6 wind turbines.
            if (L6 == true)
            {
                if (Windturbine >= 6) { Tick3wind.SetActive(true); }
                if (PowerLine >= 6) { Tick9power.SetActive(true); }
                if (Car >= 3) { Tick7car.SetActive(true); }
                if (SolarPanel >= 20) { Tick4solar.SetActive(true); }
                if (PowerLine >= 6)
                    if (Car >= 3)
                        if (SolarPanel >= 20)
                            if (Windturbine >= 6)
                            {
                                if (LEVNO <= 5)
                                {
                                    PlayerPrefs.SetInt("Levelunlock", 6);
                                }

                                TimerFreez = true;
                                StartCoroutine(MissionDone());
                            }
            }
            // Level 7 goal: 8 power lines, 3 barns and 8 wind turbines.
            if (L7 == true)
            {
                if (Windturbine >= 8) { Tick3wind.SetActive(true); }
                if (PowerLine >= 8) { Tick9power.SetActive(true); }
                if (Barn >= 3) { Tick2barn.SetActive(true); }
                if (PowerLine >= 8)
                    if (Barn >= 3)
                        if (Windturbine >= 8)
                        {
                            if (LEVNO <= 6)
                            {
                                PlayerPrefs.SetInt("Levelunlock", 7);
                            }

                            TimerFreez = true;
                            StartCoroutine(MissionDone());
                        }
            }
            // Level 8 goal: 3 power lines and 8 wind turbines.
            if (L8 == true)
            {
                if (Windturbine >= 8) { Tick3wind.SetActive(true); }
                if (PowerLine >= 3) { Tick9power.SetActive(true); }
                if (PowerLine >= 3)
                    if (Windturbine >= 8)
                    {
                        if (LEVNO <= 7)
                        {
                            PlayerPrefs.SetInt("Levelunlock", 8);
                        }

                        TimerFreez = true;
                        StartCoroutine(MissionDone());
                    }
            }
            // Level 9 goal: 6 houses, 6 power lines, 6 wind turbines, 20 solar panels and 6 sheds.
            if (L9 == true)
            {
                if (Shed >= 6) { Tick16shed.SetActive(true); }
                if (SolarPanel >= 20) { Tick4solar.SetActive(true); }
                if (Windturbine >= 6) { Tick3wind.SetActive(true); }
                if (PowerLine >= 6) { Tick9power.SetActive(true); }
                if (House >= 6) { Tick1house.SetActive(true); }
                if (House >= 6)
                    if (PowerLine >= 6)
                        if (Windturbine >= 6)
                            if (SolarPanel >= 20)
                                if (Shed >= 6)
                                {
                                    if (LEVNO <= 8)
                                    {
                                        PlayerPrefs.SetInt("Levelunlock", 9);
                                    }

                                    TimerFreez = true;
                                    StartCoroutine(MissionDone());
                                }
            }
            // Level 10 goal: 10 power lines and 10 solar panels; the 160 bonus from Awake counts
            // only toward damage, not these tallies.
            if (L10 == true)
            {
                if (PowerLine >= 10) { Tick9power.SetActive(true); }
                if (SolarPanel >= 10) { Tick4solar.SetActive(true); }

                if (PowerLine >= 10)
                    if (SolarPanel >= 10)
                    {
                        if (LEVNO <= 9)
                        {
                            PlayerPrefs.SetInt("Levelunlock", 10);
                        }

                        TimerFreez = true;
                        StartCoroutine(MissionDone());
                    }
            }
            // Level 11 goal: 12 houses, 16 barns, 8 wind turbines, 8 sheds and 3 fuel stations.
            if (L11 == true)
            {
                if (Shed >= 8) { Tick16shed.SetActive(true); }
                if (fuelstation >= 3) { Tick15fuelstation.SetActive(true); }
                if (Windturbine >= 8) { Tick3wind.SetActive(true); }
                if (Barn >= 16) { Tick2barn.SetActive(true); }
                if (House >= 12) { Tick1house.SetActive(true); }
                if (House >= 12)
                    if (Barn >= 16)
                        if (Windturbine >= 8)
                            if (Shed >= 8)
                                if (fuelstation >= 3)
                                {
                                    if (LEVNO <= 10)
                                    {
                                        PlayerPrefs.SetInt("Levelunlock", 11);
                                    }

                                    TimerFreez = true;
                                    StartCoroutine(MissionDone());
                                }
            }
            // Level 12 has no completion check here. It only hides the goal panel, every step
            // while END is true.
            if (L12 == true)
            {
                GOALholder.SetActive(false);
            }

        }

        

        // Leaves for the Menu scene once timeLeft passes 900 seconds, in either timer mode.
        if (timeLeft > 900)
        {
            Application.LoadLevel("Menu");
        }


        // Above 240 damage, the prefix becomes EF3, the big popup announces it, F2 starts rotating
        // and F3 appears. F444 is then armed for the next stage.
        if (F333 == true)
        {
            if (Damagescore > 240)
            {

                TornadowType = "EF3: ";

                popup.GetComponent<TextPopUpBig>().EF3();

                F2.GetComponent<Fanrotate>().enabled = true;
                F3.SetActive(true);

                F333 = false;
                F444 = true;
            }
        }


		// The small vortex appears once above 400 damage, separately from the EF chain.
		if (SV == true)
        {
            if (Damagescore > 400)
            {

                SmallVortex.SetActive(true);

                SV = false;
                

			
            }
        }

        // F444 is armed in the same step as EF3, so a single jump from 200 to 1100 damage runs
        // EF3, EF4 and EF5 all at once.
        if (F444 == true)
        {
            if (Damagescore > 600)
            {

				TornadowType = "EF4: ";

                popup.GetComponent<TextPopUpBig>().EF4();

                F3.GetComponent<Fanrotate>().enabled = true;
                F4.SetActive(true);


                F444 = false;
                F555 = true;
			
            }
        }

        // EF5 also reveals the F4 ground-marks object found in Awake.
        if (F555 == true)
        {
            if (Damagescore > 1000)
            {
				TornadowType = "EF5: ";

                popup.GetComponent<TextPopUpBig>().EF5();

                F4.GetComponent<Fanrotate>().enabled = true;
                F5.SetActive(true);
                F4GM.SetActive(true);

			
                F555 = false;

            }
        }

    }







    /// <summary>
    /// A trigger tagged timer stores the current timeLeft under Fastesttime, replacing any earlier
    /// value, and then loads ScoreScreen.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "timer")
        {
            PlayerPrefs.SetFloat("Fastesttime", timeLeft);
            fastesttime = PlayerPrefs.GetFloat("Fastesttime");
            Application.LoadLevel("ScoreScreen");
        }
    }
    /// <summary>
    /// Becomes false when MissionDone starts, ending the goal checks so a finished level cannot
    /// start the coroutine again.
    /// </summary>
    bool END = true;

    /// <summary>
    /// Loaded from PlayerPrefs in Awake.
    /// </summary>
    public float Loyaltycount;

    /// <summary>
    /// popup and popupsmall carry the TextPopUpBig and TextPopUpSmall components used for stage and
    /// mission announcements.
    /// </summary>
    public GameObject popup, popupsmall, Stuff1, Stuff2, Stuff3, Stuff4, Stuff5;
    bool TimerFreez;
    int LEVNO;
    /// <summary>
    /// Arms the one-time small vortex reveal.
    /// </summary>
    bool SV = true;
    /// <summary>
    /// A coroutine runs up to its first yield as soon as it is started, so END is already false
    /// when FixedUpdate continues. It then announces the mission and loads MenuTA after 8 s.
    /// </summary>
    IEnumerator MissionDone()
    {
        END = false;
        popupsmall.GetComponent<TextPopUpSmall>().MISSIONcomplete();

        Debug.Log("Mission DONE");
        yield return new WaitForSeconds(8f);

        Application.LoadLevel("MenuTA");
        Debug.Log("GO TO MENU");
    }


}
