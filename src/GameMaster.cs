/*
 * Runs one gameplay scene as a state machine keyed by the PanelName string. Start reads the static
 * LockingManagement.LevelNumber, moves the destination marker onto the scene object named LevelN,
 * and sets the time limit and mission text. Each Update shows only the panel that is named and
 * sets Time.timeScale for it. Only during gameplay does it count TimeLeft down and print it. UI
 * buttons and Destination change PanelName, and the next Update applies the change.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMaster : MonoBehaviour {

	public GameObject MissionDescripionPanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject LevelCompletPanel;

	/// <summary>
	/// Must be one of the five panel names in Update's switch. Destination sets it to "" and later
	/// to "LevelCompletPanel".
	/// </summary>
	public string PanelName;

	public int LevelNo;

	public GameObject PlayerTruck;

	public Text MissionText;

	public RCCCarControllerV2 CarController;

	public GameObject MapCamera;

	public GameObject Setting;

	public GameObject DestinationP;

	/// <summary>
	/// Index i holds the destination spot for level i+1.
	/// </summary>
	public GameObject[] Levels;

	public Text TimerTex;

	public float TimeLeft;
	// Use this for initialization
	void Start () {

		// Replaces any array set in the inspector. GameObject.Find returns null for a missing or
		// inactive "LevelN", and the later position copy for that level would then throw.
		Levels = new GameObject[10];

		for (int i = 0; i < Levels.Length; i++) {

			Levels[i] = GameObject.Find("Level" + (i+1));

		}

		// Level 1 gets 60 seconds and levels 2 to 10 get 120. Any number other than 1 to 10 or 20
		// leaves TimeLeft and PanelName at their inspector values.
		if (LockingManagement.LevelNumber == 1) {

			TimeLeft = 60.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[0].transform.position;
			MissionText.text = "Level No# 1 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		} else if (LockingManagement.LevelNumber == 2) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[1].transform.position;


			MissionText.text = "Level No# 2 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 3) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[2].transform.position;


			MissionText.text = "Level No# 3 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 4) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[3].transform.position;
			MissionText.text = "Level No# 4 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 5) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[4].transform.position;
			MissionText.text = "Level No# 5 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 6) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[5].transform.position;
			MissionText.text = "Level No# 6 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 7) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[6].transform.position;
			MissionText.text = "Level No# 7 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 8) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[7].transform.position;
			MissionText.text = "Level No# 8 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";

		}
		else if (LockingManagement.LevelNumber == 9) {

			TimeLeft = 120.0f;

			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[8].transform.position;
			MissionText.text = "Level No# 9 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
		}
		else if (LockingManagement.LevelNumber == 10) {

			TimeLeft = 120.0f;
			
			PanelName = "MissionDescripionPanel";
			DestinationP.transform.position = Levels[9].transform.position;
			MissionText.text = "Level No# 10 \n" +
				"Drive Truck toward the Blue point \nblinking in given time. \nIn this way your level \nbe completed.";
			
		}

			else if (LockingManagement.LevelNumber == 20) {

			// Free drive skips the description panel and hides the destination, so Destination's
			// trigger cannot end it. Only the 500-second timer ends this mode.
			MissionText.text = " Free Test Drive \n" +
				"Drive Truck in beautifull city \nin the time given above to make \nyour truck driving skill strong.";

			TimeLeft = 500.0f;
			PanelName = "GamePlayPanel";

			DestinationP.gameObject.SetActive(false);

		}

		}
	
	// Update is called once per frame
	void Update () {

		// This check runs before the switch, so once time is out it replaces whatever panel a
		// button chose, on every frame.
		if (TimeLeft <= 0.0f) {

			PanelName = "GameOverPanel";

				}

		// "" and any unknown name match no case, so panels and timeScale stay as they were last
		// set.
		switch (PanelName) {
			case "MissionDescripionPanel":
				MissionDescripionPanel.gameObject.SetActive (true);
				GamePlayPanel.gameObject.SetActive (false);
				PausePanel.gameObject.SetActive (false);
				GameOverPanel.gameObject.SetActive (false);
				LevelCompletPanel.gameObject.SetActive (false);
				
				// Slows the world to a tenth of normal speed behind the briefing.
				// ClickHereToContinue brings it back to 1.
				Time.timeScale = 0.1f;

				MapCamera.gameObject.SetActive(false);
			break;

			case "GamePlayPanel":

			MissionDescripionPanel.gameObject.SetActive (false);
			GamePlayPanel.gameObject.SetActive (true);
			PausePanel.gameObject.SetActive (false);
			GameOverPanel.gameObject.SetActive (false);
			LevelCompletPanel.gameObject.SetActive (false);
				
				Time.timeScale = 1f;


			// This is the only place the timer decreases, so it stands still in every other state.
			TimeLeft -= Time.deltaTime;
			
			// For 125.4 seconds left this gives 02 minutes and 05 seconds; seconds are floored
			// too, so 59.6 shows as 59, not 60.
			float minutes = Mathf.Floor(TimeLeft / 60);
			
			float seconds = Mathf.Floor(TimeLeft % 60);
			
			// The {0:00} format pads each part to two digits, e.g. 65 seconds shows as 01:05.
			TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);

				break;

			case "PausePanel":

				MissionDescripionPanel.gameObject.SetActive (false);
				GamePlayPanel.gameObject.SetActive (false);
				PausePanel.gameObject.SetActive (true);
				GameOverPanel.gameObject.SetActive (false);
				LevelCompletPanel.gameObject.SetActive (false);
			Time.timeScale = 0.2f;

				MapCamera.gameObject.SetActive(false);
				Setting.SetActive(false);
			

				break;

			case "GameOverPanel":

				MissionDescripionPanel.gameObject.SetActive (false);
				GamePlayPanel.gameObject.SetActive (false);
				PausePanel.gameObject.SetActive (false);
				GameOverPanel.gameObject.SetActive (true);
				LevelCompletPanel.gameObject.SetActive (false);
			Time.timeScale = 0.2f;
				MapCamera.gameObject.SetActive(false);
			
				break;

			case "LevelCompletPanel":

				MissionDescripionPanel.gameObject.SetActive (false);
				GamePlayPanel.gameObject.SetActive (false);
				PausePanel.gameObject.SetActive (false);
				GameOverPanel.gameObject.SetActive (false);
				LevelCompletPanel.gameObject.SetActive (true);

				Time.timeScale = 1f;

				MapCamera.gameObject.SetActive(false);

				break;
			}

	}

	/// <summary>
	/// Sets timeScale here as well as in the next Update, so normal speed begins on the same frame.
	/// </summary>
	public void ClickHereToContinue()
	{

		MapCamera.gameObject.SetActive (true);

		PanelName = "GamePlayPanel";
		Time.timeScale = 1f;
	}

	public void PausedHere()
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Paused");
		}

		// Clears both steering flags, which leaves the controller's remaining input mode in use.
		CarController.useAccelerometerForSteer = false;
		
		CarController.steeringWheelControl = false;

		PanelName = "PausePanel";

	}

	public void SettingClicked()
	{

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Input Setting");
		}

		// Plays the settings animation only outside the pause and game-over states. "Setting" is
		// looked up by name, and GameObject.Find only returns active objects; the pause state
		// hides Setting and Resume shows it again.
		if ((!PausePanel.gameObject.activeSelf) && (!GameOverPanel.gameObject.activeSelf)) {
			MapCamera.gameObject.SetActive (false);
			GameObject.Find ("Setting").GetComponent<Animator> ().Play ("settingpanel");
		}
	}
	public void SettingBackClicked()
	{
		MapCamera.gameObject.SetActive (true);
		
		GameObject.Find ("Setting").GetComponent<Animator> ().Play ("settingpnelback 1");
	}

	/// <summary>
	/// Goes back to gameplay only from the pause panel, so calling it from game over shows the ad
	/// but leaves that panel in place.
	/// </summary>
	public void Resume()
	{

		AdmobAd.Instance().LoadInterstitialAd(true);

		AdmobAd.Instance().ShowInterstitialAd();

		Setting.SetActive (true);

		MapCamera.gameObject.SetActive (true);

		if(CarController.steeringWheelControl)
		{
			CarController.useAccelerometerForSteer = false;
			
			CarController.steeringWheelControl = true;
		}


		if (PausePanel.activeSelf) {

			PanelName = "GamePlayPanel";

		}
	}

	public void Restart()
	{
		// Reloads the current scene. Start then runs again with the same static LevelNumber, so
		// the same level restarts from its briefing.
		Application.LoadLevel (Application.loadedLevel);

	}

	public void MenuBack()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);

		AdmobAd.Instance().ShowInterstitialAd();

		// Time.timeScale is global and is not reset here or by loading a scene.
		Application.LoadLevelAsync ("MainMenu");
	}

	/// <summary>
	/// Opens the game's store page through the platform's URL handler.
	/// </summary>
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valmevan.driving.pro.american.truck.simulator");
	}

	public void GameAssaultCommando()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valmevan.assault.commando.strike.shooting.killer");
	}

}
