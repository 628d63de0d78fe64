/*
 * Tracks one level's goals: a kill count, an optional destroy-objects target, and a countdown that
 * fails the level when it runs out. Start resets the shared counters, and Update flags completion
 * and stops the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelObjective : MonoBehaviour 
{
	public int objectToDestroy;
	public int TotalKills;
	public float TotalTime;
	public Text timeText;
	public bool anotherTarget;

	IEnumerator updateTime()
	{
		// Each minute counts j down from 60 to 0, which is 61 one-second ticks. With TotalTime 2
		// the text runs "1:60" to "1:0", then "0:60" to "0:0", before the fade and the failure.
		float mins = TotalTime-1;
		int Seconds = 60;
		for(float i = 1; i <=TotalTime;i++ )
		{
			for(int j = Seconds; j>=0;j--)
			{
				timeText.text = mins.ToString() +":"+ j.ToString();
				yield return new WaitForSeconds(1.0f);
			}
			mins--;
		}
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1,5);
		yield return new WaitForSeconds(1);
		Constants.levelFailed = true;
	}

	// Use this for initialization
	void Start () 
	{
		Constants.objectsDestroyed = 0;
		Constants.targetCompleted = false;
		Constants.killsInLevl = 0;
		StartCoroutine(updateTime());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(objectToDestroy == Constants.objectsDestroyed && objectToDestroy != 0)
		{
			Constants.targetCompleted = true;
		}

		if(anotherTarget == false)
		{
			if(Constants.killsInLevl >= TotalKills)
			{
				Constants.levelCompleted = true;
				enabled = false;
				StopAllCoroutines();
			}
		}
		else
		{
			if(Constants.killsInLevl >= TotalKills && Constants.targetCompleted == true)
			{
				Debug.Log("Mission Complete");
				Constants.levelCompleted = true;
				enabled = false;
				StopAllCoroutines();
			}
		}
	}
}
