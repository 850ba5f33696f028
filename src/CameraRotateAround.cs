using UnityEngine;

/// <summary>
/// Orbits the camera around the player truck about the world up axis.
/// </summary>
public class CameraRotateAround : MonoBehaviour {

	public GameObject PlayerTruck;
	public int Speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second, so 30 turns a full circle in 12 seconds; it scales with
		// Time.timeScale.
		transform.RotateAround (PlayerTruck.transform.position, Vector3.up, Time.deltaTime * Speed);
	}
}
