// Stand-in for the car-controller asset: not the controller, only the two steering flags that src/
// sets. It drives nothing; the example host moves the truck with its move command.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public bool useAccelerometerForSteer;

	public bool steeringWheelControl;
}
