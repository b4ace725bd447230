/*
 * Places the object at a screen position given in percent while keeping its z; 50 and 50 put it at
 * the screen center.
 */
using UnityEngine;

public class UIPosition : MonoBehaviour {
	public float OffSetX;
	public float  OffSetY;
	
	// Use this for initialization
	void Start () {
	
		Vector3 WorldP = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * (OffSetX/100), Screen.height * (OffSetY/100),0));
		WorldP.z = gameObject.transform.position.z ;
		gameObject.transform.position = WorldP;
	}
}
