using System.Linq;
using UnityEngine;
using Xunit;

//the run: start, pause, themes, obstacles, Save Me, the death screen and achievements
public class GamePlayTests {
	public GamePlayTests () { Play.Reset (); }

	/// <summary>
	/// Looked up on each use, because a scene load destroys the old runner and its scene makes a
	/// new one.
	/// </summary>
	static csTempleRun runner { get { return GameObject.Find ("TheRunner").GetComponent<csTempleRun> (); } }

	static void start () {
		Play.Load ("gamePlay");
		// This tap lands on the Tap To Start prompt and begins the run.
		Play.Click (360, 300);
	}

	//runs on until an obstacle stops the runner
	static void fall (int gems = 1) {
		// Each Save Me raises the gem cost, so a second fall in one run is called with 3.
		Play.Until (() => Play.Shows ("Save Me (Use " + gems + " Gem/s)"));
		Assert.True (Play.Shows ("Save Me (Use " + gems + " Gem/s)"));
	}

	/// <summary>
	/// Reads a HUD label drawn as "Name: value"; the first label with that prefix wins.
	/// </summary>
	static float hud (string name) { return float.Parse (Engine.Drawn.First (d => d.text.StartsWith (name + ": ")).text.Substring (name.Length + 2)); }

	/// <summary>
	/// Tile clones are named like "Snow T3(Clone)", so the first word is the theme.
	/// </summary>
	static string lastTile () { return Engine.ActiveNames ().Last (n => n.EndsWith ("(Clone)")); }

