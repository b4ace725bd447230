/*
 * Opens a fixed web page in the browser when onFaceBook is called.
 */
using UnityEngine;

public class adsBtn1 : MonoBehaviour {

	void onFaceBook()
	{
		Application.OpenURL("https://www.facebook.com/ExampleStudioPage?ref=stream");
	}
}
