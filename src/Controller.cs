/*
 * Runs the game's HUD, money, chemicals, reputation, rent and timed events from one MonoBehaviour
 * with Unity's immediate-mode GUI. Update counts down timers each frame: it swaps block1 and
 * block2, autosaves every 60 seconds, reactivates the ClearO objects when their timers expire,
 * marks rent due and raises LVL once Exp reaches ExpMax. OnGUI draws the HUD and menu from these
 * values, and WindowFunction draws the money and skills windows it opens. The flags menuB, schet,
 * Shop, check and skills are shared by OnGUI and WindowFunction and decide what is drawn. Save and
 * Load keep progress in PlayerPrefs under matching keys.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class Controller : MonoBehaviour
{
	/// <summary>
	/// Copied from Screen at the end of every Update and read by OnGUI to scale every HUD
	/// rectangle.
	/// </summary>
	private float screenW;

	private float screenH;

	/// <summary>
	/// Each posxN, posyN, widtN and heighN is a divisor of the screen size, so rectangles scale
	/// with resolution; for example, posx 4 on a 1920-pixel-wide screen puts x at 480, and a
	/// divisor of 0 gives an infinite coordinate.
	/// </summary>
	public float posx;

	public float widt;

	public float heigh;

	public float posy;

	public float posx1;

	public float widt1;

	public float heigh1;

	public float posy1;

	public float posx2;

	public float widt2;

	public float heigh2;

	public float posy2;

	public float posx3;

	/// <summary>
	/// Fill of the Exp bar, recomputed each Update and capped at 100; the bar width is derived from
	/// this value instead of from a widt3 divisor.
	/// </summary>
	public float Procent;

	public float heigh3;

	public float posy3;

	public float posx4;

	public float widt4;

	public float heigh4;

	public float posy4;

	public float posx5;

	public float widt5;

	public float heigh5;

	public float posy5;

	public float posx6;

	public float widt6;

	public float heigh6;

	public float posy6;

	public float posx7;

	public float widt7;

	public float heigh7;

	public float posy7;

	public float posx8;

	public float widt8;

	public float heigh8;

	public float posy8;

	public float posx9;

	public float widt9;

	public float heigh9;

	public float posy9;

	public float posx10;

	public float widt10;

	public float heigh10;

	public float posy10;

	public float posx11;

	public float widt11;

	public float heigh11;

	public float posy11;

	public float posx12;

	public float widt12;

	public float heigh12;

	public float posy12;

	public float posx13;

	public float widt13;

	public float heigh13;

	public float posy13;

	public float posx14;

	public float widt14;

	public float heigh14;

	public float posy14;

	public float posx15;

	public float widt15;

	public float heigh15;

	public float posy15;

	/// <summary>
	/// These values are only written by Save and read by Load here.
	/// </summary>
	public int item1;

	public int item2;

	public int item3;

	public int item4;

	public int item5;

	public int item6;

	public int item7;

	public int item8;

	public int item9;

	public int item10;

	public int item11;

	/// <summary>
	/// Countdown timers in seconds, reduced by Time.deltaTime in Update; a timer starting at 0
	/// fires on the first frame.
	/// </summary>
	public float timerStena;

	public float timerJama;

	public float timerMusor;

	public float timerClient;

	public float timerHome;

	public float timerPloshadka;

	public float timerParking;

	public float timerArenda;

	public float timerHomeArenda;

	/// <summary>
	/// 1 means the box or lot is owned and no rent is due; 0 means it is rented.
	/// </summary>
	public int BoxMy;

	public int SaveDiskMy;

	public int HomeMy;

	public float timerSave = 60f;

	/// <summary>
	/// timerAdmob2 starts at 30 but is reset to 60, so only the first block2 period is 30 seconds.
	/// </summary>
	public float timerAdmob = 60f;

	public float timerAdmob2 = 30f;

	/// <summary>
	/// Set to 3 on each shop purchase; while positive, Update keeps messbay true.
	/// </summary>
	private float messbaytimer;

	public Vector2 scrollViewVector = Vector2.zero;

	public int Rubl;

	public int chemia;

	public float Exp;

	public float ExpMax;

	public int LVL;

	public float oneProcent;

	public int OY;

	public int comLvl = 100;

	private bool messbay;

	public bool IsBox;

	public bool menuB;

	public bool schet;

	public bool Shop;

	public bool check;

	public bool Arenda;

	public bool thisArenda;

	public bool skills;

	public bool thisHome;

	public Texture menuT;

	public Texture RepT;

	public Texture Inter1;

	public Texture BayT;

	public Texture GoldT;

	public Texture chemiaT;

	public Texture usdT;

	public Texture arrowDown;

	public Texture skillsT;

	public Texture terraT;

	public GameObject bayGO;

	public GameObject ClearOStena;

	public GameObject ClearOStena1;

	public GameObject ClearOStena2;

	public GameObject ClearOPol;

	public GameObject ClearOPlashadka;

	public GameObject ClearOHome;

	public GameObject ClearOJama;

	public GameObject ClearOClient;

	public GameObject ClearOParking;

	public GameObject ClearOMusor;

	public GameObject ClearOMusor1;

	public GameObject Jostick;

	public GameObject Spawn;

	public GameObject Terra;

	public GameObject block1;

	public GameObject block2;

	private string expSeparator = "/";

	public GUISkin main;

	/// <summary>
	/// Full-screen rectangle for both windows, sized again each time WindowFunction draws.
	/// </summary>
	private Rect windowRect = new Rect(0f, 0f, Screen.width, Screen.height);

	/// <summary>
	/// Load runs only when the "Exp" key exists, so a first launch keeps the serialized field
	/// values; bayGO is switched on here and off again in Start.
	/// </summary>
	public virtual void Awake()
	{
		bayGO.active = true;
		if (PlayerPrefs.HasKey("Exp"))
		{
			Load();
		}
	}

	public virtual void Start()
	{
		if (bayGO.active)
		{
			bayGO.active = false;
		}
	}

	public virtual void Update()
	{
		// block1 is shown for 60 seconds, then block2 for 60 (30 the first time), and so on; each
		// timer only counts down while its own block is active.
		if (block1.active)
		{
			timerAdmob -= Time.deltaTime;
		}
		if (timerAdmob <= 0f)
		{
			block2.active = true;
			block1.active = false;
			timerAdmob = 60f;
		}
		if (block2.active)
		{
			timerAdmob2 -= Time.deltaTime;
		}
		if (timerAdmob2 <= 0f)
		{
			block1.active = true;
			block2.active = false;
			timerAdmob2 = 60f;
		}
		timerSave -= Time.deltaTime;
		if (timerSave <= 0f)
		{
			Save();
			timerSave = 60f;
		}
		// Clears every stored key, but the in-memory values stay, so the next autosave or menu
		// opening writes them all back.
		if (Input.GetKeyDown("delete"))
		{
			PlayerPrefs.DeleteAll();
		}
		if (messbaytimer > 0f)
		{
			messbay = true;
			messbaytimer -= Time.deltaTime;
		}
		// Rent timers go on falling below zero; only payment in the check window resets them.
		timerHomeArenda -= Time.deltaTime;
		// Once a rent timer reaches zero the rent is marked due and stays due until it is paid in
		// the check window; an owned box owes no rent.
		if (timerHomeArenda <= 0f)
		{
			thisHome = true;
		}
		timerArenda -= Time.deltaTime;
		if (timerArenda <= 0f)
		{
			// When BoxMy is 1, this assigns false, so an owned box never blocks the spawner.
			thisArenda = BoxMy == 0;
		}
		if (schet)
		{
			Jostick.active = false;
		}
		else
		{
			Jostick.active = true;
		}
		// Example: ExpMax 100 and Exp 150 give oneProcent 1 and Procent 150, clamped to 100; LVL
		// and OY rise by one and ExpMax doubles to 200, so the next frame shows 75. Exp is not
		// reduced, and at most one level is gained per frame.
		oneProcent = ExpMax / 100f;
		Procent = Exp / oneProcent;
		if (Exp >= ExpMax)
		{
			LVL++;
			OY++;
			ExpMax += ExpMax;
		}
		// The negated test also catches NaN, which arises when Exp and ExpMax are both 0; a plain
		// "greater than 100" test would let NaN through.
		if (!(Procent <= 100f))
		{
			Procent = 100f;
		}
		timerStena -= Time.deltaTime;
		timerJama -= Time.deltaTime;
		timerMusor -= Time.deltaTime;
		timerHome -= Time.deltaTime;
		timerParking -= Time.deltaTime;
		timerPloshadka -= Time.deltaTime;
		timerClient -= Time.deltaTime;
		// Each expired timer reactivates its objects and rearms: parking 600, area 700, client
		// 320, home 345, Musor 250, Jama 1230 and Stena 500 seconds.
		if (timerParking <= 0f)
		{
			ClearOParking.active = true;
			timerParking = 600f;
		}
		if (timerPloshadka <= 0f)
		{
			ClearOPlashadka.active = true;
			timerPloshadka = 700f;
		}
		if (timerClient <= 0f)
		{
			ClearOClient.active = true;
			timerClient = 320f;
		}
		if (timerHome <= 0f)
		{
			ClearOHome.active = true;
			timerHome = 345f;
		}
		if (timerMusor <= 0f)
		{
			ClearOMusor.active = true;
			ClearOMusor1.active = true;
			timerMusor = 250f;
		}
		if (timerJama <= 0f)
		{
			ClearOJama.active = true;
			timerJama = 1230f;
		}
		if (timerStena <= 0f)
		{
			ClearOStena.active = true;
			ClearOStena1.active = true;
			ClearOStena2.active = true;
			ClearOPol.active = true;
			timerStena = 500f;
		}
		screenW = Screen.width;
		screenH = Screen.height;
	}

	public virtual void OnGUI()
	{
		GUI.skin = main;
		// The bar width does not depend on screen size: Procent 0 gives 10 pixels and Procent 100
		// gives 210.
		GUI.DrawTexture(new Rect(screenW / posx3, screenH / posy3, Procent * 2f + 10f, screenH / heigh3 + 5f), RepT);
		GUI.DrawTexture(new Rect(screenW / posx5, screenH / posy5, screenW / widt5, screenH / heigh5), Inter1);
		GUI.Label(new Rect(screenW / posx4, screenH / posy4, screenW / widt4, screenH / heigh4), string.Empty + LVL);
		GUI.Label(new Rect(screenW / posx2, screenH / posy2, screenW / widt2, screenH / heigh2), string.Empty + OY);
		GUI.Label(new Rect(screenW / posx6, screenH / posy6, screenW / widt6, screenH / heigh6), string.Empty + Exp + expSeparator + ExpMax);
		// While rent is due, the menu shows a message and the spawner is disabled; the arrow opens
		// the money window on the check tab.
		if (menuB)
		{
			if (thisArenda)
			{
				GUI.Label(new Rect(screenW / posx12, screenH / posy12, screenW / widt12, screenH / heigh12), "Ворота в паркинг откроют когда Вы заплатите за аренду!");
				if (GUI.Button(new Rect(screenW / posx13, screenH / posy13, screenW / widt13, screenH / heigh13), arrowDown))
				{
					check = true;
					schet = true;
				}
				Spawn.active = false;
			}
			else
			{
				Spawn.active = true;
			}
		}
		// This message uses the same rectangles as the rent message; here the arrow opens the
		// money window on the shop tab.
		if (menuB && chemia <= 0)
		{
			GUI.Label(new Rect(screenW / posx12, screenH / posy12, screenW / widt12, screenH / heigh12), "Химия закончилась, купите в магазине");
			if (GUI.Button(new Rect(screenW / posx13, screenH / posy13, screenW / widt13, screenH / heigh13), arrowDown))
			{
				schet = true;
				Shop = true;
				check = false;
			}
			Spawn.active = false;
		}
		// This runs after the menu branches: having chemicals re-enables the spawner, but not while
		// the box rent is due.
		if (chemia > 0 && !thisArenda)
		{
			Spawn.active = true;
		}
		if (menuB)
		{
			// bayGO and Terra are mutually exclusive: opening one closes the other, and pressing
			// its button again closes it.
			if (!schet && GUI.Button(new Rect(screenW / posx1, screenH / posy1, screenW / widt1, screenH / heigh1), BayT))
			{
				if (!bayGO.active)
				{
					bayGO.active = true;
					Terra.active = false;
				}
				else
				{
					bayGO.active = false;
				}
			}
			if (!schet && GUI.Button(new Rect(screenW / posx11, screenH / posy11, screenW / widt11, screenH / heigh11), usdT))
			{
				schet = !schet;
				Shop = true;
			}
			if (!skills && GUI.Button(new Rect(screenW / posx14, screenH / posy14, screenW / widt14, screenH / heigh14), skillsT))
			{
				skills = true;
			}
			if (GUI.Button(new Rect(screenW / posx15, screenH / posy15, screenW / widt15, screenH / heigh15), terraT))
			{
				if (!Terra.active)
				{
					Terra.active = true;
					bayGO.active = false;
				}
				else
				{
					Terra.active = false;
				}
			}
			// Both windows share WindowFunction, and the ID selects their content; both can be
			// open at once.
			if (skills)
			{
				GUI.Window(1, windowRect, WindowFunction, "Умения");
			}
			if (schet)
			{
				GUI.Window(0, windowRect, WindowFunction, "Денежные операции");
			}
		}
		// Hidden while the money window is open; opening the menu saves first, and closing it also
		// hides bayGO.
		if (!schet && GUI.Button(new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh), menuT))
		{
			if (!menuB)
			{
				Save();
				menuB = true;
			}
			else
			{
				menuB = false;
				bayGO.active = false;
			}
		}
		// The money and chemical counters are drawn on every frame, whether or not the menu is
		// open.
		GUI.DrawTexture(new Rect(screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), GoldT);
		GUI.Label(new Rect(screenW / posx8, screenH / posy8, screenW / widt8, screenH / heigh8), string.Empty + Rubl);
		GUI.DrawTexture(new Rect(screenW / posx9, screenH / posy9, screenW / widt9, screenH / heigh9), chemiaT);
		GUI.Label(new Rect(screenW / posx10, screenH / posy10, screenW / widt10, screenH / heigh10), string.Empty + chemia);
	}

	/// <summary>
	/// Window 0 holds the money operations; window 1 is the skills placeholder.
	/// </summary>
	public virtual void WindowFunction(int windowID)
	{
		if (windowID == 0)
		{
			windowRect = new Rect(0f, 0f, Screen.width, Screen.height);
			// The tab buttons set Shop and check exclusively; Exit clears both plus schet, and
			// OnGUI stops drawing the window once schet is false.
			if (GUI.Button(new Rect(200f, 50f, 100f, 50f), "Чеки"))
			{
				check = true;
				Shop = false;
			}
			if (GUI.Button(new Rect(100f, 50f, 100f, 50f), "Магазин"))
			{
				Shop = true;
				check = false;
			}
			if (GUI.Button(new Rect(650f, 50f, 100f, 50f), "Выход"))
			{
				Shop = false;
				schet = false;
				check = false;
			}
			GUI.Label(new Rect(615f, 120f, 350f, 50f), "Деньги: " + Rubl);
			GUI.Label(new Rect(615f, 160f, 350f, 50f), "Химия: " + chemia);
			GUI.Label(new Rect(615f, 200f, 350f, 50f), "Репутация: " + Exp);
			if (Shop)
			{
				// Chemical packs cost 750 for 50, 450 for 25 and 250 for 5. The brushes and rags
				// add half their price to Exp (350 gives 175, 550 gives 275) and need strictly
				// more money than the price. A button is drawn only when it is affordable.
				scrollViewVector = GUI.BeginScrollView(new Rect(100f, 110f, 500f, 300f), scrollViewVector, new Rect(0f, 0f, 400f, 400f));
				GUI.Box(new Rect(0f, 0f, 500f, 300f), string.Empty);
				GUI.Label(new Rect(10f, 10f, 350f, 50f), "Пена 50 литров");
				if (Rubl >= 750 && GUI.Button(new Rect(370f, 10f, 80f, 40f), "Цена: 750"))
				{
					Rubl -= 750;
					chemia += 50;
					messbaytimer = 3f;
				}
				GUI.Label(new Rect(10f, 70f, 350f, 50f), "Пена 25 литров");
				if (Rubl >= 450 && GUI.Button(new Rect(370f, 70f, 80f, 40f), "Цена: 450"))
				{
					Rubl -= 450;
					chemia += 25;
					messbaytimer = 3f;
				}
				GUI.Label(new Rect(10f, 130f, 350f, 50f), "Пена 5 литров");
				if (Rubl >= 250 && GUI.Button(new Rect(370f, 130f, 80f, 40f), "Цена: 250"))
				{
					Rubl -= 250;
					chemia += 5;
					messbaytimer = 3f;
				}
				GUI.Label(new Rect(10f, 190f, 350f, 50f), "Новые щетки");
				if (Rubl > 350 && GUI.Button(new Rect(370f, 190f, 80f, 40f), "Цена: 350"))
				{
					Rubl -= 350;
					Exp += 175f;
					messbaytimer = 3f;
				}
				GUI.Label(new Rect(10f, 250f, 350f, 50f), "Новые тряпки");
				if (Rubl > 550 && GUI.Button(new Rect(370f, 250f, 80f, 40f), "Цена: 550"))
				{
					Rubl -= 550;
					Exp += 275f;
					messbaytimer = 3f;
				}
				GUI.EndScrollView();
			}
			if (check)
			{
				GUI.Box(new Rect(100f, 110f, 500f, 300f), string.Empty);
				// Box rent costs 40000 and lot rent 44000; paying either one deducts the money,
				// rearms its timer to 320000 seconds and clears the due flag. With too little
				// money, a button showing the shortage is drawn and its click is ignored.
				if (BoxMy == 0 && thisArenda)
				{
					GUI.Label(new Rect(120f, 123f, 350f, 50f), "Стоим. аренды бокса 40000");
					if (Rubl < 40000)
					{
						GUI.Button(new Rect(400f, 120f, 200f, 40f), "Нех-ает денег");
					}
					if (Rubl >= 40000 && GUI.Button(new Rect(370f, 120f, 80f, 40f), "Оплатить"))
					{
						Rubl -= 40000;
						timerArenda = 320000f;
						thisArenda = false;
					}
				}
				if (BoxMy == 0 && !thisArenda)
				{
					GUI.Label(new Rect(120f, 123f, 350f, 50f), "Платить за аренду ещё рано");
				}
				if (BoxMy == 1)
				{
					GUI.Label(new Rect(120f, 123f, 350f, 50f), "Бокс куплен, платить не нужно");
				}
				if (HomeMy == 0 && thisHome)
				{
					GUI.Label(new Rect(120f, 223f, 350f, 50f), "Стоим. аренды П/П 44000");
					if (Rubl < 44000)
					{
						GUI.Button(new Rect(400f, 220f, 200f, 40f), "Нех-ает денег");
					}
					if (Rubl >= 44000 && GUI.Button(new Rect(370f, 220f, 80f, 40f), "Оплатить"))
					{
						Rubl -= 44000;
						timerHomeArenda = 320000f;
						thisHome = false;
					}
				}
				if (HomeMy == 0 && !thisHome)
				{
					GUI.Label(new Rect(120f, 223f, 350f, 50f), "Платить за аренду ещё рано");
				}
				if (HomeMy == 1)
				{
					GUI.Label(new Rect(120f, 223f, 350f, 50f), "Бокс куплен, платить не нужно");
				}
			}
		}
		if (windowID == 1)
		{
			windowRect = new Rect(0f, 0f, Screen.width, Screen.height);
			GUI.Label(new Rect(120f, 123f, 350f, 50f), "Скоро будет доступно...");
			if (GUI.Button(new Rect(650f, 50f, 100f, 50f), "Выход"))
			{
				skills = false;
			}
		}
	}

	/// <summary>
	/// IsBox is true while this object is inside a trigger tagged "Exit".
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Exit")
		{
			IsBox = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Exit")
		{
			IsBox = false;
		}
	}

	/// <summary>
	/// Runs every 60 seconds from Update and each time the menu opens; keys must stay identical to
	/// those in Load.
	/// </summary>
	public virtual void Save()
	{
		PlayerPrefs.SetInt("Chemia", chemia);
		PlayerPrefs.SetFloat("Exp", Exp);
		PlayerPrefs.SetInt("Lvl", LVL);
		PlayerPrefs.SetInt("Rubl", Rubl);
		PlayerPrefs.SetFloat("ExpMax", ExpMax);
		PlayerPrefs.SetInt("OY", OY);
		PlayerPrefs.SetInt("boxmy", BoxMy);
		PlayerPrefs.SetInt("homemy", HomeMy);
		PlayerPrefs.SetInt("savediskmy", SaveDiskMy);
		PlayerPrefs.SetFloat("timerarenda", timerArenda);
		PlayerPrefs.SetFloat("timerhomearenda", timerHomeArenda);
		PlayerPrefs.SetInt("item1", item1);
		PlayerPrefs.SetInt("item2", item2);
		PlayerPrefs.SetInt("item3", item3);
		PlayerPrefs.SetInt("item4", item4);
		PlayerPrefs.SetInt("item5", item5);
		PlayerPrefs.SetInt("item6", item6);
		PlayerPrefs.SetInt("item7", item7);
		PlayerPrefs.SetInt("item8", item8);
		PlayerPrefs.SetInt("item9", item9);
		PlayerPrefs.SetInt("item10", item10);
		PlayerPrefs.SetInt("item11", item11);
		Debug.Log("Save");
	}

	public virtual void Load()
	{
		// Each read falls back to the current field value, so a missing key leaves that field
		// unchanged.
		chemia = PlayerPrefs.GetInt("Chemia", chemia);
		Exp = PlayerPrefs.GetFloat("Exp", Exp);
		LVL = PlayerPrefs.GetInt("Lvl", LVL);
		Rubl = PlayerPrefs.GetInt("Rubl", Rubl);
		ExpMax = PlayerPrefs.GetFloat("ExpMax", ExpMax);
		OY = PlayerPrefs.GetInt("OY", OY);
		BoxMy = PlayerPrefs.GetInt("boxmy", BoxMy);
		HomeMy = PlayerPrefs.GetInt("homemy", HomeMy);
		SaveDiskMy = PlayerPrefs.GetInt("savediskmy", SaveDiskMy);
		timerArenda = PlayerPrefs.GetFloat("timerarenda", timerArenda);
		timerHomeArenda = PlayerPrefs.GetFloat("timerhomearenda", timerHomeArenda);
		item1 = PlayerPrefs.GetInt("item1", item1);
		item2 = PlayerPrefs.GetInt("item2", item2);
		item3 = PlayerPrefs.GetInt("item3", item3);
		item4 = PlayerPrefs.GetInt("item4", item4);
		item5 = PlayerPrefs.GetInt("item5", item5);
		item6 = PlayerPrefs.GetInt("item6", item6);
		item7 = PlayerPrefs.GetInt("item7", item7);
		item8 = PlayerPrefs.GetInt("item8", item8);
		item9 = PlayerPrefs.GetInt("item9", item9);
		item10 = PlayerPrefs.GetInt("item10", item10);
		item11 = PlayerPrefs.GetInt("item11", item11);
		Debug.Log("Load");
	}
}
