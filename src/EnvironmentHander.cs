/*
 * Applies one of three sky setups every frame, chosen by the static MenuMaster.EnvironmentNo: the
 * skybox material, its "Exposue" float and the sunlight intensity. Any other value leaves the
 * lighting as it is.
 */
using UnityEngine;

public class EnvironmentHander : MonoBehaviour {
	public Material CleanSky;

	public Material StaryNight;

	public Material Dusk;

	public Light Sunlight;

	public Material TruckBody;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuMaster.EnvironmentNo == 1) {

			RenderSettings.skybox = CleanSky;
			RenderSettings.skybox.SetFloat ("Exposue", 1.44f);
			Sunlight.intensity = 1.2f;

		} else if (MenuMaster.EnvironmentNo == 2) {
				RenderSettings.skybox = StaryNight;
				RenderSettings.skybox.SetFloat ("Exposue", 0.44f);
				Sunlight.intensity = 0.4f;

		} else if (MenuMaster.EnvironmentNo == 3) {
			// This runs every frame while setting 3 is chosen, so the screen is logged again on
			// each frame.
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Environment setting");
				
			}
			RenderSettings.skybox = Dusk;
			RenderSettings.skybox.SetFloat ("Exposue", 0.44f);
			Sunlight.intensity = 0.4f;
			
		}

}
}
