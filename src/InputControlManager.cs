using UnityEngine;

/// <summary>
/// Switches the car between the three steering modes: on-screen buttons, steering wheel and tilt.
/// </summary>
public class InputControlManager : MonoBehaviour {

	public RCCCarControllerV2 CarController;
	// Use this for initialization
	void Start () {
	
		// The game always starts in button mode.
		CarController.useAccelerometerForSteer = false;
		
		CarController.steeringWheelControl = false;
	}
	
	public void MobileInput()
	{
		CarController.useAccelerometerForSteer = false;
		
		CarController.steeringWheelControl = false;
	}

	public void Steering()
	{
		CarController.useAccelerometerForSteer = false;
		
		CarController.steeringWheelControl = true;
	}

	/// <summary>
	/// Turns tilt on but leaves the steering wheel flag as it was.
	/// </summary>
	public void TitltControl()
	{
		CarController.useAccelerometerForSteer = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
