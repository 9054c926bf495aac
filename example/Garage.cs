// The host's part: lays out the garage scene in code, as the engine would load it, and carries out
// the typed commands on the stand-in engine.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Load must run before Do, because every command acts on PlayerLoop.scene, which Load fills and
/// each new GameObject joins by itself.
/// </summary>
public static class Garage
{
	/// <summary>
	/// Program prints this at start, and Do returns it for an empty line or an unknown first word.
	/// </summary>
	public const string Commands = "commands: wait S, click CAPTION, tap NAME, key NAME, axis H V, drive NAME X Y Z, show, scene, quit";

	/// <summary>Empties the scene before, lays out the garage and runs its first frame.</summary>
	public static void Load()
	{
		// This clears the scene, the trigger contacts and pending Destroys. Without it, a second
		// Load (as the tests' Reload does) would leave every earlier object and script in the
		// scene beside the new ones.
		PlayerLoop.Clear();
		GameObject gc = new GameObject("GameController");
		gc.transform.position = new Vector3(0f, 1f, 12f);
		// The box is centred on (0, 1, 12), so it spans x -5..5, y -4..6 and z -8..32; the tests'
		// parked car at z near 20 lies inside it.
		gc.AddComponent<Collider>().size = new Vector3(10f, 10f, 40f);
		Controller controller = gc.AddComponent<Controller>();
		controller.menuT = Tex("menu");
		controller.RepT = Tex("rep");
		controller.Inter1 = Tex("inter");
		controller.BayT = Tex("bay");
		controller.GoldT = Tex("gold");
		controller.chemiaT = Tex("chemia");
		controller.usdT = Tex("usd");
		controller.arrowDown = Tex("arrow");
		controller.skillsT = Tex("skills");
		controller.terraT = Tex("terra");
		controller.bayGO = new GameObject("BuyPanel");
		// Terra and Block2 start inactive, so Find, Frame and the tests' Active check skip them
		// until a script shows them.
		controller.Terra = new GameObject("Terra") { active = false };
		controller.Jostick = new GameObject("Joystick");
		controller.block1 = new GameObject("Block1");
		controller.block2 = new GameObject("Block2") { active = false };
		// Each wall, floor or yard is a task object; the last argument becomes its reputation
		// reward, so Wall adds 20 Exp in the tests.
		controller.ClearOStena = Dirt("Wall", "Отмыть стену", 20);
		controller.ClearOStena1 = Dirt("Wall1", "Отмыть стену у ворот", 20);
		controller.ClearOStena2 = Dirt("Wall2", "Отмыть заднюю стену", 20);
		controller.ClearOPol = Dirt("Floor", "Вымыть пол", 30);
		controller.ClearOPlashadka = Dirt("Yard", "Подмести площадку", 40);
		controller.ClearOHome = Dirt("Room", "Убрать в комнате", 25);
		controller.ClearOJama = Dirt("Pit", "Почистить яму", 60);
		controller.ClearOClient = Dirt("Lounge", "Убрать зал ожидания", 25);
		controller.ClearOParking = Dirt("Parking", "Убрать паркинг", 30);
		controller.ClearOMusor = Dirt("Trash", "Вынести мусор", 10);
		controller.ClearOMusor1 = Dirt("Trash1", "Вынести мусор у ворот", 10);
		controller.widt5 = 4f;
		controller.widt7 = 32f;
		controller.widt9 = 32f;
		// The tests expect the HUD to show these starting values, 50000 and 3; three foam steps
		// use up the 3.
		controller.Rubl = 50000;
		controller.chemia = 3;
		controller.ExpMax = 100f;
		controller.LVL = 1;
		// The tests treat these as seconds of frame time: after "wait 181", both the 120 and 180
		// rents are due, and Trash (250) is back after "wait 250".
		controller.timerArenda = 120f;
		controller.timerHomeArenda = 180f;
		controller.timerStena = 500f;
		controller.timerJama = 1230f;
		controller.timerMusor = 250f;
		controller.timerClient = 320f;
		controller.timerHome = 345f;
		controller.timerPloshadka = 700f;
		controller.timerParking = 600f;

		// One water and one foam object are shared: a clone of a car keeps these references,
		// because Instantiate remaps only fields that point at the car itself or its components.
		GameObject water = new GameObject("Water");
		GameObject foam = new GameObject("Foam") { active = false };
		// The exit is a prefab, so it stays out of the scene until a copy named
		// "ExitTrigger(Clone)" is instantiated. The collider and script are added here so that
		// each copy carries them.
		GameObject exit = Prefab("ExitTrigger");
		exit.AddComponent<Collider>().size = new Vector3(3f, 3f, 3f);
		// MySelf points at the prefab; Instantiate redirects such a field to the copy, so each
		// clone's MySelf is that clone.
		exit.AddComponent<TriggerEnter>().MySelf = exit;
		controller.Spawn = new GameObject("Spawn");
		Spawner spawner = controller.Spawn.AddComponent<Spawner>();
		// All four car prefabs share the same water, foam, exit prefab and joystick.
		spawner.Client = Car("Car1", water, foam, exit, controller.Jostick);
		spawner.Client2 = Car("Car2", water, foam, exit, controller.Jostick);
		spawner.Client3 = Car("Car3", water, foam, exit, controller.Jostick);
		spawner.Client4 = Car("Car4", water, foam, exit, controller.Jostick);
		// In the tests, the first car appears after 0.6 s at y 0.5.
		spawner.timerSpawn = 0.5f;
		spawner.timerValue = 30f;
		spawner.y = 0.5f;

		// At the start, the 3000 lamp is within the 50000 money and the 60000 sofa is not; the
		// tests expect no buy button for the sofa.
		Item("Lamp", "лампу", 3000, 30, true);
		Item("Sofa", "диван", 60000, 300, false);
		// Lot returns the script so that one flag per lot can be set right here; the 100000 box
		// costs more than the starting money.
		Lot("BoxLot", "бокс", 100000, 500).MyBox = true;
		Lot("HomeLot", "комнату", 30000, 200).Home = true;
		Lot("DiskLot", "диск сохранений", 2000, 20).SaveDisk = true;

		new GameObject("PauseMenu").AddComponent<PauseMenu>();
		// The tag is set so that a search for the main camera finds this camera.
		GameObject garageCamera = new GameObject("GarageCamera") { tag = "MainCamera" };
		garageCamera.transform.position = new Vector3(0f, 10f, -30f);
		garageCamera.AddComponent<Camera>();
		garageCamera.AddComponent<CameraHome>().controller = gc;
		Controll roads = new GameObject("Roads").AddComponent<Controll>();
		// The camera property looks up the Camera component, so this line must follow the
		// AddComponent<Camera>() on garageCamera.
		roads.CamHome = garageCamera.camera;
		roads.CamTheRun = new GameObject("RoadCamera").AddComponent<Camera>();
		roads.StenaAction = new GameObject("StenaAction");
		roads.GoldT = Tex("gold");
		roads.widt2 = 32f;
		roads.Gold = 100;
		// The two corners differ only in type; the tests expect them mirrored about the camera's
		// x.
		new GameObject("CornerLeft").AddComponent<bord>().type = 1;
		new GameObject("CornerRight").AddComponent<bord>().type = 2;
		GameObject rocks = new GameObject("RockSkill");
		RockSkill rockSkill = rocks.AddComponent<RockSkill>();
		rockSkill.SkillsRock = true;
		// Rock is a prefab; after this Load's frame, the tests count nine Rock(Clone) objects in
		// the scene.
		rockSkill.prefab = Prefab("Rock");
		rockSkill.MySelf = rocks;
		rockSkill.valueLife = 5f;
		rockSkill.timer = 5f;
		new GameObject("BoughtLabel").AddComponent<baygui>().Life = 2f;
		// In a single frame, Awake and then Start run for every script present, then Update and
		// OnGUI. Objects instantiated during this frame get their Awake only in the next one.
		PlayerLoop.Frame();
	}

