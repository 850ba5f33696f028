// Stand-in for the analytics plug-in: it sends nothing; each screen is written as one log line.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	/// <summary>
	/// Null until one has started.
	/// </summary>
	public static GoogleAnalytics instance;

	void Start ()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogScreen(string title) { Debug.Log ("GoogleAnalytics: screen " + title); }
}
