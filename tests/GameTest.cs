/*
 * Base for every test: each test builds a fresh engine and Main object and captures console
 * output, and Dispose restores the statics that tests change.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Boots the program as the example does, on a fresh scene, and reads what a user would see.
public abstract class GameTest : IDisposable {
    protected Engine _oEngine;
    protected StringWriter _oOut;

    protected GameTest() {
        boot();
    }

    protected void boot() {
        CMain.s_szLang = "en";
        // Sounds, ads and services report through the console, so each boot starts a new capture.
        Console.SetOut(_oOut = new StringWriter());
        _oEngine = new Engine();
        new GameObject("Main").AddComponent<CMain>();
        // One 1/30-second step lets the new Main build the main menu before a test looks at it.
        _oEngine.Step(1 / 30f);
    }

    public void Dispose() {
        // Audio, the paid flag, the store-offline variable and the screen size outlive the engine,
        // so they are reset here.
        CMain.s_bAudioActive = true;
        UnityPurchasing.Paid = false;
        Environment.SetEnvironmentVariable("STORE_OFFLINE", null);
        Screen.width = 640;
        Screen.height = 960;
    }

    protected void click(string szPath) {
        _oEngine.Click(GameObject.Find(szPath));
        _oEngine.Step(1 / 30f);
    }

    protected static T get<T>(string szPath) {
        return GameObject.Find(szPath).GetComponent<T>();
    }

    protected static string text(string szPath) {
        return get<Text>(szPath + "/Text").text;
    }

    protected static float alpha(string szPath) {
        return get<SpriteRenderer>(szPath).color.a;
    }
}
