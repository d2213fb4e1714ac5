/*
 * Runs the screen through Program.Run, with prefs and button clicks given as arguments, and checks
 * the prefs, texts, panels, sound, ad counters, level and URL that result. The constructor clears
 * PlayerPrefs and the opened URL because both are static and would otherwise carry over between
 * tests; xUnit builds a fresh instance for each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests {
	public GameOverTests() { PlayerPrefs.DeleteAll(); Application.openedURL = null; }

	[Fact]
	public void TallyAddsTheRunAndShowsIt() {
		// A totalmoney of 10 plus an Earning of 40 gives the expected 50.
		GameOver s = Program.Run("distance=2.57", "closecalls=3", "Earning=40", "totalmoney=10", "TotalEarning=5");
		Assert.Equal(50, PlayerPrefs.GetInt("totalmoney"));
		Assert.Equal(new[] { "2.57 km", " 3", "111", " $ 116" }, new[] { s.levelTxt, s.coinTxt, s.earningTxt, s.totalEarningTxt }.Select(o => o.GetComponent<TextMesh>().text));
	}

	[Fact]
	public void FirstScreenShowsAdmobThenAdMediator() {
		// The constructor does not reset these static counters, so they are zeroed here; over the
		// two runs each counter must rise by exactly one.
		AdmobAddsCalling.shown = AdMediator.shown = 0;
		Program.Run();
		Program.Run();
		Assert.Equal(new[] { 1, 1 }, new[] { AdmobAddsCalling.shown, AdMediator.shown });
	}

	[Fact]
	public void PowerUpsAreUsedUp() {
		Program.Run("batterypower1=1", "batterypower2=1", "batterypower3=1");
		for (int i = 1; i <= 3; i++) Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("batterypowerused" + i), PlayerPrefs.GetInt("batterypower" + i) });
	}

	[Theory]
	[InlineData("TimeUp", 0, 0.3f)]
	[InlineData("Crash", 0, 0.3f)]
	[InlineData("TimeUp", 1, -5f)]
	[InlineData("Crash", 1, -5f)]
	[InlineData("Other", 0, -5f)]
	public void PanelAndRateDialogFollowHowTheRunEnded(string end, int rated, float y) {
		// The MoveTo stub sets y at once, so the dialog's final y is readable straight away: 0.3
		// when the run ended and the player has not rated, otherwise it stays at the starting -5.
		GameOver s = Program.Run("GameOver=" + end, "RateUs=" + rated);
		Assert.Equal(new object[] { end == "Crash", end == "TimeUp", end == "Other" ? null : s.gameoverclip, y },
			new object[] { s.crash.activeSelf, s.timeUp.activeSelf, s.audio.played, s.dialog.transform.position.y });
	}

	[Theory]
	[InlineData(0, 0f)]
	[InlineData(1, 1f)]
	[InlineData(2, 1f)]
	public void VolumeFollowsTheSetting(int volume, float expected) {
		Assert.Equal(expected, Program.Run("volume=" + volume).audio.volume);
	}

	[Theory]
	[InlineData("restartButton", "Level1", null, 0, 0.3f)]
	[InlineData("mainMenuButton", "Main Menu", null, 0, 0.3f)]
	[InlineData("dialogYesButton", "GameOver", "market://details?id=com.example.app", 1, -5.3f)]
	[InlineData("dialogNoButton", "GameOver", null, 0, -5f)]
	public void EachButtonDoesItsOwnJob(string button, string level, string url, int rated, float y) {
		// Every click must also play the adio clip; the Yes button is expected to open the store
		// URL, store RateUs as 1 and move the dialog down to -5.3.
		GameOver s = Program.Run("GameOver=Crash", "level=Level1", button);
		Assert.Equal(new object[] { s.adio, button == "restartButton", level, url, rated, y }, new object[] { s.audio.played, s.loading.activeSelf,
			Application.loadedLevelName, Application.openedURL, PlayerPrefs.GetInt("RateUs"), s.dialog.transform.position.y });
	}
}
