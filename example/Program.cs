// The engine's part for the start: builds the scenes and prefabs that the scripts look up, loads
// level 0 and feeds them the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Boots once, then runs each line of standard input as one command until ReadLine returns null
	/// at the end of input. Frames advance only on wait.
	/// </summary>
	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Builds the prefabs, then loads level 0 as the engine does at start.
	/// </summary>
	public static void Boot()
	{
		Sharks shark = (Sharks)Prefab("Shark", typeof(Sharks), typeof(tk2dSprite), typeof(AudioSource)).GetComponent("Sharks");
		// Instantiate copies components with MemberwiseClone, so each shark clone shares this
		// clip.
		shark.SharkAdd = new AudioClip("hit");
		Prefab("ScoreBonus", typeof(ScoreBonus), typeof(tk2dTextMesh));
		Prefab("BonusTime", typeof(ScoreBonus), typeof(tk2dTextMesh));
		// Index 0 is the menu and 1 the game; Application.LoadLevel picks from this array at the
		// end of a frame.
		Engine.levels = new Action[] { Menu, Game };
		// Load clears Engine.scene, so the prefabs built above leave it: frames skip them and Find
		// cannot see them, but Resources.prefabs keeps them for cloning.
		Engine.Load(0);
	}

	/// <summary>
	/// wait S: S seconds of 1/60 s frames; send OBJECT MESSAGE: a tap on a button; tap BUOY: a tap
	/// on that buoy's shark.
	/// </summary>
	public static void Run(string line)
	{
		// RemoveEmptyEntries makes repeated spaces harmless; a blank line gives no words and ends
		// in the error line.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		GameObject target = null;
		if (word.Length == 3 && word[0] == "send")
			target = GameObject.Find(word[1]);
		// Matches the first object whose Sharks component has a buoy of that name; the null checks
		// skip objects without one.
		if (word.Length == 2 && word[0] == "tap")
			target = Engine.scene.Find(go => (go.GetComponent(typeof(Sharks)) as Sharks)?.buoy?.name == word[1]);

		// Invariant culture reads 0.05 the same way in any locale, and the frame count is rounded:
		// 0.02 gives 1 frame, 0.05 gives 3 and 1.1 gives 66. A number that can't be parsed ends in
		// the error line.
		if (word.Length == 2 && word[0] == "wait" && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
				Engine.Frame(1 / 60f);
		else if (target != null)
			target.SendMessage(word.Length == 3 ? word[2] : "Shark");
		else
			Console.WriteLine("no such command or object: " + line);
	}

	static void Menu()
	{
		Obj("fonMenu", typeof(SimpleButton));
		foreach (string name in new[] { "play", "more", "leaderboard", "sound" })
			Obj(name, typeof(SimpleButton), typeof(tk2dButton), typeof(tk2dSprite));
		Obj("facebook", typeof(adsBtn1));
		Services();
	}

	static void Game()
	{
		Obj("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		MusicAI music = (MusicAI)Obj("music", typeof(MusicAI), typeof(AudioSource)).GetComponent("MusicAI");
		music.sp = new AudioClip("sp");
		music.sp1 = new AudioClip("sp1");
		music.spider = new AudioClip("spider");
		music.food = new AudioClip("food");
		music.stone = new AudioClip("stone");
		music.fail = new AudioClip("fail");
		Obj("Timer", typeof(tk2dTextMesh), typeof(Timer));
		Text("scoreTXT", 15, 95);
		Text("HammerTxt", 85, 95);
		Text("highScore", 50, 50);
		Obj("hammer", typeof(tk2dSpriteAnimator));
		Obj("subMenu").transform.position = new Vector3(0, -6, 0);
		Obj("strip", typeof(UISize));
		foreach (string name in new[] { "pause", "restart", "sound", "leaderboard", "more", "facebook" })
			Obj(name, typeof(SimpleButton), typeof(tk2dButton), typeof(tk2dSprite));
		for (int i = 1; i <= 3; i++)
		{
			GameObject buoy = Obj("buoy" + i, typeof(LifeBuoy));
			// The three buoys sit at x -2, 0 and 2.
			buoy.transform.position = new Vector3(i * 2 - 4, -2, 0);
			((LifeBuoy)buoy.GetComponent("LifeBuoy")).sp = Obj("sp" + i, typeof(tk2dSpriteAnimator));
		}
		// Load clears the scene, so each level builds its own service objects.
		Services();
	}

	static void Services()
	{
		Obj("ChartBoost", typeof(ChartBoostAI));
		Obj("GameCenter", typeof(GameCenterAI));
		Obj("AdMob", typeof(AdMobAI));
	}

	static void Text(string name, float x, float y)
	{
		UIPosition position = (UIPosition)Obj(name, typeof(tk2dTextMesh), typeof(UIPosition)).GetComponent("UIPosition");
		position.OffSetX = x;
		position.OffSetY = y;
	}

	static GameObject Prefab(string name, params Type[] types)
	{
		// The indexer replaces an earlier prefab of the same name, so booting again replaces the
		// templates.
		return Resources.prefabs[name] = Obj(name, types);
	}

	static GameObject Obj(string name, params Type[] types)
	{
		// The constructor adds the object to Engine.scene; components get Start and Update in the
		// order added, and GetComponent(Type) returns the first match.
		GameObject go = new GameObject(name);
		foreach (Type type in types)
			go.AddComponent(type);
		return go;
	}
}
