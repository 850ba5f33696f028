using UnityEngine;

/// <summary>
/// Main menu buttons for the sky choice and free drive.
/// </summary>
public class MenuMaster : MonoBehaviour {

	/// <summary>
	/// Static so the chosen sky survives the scene change; 0 until one is chosen, and
	/// EnvironmentHander reads it in play.
	/// </summary>
	public static int EnvironmentNo;

	public void CleanSkyActive()
	{
		EnvironmentNo = 1;
	}

	public void StaryNightActive()
	{
		EnvironmentNo = 2;
	}

	public void DuskActive()
	{
		EnvironmentNo = 3;
	}

	/// <summary>
	/// 20 is the level number GameMaster treats as free drive.
	/// </summary>
	public void LoadFreeDrive()
	{
		LockingManagement.LevelNumber = 20;

		Application.LoadLevelAsync ("GamePlay");
	}
}
