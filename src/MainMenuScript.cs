/*
 * Runs the main menu. Awake preloads interstitial ads so that Start and the Escape key can show
 * them. Start loads saved progress from PlayerPrefs into Constants, and the remaining methods
 * handle the play, store and quit buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour 
{
	public Image MenuBG;
	public GameObject ExitBG;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
	}
	public void Play()
	{
		this.GetComponent<AudioSource>().Play();
		Application.LoadLevel("Weapon_Selection");
	}

	public void MoreApps()
	{
		this.GetComponent<AudioSource>().Play();
		Application.OpenURL("market://search?q=pub:Sample+Studio");
	}

	public void FeedBack()
	{
		this.GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.police.sniper.survivor&hl=en");
	}

	public void Yes()
	{
		this.GetComponent<AudioSource>().Play();
		Application.Quit();
	}
	public void No()
	{
		this.GetComponent<AudioSource>().Play();
		ExitBG.gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () 
	{
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM);
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);

		AGameUtils.initAnalytics();
		AGameUtils.LogAnalyticEvent ("Message");
		// On the first run "MaxLevel" is written as 1, so the first level starts unlocked.
		if(PlayerPrefs.HasKey("MaxLevel"))
		{
			Constants.HighestLevelTobeUnlocked = PlayerPrefs.GetInt("MaxLevel");
		}
		else
		{
			PlayerPrefs.SetInt("MaxLevel",1);
			Constants.HighestLevelTobeUnlocked = 1;
		}
		Constants.currentLevel = Constants.HighestLevelTobeUnlocked;
		if(PlayerPrefs.HasKey("RatedUs"))
		{
			if(PlayerPrefs.GetInt("RatedUs") == 1)
				Constants.ratedUS = true;
			else
				Constants.ratedUS = false;
		}
		else
		{
			// When the key is missing it is saved as 0, and ratedUS keeps its current value.
			PlayerPrefs.SetInt("RatedUs",0);
		}
		ExitBG.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape opens the exit confirmation; Yes quits and No hides it again.
			ExitBG.gameObject.SetActive(true);
            MoPubAds.showAd(MoPubAds._interstitialOnExit);
		}
	}
}
