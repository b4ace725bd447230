/*
 * Handles hits on a shark spawned by LifeBuoy. Shark() pays out only while SharkMove is set, which
 * the buoy's tweens turn on during the rise and off during the fall.
 */
using UnityEngine;

public class Sharks : MonoBehaviour {

	public static int Price = 100;
	
	public AudioClip SharkAdd;
	
	public bool SharkMove;
	
	GameObject hammer;
	GameObject timer;
	
	public int PriceMen = 100;
	
	public float PriceShark = 100;
	
	public GameObject buoy;
	
	tk2dSpriteAnimator anim;
	LifeBuoy lifeBuoy;
	// Use this for initialization
	void Start () {
			
		timer = GameObject.Find("Timer");
		
		hammer = GameObject.Find("hammer");	
		anim = (tk2dSpriteAnimator)hammer.GetComponent("tk2dSpriteAnimator");
		
		// LifeBuoy assigns buoy right after Instantiate, before this runs.
		lifeBuoy = (LifeBuoy)buoy.GetComponent("LifeBuoy");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SharkOn()
	{
		SharkMove = true;
	}
	
	public void SharkOff()
	{
		SharkMove = false;
	}

	void Shark()
	{
		if (SharkMove)
		{
			GameObject bonus;
			// A bonus shark adds BonusTime seconds to the countdown and redraws it; any other
			// shark adds PriceShark, truncated, to the score, e.g. 150.7 gives 150.
			if (lifeBuoy.BonusTime > 0)
				bonus = (GameObject)Instantiate(Resources.Load("BonusTime"));
			else
				bonus = (GameObject)Instantiate(Resources.Load("ScoreBonus"));
			
			ScoreBonus bon = (ScoreBonus)bonus.GetComponent("ScoreBonus");	
			
			Vector3 toPos = gameObject.transform.position;
			toPos.z = -3;
			toPos.y +=0.3f;
			bonus.transform.position = toPos;			
			
			// Makes the buoy's running tween stop and send the shark down.
			lifeBuoy.MoveDownIs = true;
			anim.Play("hammer");
			audio.PlayOneShot(SharkAdd);
			
			if (lifeBuoy.BonusTime > 0)
			{
				bon.bonus = lifeBuoy.BonusTime;
				Main.Timer +=lifeBuoy.BonusTime;
				
				
				tk2dTextMesh txt = (tk2dTextMesh)timer.GetComponent(typeof(tk2dTextMesh));	
				txt.text = Main.Timer.ToString();	
				txt.Commit();
			}
			else
			{
				bon.bonus = (int)PriceShark;
				Main.ScoreAdd((int)PriceShark);
			}
			
			Main.HammerAdd();
			
			// Cleared so that repeat hits before a tween re-arms it pay nothing.
			SharkMove = false;
		}
	}
}
