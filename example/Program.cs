// Example host: it does the engine's part for the stand-in in stubs/ and no more. It builds the
// game's three scenes in code, in place of the engine's scene files, starts the first one and plays
// them from commands typed one a line, which stand for the player's taps and the physics engine:
//   wait S                 plays S seconds of real time in frames of 0.02 s
//   click OBJECT METHOD    a button tap: the active object OBJECT gets SendMessage(METHOD)
//   enter OBJECT OTHER     a trigger contact: OBJECT gets OnTriggerEnter with OTHER's Collider
//   move OBJECT X Y Z      sets the object's position
//   show OBJECT            prints the object and its components' public fields
// After each line one frame is played, then one status line; the end of input ends the program.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public const float Step = 0.02f;

	/// <summary>
	/// The truck body is one shared asset in both scenes.
	/// </summary>
	public static readonly Material TruckBody = new Material { name = "TruckBody" };

	public static void Main()
	{
		AddScenes ();
		Engine.Load (0);
		Console.WriteLine (Status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Registers the scenes in build order under the names that src/ loads.
	/// </summary>
	public static void AddScenes()
	{
		Engine.Scenes.Add (("Splash", Splash));
		Engine.Scenes.Add (("MainMenu", MainMenu));
		Engine.Scenes.Add (("GamePlay", GamePlay));
	}

	static void Splash()
	{
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		new GameObject ("Splash").AddComponent<LoadSplash> ();
	}

	static void MainMenu()
	{
		GameObject menu = new GameObject ("Menu");
		menu.AddComponent<LockingManagement> ().LevelSelection = new GameObject ("LevelSelection");
		menu.AddComponent<MenuMaster> ();
		InventoryManager inventory = menu.AddComponent<InventoryManager> ();
		inventory.Truck_Body = TruckBody;
		inventory.TruckSetting = new GameObject ("TruckSetting");
		menu.AddComponent<CamRotMenu> ();
		for (int i = 1; i <= 10; i++) {
			new GameObject ("L" + i);
			if (i > 1) {
				new GameObject ("Lock" + i);
			}
		}
		new GameObject ("LoadingSplash");
		CameraRotateAround menuCamera = new GameObject ("MenuCamera").AddComponent<CameraRotateAround> ();
		menuCamera.transform.position = new Vector3 (0, 2, -10);
		menuCamera.PlayerTruck = new GameObject ("Truck");
		menuCamera.Speed = 30;
	}

	/// <summary>
	/// The goal point is built first, so that it hides its finish camera before GameMaster can
	/// turn it off for free drive.
	/// </summary>
	static void GamePlay()
	{
		Destination destination = new GameObject ("Destination").AddComponent<Destination> ();
		destination.gameObject.AddComponent<Collider> ();
		GameObject master = new GameObject ("GameMaster");
		GameMaster game = master.AddComponent<GameMaster> ();
		InputControlManager input = master.AddComponent<InputControlManager> ();
		EnvironmentHander environment = master.AddComponent<EnvironmentHander> ();
		game.MissionDescripionPanel = new GameObject ("MissionDescripionPanel");
		game.GamePlayPanel = new GameObject ("GamePlayPanel");
		game.PausePanel = new GameObject ("PausePanel");
		game.GameOverPanel = new GameObject ("GameOverPanel");
		game.LevelCompletPanel = new GameObject ("LevelCompletPanel");
		game.MissionText = new GameObject ("MissionText").AddComponent<Text> ();
		game.TimerTex = new GameObject ("TimerText").AddComponent<Text> ();
		game.Setting = new GameObject ("Setting");
		game.Setting.AddComponent<Animator> ();
		GameObject truck = new GameObject ("Truck") { tag = "Player" };
		game.PlayerTruck = truck;
		game.CarController = input.CarController = truck.AddComponent<RCCCarControllerV2> ();
		truck.AddComponent<Collider> ();
		game.MapCamera = new GameObject ("MapCamera");
		game.MapCamera.AddComponent<MapCamMove> ().player = truck.transform;
		game.DestinationP = destination.gameObject;
		destination.CameraOne = new GameObject ("MainCamera");
		destination.CameraOne.AddComponent<Camera> ();
		destination.CameraTwo = new GameObject ("FinishCamera");
		destination.CameraTwo.AddComponent<Camera> ();
		destination.TruckSpeed = truck.AddComponent<Rigidbody> ();
		destination.Afx = new GameObject ("Afx");
		destination.Master = master;
		environment.CleanSky = new Material { name = "CleanSky" };
		environment.StaryNight = new Material { name = "StaryNight" };
		environment.Dusk = new Material { name = "Dusk" };
		environment.Sunlight = new GameObject ("Sunlight").AddComponent<Light> ();
		environment.TruckBody = TruckBody;
		for (int i = 1; i <= 10; i++) {
			new GameObject ("Level" + i).AddComponent<DrawGizmo> ().transform.position = new Vector3 (100 * i, 0, 50 * (i % 3));
		}
	}

	/// <summary>
	/// Carries out one typed command, then plays one frame and prints the status line.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case "wait":
				Wait (float.Parse (words[1]));
				break;
			case "click":
				Find (words[1]).SendMessage (words[2]);
				break;
			case "enter":
				Find (words[1]).SendMessage ("OnTriggerEnter", Find (words[2]).GetComponent<Collider> ());
				break;
			case "move":
				Find (words[1]).transform.position = new Vector3 (float.Parse (words[2]), float.Parse (words[3]), float.Parse (words[4]));
				break;
			case "show":
				Show (Engine.Objects.Find (o => o.name == words[1]) ?? throw new ArgumentException ("no object " + words[1]));
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine (e.Message);
		}
		Engine.Frame (Step);
		Console.WriteLine (Status ());
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round (seconds / Step); i > 0; i--) {
			Engine.Frame (Step);
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}

	/// <summary>
	/// Shows the object as the engine's inspector would: each component with its public fields.
	/// </summary>
	static void Show(GameObject o)
	{
		Console.WriteLine (o.name + (o.activeSelf ? " active" : " inactive") + " at " + o.transform.position);
		foreach (Component c in o.GetComponents<Component> ()) {
			Console.WriteLine ("  " + c.GetType ().Name + string.Concat (c.GetType ().GetFields ().Select (f => " " + f.Name + "=" + Value (f.GetValue (c)))));
		}
	}

	static string Value(object v)
	{
		if (v is Material m) {
			return m.name + " " + m.color;
		}
		if (v is UnityEngine.Object o) {
			return o ? o.name : "none";
		}
		if (v is Array a) {
			return "[" + string.Join (", ", a.Cast<object> ().Select (Value)) + "]";
		}
		return Convert.ToString (v ?? "none").Replace ("\n", " ");
	}

	/// <summary>
	/// The scene, time scale, skybox, active objects and each Text's content, on one line.
	/// </summary>
	static string Status()
	{
		return "[" + Engine.Scenes[Application.loadedLevel].name + "] timeScale " + Time.timeScale + " sky " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none")
			+ " | active: " + string.Join (" ", Engine.Objects.Where (o => o.activeSelf).Select (o => o.name))
			+ string.Concat (Engine.Objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => " | " + t.name + ": " + Value (t.text)));
	}
}
