/*
 * Shows a floating "+N" label. On its first Update it writes bonus into its text mesh, then eases
 * the label up 0.3 units over 0.5 seconds and destroys it.
 */
using UnityEngine;
using System.Collections;

public class ScoreBonus : MonoBehaviour {
	tk2dTextMesh BonusTxt;
	bool move = true;
	
	public int bonus = 1;

	float speed = 0.5f;

	// Update is called once per frame
	void Update () {
		// Done in Update, so a bonus value assigned just after Instantiate is the one shown.
		if (move)
		{
			move = false;
			
			BonusTxt = (tk2dTextMesh)gameObject.GetComponent(typeof(tk2dTextMesh));	
			BonusTxt.text = "+"+bonus.ToString();	
			BonusTxt.Commit();
			
			StartCoroutine(coTweenUp(speed));
		}
	}
	
	IEnumerator coTweenUp(float time)
	{
		Transform tf = gameObject.transform;
		Vector3 fromPos = tf.localPosition;
		Vector3 toPos = fromPos;
		
		toPos.y +=0.3f;
			
		for(float t = 0f; t < time; t += tk2dUITime.deltaTime)
		{
			float nt = Mathf.Clamp01(t/time);
			nt = Mathf.Sin(nt*Mathf.PI*0.5f);
			tf.localPosition = Vector3.Lerp(fromPos, toPos, nt);
			
			yield return 0;
		}

		Destroy(gameObject);
		
	}
}
