/*
 * Ends a level when the player's truck reaches this trigger. OnTriggerEnter starts Complet, which
 * halts GameMaster's panel logic, shows an interstitial ad and, after one second, swaps CameraOne
 * for CameraTwo. While CameraTwo is active, Update holds the truck still and schedules Afx for
 * removal. Ten seconds later Complet shows the level-complete panel and saves the next level's
 * unlock flag for the menu.
 */
using UnityEngine;
using System.Collections;

public class Destination : MonoBehaviour {

	public GameObject CameraOne;

	public GameObject CameraTwo;

	public Rigidbody TruckSpeed;

	public GameObject Afx;

	public GameObject Master;
	// Use this for initialization
	void Start () {
		// Starts hidden so that Update leaves the truck free to move until Complet turns this
		// camera on.
		CameraTwo.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (CameraTwo.activeSelf) {

			// Runs every frame after the switch, so any force still acting on the truck cannot
			// move it.
			TruckSpeed.velocity = new Vector3 (0.0f, 0.0f, 0.0f);

			if (Afx) {
				Destroy(Afx.gameObject,0.4f);
			}
		}
	
	}
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "Player") {
				
			// Each new entry by a Player-tagged collider starts another run of Complet.
			StartCoroutine("Complet");

		}
	}

	IEnumerator Complet()
	{
		// An empty PanelName stops the countdown at once, so the wait below can't run the timer out;
		// the panels stay as they are until the complete panel is set.
		Master.GetComponent<GameMaster> ().PanelName = "";

		AdmobAd.Instance().LoadInterstitialAd(true);

		AdmobAd.Instance().ShowInterstitialAd();
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Level Complet");
		}


		yield return new WaitForSeconds (1.0f);


		CameraOne.GetComponent<Camera>().enabled = false;

		CameraTwo.gameObject.SetActive (true);

		yield return new WaitForSeconds (10.0f);

		Master.GetComponent<GameMaster> ().PanelName = "LevelCompletPanel";

		// Writes L(n+1)=1 for level n, so level 3 sets L4. Any other number, such as free drive's
		// 20, saves no flag.
		if(LockingManagement.LevelNumber == 1)
		{
			PlayerPrefs.SetInt("L2",1);
		}
		else if(LockingManagement.LevelNumber == 2)
		{
			PlayerPrefs.SetInt("L3",1);
		}
		else if(LockingManagement.LevelNumber == 3)
		{
			PlayerPrefs.SetInt("L4",1);
		}
		else if(LockingManagement.LevelNumber == 4)
		{
			PlayerPrefs.SetInt("L5",1);
		}
		else if(LockingManagement.LevelNumber == 5)
		{
			PlayerPrefs.SetInt("L6",1);
		}
		else if(LockingManagement.LevelNumber == 6)
		{
			PlayerPrefs.SetInt("L7",1);
		}
		else if(LockingManagement.LevelNumber == 7)
		{
			PlayerPrefs.SetInt("L8",1);
		}
		else if(LockingManagement.LevelNumber == 8)
		{
			PlayerPrefs.SetInt("L9",1);
		}
		else if(LockingManagement.LevelNumber == 9)
		{
			PlayerPrefs.SetInt("L10",1);
		}
		else if(LockingManagement.LevelNumber == 10)
		{
			PlayerPrefs.SetInt("L11",1);
		}
		Debug.Log ("hit");
	}
}
