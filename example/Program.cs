using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Plays level 1 on the engine stand-in: holds the FORWARD zone, so the storm drives into the
// houses and the shed, and prints the HUD whenever it changes until the level loads the menu.
Dictionary<string, GameObject> hud = Level.Build();
Input.SetMouseButton(0, true);
string Label(string name) => hud[name].GetComponent<Text>().text;
string shown = "";
for (int step = 0; PlayerLoop.level == null && step < 6000; step++)
{
    PlayerLoop.Step();
    string line = $"timer {Label("Timer")} | {Label("SCORE")} | {Label("HouseText")} | {Label("siloText")}";
    if (line != shown)
        Console.WriteLine($"{shown = line} | storm at z {hud["Tornado"].transform.position.z:0.0}");
}
Console.WriteLine($"Popup: {Label("DesplayTextSMALL")}");
Console.WriteLine($"Levelunlock: {PlayerPrefs.GetInt("Levelunlock")}");
Console.WriteLine($"Level loaded: {PlayerLoop.level}");
