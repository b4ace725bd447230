/*
 * Runs the round countdown. Start resets the shared game state, and Update ticks Main.Timer down
 * about once a second and shows it. At zero, Update stops play, slides the submenu up and calls
 * Main.onShow.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {
	float time;
	GameObject subMenu;
	
	bool settings = true;
	
	// Use this for initialization
	void Start () {
		subMenu = GameObject.Find("subMenu");
	
		Main.Score = 0;		
		Main.hammer = 0;
		Main.play = true;
		// Starts at 61 so the first tick, after about a second, shows 60.
		Main.Timer = 61;	
		
		
		Application.targetFrameRate = 300;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		
		
		if (time > 1 && Main.Timer > 0)
			{
				time = 0;
				Main.Timer--;

				tk2dTextMesh txt = (tk2dTextMesh)gameObject.GetComponent(typeof(tk2dTextMesh));	
				txt.text = Main.Timer.ToString();	
				txt.Commit();
				
				
				
				// Clearing play stops LifeBuoy spawns and sends rising sharks straight down.
				if (Main.Timer <= 0)
				{
					Main.play = false;
					
					Vector3 toPos = subMenu.transform.position;
					
					// The submenu moves up 1.5 only the first time.
					if (settings)
					{
						settings = false;					
						toPos.y +=1.5f;
					}	

					StartCoroutine(coTween(subMenu,0.5f,toPos));
					
					Main.onShow();
				}
			}
	}
	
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
