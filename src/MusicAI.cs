/*
 * Plays the game's sound clips as one-shots on this object's AudioSource, with soundOn as the
 * shared mute flag.
 */
using UnityEngine;

public class MusicAI : MonoBehaviour {
	public AudioClip sp;
	public AudioClip sp1;
	public AudioClip spider;
	public AudioClip food;
	public AudioClip stone;
	public AudioClip fail;
	
	/// <summary>
	/// SimpleButton silences the listener when this is false.
	/// </summary>
	public static bool soundOn = true;

	public void onPlaySp()
	{
		// The two shark clips stop the source first; the other clips play over whatever is already
		// sounding.
		audio.Stop();
		audio.PlayOneShot(sp);
	}	
	
	public void onPlaySp1()
	{
		audio.Stop();
		audio.PlayOneShot(sp1);
	}
	
	public void onPlaySpider()
	{
		
		audio.PlayOneShot(spider);
	}	
	
	public void onPlayFood()
	{		
		audio.PlayOneShot(food);
	}
	
	
	public void onPlayStone()
	{
		
		audio.PlayOneShot(stone);
	}	

	public void onPlayFail()
	{
		
		audio.PlayOneShot(fail);
	}	
}
