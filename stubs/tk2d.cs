// Stand-in for the 2D Toolkit (tk2d) sprite package, which is not rebuilt: only the members that
// src/ calls. What it would draw is printed through Debug.Log, one line each.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;

	public void Commit()
	{
		Debug.Log(gameObject.name + ": " + text);
	}
}

public class tk2dSprite : MonoBehaviour {
	/// <summary>
	/// Takes a sprite's name or id.
	/// </summary>
	public void SetSprite(object sprite)
	{
		Debug.Log(gameObject.name + " sprite " + sprite);
	}

	public void Build()
	{
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public void Play(string clip)
	{
		Debug.Log(gameObject.name + " plays " + clip);
	}
}

public class tk2dButton : MonoBehaviour {
	public string buttonDownSprite;
	public string buttonPressedSprite;
	public string buttonUpSprite;

	public void UpdateSpriteIds()
	{
	}
}

public static class tk2dUITime {
	/// <summary>
	/// The frame time, still running while Time.timeScale is 0.
	/// </summary>
	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
