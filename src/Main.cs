/*
 * Holds game state as static fields shared by every scene object: the countdown, the play flag,
 * the score and the hit count, and updates their on-screen texts by finding objects by name.
 * onShow runs at game end: it submits the score, stores and shows the best score, and paces
 * full-screen ads with ShowTime. The ad and leaderboard helpers look up their components by name
 * on each call.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	public static int Timer = 60;
	
	public static bool play = true;
	
	public static int Score;
	public static int ShowTime=0;
	
	public static int hammer;
	
	public static bool cam;
	
	public static void ScoreAdd(int AddScore)
	{
		// Points count only while the countdown is above zero.
		if (Timer>0) {
			Score+=AddScore;
			ScoreUp ();
		}
	}
	
	public static void ScoreUp()
	{
		GameObject go = GameObject.Find("scoreTXT");	
		tk2dTextMesh txt = (tk2dTextMesh)go.GetComponent(typeof(tk2dTextMesh));	
		txt.text = Score.ToString();	
		txt.Commit();
	}

	public static void HammerAdd()
	{
		if (Timer>0) {
			hammer++;
			HammerUp ();
		}
	}
	
	public static void HammerUp()
	{
		GameObject go = GameObject.Find("HammerTxt");	
		tk2dTextMesh txt = (tk2dTextMesh)go.GetComponent(typeof(tk2dTextMesh));	
		txt.text = hammer.ToString();	
		txt.Commit();
	}
	
	public static void onChartBoost()
	{
		Debug.Log("onChartBoost");		
		ChartBoostAI ch = (ChartBoostAI)GameObject.Find("ChartBoost").GetComponent(typeof(ChartBoostAI));
		ch.onShowFullScreen();
	}
	
	public static void onChartBoostMore()
	{
		Debug.Log("onChartBoostMore");
		ChartBoostAI ch = (ChartBoostAI)GameObject.Find("ChartBoost").GetComponent(typeof(ChartBoostAI));
		ch.showMoreApps();
	}
	
	public static void onLeaderBoard()
	{
		Debug.Log("onLeaderBoard");
		
		GameObject go = GameObject.Find("GameCenter");
		GameCenterAI ch = (GameCenterAI)go.GetComponent(typeof(GameCenterAI));
		ch.onShowLeaderBoard();
	}
	
	public static void postScoreToLeaderBoard(int _score)
	{
		GameObject go = GameObject.Find("GameCenter");
		GameCenterAI ch = (GameCenterAI)go.GetComponent(typeof(GameCenterAI));
		ch.onSubmitScore(_score);	
	}
	
	public static void onShowSmartBanner()
	{
		AdMobAI ch = (AdMobAI)GameObject.Find("AdMob").GetComponent(typeof(AdMobAI));	
		
		// Uses the same "Ad" pref gate as onShow.
		if (PlayerPrefs.GetInt("Ad")!=1)
		ch.onWait();	
	}

	
	public static void onShow()
	{
		
		postScoreToLeaderBoard(Score);
		
		// The best score persists in PlayerPrefs under "Score"; an unset key reads as 0.
		int scoreMax = PlayerPrefs.GetInt("Score");			
		
		if (scoreMax < Score)
		{
			scoreMax = Score;
			PlayerPrefs.SetInt("Score",scoreMax);	
		}
		
		GameObject go = GameObject.Find("highScore");	
		tk2dTextMesh txt = (tk2dTextMesh)go.GetComponent(typeof(tk2dTextMesh));	
		txt.text = "HIGHSCORE "+scoreMax.ToString();	
		txt.Commit();
		
		// With the "Ad" pref set to 1, no interstitial runs.
		if (PlayerPrefs.GetInt("Ad")!=1)
		{
		// ShowTime cycles 0, 1, 2, 3, 4, 5, 0 and shows an ad on 0 and 3, so an ad appears on
		// every third game end: the 1st, 4th, 7th and so on. Being static, it survives scene
		// reloads.
		if (ShowTime == 0 || ShowTime == 3)
		{ 
			
			if (ShowTime == 0)
			{
				ShowTime = 1;
				onChartBoost();
			}
			else
			{
				ShowTime = 4;
				onChartBoost();
			}
		}
		else
		{
			if (ShowTime > 4)
				ShowTime = 0;
			else
				ShowTime++;
		}
		}
	}
}
