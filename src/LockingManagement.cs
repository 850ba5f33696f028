/*
 * Handles level selection in the menu. Start finds the level buttons L1 to L10 and the lock icons
 * Lock2 to Lock10 by name. While the selection screen is visible, Update shows either a level's
 * button or its lock, based on the PlayerPrefs flags that Destination writes. Each load method
 * shows an ad, sets the static LevelNumber that GameMaster reads in the next scene, shows the
 * loading splash and starts loading GamePlay.
 */
using UnityEngine;

public class LockingManagement : MonoBehaviour {

	public GameObject LevelSelection;
	/// <summary>
	/// Index i holds button "L(i+1)". It is filled by Start, which replaces any array set in the
	/// inspector.
	/// </summary>
	public GameObject[] LevelsNo;
	/// <summary>
	/// Index i holds "Lock(i+2)", so LevelLocked[k] pairs with LevelsNo[k+1]. Level 1 has no lock
	/// and is always shown.
	/// </summary>
	public GameObject[] LevelLocked;

	/// <summary>
	/// Static, so it survives the scene load. GameMaster.Start reads it to pick the destination and
	/// time limit.
	/// </summary>
	public static int LevelNumber;

	public GameObject LoadingSplash;
	// Use this for initialization
	void Start () {

		// GameObject.Find only returns active objects, so every button and lock must be active
		// when Start runs. Otherwise its slot stays null and Update throws when it reaches that
		// level.
		LevelsNo = new GameObject[10];
	
		for (int i = 0; i <LevelsNo.Length; i++) {

			LevelsNo[i] = GameObject.Find("L" +(i+1));
				
		
				}

		LevelLocked = new GameObject[9];
		
		for (int i = 0; i <LevelLocked.Length; i++) {
			
			LevelLocked[i] = GameObject.Find("Lock" +(i+2));
			
			
		}

		// Found while active and then hidden, so it appears only when a load method turns it back
		// on.
		LoadingSplash = GameObject.Find ("LoadingSplash");

		if (LoadingSplash) {
			
			LoadingSplash.gameObject.SetActive(false);

						}

	
		}
	
	// Update is called once per frame
	void Update () {

		// Polls PlayerPrefs every frame, but only while the selection screen is visible.
		if (LevelSelection.gameObject.activeSelf) {

			// GetInt returns 0 for a key that is not stored, so a fresh install shows only level
			// 1. Once Destination stores L2=1, button L2 turns on and Lock2 turns off.
			if(PlayerPrefs.GetInt("L2") == 1)
			{

				LevelsNo[1].gameObject.SetActive(true);
				LevelLocked[0].gameObject.SetActive(false);

			}
			else
			{
				LevelsNo[1].gameObject.SetActive(false);
				LevelLocked[0].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L3") == 1)
			{
				
				LevelsNo[2].gameObject.SetActive(true);
				LevelLocked[1].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[2].gameObject.SetActive(false);
				LevelLocked[1].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L4") == 1)
			{
				
				LevelsNo[3].gameObject.SetActive(true);
				LevelLocked[2].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[3].gameObject.SetActive(false);
				LevelLocked[2].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L5") == 1)
			{
				
				LevelsNo[4].gameObject.SetActive(true);
				LevelLocked[3].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[4].gameObject.SetActive(false);
				LevelLocked[3].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L6") == 1)
			{
				
				LevelsNo[5].gameObject.SetActive(true);
				LevelLocked[4].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[5].gameObject.SetActive(false);
				LevelLocked[4].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L7") == 1)
			{
				
				LevelsNo[6].gameObject.SetActive(true);
				LevelLocked[5].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[6].gameObject.SetActive(false);
				LevelLocked[5].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L8") == 1)
			{
				
				LevelsNo[7].gameObject.SetActive(true);
				LevelLocked[6].gameObject.SetActive(false);
				
			}
			else
			{
				LevelsNo[7].gameObject.SetActive(false);
				LevelLocked[6].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L9") == 1)
			{
				LevelsNo[8].gameObject.SetActive(true);
				LevelLocked[7].gameObject.SetActive(false);
			}
			else
			{
				LevelsNo[8].gameObject.SetActive(false);
				LevelLocked[7].gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("L10") == 1)
			{
				LevelsNo[9].gameObject.SetActive(true);
				LevelLocked[8].gameObject.SetActive(false);
			}
			else
			{
				LevelsNo[9].gameObject.SetActive(false);
				LevelLocked[8].gameObject.SetActive(true);
			}

		}
	
	}

	public void LoadLevelOne()
	{

		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		// Set before the load starts, so GameMaster.Start in the new scene sees the chosen level.
		LevelNumber = 1;

		// Shown before the load call so that it stays on screen while GamePlay loads in the
		// background.
		LoadingSplash.gameObject.SetActive (true);

		Application.LoadLevelAsync ("GamePlay");

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level One");
		}
	}

	public void LoadLevelTwo()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();
		LevelNumber = 2;

		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Two");
		}
	}

	/// <summary>
	/// From here on the analytics call comes before LevelNumber is set. Both finish before the new
	/// scene's Start runs, so the order has no effect.
	/// </summary>
	public void LoadLevelThree()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Three");
		}

		LevelNumber = 3;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelFour()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Four");
		}


		LevelNumber = 4;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelFive()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Five");
		}


		LevelNumber = 5;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelSix()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Six");
		}


		LevelNumber = 6;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelSeven()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Seven");
		}


		LevelNumber = 7;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelEight()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Eight");
		}


		LevelNumber = 8;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelNine()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Nine");
		}


		LevelNumber = 9;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}

	public void LoadLevelTen()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		AdmobAd.Instance().ShowInterstitialAd();

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Ten");
		}


		// Ten is the highest level this menu can start. Free drive's number 20 is not set anywhere
		// in this class.
		LevelNumber = 10;
		
		LoadingSplash.gameObject.SetActive (true);
		
		Application.LoadLevelAsync ("GamePlay");
	}
}
