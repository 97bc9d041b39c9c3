// One test a job, played through the start's commands and the engine stand-in's frames. The
// scripts keep static state, so the tests share one class and run one at a time.
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays scenes through text commands, then checks the fuel bar, end menu, console
/// output, saved prefs and the quit flag.
/// </summary>
public class GameTests {

    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a fresh instance per test, so this resets shared statics an earlier test may
    /// have changed: quitting stops Frame, a win pauses, and ad fill may be on.
    /// </summary>
    public GameTests() {
        Console.SetOut(output);
        Engine.quit = false;
        Time.timeScale = 1;
        InterstitialAd.fill = false;
    }

    static void Play(params string[] commands) {
        foreach (string command in commands) Program.Play(command);
    }

    static EnergyBar Fuel() { return Program.Find("fuelBar").GetComponent<EnergyBar>(); }

    static bool Shows(string name) { return Program.Find(name).activeSelf; }

    static string Result() { return Program.Find("resultText").GetComponent<UILabel>().text; }

    /// <summary>
    /// Returns everything printed since the last call and empties the buffer, so each check sees
    /// only the output of the commands just played.
    /// </summary>
    string Said() {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    [Fact]
    public void FuelDrainsRefillsAndRunsOut() {
        // Fuel still reads 100 at 1.8 s and first drops, to 99, by 1.9 s; a refill then caps at
        // 100, and from 50 it adds 10 to reach 60.
        Play("scene level1", "wait 1.8");
        Assert.Equal(100, Fuel().valueCurrent);
        Play("wait 0.1");
        Assert.Equal(99, Fuel().valueCurrent);
        Play("wait 2", "touch fuel");
        Assert.Equal(100, Fuel().valueCurrent);
        Fuel().valueCurrent = 50;
        Play("touch fuel");
        Assert.Equal(60, Fuel().valueCurrent);

        // Emptying the bar brings the loss within one 0.1 s step; after isPlaying is cleared, four
        // more seconds must not start the lose sound again.
        Fuel().valueCurrent = 0;
        Play("wait 0.1");
        AudioSource loseSound = Program.Find("player").GetComponent<FuelBar>().loseSound;
        Assert.True(loseSound.isPlaying);
        loseSound.isPlaying = false;
        Play("wait 4");
        Assert.False(loseSound.isPlaying);
        Assert.Equal(0, Fuel().valueCurrent);
        Assert.StartsWith("You lose", Result());
        Assert.True(Shows("retry"));
        Assert.False(Shows("next"));
    }

    [Fact]
    public void CoinGoalWinsAndSaves() {
        // Deleting the prefs file lets the last check read only what this run writes.
        File.Delete("PlayerPrefs.txt");
        Play("scene level1", "touch coin", "touch coin", "touch coin", "touch coin");
        Assert.False(Shows("endMenu"));
        // The fifth coin meets minCoins; fuel still at 100 four seconds later shows the win
        // stopped the drain.
        Play("touch coin", "wait 4");
        Assert.Equal(100, Fuel().valueCurrent);
        Assert.StartsWith("You Win", Result());
        Assert.True(Shows("next"));
        Assert.False(Shows("retry"));
        Assert.Contains("Level2Completed=1", File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void KeyLevelNeedsCoinsAndKeys() {
        // Level4 has drained 2 by 1.9 s where level1 drains 1; five coins and two keys fall short
        // of the three keys it also needs.
        Play("scene level4", "wait 1.9");
        Assert.Equal(98, Fuel().valueCurrent);
        Play("wait 1", "touch coin", "touch coin", "touch coin", "touch coin", "touch coin", "touch key", "touch key");
        Assert.Equal(96, Fuel().valueCurrent);
        Assert.False(Shows("endMenu"));
        Play("touch key");
        Assert.StartsWith("You Win", Result());

        Play("scene bonus", "wait 5");
        Assert.Equal(100, Fuel().valueCurrent);
    }

    static void ClickNext(string scene) {
        Play("scene " + scene);
        Program.Find("next").SetActive(true);
        Play("click next", "wait 0.2");
    }

    [Fact]
    public void NextMovesOnInOrder() {
        Play("scene level1", "touch coin", "touch coin", "touch coin", "touch coin", "touch coin", "click next", "wait 0.2");
        // With no ad fill the failure is logged and the game still moves from level1 to level2.
        Assert.Contains("Interstitial Failed to load: No fill", Said());
        Assert.Equal("level2", Application.loadedLevelName);
        Play("wait 2");
        Assert.Equal(99, Fuel().valueCurrent);
        ClickNext("level6");
        Assert.Equal("levelmap", Application.loadedLevelName);
        ClickNext("bonus");
        Assert.Equal("bonus", Application.loadedLevelName);
        // A second tap before the ad is done still moves on one level only.
        Play("scene level1");
        Program.Find("next").SetActive(true);
        Play("click next", "click next", "wait 0.2");
        Assert.Equal("level2", Application.loadedLevelName);

        InterstitialAd.fill = true;
        ClickNext("level3");
        Assert.Contains("Interstitial shown", Said());
        Assert.Equal("level4", Application.loadedLevelName);
    }

    [Fact]
    public void MenuLoadsTheLevelMap() {
        Play("scene level2", "click menu", "wait 0.2");
        Assert.Equal("levelmap", Application.loadedLevelName);
        InterstitialAd.fill = true;
        // A second tap before the ad is done brings no second ad.
        Play("scene level2", "click menu", "click menu", "wait 0.2");
        // Splitting on the phrase gives two parts only when it occurs exactly once.
        Assert.Equal(2, Said().Split("Interstitial shown").Length);
        Assert.Equal("levelmap", Application.loadedLevelName);
    }

    [Fact]
    public void ExitShowsTheAdThenQuits() {
        InterstitialAd.fill = true;
        // A won level pauses the game, and the level map that the menu button leads to stays paused.
        Play("scene level1", "touch coin", "touch coin", "touch coin", "touch coin", "touch coin", "click menu", "wait 0.2");
        Assert.Equal("levelmap", Application.loadedLevelName);
        Said();
        // The quit lands between 0.3 and 0.4 s after the tap, with the game still paused.
        Play("click exit", "wait 0.3");
        Assert.False(Engine.quit);
        Play("wait 0.1");
        Assert.True(Engine.quit);
        string said = Said();
        Assert.Contains("Interstitial shown", said);
        Assert.Contains("Application ending after", said);
    }

    [Fact]
    public void BannerShowsOnMenusOnly() {
        Play("scene MainMenu");
        Assert.Contains("Banner shown", Said());
        Play("scene levelmap");
        Assert.Contains("Banner shown", Said());
        Play("scene level1");
        Assert.DoesNotContain("Banner shown", Said());
        Play("scene MainMenu");
        Said();
        // Deactivating the banner object sends OnDisable to its scripts, which is expected to hide
        // the banner.
        Program.Find("banner").SetActive(false);
        Assert.Contains("Banner hidden", Said());
    }
}
