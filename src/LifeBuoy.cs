/*
 * Spawns and animates one reusable shark per buoy. Update counts down a random delay, MoveUP
 * raises the shark, coTweenUp hands off to MoveDown, and coTweenDown sets move back to true so the
 * next rise can start. The move flag keeps only one rise or fall running at a time. The shark's
 * Sharks component shares SharkMove, PriceShark and MoveDownIs with this class to make it
 * hittable, to price it and to cut a tween short.
 */
using UnityEngine;
using System.Collections;

public class LifeBuoy : MonoBehaviour {
	public float Scale = 1f;
	
	public bool SharkMove = true;
	public float StartMove = 1f;

	/// <summary>
	/// Drops by 0.6 per spawn while above zero: after 17 spawns it is about -0.2 and stays there,
	/// so the added 2 seconds comes to dominate the delay.
	/// </summary>
	float maxTime = 10f;
	public float Timer = 0;
	GameObject shark;
	bool move = true;
	
	GameObject Clock;
	public GameObject sp;
	GameObject musicObj;
	
	/// <summary>
	/// Static, so every buoy shares it; it holds the next fall's duration and is reset to 1 after
	/// each MoveDown.
	/// </summary>
	public static float speed = 1;
	
	public int Numbuoy;
	
	public bool MoveDownIs;
	public int BonusTime;
	
	Sharks sharks;
	tk2dSpriteAnimator spAnim;
	MusicAI music;
	
	
	tk2dSprite sprite;
	// Use this for initialization
	void Start () {		
		musicObj = GameObject.Find("music");
		music = (MusicAI)musicObj.GetComponent("MusicAI");
	
		StartMove = Random.Range(0f,maxTime);
		
		spAnim = (tk2dSpriteAnimator)sp.GetComponent("tk2dSpriteAnimator");	
	}
	
	// Update is called once per frame
	void Update () {	
		Timer+=Time.deltaTime;
		if (Timer>StartMove)
		{
			Timer =0;
			StartMove = Random.Range(0f,maxTime)+2;
			if(Main.play)
				MoveUP();
			if (maxTime > 0)
				maxTime -= 0.6f;
		}
	}
	
	IEnumerator coTweenUp(GameObject Obj, float time, Vector3 toPos)
	{
		Transform tf = Obj.transform;
		Vector3 fromPos = tf.localPosition;
		
		bool OnShark = true;
			
		for(float t = 0f; t < time; t += tk2dUITime.deltaTime)
		{
			float nt = Mathf.Clamp01(t/time);
			nt = Mathf.Sin(nt*Mathf.PI*0.5f);
			
			// Past 30% of the rise the shark becomes hittable, and its animation and sound play
			// once.
			if (time*0.3f < t && !sharks.SharkMove && OnShark)
			{	
				OnShark = false;
				sharks.SharkMove = true;
				spAnim.Play("sp");
				music.onPlaySp();
			}
			
			// The price falls linearly from 200 to 100 over the rise, e.g. 150 at t = 0.5 when
			// time is 1.
			sharks.PriceShark = 200 - (t /(time/100)); 
		
			tf.localPosition = Vector3.Lerp(fromPos, toPos, nt);
			if (!Main.play)
				{
					MoveDown(Obj);
					yield break;
				}
			// Set by a hit; the fall then takes 0.6 of the elapsed rise, so a hit at t = 0.5 gives
			// a 0.3-second fall.
			if (MoveDownIs)
			{
				speed = t*0.6f;
				break;
			}
			yield return 0;
		}
		
		MoveDown(Obj);
		
	}
	
	IEnumerator coTweenDown(GameObject Obj, float time, Vector3 toPos)
	{
		Transform tf = Obj.transform;
		Vector3 fromPos = tf.localPosition;	
		bool spPlay = true;
	
		for(float t = 0f; t < time; t += tk2dUITime.deltaTime)
		{
			float nt = Mathf.Clamp01(t/time);
			nt = Mathf.Sin(nt*Mathf.PI*0.5f);
			
			
			// Past 40% of the fall, hits stop counting and the second animation and sound play
			// once.
			if (time*0.4f < t && sharks.SharkMove)
			{	
				sharks.SharkMove = false;
			}
			
			if (time*0.4f < t && spPlay)
			{	
				spPlay = false;				
				spAnim.Play("sp1");
				music.onPlaySp1();
			}

			// The price falls from 100 toward 0 over the fall.
			sharks.PriceShark = 100 - (t /(time/100)); 
			
			tf.localPosition = Vector3.Lerp(fromPos, toPos, nt);
			// A hit while falling restarts the fall from here with half the remaining time.
			if (MoveDownIs)
			{
				speed = (time-t)*0.5f;
				MoveDown(Obj); 
				break;
			}
			yield return 0;
		}
		
		move = true;
	}
	
	void MoveUP()
	{
		// Skips while a rise or fall is still running.
		if (move)
		{
			move = false;			
			SharkMove = false;

			if (shark==null)
			{
				// The shark is loaded on first use and reused after that; buoy is set before the
				// shark's Start runs, which needs it.
				shark = (GameObject)Instantiate(Resources.Load("Shark"));
				sharks = (Sharks)shark.GetComponent("Sharks");	
				
				sprite = (tk2dSprite)shark.GetComponent("tk2dSprite");	
				sharks.buoy = gameObject;
			}

			sharks.PriceShark = 200;
			
			float rad = Random.Range(0f, 10f);
			if(BonusTime >0)
				BonusTime = 0;
			// About one rise in ten uses the bonus sprite and sets BonusTime to 1, which a hit
			// turns into an extra second instead of score.
			if (rad > 9)
			{
				sprite.SetSprite("shark_def");
				BonusTime  = 1;
			}
			else
				sprite.SetSprite("shark");
			
			
			Vector3 fromPos = gameObject.transform.position;
			fromPos.y -= 0.5f;
			fromPos.z = 3;
			shark.transform.position = fromPos;			
			shark.transform.localScale = new Vector3(Scale,Scale,0);
			
			Vector3 toPos = gameObject.transform.position;
			toPos.y +=0.5f;
			toPos.z = -2;
			MoveDownIs = false;
			// Rises from 0.5 below to 0.5 above the buoy in 1 second, moving from z 3 to z -2.
			StartCoroutine(coTweenUp(shark,1f,toPos));
		}
	}
	
	void MoveDown(GameObject MoveObj)
	{
		MoveDownIs = false;	
		SharkMove = false;
		
		Vector3 toPos = MoveObj.transform.position;
		// The target is one unit lower at z 3; speed is read and then reset to 1, so a shortened
		// duration applies to one fall only.
		toPos.y--;
		toPos.z = 3;
			StartCoroutine(coTweenDown(MoveObj,speed,toPos));
			
		speed = 1;
	}
}
