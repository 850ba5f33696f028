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
	/// Turns tilt on and the steering wheel off.
	/// </summary>
	public void TitltControl()
	{
		CarController.useAccelerometerForSteer = true;
		
		CarController.steeringWheelControl = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
