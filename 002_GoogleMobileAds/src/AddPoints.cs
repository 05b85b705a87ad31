/*
 * Scores one destroyed or spawned object once, in its Start. It adds PointVALUE to the shared
 * Countdown.Damagescore. For each category flag ticked on this instance, it also adds Singalpoint
 * to the matching static counter on Countdown. Countdown.FixedUpdate then reads those counters to
 * show counts and check level goals.
 */
using UnityEngine;

public class AddPoints : MonoBehaviour {
    public bool House, Barn, Shed, Windturbine, fuelstation, SolarPanel, Bus, Truck , Car, StormChasers, PowerLine, Tracktor, AirPlane, Harvester, Sheep, Cows;

	public float PointVALUE;
	public float Singalpoint = 1;
	void Start () {
	Countdown.Damagescore += PointVALUE;

    	// The flags are checked independently, so an object with two flags ticked raises both
    	// counters by Singalpoint. With no flags ticked, it adds damage only.
    	if (House == true)
		{
			Countdown.House += Singalpoint;
		}

		if (fuelstation == true)
		{
			Countdown.fuelstation += Singalpoint;
		}
		if (Barn == true)
		{
			Countdown.Barn += Singalpoint;
		}
	if (Shed == true)
		{
			Countdown.Shed += Singalpoint;
		}

        if (Car == true)
		{
			Countdown.Car += Singalpoint;
		}
		if (Bus == true)
		{
			Countdown.Bus += Singalpoint;
		}
		if (Cows == true)
		{
			Countdown.Cows += Singalpoint;
		}
		if (Sheep == true)
		{
			Countdown.Sheep += Singalpoint;
		}
		if (Truck == true)
		{
			Countdown.Truck += Singalpoint;
		}
		if (Windturbine == true)
		{
			Countdown.Windturbine += Singalpoint;
		}
		if (SolarPanel == true)
		{
			Countdown.SolarPanel += Singalpoint;
		}
		if (StormChasers == true)
		{
			Countdown.StormChasers += Singalpoint;
		}
		if (PowerLine == true)
		{
			Countdown.PowerLine += Singalpoint;
		}

		if (AirPlane == true)
		{
			Countdown.AirPlane += Singalpoint;
		}
		if (Tracktor == true)
		{
			Countdown.Tracktor += Singalpoint;
		}
		if (Harvester == true)
		{
			Countdown.Harvester += Singalpoint;
		}
	}

	void Update () {
	
	}

	
}