	/// <summary>
	/// Only the name matters: the GUI stub prints it and matches it against click captions, so
	/// "click menu" hits the texture named menu.
	/// </summary>
	static Texture Tex(string name)
	{
		return new Texture { name = name };
	}

	/// <summary>A prefab is an object kept out of the scene; Instantiate puts its copies in.</summary>
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		// Out of the scene, the object is invisible to Find, to Frame's script calls and to
		// trigger checks, so its scripts never run; only its copies do.
		PlayerLoop.scene.Remove(go);
		return go;
	}

	static GameObject Dirt(string name, string task, int reward)
	{
		GameObject go = new GameObject(name);
		ClearObject clear = go.AddComponent<ClearObject>();
		clear.nameS = task;
		clear.PlusREP = reward;
		clear.MySelf = go;
		return go;
	}

	static GameObject Car(string name, GameObject water, GameObject foam, GameObject exit, GameObject joystick)
	{
		GameObject car = Prefab(name);
		car.tag = "Exit";
		car.AddComponent<Collider>().size = new Vector3(2f, 2f, 4f);
		GUIMachine machine = car.AddComponent<GUIMachine>();
		machine.ActionKercher = water;
		machine.Pena = foam;
		machine.triggerExit = exit;
		machine.Jostick = joystick;
		machine.MySelf = car;
		return car;
	}

	static void Item(string name, string title, int price, int reputation, bool first)
	{
		GameObject go = new GameObject(name);
		BayThing buy = go.AddComponent<BayThing>();
		buy.nameS = title;
		buy.price = price;
		buy.plusREP = reputation;
		buy.MySelf = go;
		// The bought version starts hidden under name + "Bought"; the tests expect LampBought
		// active after a purchase and a reload.
		buy.thing = new GameObject(name + "Bought") { active = false };
		// Exactly one of item1 and item2 is set, and it depends on the first argument.
		buy.item1 = first;
		buy.item2 = !first;
	}

	static bayMesto Lot(string name, string title, int price, int reputation)
	{
		bayMesto lot = new GameObject(name).AddComponent<bayMesto>();
		lot.nameS = title;
		lot.price = price;
		lot.plusREP = reputation;
		return lot;
	}

	/// <summary>Carries out one typed command and returns what it prints.</summary>
	public static string Do(string line)
	{
		// Words are split on spaces with empties dropped. rest is the trimmed line without its
		// first word, so "click Цена: 250" gives rest "Цена: 250", a caption with an inner space.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		// A blank line has no words, so it falls to the default and returns the command list.
		switch (words.Length == 0 ? "" : words[0])
		{
			case "wait":
				// Seconds are turned into frames of 0.02: "wait 11" runs 550 frames, and "wait
				// 0.6" runs 30. A zero or negative time runs none, text that is not a number makes
				// float.Parse throw, and Quit ends the loop early.
				for (int i = (int) Math.Round(Number(rest) / Time.deltaTime); i > 0 && !Application.quitting; i--)
					PlayerLoop.Frame();
				return "";
			case "click":
				// GUI.Button takes the click and sets it back to null when a button with this
				// caption is drawn, so a value that is still set after the frame means no such
				// button appeared.
				GUI.click = rest;
				PlayerLoop.Frame();
				bool missed = GUI.click != null;
				// This is reset so that an unmatched caption cannot fire a button in a later
				// frame.
				GUI.click = null;
				return missed ? "no button \"" + rest + "\" was drawn" : "";
			case "tap":
				// Find sees only active objects in the scene, so prefabs and hidden objects get
				// the error text.
				GameObject tapped = GameObject.Find(rest);
				if (tapped == null)
					return "no object \"" + rest + "\" in the scene";
				// OnMouseDown goes to every script on the object; the frame that follows lets a
				// window it opened be drawn.
				tapped.SendMessage("OnMouseDown");
				PlayerLoop.Frame();
				return "";
			case "key":
				// The key counts only in the next frame, because the frame's end clears all
				// pressed keys.
				Input.Press(rest);
				PlayerLoop.Frame();
				return "";
			case "axis":
				// No frame runs here, and the axes keep these values until the next axis command.
				// Fewer than two numbers throws IndexOutOfRangeException.
				Input.horizontal = Number(words[1]);
				Input.vertical = Number(words[2]);
				return "";
			case "drive":
				GameObject car = GameObject.Find(words[1]);
				if (car == null)
					return "no object \"" + words[1] + "\" in the scene";
				// The car is moved at once, and the following frame's trigger pass sees its new
				// overlaps.
				car.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				PlayerLoop.Frame();
				return "";
			case "show":
				// A frame runs first because OnGUI rebuilds GUI.screen every frame, so the list is
				// always the current frame's drawing.
				PlayerLoop.Frame();
				return string.Join("\n", GUI.screen) + "\nquality " + QualitySettings.currentLevel;
			case "scene":
				// Inactive objects are listed too, but prefabs are not, since they sit outside the
				// scene.
				return string.Join("\n", PlayerLoop.scene.Select(go => go.name + (go.active ? " active " : " inactive ") + go.transform.position));
			case "quit":
				// Quit only sets a flag, which stops Program's read loop and any running wait.
				Application.Quit();
				return "";
			default:
				return Commands;
		}
	}

	static float Number(string text)
	{
		// Invariant culture makes "0.6" parse with a dot on any system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
