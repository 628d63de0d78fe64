/*
 * When damaged, it fades the camera out with iTween, then two seconds later destroys this object
 * and fails the level.
 */
using UnityEngine;
using System.Collections;

public class FriendlyDamage : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	IEnumerator die()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1,5);
		yield return new WaitForSeconds(2.0f);
		Destroy(gameObject);
		Constants.levelFailed = true;
	}
	public void ApplyDamage()
	{
		StartCoroutine(die());
	}
}
