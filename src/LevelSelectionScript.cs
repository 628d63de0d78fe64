/*
 * Drives the level select screen for ten levels, which are numbered from 1 while the arrays index
 * from 0. Start locks every slot past HighestLevelTobeUnlocked and highlights that level. Pressing
 * an unlocked level moves the highlight, stores Constants.currentLevel and reveals the Select
 * button; pressing a locked one shows LockBG.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour 
{
	public Image[] lockImage = new Image[10];
	public Image levelImage;
	public Sprite[] levelImageSprites = new Sprite[10];
	public Image [] SelectedImage = new Image[10];
	public Button SelectButton;
	public GameObject LockBG;

	[HideInInspector] private int selectedLevel;

	public void Select()
	{
		this.GetComponent<AudioSource>().Play();
		Application.LoadLevel("Objective");
	}

	public void ok()
	{
		this.GetComponent<AudioSource>().Play();
		LockBG.gameObject.SetActive(false);
	}

	public void Back()
	{
		this.GetComponent<AudioSource>().Play();
		Application.LoadLevel("Weapon_Selection");
	}
	public void SelectLevel(int LevelButtonNo)
	{
		this.GetComponent<AudioSource>().Play();
		// Level numbers up to HighestLevelTobeUnlocked are playable. With a value of 3, buttons 1
		// to 3 select their level and buttons 4 to 10 show the lock panel.
		if(LevelButtonNo <= Constants.HighestLevelTobeUnlocked)
		{
			for(int i =0; i<10;i++)
			{
				SelectedImage[i].gameObject.SetActive(false);
			}
			SelectedImage[LevelButtonNo-1].gameObject.SetActive(true);
			Constants.currentLevel = LevelButtonNo;
			SelectButton.gameObject.SetActive(true);
			levelImage.sprite = levelImageSprites[LevelButtonNo-1];
		}
		else
		{
			LockBG.gameObject.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () 
	{	
		Constants.currentLevel = Constants.HighestLevelTobeUnlocked;
	
		LockBG.gameObject.SetActive(false);
		for(int i =0; i<10;i++)
		{
			SelectedImage[i].gameObject.SetActive(false);
		}
		SelectButton.gameObject.SetActive(false);
		for(int i =0; i<10;i++)
		{
			lockImage[i].gameObject.SetActive(true);
		}

		// Hides the lock icons for slots 0 up to HighestLevelTobeUnlocked minus one, after the
		// loop above has shown all ten.
		for(int i =0; i<Constants.HighestLevelTobeUnlocked;i++)
		{
			lockImage[i].gameObject.SetActive(false);
		}

		SelectedImage[Constants.currentLevel-1].gameObject.SetActive(true);
		levelImage.sprite = levelImageSprites[Constants.currentLevel-1];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Weapon_Selection");
		}
	}
}
