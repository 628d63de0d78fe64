/*
 * Shows the briefing for Constants.currentLevel before a level loads. Start shows a preloaded
 * interstitial and fills ten texts, and showText types the current level's text character by
 * character. The ok button shows the loading panel and loads that level's scene; Escape returns to
 * level selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour 
{
	private string[] objectives = new string[10];
	public Text ObjectiveText;
	public Image loadingBG;
	public AudioClip okSound;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}
	public void ok() 
	{
		this.GetComponent<AudioSource>().PlayOneShot(okSound);
		loadingBG.gameObject.SetActive(true);
		Constants.LoadGameLevel(Constants.currentLevel);
	}

	// Use this for initialization
	void Start () 
	{
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);

		// Pause and the rating prompt in SceneInputManager set timeScale to 0. WaitForSeconds runs
		// on scaled time, so without this reset the typing would never advance.
		Time.timeScale = 1f;
		loadingBG.gameObject.SetActive(false);
		objectives[0] = "ENEMY KILLED 3 OF OUR SOLDIERS. YOUR JOB IS TO RETALIATE. GET TO THEIR BASE AND KILL THEM ALL."; 
		objectives[1] = "YOU ARE STUCK ON ENEMY BASE WITH ONLY A PISTOL AND FEW BULLETS, YOU HAVE TO KILL ALL ENEMYS AND GET TO RONDEVU";
		objectives[2] = "THERE IS ENEMY MOVMENT ON OUR BORDERS.A SMALL ENEMY PARTY WILL BE MOVING TONIGHT, DONT LET ANYONE GET AWAY.";
		objectives[3] = "COME ON SOLDIER !  WE ARE AT WAR. YOUR MISSION IS TO GET TO ENEMY BASE. KILL ALL ENEMY SOLDIERS AND GET US THEIR WAR PLANS.";
		objectives[4] = "WE GOT INTEL THAT ENEMY IS PLANNING A MISSILE ATTACK. \n YOUR MISSION IS TO GET TO ENEMY BASE AND DISTROY MISSILE LAUNCH CONTROLS.";
		objectives[5] = "LAST NIGHT 3 OF OUR SOLDIERS WERE CAPTURED. YOUR MISSION IS TO KILL ALL ENEMYS AND GET THEM OUT.";
		objectives[6] = "ENEMY IS MOVING IN A TRUCK OUT SIDE OF OUR BORDERS. KILL THEM ALL AND DONT LET ANYONE GET AWAY.";
		objectives[7] = "ENMEY HAS CAPTURED ONE OF OUR ELITE SPIES. THEY ARE MOVING HIM TODAY. DONT LET THEM GET HIM TO THEIR BASE";
		objectives[8] = "WE ARE IN FINAL PHASE OF THE WAR. GET TO ENEMY BASE, DESTROY MISSILE LAUCH CONTROLS AND KILL ALL ENEMYS.";
		objectives[9] = "ENEMY IS RETREIVING, MAKE THEM PAY AND TRY TO KILL THEM ALL BEFORE THEY ESCAPE.";
		StartCoroutine(showText());
	}

	IEnumerator showText()
	{
		// currentLevel is 1-based, so level 1 reads objectives[0]. Each character adds 0.1
		// seconds, so a 100-character text takes about 10 seconds and plays the sound 100 times.
		for (int i = 0; i < objectives[Constants.currentLevel-1].Length; i++) 
		{
			ObjectiveText.text = ObjectiveText.text + objectives[Constants.currentLevel-1][i];
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.1f);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Level_Selection");
		}
	}

	void onDestroy()
	{
		StopCoroutine(showText());
	}
}
