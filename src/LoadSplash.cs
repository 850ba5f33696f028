using UnityEngine;
using System.Collections;

/// <summary>
/// Splash screen that opens the main menu after a fixed delay.
/// </summary>
public class LoadSplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine ("LoadSplash1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator LoadSplash1()
	{
		// The splash stays up at least 4 seconds before loading starts.
		yield return new WaitForSeconds (4.0f);
		
		Application.LoadLevelAsync ("MainMenu");

		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}

	}
}
