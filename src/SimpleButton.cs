/*
 * Handles menu buttons, each method doing one action: toggling the submenu, pausing, restarting,
 * showing the leaderboard or ads, or switching sound. The submenu is found once in Start and slid
 * with coTween, and settings remembers whether the next press moves it up or down. updateMute only
 * redraws the sound button from MusicAI.soundOn, while onMute flips that flag, redraws the button
 * and sets the listener volume.
 */
using UnityEngine;
using System.Collections;


public class SimpleButton : MonoBehaviour {
	GameObject sc;
	GameObject subMenu;
	
	public bool settings = true;
	
	// Use this for initialization
	void Start () {
		subMenu = GameObject.Find("subMenu");
		
		// The object named "fonMenu" shows a full-screen ad as soon as it starts.
		if (gameObject.name == "fonMenu")
			onShowChart();
	}
	
	void onShowChart()
	{
		Main.onChartBoost();
	}		
	
	void onPause()
	{
		Vector3 toPos = subMenu.transform.position;
		// Presses alternate: the first moves the submenu up one unit, the next moves it back down.
		if (settings)
		{
			settings = false;			
			toPos.y +=1f;
		}
		else
		{
			settings = true;		
			toPos.y -=1f;
		}
		
			StartCoroutine(coTween(subMenu,1f,toPos));
	}
	
	void onStop()
	{
		// Freezes time-scaled motion; onStartNewGame sets it back to 1.
		Time.timeScale = 0f;		
	}
	
	void GC()
	{
		
		Main.onLeaderBoard();
	}
	
	void onStartNewGame()
	{		
		// Loads the scene at build index 1 and restores normal time, which onStop may have left at
		// zero.
		Application.LoadLevel(1);
		Time.timeScale = 1f;	
	}
	
	void onLoadMenu()
	{
		Main.onChartBoostMore();
	}
	
	void updateMute()
	{
		if (!MusicAI.soundOn)
		{
				// All three button states get the same image so the icon does not change on press;
				// the sprite is also set and rebuilt so the change shows at once.
				tk2dButton but = (tk2dButton)gameObject.GetComponent(typeof(tk2dButton));	
				but.buttonDownSprite = "btn_sound_off";	
				but.buttonPressedSprite = "btn_sound_off";	
				but.buttonUpSprite = "btn_sound_off";	
				but.UpdateSpriteIds();
				
				tk2dSprite sprite = (tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite));	
				sprite.SetSprite(18);
				sprite.Build();
		}
		else
		{
				tk2dButton but = (tk2dButton)gameObject.GetComponent(typeof(tk2dButton));	
				but.buttonDownSprite = "btn_sound";	
				but.buttonPressedSprite = "btn_sound";	
				but.buttonUpSprite = "btn_sound";	
				but.UpdateSpriteIds();
	
				
				tk2dSprite sprite = (tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite));	
				sprite.SetSprite(14);
				sprite.Build();
		}
	}
	
	void onMute()	
	{
		MusicAI.soundOn  =!MusicAI.soundOn ; 
		
		if (!MusicAI.soundOn)
		{
			
				tk2dButton but = (tk2dButton)gameObject.GetComponent(typeof(tk2dButton));	
				but.buttonDownSprite = "btn_sound_off";	
				but.buttonPressedSprite = "btn_sound_off";	
				but.buttonUpSprite = "btn_sound_off";	
				but.UpdateSpriteIds();
				
				tk2dSprite sprite = (tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite));	
				sprite.SetSprite(18);
				sprite.Build();
				
			// Silences all audio globally, not only MusicAI.
			AudioListener.volume = 0f;
		}
		else
		{
				tk2dButton but = (tk2dButton)gameObject.GetComponent(typeof(tk2dButton));	
				but.buttonDownSprite = "btn_sound";	
				but.buttonPressedSprite = "btn_sound";	
				but.buttonUpSprite = "btn_sound";	
				but.UpdateSpriteIds();
	
				
				tk2dSprite sprite = (tk2dSprite)gameObject.GetComponent(typeof(tk2dSprite));	
				sprite.SetSprite(14);
				sprite.Build();
				
			AudioListener.volume = 1f;
		}
	}
	
	void onFaceBook()
	{
		Application.OpenURL("https://www.facebook.com/ExampleStudioPage?ref=stream");
	}
	

	
	/// <summary>
	/// Eases localPosition toward toPos with a sine ease-out, advancing by tk2dUITime.deltaTime
	/// each frame.
	/// </summary>
	IEnumerator coTween(GameObject Obj,float time,Vector3 toPos)
	{
		Transform tf = Obj.transform;
		Vector3 fromPos = tf.localPosition;
			
		for(float t = 0f; t < time; t += tk2dUITime.deltaTime)
		{
			float nt = Mathf.Clamp01(t/time);
			nt = Mathf.Sin(nt*Mathf.PI*0.5f);
			tf.localPosition = Vector3.Lerp(fromPos, toPos, nt);
		
			yield return 0;
		}
		
		
	}
	

}
