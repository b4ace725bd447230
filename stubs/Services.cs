// Stand-ins for the ad and leaderboard services, which are not rebuilt: each prints what it was asked.
using UnityEngine;

public class ChartBoostAI : MonoBehaviour {
	public void onShowFullScreen()
	{
		Debug.Log("ChartBoost shows an interstitial");
	}

	public void showMoreApps()
	{
		Debug.Log("ChartBoost shows more apps");
	}
}

public class GameCenterAI : MonoBehaviour {
	public void onShowLeaderBoard()
	{
		Debug.Log("GameCenter shows the leaderboard");
	}

	public void onSubmitScore(int score)
	{
		Debug.Log("GameCenter submits score " + score);
	}
}

public class AdMobAI : MonoBehaviour {
	public void onWait()
	{
		Debug.Log("AdMob shows a banner");
	}
}
