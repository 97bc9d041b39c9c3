// The start: does the engine's part on a console. It lays out each scene's objects as the editor
// would have, and plays typed commands (scene, wait, touch, click) as frames, pick-ups and taps.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {

    // The scenes in build order, which gives Application.loadedLevel.
    public static readonly string[] scenes = { "MainMenu", "levelmap", "level1", "level2", "level3", "level4", "level5", "level6", "bonus" };

    static Program() {
        // Runs before Main, so the engine has the scene list and the builder before the first
        // scene loads.
        Engine.scenes = scenes;
        Engine.builder = Build;
    }

    public static void Main() {
        Play("scene MainMenu");
        // Reads commands until input ends or a script quits the app.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Play(line);
    }

    public static void Build(string scene) {
        new GameObject("banner").AddComponent<AdmobBanner>();
        new GameObject("menu").AddComponent<buttonGoMenu>();
        new GameObject("exit").AddComponent<buttonExitGame>();
        int index = Array.IndexOf(scenes, scene);
        // An unknown name gives -1, so it gets only the three buttons, like the menu and the level
        // map.
        if (index < 2) return;
        GameObject player = new GameObject("player");
        player.AddComponent<CoinController>();
        // Levels 1 to 3 (indices 2 to 4) get FuelBar, and later scenes get FuelBar2.
        Component fuel = index < 5 ? player.AddComponent<FuelBar>() : player.AddComponent<FuelBar2>();
        GameObject fuelBar = new GameObject("fuelBar");
        fuelBar.AddComponent<EnergyBar>().valueCurrent = 100;
        GameObject endMenu = new GameObject("endMenu");
        GameObject nextBtn = new GameObject("next");
        nextBtn.AddComponent<buttonNext2>();
        GameObject retryBtn = new GameObject("retry");
        var parts = new Dictionary<string, object> {
            { "fuelBar", fuelBar }, { "endMenu", endMenu }, { "nextBtn", nextBtn }, { "retryBtn", retryBtn },
            { "resultText", new GameObject("resultText").AddComponent<UILabel>() },
            { "powerUp", player.AddComponent<AudioSource>() },
            { "winSound", player.AddComponent<AudioSource>() },
            { "loseSound", player.AddComponent<AudioSource>() },
        };
        // Sets the fuel script's public fields by name, as the editor would, so each key must
        // match a field on both FuelBar and FuelBar2.
        foreach (var part in parts) fuel.GetType().GetField(part.Key).SetValue(fuel, part.Value);
        // These stay hidden until the fuel script shows them. While hidden they get no Start or
        // Update and ignore clicks, and hiding the next button sends OnDisable to its script.
        endMenu.SetActive(false);
        nextBtn.SetActive(false);
        retryBtn.SetActive(false);
    }

    public static GameObject Find(string name) {
        // Returns the first object with that name in the current scene, or null.
        return Engine.objects.Find(o => o.name == name);
    }

    // Runs one command, at least one frame of 0.1 s, and prints the status.
    public static void Play(string command) {
        // The trailing space gives one-word commands an empty second word.
        string[] words = (command + " ").Split(' ');
        int frames = 1;
        GameObject player = Find("player");
        if (words[0] == "scene") Engine.Load(words[1]);
        GameObject banner = Find("banner");
        // For example, "wait 1.5" gives 15 frames and "wait 0" gives 1, while "wait 0.25" rounds
        // 2.5 to even and gives 2.
        if (words[0] == "wait") frames = Math.Max(1, (int)Math.Round(double.Parse(words[1]) * 10));
        if (words[0] == "touch" && player != null) {
            GameObject item = new GameObject("item");
            item.tag = words[1];
            // The tag tells the player's scripts what was touched.
            player.SendMessage("OnTriggerEnter", item.AddComponent<Collider>());
        }
        if (words[0] == "click" && Find(words[1]) != null) Find(words[1]).SendMessage("OnClick");
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(0.1);
        // A scene that a button loaded at the end of the last frame starts in one more.
        if (Find("banner") != banner) Engine.Frame(0.1);
        Status();
    }

    static void Status() {
        string status = Application.loadedLevelName + " time " + Time.time.ToString("0.0");
        if (Find("player") != null) {
            status += " fuel " + Find("fuelBar").GetComponent<EnergyBar>().valueCurrent + " coins " + CoinController.coinCount + " keys " + CoinController.keyCount;
            // The end menu exists only in levels, which the player check above already ensures.
            if (Find("endMenu").activeSelf)
                status += " | " + Find("resultText").GetComponent<UILabel>().text.Replace("\n", "") + (Find("next").activeSelf ? " [next]" : "") + (Find("retry").activeSelf ? " [retry]" : "");
        }
        Console.WriteLine(status);
    }
}
