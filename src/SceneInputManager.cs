/*
 * Runs the in-level UI: pause, the level failed and completed panels, the rating prompt and the
 * sensitivity slider. Update polls the static levelFailed and levelCompleted flags set by other
 * scripts, calls the matching handler once and clears the flag. The levelFCheck and levelCompCheck
 * latches then keep Escape from opening the pause menu. Completing a level also unlocks and saves
 * the next one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SceneInputManager : MonoBehaviour 
{
	private bool levelFCheck = false;
	private bool levelCompCheck = false;
	public GameObject PauseMenu;
	public GameObject LevelFailedBG;
	public GameObject LevelCompletedBG;
	public GameObject LetUSKnowBG;
	public Slider SensitivitySlider;
	// Use this for initialization

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	void Start ()
	{
		Constants.GameOver = false;
		Constants.Paused = false;
        MoPubAds.hideBanner();
		// Statics survive scene loads, so a failure flag left from the previous scene is cleared
		// here before Update can act on it.
		Constants.levelFailed = false;
		LetUSKnowBG.gameObject.SetActive(false);
		LevelCompletedBG.gameObject.SetActive(false);
		LevelFailedBG.gameObject.SetActive(false);

		SensitivitySlider.value = Constants.touchSensitivity;
		PauseMenu.gameObject.SetActive(false);

	}
	IEnumerator LetUSKnow()
	{
		// The prompt appears one second after the end panel, with timeScale set to 0.
		yield return new WaitForSeconds(1.0f);
		Time.timeScale = 0;
		LetUSKnowBG.gameObject.SetActive(true);
	}

	IEnumerator SetLevelComp()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1,5);
		yield return new WaitForSeconds(2.0f);
		LevelCompletedBG.gameObject.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showBanner();
		if(Constants.ratedUS == false)
		{
			StartCoroutine(LetUSKnow());
		}
	}

	public void levelCompleted()
	{
		Constants.GameOver = true;
		StartCoroutine(SetLevelComp());
		// Only clearing the highest unlocked level unlocks another, up to 10. With
		// HighestLevelTobeUnlocked at 3, finishing level 3 saves 4 to "MaxLevel", while replaying
		// level 2 leaves it at 3.
		if(Constants.HighestLevelTobeUnlocked < 10)
		{
			if(Constants.currentLevel == Constants.HighestLevelTobeUnlocked)
			{
				Constants.HighestLevelTobeUnlocked ++;
				PlayerPrefs.SetInt("MaxLevel",Constants.HighestLevelTobeUnlocked);
			}
		}

		else if(Constants.currentLevel == Constants.HighestLevelTobeUnlocked)
		{
			// Reached when level ten is completed.
			Constants.AlllevelsCompleted = true;
		}
	}

	public void levelFailed()
	{
		Constants.GameOver = true;
		LevelFailedBG.gameObject.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.showBanner();
		if(Constants.ratedUS == false)
		{
			StartCoroutine(LetUSKnow());
		}
	}

	public void RateUS()
	{
		this.GetComponent<AudioSource>().Play();
		Constants.ratedUS = true;
		PlayerPrefs.SetInt("RatedUs",1);
		LetUSKnowBG.gameObject.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.police.sniper.survivor&hl=en");
	}

	/// <summary>
	/// Like RateUS, this saves "RatedUs" as 1, which MainMenuScript reads back into ratedUS on its
	/// next start; RemindMeLater only hides the prompt.
	/// </summary>
	public void NoThanks()
	{
		this.GetComponent<AudioSource>().Play();
		Constants.ratedUS = true;
		PlayerPrefs.SetInt("RatedUs",1);
		LetUSKnowBG.gameObject.SetActive(false);
	}

	public void RemindMeLater()
	{
		this.GetComponent<AudioSource>().Play();
		LetUSKnowBG.gameObject.SetActive(false);
	}

	public void Resume()
	{
		Constants.Paused = false;
		this.GetComponent<AudioSource>().Play();
		Time.timeScale = 1f;
		PauseMenu.gameObject.SetActive(false);
	}

	public void Next()
	{
		this.GetComponent<AudioSource>().Play();
		// Next advances only while a higher level is unlocked, so after finishing level 10 it does
		// nothing.
		if(Constants.currentLevel < Constants.HighestLevelTobeUnlocked)
		{
			Time.timeScale = 1f;
			Constants.currentLevel ++;
			Application.LoadLevel("Objective");
		}
	}

	public void Restart()
	{
		this.GetComponent<AudioSource>().Play();
		Time.timeScale = 1f;
		Constants.LoadGameLevel(Constants.currentLevel);
		// The flags are static, so they are cleared here to keep an outcome from carrying into the
		// reloaded level.
		Constants.levelCompleted = false;
		Constants.levelFailed = false;
	}
	
	public void MainMenu()
	{
		this.GetComponent<AudioSource>().Play();
		Application.LoadLevel("Weapon_Selection"); 		
	}

	public void setSensitivity()
	{
		Constants.touchSensitivity = SensitivitySlider.value;
	}

	public void Pause()
	{
		Constants.Paused = true;
		this.GetComponent<AudioSource>().Play();
		Time.timeScale = 0f;
		PauseMenu.gameObject.SetActive(true);
        MoPubAds.showAd(MoPubAds._interstitialOnPause);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Constants.levelFailed == true)
		{
			levelFailed();
			levelFCheck = true;
			Constants.levelFailed = false;
		}

		if(Constants.levelCompleted == true)
		{
			levelCompleted();
			levelCompCheck = true;
			Constants.levelCompleted = false;
		}

		if(Input.GetKeyDown(KeyCode.Escape) && levelFCheck == false && levelCompCheck == false)
		{
			Pause();
		}
	}
}
