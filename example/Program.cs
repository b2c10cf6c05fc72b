// The host: plays the engine's part. It starts the object Main with CMain, then reads commands:
// "click PATH", "wait SECONDS" and "show", and runs one frame after each.
using System;
using System.Globalization;
using UnityEngine;

Engine oEngine = new Engine();
new GameObject("Main").AddComponent<CMain>();
oEngine.Step(1 / 30f);
oEngine.Show();

string szLine;
while ((szLine = Console.ReadLine()) != null) {
    string[] aWords = szLine.Trim().Split(' ', 2);
    if (aWords[0] == "click" && aWords.Length > 1) {
        GameObject oTarget = GameObject.Find(aWords[1]);
        if (oTarget == null) {
            Console.WriteLine("no object " + aWords[1]);
        } else {
            oEngine.Click(oTarget);
        }
    } else if (aWords[0] == "wait" && aWords.Length > 1) {
        oEngine.Wait(float.Parse(aWords[1], CultureInfo.InvariantCulture));
    } else if (aWords[0] == "show") {
        oEngine.Show();
    }
    oEngine.Step(1 / 30f);
}