	[Fact]
	public void TapToStartRunsAndEscapePausesWithResumeRestartAndMainMenu () {
		Play.Load ("gamePlay");
		Assert.True (Play.Shows ("Tap To Start"));
		Play.Wait (1);
		Assert.Equal (0, runner.m_distanceRun);
		Play.Click (360, 300);
		Play.Wait (2.5f);
		// 2.5 s at 10 m/s gives 25 m, and the click frame adds a little more.
		Assert.InRange (hud ("Distance"), 25, 26);
		// Crossing the 10 m and 20 m borders enters two cells, and the test expects a coin from
		// each.
		Assert.Equal (2, hud ("Coins"));

		Play.Output ();
		Play.Key (KeyCode.Escape);
		Assert.Contains ("AdMediator: interstitial shown", Play.Output ());
		float distance = runner.m_distanceRun;
		Play.Wait (1);
		// While paused, the distance does not grow.
		Assert.Equal (distance, runner.m_distanceRun);
		Play.Tap ("Resume");
		Play.Frame ();
		Assert.True (Play.Shows ("Tap To Start"));

		Play.Key (KeyCode.Escape);
		Play.Tap ("Restart");
		Play.Frame ();
		Assert.Equal (0, runner.m_distanceRun);
		Assert.True (Play.Shows ("Tap To Start"));
		Play.Key (KeyCode.Escape);
		Play.Tap ("Main Menu");
		Play.Frame ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TilesComeFromTheNextThemeAfterObjectsTime () {
		start ();
		string theme = lastTile ().Split (' ')[0];
		// The theme holds for the first minute and changes after it: Snow goes to Mud, any other
		// theme to Grass.
		Play.Wait (59, true);
		Assert.StartsWith (theme + " ", lastTile ());
		Play.Wait (2, true);
		Assert.StartsWith (theme == "Snow" ? "Mud " : "Grass ", lastTile ());
	}

	[Fact]
	public void JumpsAndSlidesClearObstaclesAndAMissStopsTheRunner () {
		start ();
		Play.Wait (30, true);
		// 30 s at 10 m/s is 300 m, so the runner never stopped.
		Assert.InRange (runner.m_distanceRun, 299, 301);
		Assert.True (runner.jumping > 0 && runner.sliding > 0);
		Assert.Equal (runner.jumping, PlayerPrefs.GetInt ("jumping"));
		fall ();
		float distance = runner.m_distanceRun;
		Play.Wait (1);
		// A fallen runner's Update returns early, so the distance stays frozen until Save Me.
		Assert.Equal (distance, runner.m_distanceRun);
	}

	[Fact]
	public void SaveMeWithGemsGoesOnAndCostsMoreEachTime () {
		PlayerPrefs.SetInt ("tGems", 10);
		start ();
		fall ();
		Play.Tap ("Save Me (Use 1 Gem/s)");
		Play.Wait (0.2f);
		// 10 gems less the cost of 1 leaves 9; the second save costs 3, leaving 6.
		Assert.Equal (9, PlayerPrefs.GetInt ("tGems"));
		fall (3);
		Play.Tap ("Save Me (Use 3 Gem/s)");
		Play.Wait (0.2f);
		Assert.Equal (6, PlayerPrefs.GetInt ("tGems"));
		// Right after the second save the runner is running again, so no Save Me button is drawn.
		Assert.False (Play.Shows ("Save Me (Use 5 Gem/s)"));
	}

	[Fact]
	public void SaveMeWithoutGemsOffersAVideoOrEndsTheRun () {
		start ();
		fall ();
		Play.Tap ("Save Me (Use 1 Gem/s)");
		Play.Frame ();
		Assert.True (Play.Shows ("Not Enough Gems. Watch a video and get a free gem ?"));
		Play.Output ();
		Play.Tap ("Get");
		Assert.Contains ("AdColony: video ad played", Play.Output ());
		float distance = runner.m_distanceRun;
		Play.Wait (0.5f);
		Assert.True (runner.m_distanceRun > distance);
		// The video pays for the save itself, so the gem count stays 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("tGems"));

		Play.Wait (1);
		fall (3);
		Play.Tap ("Save Me (Use 3 Gem/s)");
		Play.Frame ();
		Play.Tap ("Close");
		Play.Wait (0.2f);
		Assert.True (Play.Shows ("XP Level: 1"));
	}

	[Fact]
	public void SaveMeBarRunningOutEndsTheRunAndEarnedCurrencyAddsGems () {
		start ();
		fall ();
		// The Save Me bar lasts about ten seconds: after 9 the run is still alive, and after 10
		// the death screen shows.
		Play.Wait (9);
		Assert.False (Play.Shows ("XP Level: 1"));
		Play.Wait (1);
		Assert.True (Play.Shows ("XP Level: 1"));
		Engine.SendMessage ("diamond", "CurrencyEarned", "5");
		Play.Frame ();
		// The earned amount "5" arrives as a message to the diamond object and is added to 0 gems.
		Assert.Equal (5, PlayerPrefs.GetInt ("tGems"));
		Assert.True (Play.Shows ("5"));
	}

	[Fact]
	public void DeathScreenGivesXpSavesTheBestAndRestartsOrLeaves () {
		PlayerPrefs.SetInt ("xpLevel", 1);
		PlayerPrefs.SetFloat ("xpPoints", 99);
		start ();
		fall ();
		Play.Wait (10);
		Assert.True (Play.Shows ("XP Level: 2"));
		Assert.Equal (100, PlayerPrefs.GetFloat ("xpPoints"));
		Assert.Equal ((int)runner.m_distanceRun, PlayerPrefs.GetInt ("bestDistance"));
		Assert.Equal ((int)runner.m_coinsCollected, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ((int)(runner.m_distanceRun * 3), PlayerPrefs.GetInt ("hScore"));
		Assert.True (Play.Shows ("Best Distance: " + PlayerPrefs.GetInt ("bestDistance")));
		Play.Output ();
		Play.Tap ("Rate");
		Assert.Contains ("OpenURL market://details?id=com.example.app", Play.Output ());
		Play.Tap ("Not Right Now");
		Play.Frame ();

		// By its asserted effects, a tap at (360, 800) restarts the run, which resets xpPoints to
		// 0.
		Play.Click (360, 800);
		Play.Frame ();
		Assert.Equal (0, PlayerPrefs.GetFloat ("xpPoints"));
		Play.Click (360, 300);
		fall ();
		Play.Wait (10);
		// The expected XP is distance × 5 × 100 / 6000, checked to 3 decimal places; 300 m would
		// give 25.
		Assert.Equal (runner.m_distanceRun * 5 * 100 / 6000, PlayerPrefs.GetFloat ("xpPoints"), 3);
		Assert.True (Play.Shows ("Total Coins: " + (int)runner.m_coinsCollected * 2));
		Assert.False (Play.Shows ("Congrats on leveling up! Enjoying Temple Home Run? Give us a rating and let us know!"));
		// A tap at (360, 1090) leaves for the main menu, scene 0.
		Play.Click (360, 1090);
		Play.Frame ();
		Assert.Equal (0, Application.loadedLevel);

		start ();
		fall ();
		Play.Wait (10);
		float xp = PlayerPrefs.GetFloat ("xpPoints");
		// Escape on the death screen also leaves for the main menu and keeps the XP unchanged.
		Play.Key (KeyCode.Escape);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (xp, PlayerPrefs.GetFloat ("xpPoints"));
	}

	[Fact]
	public void AchievementsUnlockShowTheirNameAndAreDoneInMissions () {
		// All 16 achievements start locked, and 49 jumps means the first jump reaches 50.
		for (int i = 0; i < 16; i++) PlayerPrefs.SetString ("ach" + i, "false");
		PlayerPrefs.SetInt ("jumping", 49);
		Play.Load ("gamePlay");
		Assert.True (Play.Shows ("First Time Play"));
		Assert.Contains ("Play achievement", Play.Output ());
		Play.Click (360, 300);
		Play.Key (KeyCode.UpArrow);
		Assert.True (Play.Shows ("Jump 50 Times In Total"));
		Assert.Contains ("Play achievement", Play.Output ());
		Play.Wait (10, true);
		Assert.False (Play.Shows ("Jump 50 Times In Total"));
		Play.Wait (11, true);
		Assert.True (Play.Shows ("Run 200 Meters"));

		Engine.Load ("missions");
		Play.Frame ();
		string[] ticks = Play.MissionTicks ();
		// "done" and "notDone" are the tick textures that Scenes.Missions names, checked here for
		// the first seven missions.
		Assert.Equal (new string[] { "done", "notDone", "done", "done", "done", "notDone", "notDone" }, ticks.Take (7));
	}
}
