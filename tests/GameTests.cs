// One short test a job of shared/jobs.md, then the rules those jobs rest on, each played through
// the scenes and commands of example/. They share the engine stand-in's static state, so they stay
// in one class and run one at a time, each from a fresh start with prefs of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit makes a new instance of this class for each test, so every test gets its own output
/// writer.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Start sends the console here, so everything Engine.Show, the ad classes and the sound
	/// classes print builds up in this writer until Play clears it.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	// Launches the game as the start does, with those saved prefs (key=value lines)
	private void Start(params string[] prefs)
	{
		// A new empty temporary file for each launch keeps one test's saved prefs from reaching
		// another; with no arguments every key is missing and reads 0 or "".
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		// PlayerPrefs looks up this variable on each load and save, so Boot's PlayerPrefs.Load
		// inside Engine.Start reads exactly these lines.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		// The console is redirected before the launch so that lines printed by the boot scene,
		// such as the banner, are caught too.
		Console.SetOut(output);
		Engine.Start();
	}

	// Types those commands and returns what they printed
	private string Play(params string[] commands)
	{
		// Clearing the writer drops what the launch and earlier commands printed, so the returned
		// text comes only from these commands.
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
		{
			Engine.Command(command);
		}
		// Show prints only the lines that changed, so an empty result means the commands changed
		// nothing a player sees and played no sound or ad.
		return output.ToString();
	}

	// The loaded scene's component of that type on the object of that name, shown or not
	private static T Get<T>(string name) where T : Component
	{
		// Passing true finds hidden objects too; First throws when no object of that name carries
		// a T, and the test then fails with that exception.
		return Object.FindObjectsOfType<T>(true).First(c => c.name == name);
	}

	private static bool Shown(string name)
	{
		// Every GameObject gets a Transform when it is made, so any object can be looked up; this
		// reads the object's own active flag, not whether its canvas is enabled.
		return Get<Transform>(name).gameObject.activeSelf;
	}

	[Fact]
	public void Boot_KeepsSoundtrackAndAds_ThenShowsTheMenuFromEmptyPrefs()
	{
		Start();
		Assert.Contains("ad: banner shown", output.ToString());
		// Boot's EndOfFrame keeps loading while a level is requested, so a level requested by a
		// script started in Boot loads within the same Engine.Start call.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("AdMob"));
		Assert.NotNull(GameObject.Find("SoundTrack"));
		// Find sees only active objects that are still in the list, so null means no active Awake
		// object survived into MainMenu.
		Assert.Null(GameObject.Find("Awake"));
		// No level played yet: Hotel background, later cards locked, no times
		Assert.True(Shown("Hotel") && !Shown("Egypt") && !Shown("Castle"));
		Assert.False(Get<Button>("Level2Card").interactable);
		Assert.True(Get<Image>("Level2Closed").enabled);
		// With no Level1BestTime key, GetInt reads 0, which is expected to show as 00:00.
		Assert.Equal("00:00", Get<Text>("Level1TimeText").text);
	}

	[Fact]
	public void MainMenu_PanelsOpenAndEscapeOrBackReturnsToBaseButtons()
	{
		Start();
		// The first active script whose type is named MainMenu has its public parameterless method
		// invoked, and then a zero-second frame runs.
		Play("press MainMenu.PlayButtonPress");
		Assert.True(Get<Canvas>("LevelSelectMenu").enabled);
		Assert.False(Get<Canvas>("MainMenuButtons").enabled);
		// The key stays down for that one frame only, because Frame sets it back to None after
		// Update.
		Play("key Escape");
		Assert.False(Get<Canvas>("LevelSelectMenu").enabled);
		Assert.True(Get<Canvas>("MainMenuButtons").enabled);
		Play("press MainMenu.HelpButtonPress");
		Assert.True(Get<Canvas>("HelpScreen").enabled);
		Assert.False(Get<Canvas>("Header").enabled || Get<Canvas>("SoundButton").enabled);
		Play("press MainMenu.InMainMenuPress");
		Assert.False(Get<Canvas>("HelpScreen").enabled);
		Assert.True(Get<Canvas>("Header").enabled && Get<Canvas>("SoundButton").enabled && Get<Canvas>("MainMenuButtons").enabled);
	}

	[Fact]
	public void QuitDialog_ShowsInterstitial_NoClosesIt_YesQuits()
	{
		Start();
		Assert.Contains("ad: interstitial shown", Play("press MainMenu.QuitButtonPress"));
		Assert.True(Get<Canvas>("QuitMenu").enabled);
		Play("press MainMenu.QuitNoButtonPress");
		Assert.False(Get<Canvas>("QuitMenu").enabled);
		Assert.True(Get<Canvas>("MainMenuButtons").enabled);
		Assert.False(Engine.quit);
		// Application.Quit raises quitting, which Engine's static constructor hooks to set quit,
		// so the process keeps running and the flag can be checked.
		Play("press MainMenu.QuitYesButtonPress");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MainMenu_ShowsSavedProgress()
	{
		// Each line is split at its first '=', so Level1BestTime reads as 75 seconds, and 75 =
		// 1*60 + 15 is expected to show as "01:15".
		Start("LastLoadedLevel=Level2", "Level1Completed=1", "Level1BestTime=75", "Level1MapsCollected=2");
		Assert.True(Shown("Egypt") && !Shown("Hotel"));
		Assert.True(Get<Button>("Level2Card").interactable);
		Assert.False(Get<Image>("Level2Closed").enabled);
		Assert.False(Get<Button>("Level3Card").interactable);
		Assert.Equal("01:15", Get<Text>("Level1TimeText").text);
		Assert.Equal("00:00", Get<Text>("Level2TimeText").text);
		// Two maps were saved for Level1, so the first two slots are expected at alpha 3 and the
		// other two at 1.
		Assert.Equal(new[] { 3f, 3f, 1f, 1f }, new[] { "Level1Map1", "Level1Map2", "Level1Map3", "Level1Map4" }.Select(n => Get<Image>(n).canvasRenderer.GetAlpha()));
	}

	[Fact]
	public void MainMenu_LaterLevelsFormatAndCapTheirTimes()
	{
		// 3725 seconds is 62:05, past the largest time the text is expected to show, so "59:59" is
		// expected in its place.
		Start("LastLoadedLevel=Level3", "Level1Completed=1", "Level1BestTime=65", "Level2Completed=1", "Level2BestTime=3725", "Level3Completed=1", "Level3BestTime=9", "Level3MapsCollected=4");
		Assert.True(Shown("Castle") && !Shown("Hotel") && !Shown("Egypt"));
		Assert.True(Get<Button>("Level3Card").interactable);
		Assert.False(Get<Image>("Level3Closed").enabled);
		Assert.Equal(new[] { "01:05", "59:59", "00:09" }, new[] { "Level1TimeText", "Level2TimeText", "Level3TimeText" }.Select(n => Get<Text>(n).text));
		Assert.Equal(3f, Get<Image>("Level3Map4").canvasRenderer.GetAlpha());
	}

	[Fact]
	public void LevelCard_LoadsThatLevel()
	{
		Start();
		Play("press MainMenu.Level2CardPress");
		Assert.Equal("Level2", Application.loadedLevelName);
		// MainMenu was not kept, so the level load removes it and Find returns null.
		Assert.Null(GameObject.Find("MainMenu"));
	}

	[Fact]
	public void Sound_OnByDefault_SavedSettingAppliedAtNextStart()
	{
		Start();
		Assert.False(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Play("press Sound.SoundOff");
		Assert.True(AudioListener.pause);
		Assert.True(Shown("SoundOffButton") && !Shown("SoundOnButton"));
		// The next start reads the same prefs file
		Engine.Start();
		Assert.True(AudioListener.pause);
		Play("press Sound.SoundON");
		Assert.False(AudioListener.pause);
		Assert.True(Shown("SoundOnButton") && !Shown("SoundOffButton"));
	}

	[Fact]
	public void LevelStart_SavesLevelAndHidesBannerPauseMenuAndMaps()
	{
		Start();
		string seen = Play("press MainMenu.Level1CardPress");
		Assert.Contains("sound TeleportSound", seen);
		Assert.Contains("ad: banner hidden", seen);
		Assert.Equal("Level1", PlayerPrefs.GetString("LastLoadedLevel"));
		Assert.False(Get<Canvas>("Menu").enabled || Get<Canvas>("MapMenu").enabled);
		// Only the canvas is disabled; the MapMenu object itself stays active.
		Assert.True(Shown("MapMenu"));
		// Saved straight away, so the next start reads it back
		Engine.Start();
		Assert.Equal("Level1", PlayerPrefs.GetString("LastLoadedLevel"));
	}

	[Fact]
	public void PauseMenu_EscapePausesOnlyWhenNoMenuIsUp_ContinueResumes_QuitLeaves()
	{
		Start();
		Play("press MainMenu.Level1CardPress");
		Assert.Contains("ad: banner shown", Play("key Escape"));
		Assert.True(Get<Canvas>("Menu").enabled && Get<Canvas>("SoundButton").enabled);
		Assert.False(Get<Canvas>("Controls").enabled || Shown("MapMenu"));
		// A time scale of 0 makes Time.deltaTime 0 even when a wait supplies seconds.
		Assert.Equal(0, Time.timeScale);
		// A second Escape while the menu is up is expected to change nothing, so no line is
		// printed.
		Assert.Equal("", Play("key Escape"));
		Assert.Contains("ad: banner hidden", Play("press Player.ContinueButtonPress"));
		Assert.False(Get<Canvas>("Menu").enabled || Get<Canvas>("SoundButton").enabled);
		Assert.True(Get<Canvas>("Controls").enabled && Shown("MapMenu"));
		Assert.Equal(1, Time.timeScale);
		// At the level's end Escape does nothing either
		Play("enter EndLevelTrigger");
		Play("key Escape");
		Assert.False(Get<Canvas>("Menu").enabled);
		Play("press Player.QuitButtonPress");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MapButton_TogglesTheMapsCanvas()
	{
		Start();
		Play("press MainMenu.Level1CardPress", "press Player.MapButtonPress");
		Assert.True(Get<Canvas>("MapMenu").enabled);
		Play("press Player.MapButtonPress");
		Assert.False(Get<Canvas>("MapMenu").enabled);
	}

	[Fact]
	public void Key_PickedUp()
	{
		Start();
		Play("press MainMenu.Level1CardPress");
		Assert.Contains("sound KeyPickUpSound", Play("enter Key"));
		Assert.False(Shown("Key"));
		Assert.True(Get<Canvas>("KeyIcon").enabled);
		Assert.True(Get<Player>("FPSController").KeyPickedUp);
	}

	[Fact]
	public void ExitDoor_LockedWithoutKey_OpensOnceWithIt()
	{
		Start();
		Play("press MainMenu.Level1CardPress");
		string locked = Play("enter ExitDoor");
		Assert.Contains("sound DoorClosed", locked);
		Assert.DoesNotContain("animation", locked);
		Play("enter Key");
		string opened = Play("enter ExitDoor");
		Assert.Contains("sound DoorOpen", opened);
		Assert.Contains("animation ExitDoorOpen", opened);
		Assert.DoesNotContain("DoorClosed", opened);
		Assert.False(Get<Canvas>("KeyIcon").enabled);
		// Once the door is open, entering again is expected to print nothing at all.
		Assert.Equal("", Play("enter ExitDoor"));
	}

	[Fact]
	public void Maps_LightTheirSlotAndCount()
	{
		Start();
		Play("press MainMenu.Level1CardPress", "enter Map3", "enter Map1");
		Assert.True(Shown("Map_3") && Shown("Map_1") && !Shown("Map_2"));
		Assert.False(Shown("Map3"));
		Assert.Equal(2, Get<EndLevel>("EndLevelTrigger").MapsCollected);
	}

	[Fact]
	public void Timer_CountsOnlyWhileRunning()
	{
		Start();
		// Time adds up as 30 at scale 1, then 100*0 = 0 while paused, then 5 after Continue; the
		// key and press frames last zero seconds, giving 35 s, or "00:35".
		Play("press MainMenu.Level1CardPress", "wait 30", "key Escape", "wait 100", "press Player.ContinueButtonPress", "wait 5", "enter EndLevelTrigger");
		Assert.Equal("00:35", Get<Text>("TimerText").text);
	}

	[Fact]
	public void LevelEnd_ShowsTimeAndMapsAndSavesProgress()
	{
		Start();
		string seen = Play("press MainMenu.Level1CardPress", "enter Map1", "wait 75", "enter EndLevelTrigger");
		Assert.Contains("ad: interstitial shown", seen);
		Assert.True(Get<Canvas>("EndLevelMenu").enabled);
		Assert.False(Get<Canvas>("Controls").enabled || Shown("MapMenu"));
		Assert.Equal("01:15", Get<Text>("TimerText").text);
		Assert.Equal("1/4", Get<Text>("MapsCollectedText").text);
		Assert.Equal(0, Time.timeScale);
		Play("press EndLevel.QuitButtonPress");
		Assert.True(Get<Button>("Level2Card").interactable);
		Assert.Equal("01:15", Get<Text>("Level1TimeText").text);
		Assert.Equal(3f, Get<Image>("Level1Map1").canvasRenderer.GetAlpha());
	}

	[Fact]
	public void LevelEnd_SavesBestTimeOnlyWhenLower_MapRecordOnlyWhenHigher_CapsTheTime()
	{
		Start("Level1BestTime=60", "Level1MapsCollected=3");
		// The run takes 3725 s, which is above the saved 60 s, and collects 0 maps against the
		// saved 3, so neither saved value is expected to change.
		Play("press MainMenu.Level1CardPress", "wait 3725", "enter EndLevelTrigger");
		Assert.Equal("59:59", Get<Text>("TimerText").text);
		Assert.Equal(60, PlayerPrefs.GetInt("Level1BestTime"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1MapsCollected"));
		Play("press EndLevel.RestartButtonPress", "enter Map1", "enter Map2", "enter Map3", "enter Map4", "wait 59.9", "enter EndLevelTrigger");
		Assert.Equal("00:59", Get<Text>("TimerText").text);
		// For 59.9 s the expected time and the saved best time are both 59, so the seconds are
		// expected to be cut down rather than rounded up; 59 < 60, so it replaces the old best.
		Assert.Equal(59, PlayerPrefs.GetInt("Level1BestTime"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level1MapsCollected"));
	}

	[Fact]
	public void EndMenu_RestartsNextsOrQuits_EachReplacingTheInterstitial()
	{
		Start();
		Play("press MainMenu.Level1CardPress", "enter EndLevelTrigger", "press EndLevel.RestartButtonPress");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("ad: interstitial shown", Play("enter EndLevelTrigger"));
		Play("press EndLevel.NextLevelButtonPress");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Contains("ad: interstitial shown", Play("enter EndLevelTrigger"));
		Play("press EndLevel.QuitButtonPress");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains("ad: interstitial shown", Play("press MainMenu.QuitButtonPress"));
		// The last level has no next one: the player stays
		Play("press MainMenu.Level3CardPress", "enter EndLevelTrigger");
		Assert.Contains("error", Play("press EndLevel.NextLevelButtonPress"));
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void Pickups_TurnHalfATurnASecond_NotWhilePaused()
	{
		Start();
		Play("press MainMenu.Level1CardPress", "wait 0.5");
		// At half a turn a second, 0.5 s gives 180 * 0.5 = 90 degrees about y.
		Assert.Equal(90, Get<Transform>("Key").eulerAngles.y);
		Play("key Escape", "wait 1");
		// Map4 also turned 90 degrees in the earlier half second; the paused one-second frame has
		// a deltaTime of 0 and adds nothing.
		Assert.Equal(90, Get<Transform>("Map4").eulerAngles.y);
	}

	[Fact]
	public void Interstitial_ShownOnlyWhileLoaded_ReplacedByQuitsNo()
	{
		Start();
		// The first quit press shows the loaded interstitial, and InterstitialAd.Show then marks
		// it as no longer loaded.
		Play("press MainMenu.QuitButtonPress", "press MainMenu.InMainMenuPress");
		Assert.DoesNotContain("interstitial", Play("press MainMenu.QuitButtonPress"));
		// QuitNo is expected to load a new interstitial, so the next quit press shows one again.
		Assert.Contains("ad: interstitial shown", Play("press MainMenu.QuitNoButtonPress", "press MainMenu.QuitButtonPress"));
	}
}
