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
	public GameTests()
	{
		Time.timeScale = 1;
		Program.Boot();
	}

	static string Play(params string[] commands)
	{
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		foreach (string command in commands)
			Program.Run(command);
		return screen.ToString();
	}

	[Fact]
	public void RoundCountsDownOnceASecondThenPostsTheScore()
	{
		Assert.Contains("Timer: 60\n", Play("send play onStartNewGame", "wait 1.1"));
		Assert.DoesNotContain("Timer: 58", Play("wait 1"));
		string end = Play("wait 61");
		Assert.Contains("Timer: 0\nGameCenter submits score " + Main.Score + "\nhighScore: HIGHSCORE ", end);
		Assert.False(Main.play);
		Assert.Equal(-4.5, GameObject.Find("subMenu").transform.position.y, 2);
	}
}
