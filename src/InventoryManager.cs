/*
 * Lets menu buttons choose a truck colour. Each button stores the colour name in an instance field
 * and in the static VehicleColor, which keeps its value when a new scene loads. While TruckSetting
 * is visible, Update tints the Truck_Body material to the chosen colour.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour {

	public Material Truck_Body;

	public GameObject TruckSetting;

	string TruckColor;

	public static string VehicleColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (TruckSetting.gameObject.activeSelf) {

						// TruckColor is null until a button is pressed, and null matches no case,
						// so the material keeps its colour. Setting Material.color changes every
						// renderer that shares this material.
						switch (TruckColor) {

						case "Red":
								Truck_Body.color = Color.red;

								break;

						case "Green":
								Truck_Body.color = Color.green;

								break;

						case "Blue":
								Truck_Body.color = Color.blue;

								break;

						case "Yellow":
								Truck_Body.color = Color.yellow;

								break;

				}

				}
	}
	public void RedTruckActive()
	{
		TruckColor = "Red";
		VehicleColor = "Red";
	}
	
	public void GreenTruckActive()
	{
		TruckColor = "Green";
		VehicleColor = "Green";
	}

	public void BlueTruckActive()
	{
		TruckColor = "Blue";
		VehicleColor = "Blue";
	}

	public void YellowTruckActive()
	{
		TruckColor = "Yellow";
		VehicleColor = "Yellow";
	}
}
