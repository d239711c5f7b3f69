/*
 * Drives the menu scenes through Play and checks what they draw, print, store in PlayerPrefs and
 * load. menu() starts with the promo popup already dismissed, and promo() waits until the popup
 * window is drawn. Each test then clicks screen points, taps labelled buttons or presses keys, one
 * frame per input.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

//the main menu, its exit and promo popups, missions, credits and the audio player
public class MenuTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a reset engine with
	/// empty prefs.
	/// </summary>
	public MenuTests () { Play.Reset (); }

	//the menu, its promo closed before
	static void menu () {
		// adID 1 keeps the promo window from showing, so clicks reach the menu buttons.
		PlayerPrefs.SetInt ("adID", 1);
		Play.Load ("mainMenu");
		// Clears what loading printed, so later Output checks see only the test's own actions.
		Play.Output ();
	}

	//the menu with the promo read from the given file, once it shows
	static void promo (string file = null) {
		// The setup runs after the scene is created but before its first frame, so the popup reads
		// the changed address when it starts.
		Play.Load ("mainMenu", () => {
			if (file != null) GameObject.Find ("adsPopup").GetComponent<adsPopup> ().adsURL = "file://" + file;
		});
		// Polls with a short real sleep per frame, because the promo shows only after its source
		// is read; Until gives up after 4000 frames and the next assert then fails.
		Play.Until (() => { Thread.Sleep (5); return Engine.Drawn.Any (d => d.kind == "Window"); });
		Assert.Contains (Engine.Drawn, d => d.kind == "Window");
		Play.Output ();
	}

	static void inMenuAfterFrame () {
		Play.Frame ();
		// A level change shows only after a frame; level 0 is the menu.
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Play.Shows ("Missions"));
	}

	[Fact]
	public void OnePlayerLoadsTheGameShowingTheLoadingTexture () {
		menu ();
		// This point is the one-player button; the loading text shows in the same frame and
		// gamePlay one frame later.
		Play.Click (270, 880);
		Assert.True (Play.Shows ("loading"));
		Play.Frame ();
		Assert.Equal ("gamePlay", Application.loadedLevelName);
		Assert.True (Play.Shows ("Tap To Start"));
		Assert.Contains ("Play button", Play.Output ());
	}

	[Fact]
	public void RateUsContinueAndMoreGamesReachTheStoreAndTheAds () {
		menu ();
		Play.Tap ("Rate Us");
		Assert.Contains ("OpenURL market://details?id=temple.home.run\n", Play.Output ());
		Play.Click (270, 700);
		Assert.Contains ("AdColony: video ad played", Play.Output ());
		// One played video ad adds one gem to tGems.
		Assert.Equal (1, PlayerPrefs.GetInt ("tGems"));
		Play.Click (270, 1070);
		Assert.Contains ("AdMediator: interstitial shown", Play.Output ());
	}

	[Fact]
	public void EscapeSlidesInTheExitPopupWhoseButtonsAct () {
		menu ();
		Play.Key (KeyCode.Escape);
		// Two seconds, 60 frames, let the exit window slide in to x 200; the clicks below are
		// offsets inside it.
		Play.Wait (2);
		Rect w = Engine.Drawn.Single (d => d.kind == "Window").rect;
		Assert.Equal (200, w.x, 0);
		Play.Click (w.x + 160, w.y + 60);
		Assert.Contains ("AdMediator: interstitial shown", Play.Output ());
		Play.Click (w.x + 80, w.y + 200);
		Assert.Contains ("OpenURL market://details?id=temple.home.run", Play.Output ());
		// Only the last button asks to quit.
		Assert.False (Engine.quitRequested);
		Play.Click (w.x + 240, w.y + 200);
		Assert.True (Engine.quitRequested);
	}

	[Fact]
	public void PromoShowsAndItsTapOpensTheStore () {
		promo ();
		Play.Click (360, 640);
		Assert.Contains ("OpenURL market://details?id=temple.home.run.deluxe", Play.Output ());
		Play.Frame ();
		Assert.DoesNotContain (Engine.Drawn, d => d.kind == "Window");
		// Tapping the promo also marks it closed.
		Assert.Equal (1, PlayerPrefs.GetInt ("adID"));
	}

	[Fact]
	public void PromoClosedByItsButtonOrEscapeStaysClosed () {
		promo ();
		Play.Click (580, 230);
		Assert.Equal (1, PlayerPrefs.GetInt ("adID"));
		Play.Load ("mainMenu");
		// After closing, adID 1 keeps it hidden on the next load; setting it back to 0 lets it
		// show again.
		Play.Wait (1);
		Assert.DoesNotContain (Engine.Drawn, d => d.kind == "Window");

		PlayerPrefs.SetInt ("adID", 0);
		promo ();
		Play.Key (KeyCode.Escape);
		Play.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("adID"));
		Assert.DoesNotContain (Engine.Drawn, d => d.kind == "Texture");
	}

	[Fact]
	public void ExternalPromoOpensOnlyAWebAddress () {
		string file = Path.GetTempFileName ();
		File.WriteAllText (file, "true\n2\nad.png\nhttps://example.com/game\nexternal\n");
		promo (file);
		Play.Click (360, 640);
		Assert.Contains ("OpenURL https://example.com/game", Play.Output ());
		File.WriteAllText (file, "true\n3\nad.png\njavascript:alert(1)\nexternal\n");
		promo (file);
		Play.Click (360, 640);
		// An address that is not http or https opens nothing.
		Assert.DoesNotContain ("OpenURL", Play.Output ());
		File.Delete (file);
	}

	[Fact]
	public void MissionsListsTheAchievementsDoneAndEscapeGoesBack () {
		// Only achievement 3 is done, so exactly one tick reads done.
		for (int i = 0; i < 16; i++) PlayerPrefs.SetString ("ach" + i, i == 3 ? "true" : "false");
		menu ();
		Play.Tap ("Missions");
		Play.Frame ();
		Assert.Equal ("missions", Application.loadedLevelName);
		string[] ticks = Play.MissionTicks ();
		Assert.Equal (16, ticks.Length);
		Assert.Equal ("done", ticks[3]);
		Assert.Equal (15, ticks.Count (t => t == "notDone"));
		Assert.Equal (16, Engine.Drawn.Count (d => d.kind == "Box"));
		Assert.True (Play.Shows ("Run 500 Meters"));
		Play.Key (KeyCode.Escape);
		// Escape stores menuN 1 before the menu loads on the next frame.
		Assert.Equal (1, PlayerPrefs.GetInt ("menuN"));
		inMenuAfterFrame ();
	}

	[Fact]
	public void CreditsBackButtonAndEscapeGoToTheMenu () {
		Play.Load ("credits");
		Play.Click (100, 1150);
		inMenuAfterFrame ();
		Assert.Contains ("Play button", Play.Output ());
		Play.Load ("credits");
		Play.Key (KeyCode.Escape);
		inMenuAfterFrame ();
		Assert.Contains ("Play button", Play.Output ());
	}

	[Fact]
	public void MuteButtonMutesAndUnmutesButNotInCredits () {
		menu ();
		// The button labelled unmute mutes and the one labelled mute restores volume; the label
		// flips a frame later.
		Play.Tap ("unmute");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("true", PlayerPrefs.GetString ("isMute"));
		Play.Tap ("Rate Us");
		// While muted, the Rate Us tap prints nothing containing Play.
		Assert.DoesNotContain ("Play", Play.Output ());
		Play.Load ("credits");
		Assert.False (Play.Shows ("mute"));
		// isMute persists, so missions loads muted and offers mute.
		Play.Load ("missions");
		Play.Tap ("mute");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("false", PlayerPrefs.GetString ("isMute"));
		Play.Frame ();
		Assert.True (Play.Shows ("unmute"));
	}
}
