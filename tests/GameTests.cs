/*
 * Drives the game through Program.Boot and Program.Run commands and checks the lines that the
 * engine and services print to the console. The constructor sends console output into a
 * StringWriter, resets the statics that outlive a test, then boots, so each test starts at level 0
 * in the menu. Shown returns and clears what has been printed since its last call, and Play runs
 * commands and returns that text. Tests run one at a time because they share static engine and
 * game state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test boots the start's scenes and drives them with its commands; the screen is what the
/// stand-ins print.
/// </summary>
public class GameTests {
	StringWriter screen = new StringWriter();

	public GameTests()
	{
		// Debug.Log goes through Console.WriteLine, so this captures every printed line.
		Console.SetOut(screen);
		// Statics survive from test to test, while xUnit builds a new instance for each one, so
		// these go back to their defaults here.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		MusicAI.soundOn = true;
		Screen.width = 640;
		PlayerPrefs.SetInt("Ad", 0);
		// Boot replaces the prefabs and loads level 0, which drops the previous test's scene.
		Program.Boot();
	}

	/// <summary>
	/// What was shown since the last look.
	/// </summary>
	string Shown()
	{
		string shown = screen.ToString();
		// Clearing the builder makes each look cover only what was printed since the previous one.
		screen.GetStringBuilder().Clear();
		return shown;
	}

	string Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
		return Shown();
	}

	/// <summary>
	/// Starts a round and returns the first shark one frame into its first rise.
	/// </summary>
	Sharks RisingShark()
	{
		// Wait 0.05 runs 3 frames, then the loop steps one frame at a time until a Shark clone
		// exists.
		Play("send play onStartNewGame", "wait 0.05");
		while (GameObject.Find("Shark(Clone)") == null)
			Play("wait 0.02");
		// Frame lists its components at the start, so a clone made during a frame first gets Start
		// and Update in the next one.
		Play("wait 0.02");
		// Find returns the earliest-made clone still in the scene.
		return (Sharks)GameObject.Find("Shark(Clone)").GetComponent("Sharks");
	}

	static LifeBuoy Buoy(Sharks shark)
	{
		return (LifeBuoy)shark.buoy.GetComponent("LifeBuoy");
	}

	Sharks RisenShark(int bonusTime)
	{
		Sharks shark = RisingShark();
		// A value of 1 makes this shark a bonus shark worth a second; 0 makes it score points.
		Buoy(shark).BonusTime = bonusTime;
		// 24 frames is past the 0.35 s at which the rise test first sees SharkMove true, and short
		// of the sink 1.5 s later.
		Play("wait 0.4");
		return shark;
	}

	[Fact]
	public void RoundCountsDownOnceASecondThenPostsTheScore()
	{
		// Wait 1.1 runs 66 frames.
		Assert.Contains("Timer: 60\n", Play("send play onStartNewGame", "wait 1.1"));
		Assert.DoesNotContain("Timer: 58", Play("wait 1"));
		// 61 seconds is 3660 frames, enough for the clock to reach 0.
		string end = Play("wait 61");
		Assert.Contains("Timer: 0\nGameCenter submits score " + Main.Score + "\nhighScore: HIGHSCORE ", end);
		Assert.False(Main.play);
		// The third argument compares to 2 decimal places.
		Assert.Equal(-4.5, GameObject.Find("subMenu").transform.position.y, 2);
	}

	[Fact]
	public void SharksRiseBecomeHittableAfter30PercentAndSink()
	{
		Sharks shark = RisingShark();
		string sp = Buoy(shark).sp.name;
		string all = Play("wait 0.2");
		// After 12 frames the shark is not yet hittable, though its value is already set.
		Assert.False(shark.SharkMove);
		Assert.InRange(shark.PriceShark, 170, 190);
		string shown = Play("wait 0.15");
		Assert.True(shark.SharkMove);
		Assert.Contains(sp + " plays sp\nmusic sound sp\n", shown);
		all += shown;
		// 90 more frames take it past its sink.
		shown = Play("wait 1.5");
		Assert.False(shark.SharkMove);
		Assert.Contains(sp + " plays sp1\nmusic sound sp1\n", shown);
		all += shown + Play("wait 10");
		// About 12 more seconds let each of the three buoys raise a shark.
		for (int buoy = 1; buoy <= 3; buoy++)
			Assert.Contains("sp" + buoy + " plays sp\n", all);
	}

	[Fact]
	public void TapOnARisenSharkScoresItsValueOnce()
	{
		Sharks shark = RisenShark(0);
		int value = (int)shark.PriceShark;
		string tap = "tap " + shark.buoy.name;
		// Both taps come before any frame runs, and the checks below expect only one hit.
		string shown = Play(tap, tap, "wait 0.02");
		Assert.Contains("hammer plays hammer\nShark(Clone) sound hit\nscoreTXT: " + value + "\nHammerTxt: 1\n", shown);
		Assert.Contains("ScoreBonus(Clone): +" + value + "\n", shown);
		Transform popup = GameObject.Find("ScoreBonus(Clone)").transform;
		float y = popup.position.y;
		// After 0.3 s the shark has sunk and the popup has risen.
		Assert.Contains(Buoy(shark).sp.name + " plays sp1\n", Play("wait 0.3"));
		Assert.True(popup.position.y > y);
		Play("wait 0.3", tap);
		// Frame drops destroyed objects at its end, so Find no longer sees the popup, and the
		// later tap on the sunk shark changed nothing.
		Assert.Null(GameObject.Find("ScoreBonus(Clone)"));
		Assert.Equal(value, Main.Score);
		Assert.Equal(1, Main.hammer);
	}

	[Fact]
	public void TapOnABonusSharkAddsItsSecondsAndNoPoints()
	{
		Sharks shark = RisenShark(1);
		int clock = Main.Timer;
		string shown = Play("tap " + shark.buoy.name, "wait 0.02");
		// The clock text goes up by one after the tap and a frame, with no points scored.
		Assert.Contains("Timer: " + (clock + 1) + "\n", shown);
		Assert.Contains("BonusTime(Clone): +1\n", shown);
		Assert.Equal(0, Main.Score);
	}

	[Fact]
	public void TapsAfterTheClockEndsScoreNothing()
	{
		Sharks shark = RisenShark(0);
		// The clock is forced to 0 while the shark is still hittable.
		Main.Timer = 0;
		Play("tap " + shark.buoy.name);
		Assert.Equal(0, Main.Score);
		Assert.Equal(0, Main.hammer);
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndShowsAnInterstitialEveryThirdGame()
	{
		Play("send play onStartNewGame", "wait 0.05");
		PlayerPrefs.SetInt("Score", 500);
		// ShowTime 0 makes this first game show an interstitial; the loop then finds one only at
		// games 4 and 7.
		Main.ShowTime = 0;
		Main.Score = 300;
		Main.onShow();
		// 300 is below the stored 500, so 500 is still shown as the best.
		Assert.Equal("GameCenter submits score 300\nhighScore: HIGHSCORE 500\nonChartBoost\nChartBoost shows an interstitial\n", Shown());
		Main.Score = 700;
		string interstitials = "";
		for (int game = 2; game <= 7; game++)
		{
			Main.onShow();
			interstitials += Shown().Contains("interstitial") ? game + " " : "";
		}
		Assert.Equal("4 7 ", interstitials);
		Assert.Equal(700, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void TheAdPrefStopsTheBannerAndTheInterstitialButKeepsTheHighScore()
	{
		Play("send play onStartNewGame", "wait 0.05");
		Main.onShowSmartBanner();
		Assert.Equal("AdMob shows a banner\n", Shown());
		// Once Ad is 1, neither the banner nor the interstitial prints, yet 900 beats 500 and is
		// saved.
		PlayerPrefs.SetInt("Ad", 1);
		PlayerPrefs.SetInt("Score", 500);
		Main.ShowTime = 0;
		Main.Score = 900;
		Main.onShowSmartBanner();
		Main.onShow();
		Assert.Equal("GameCenter submits score 900\nhighScore: HIGHSCORE 900\n", Shown());
		Assert.Equal(900, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void PauseMovesTheSubMenuUpThenDown()
	{
		// The first pause takes subMenu from -6 to -5 within 66 frames; the second brings it back.
		Play("send play onStartNewGame", "wait 0.05", "send pause onPause", "wait 1.1");
		Transform subMenu = GameObject.Find("subMenu").transform;
		Assert.Equal(-5, subMenu.position.y, 2);
		Play("send pause onPause", "wait 1.1");
		Assert.Equal(-6, subMenu.position.y, 2);
	}

	[Fact]
	public void StopFreezesTheClockAndTheBuoys()
	{
		Play("send play onStartNewGame", "wait 0.05", "send pause onStop");
		LifeBuoy buoy = (LifeBuoy)GameObject.Find("buoy1").GetComponent("LifeBuoy");
		float timer = buoy.Timer;
		// Over 120 frames the clock prints nothing and the buoy's timer stays the same.
		Assert.DoesNotContain("Timer:", Play("wait 2"));
		Assert.Equal(timer, buoy.Timer);
	}

	[Fact]
	public void NewGameAfterStopRunsAFreshRound()
	{
		Play("send play onStartNewGame", "wait 0.05", "send pause onStop");
		Main.Score = 50;
		Main.hammer = 3;
		GameObject clock = GameObject.Find("Timer");
		// A new Timer object shows that the level was built again; time scale and counters start
		// over.
		Assert.Contains("Timer: 60\n", Play("send restart onStartNewGame", "wait 1.1"));
		Assert.NotSame(clock, GameObject.Find("Timer"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Main.Score);
		Assert.Equal(0, Main.hammer);
	}

	[Fact]
	public void MuteTogglesTheVolumeAndTheIcon()
	{
		Play("send play onStartNewGame", "wait 0.05");
		tk2dButton button = (tk2dButton)GameObject.Find("sound").GetComponent("tk2dButton");
		// PlayOneShot prints only while AudioListener.volume is above 0, so the food sound stays
		// silent after muting.
		Assert.Equal("sound sprite 18\n", Play("send sound onMute", "send music onPlayFood"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("btn_sound_off", button.buttonUpSprite);
		// updateMute sets the same icon again without toggling.
		Assert.Equal("sound sprite 18\n", Play("send sound updateMute"));
		Assert.Equal("sound sprite 14\nmusic sound food\n", Play("send sound onMute", "send music onPlayFood"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("btn_sound", button.buttonUpSprite);
		Assert.Equal("sound sprite 14\n", Play("send sound updateMute"));
	}

	[Fact]
	public void LeaderboardAndMoreAppsButtonsReachTheirServices()
	{
		Assert.Equal("onLeaderBoard\nGameCenter shows the leaderboard\nonChartBoostMore\nChartBoost shows more apps\n", Play("send leaderboard GC", "send more onLoadMenu"));
	}

	[Fact]
	public void FacebookButtonsOpenTheSocialPage()
	{
		string page = "open https://www.facebook.com/ExampleStudioPage?ref=stream\n";
		Assert.Equal(page, Play("send facebook onFaceBook"));
		Play("send play onStartNewGame", "wait 0.05");
		Assert.Equal(page, Play("send facebook onFaceBook"));
	}

	[Fact]
	public void MenuShowsAnInterstitialWhenItStarts()
	{
		// The first frame after boot runs Start on the menu's objects.
		Assert.Equal("onChartBoost\nChartBoost shows an interstitial\n", Play("wait 0.02"));
	}

	[Fact]
	public void EachSoundEffectPlaysItsOwnClip()
	{
		Play("send play onStartNewGame", "wait 0.05");
		Assert.Equal("music sound sp\nmusic sound sp1\nmusic sound spider\nmusic sound food\nmusic sound stone\nmusic sound fail\n",
			Play("send music onPlaySp", "send music onPlaySp1", "send music onPlaySpider", "send music onPlayFood", "send music onPlayStone", "send music onPlayFail"));
	}

	[Fact]
	public void LayoutPlacesByScreenPercentAndScalesToTheScreenWidth()
	{
		Play("send play onStartNewGame", "wait 0.02");
		// The wider screen and the moved camera only take effect on the next frame.
		Screen.width = 1340;
		Camera.main.gameObject.transform.position = new Vector3(3, 4, -10);
		Play("wait 0.02");
		Vector3 centre = GameObject.Find("highScore").transform.position;
		// Offsets of 50, 50 land on the camera's centre.
		Assert.Equal((3f, 4f), (centre.x, centre.y));
		Assert.Equal(2, GameObject.Find("strip").transform.localScale.x);
	}

	[Fact]
	public void SharkOffAndSharkOnMakeASharkHittableAndNot()
	{
		Sharks shark = RisenShark(0);
		// SharkOff makes taps miss and SharkOn makes them hit again, as the hammer count shows.
		shark.SharkOff();
		Play("tap " + shark.buoy.name);
		Assert.Equal(0, Main.hammer);
		shark.SharkOn();
		Play("tap " + shark.buoy.name);
		Assert.Equal(1, Main.hammer);
	}
}
