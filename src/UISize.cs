/*
 * Stretches width by screen width over 670; a 1340-pixel screen doubles it.
 */
using UnityEngine;

public class UISize : MonoBehaviour {

		float ScreenWidthRate;
	
	void Start () {
		ScreenWidthRate = Screen.width/670f;
		gameObject.transform.localScale	 = new Vector3(ScreenWidthRate,1,0);
	}
	
}
