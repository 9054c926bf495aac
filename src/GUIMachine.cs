/*
 * Drives a car into a wash box, then runs the washing mini-game. Update moves the car forward for
 * timer1 seconds, then for timer2 more seconds with optional turning, and sets IsBox when timer2
 * runs out. Clicking the car sets DE, which makes OnGUI show the action buttons. Each action
 * raises Combo only in a fixed order, and Update maps Combo to a price in ValueRubl. The pay
 * button credits the Controller on "GameController" and asks Update, through inst, to spawn the
 * exit trigger.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIMachine : MonoBehaviour
{
	public bool DE;
	public GameObject ActionKercher;
	public GameObject MySelf;
	public GameObject Jostick;
	public GameObject triggerExit;
	public bool IsBox;
	public bool minus;
	public bool rotate;
	public int Combo;
	public int ValueRubl;
	public int inst;
	public GUISkin main;
	public bool ClearB;
	public GameObject Pena;
	public float timerKercher;
	float screenW;
	float screenH;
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
	public float widt3;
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
	/// <summary>
	/// Seconds of straight driving at 2 units per second. With the default of 7, the car covers
	/// about 14 units.
	/// </summary>
	public float timer1 = 7;
	public float timer2 = 3;
	
	void Start ()
	{
			ActionKercher.active = false;
	}
	
	void Update ()
	{
		timer1 -= Time.deltaTime;
		if (timer1 <= 0)
			timer2 -= Time.deltaTime;
		if (IsBox == false) {
			if (timer1 > 0) {
				Vector3 startPos = transform.position;
				startPos.z = transform.position.z + Time.deltaTime * 2;
				transform.position = startPos;
				}
			if (timer1 <= 0) {
				if (timer2 > 0) {
					// rotate and minus only choose the direction. Each frame the rotation's y
					// component shifts by 0.0005, so the turn speed depends on the frame rate.
					if (rotate) {
						if (minus) {
							Quaternion rot = transform.rotation;
							rot.y = transform.rotation.y - 0.0005f;
							transform.rotation = rot;
						}
					if (!minus) {
							Quaternion rot = transform.rotation;
							rot.y = transform.rotation.y + 0.0005f;
							transform.rotation = rot;}
						
						
					}
					Vector3 movePos = transform.position;
					movePos.z = transform.position.z + Time.deltaTime * 2;
					transform.position = movePos;
					if(timer2>3)
					{
						Vector3 sidePos = transform.position;
						sidePos.x = transform.position.x + Time.deltaTime * 2;
						transform.position = sidePos;
					}
				}
					
			}
		
			if (timer2 <= 0) {
				IsBox = true;
			}
	}
		if (ClearB == true) {
			Jostick.active = true;
		}
		// inst is a one-shot request from the pay button. Update spawns one exit trigger at a
		// fixed world position, then clears the flag so it isn't spawned again next frame.
		if (inst == 1) {
			Instantiate (triggerExit, new Vector3 (-4.156f, 2.2604f, -14.433f), Quaternion.identity);
			inst = 0;
		}
		timerKercher -= Time.deltaTime;
		screenW = Screen.width;
		screenH = Screen.height;
		// Combo 2 and 3 have no entry, so ValueRubl keeps the 100 set at step 1 until drying moves
		// Combo to 4.
		if (Combo == 1) {
			ValueRubl = 100;
		}
		if (Combo == 4) {
			ValueRubl = 300;
		}
		if (Combo == 5) {
			ValueRubl = 450;
		}
		if (Combo == 6) {
			ValueRubl = 550;
		}
		if (Combo == 7) {
			ValueRubl = 650;
		}

		
	}
	void OnGUI ()
	{
		GUI.skin = main;
		if (IsBox == true) {
			// Effect objects are switched off once the current action's countdown ends, but only
			// while the car is in the box.
			if (timerKercher <= 0) {
				ActionKercher.active = false;
					Pena.active = false;
			}
			if(ClearB==true)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Осталось выгнать машину из бокса!");
			if(timerKercher>0)
			GUI.Label (new Rect (screenW / posx9, screenH / posy9, screenW / widt9, screenH / heigh9), "Подождите когда завершится текущее действие");
			if (DE == true) {
			if(Combo==0)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Сперва сбейте машину водой...");
			if(Combo==1)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Теперь запенить... Комбо - 1");
			if(Combo==2)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Осталось сбить пену Комбо - 2");
			if(Combo==3)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Отлично, теперь сушите Комбо- 3");
			if(Combo==4)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Будем пылесосить? Комбо- 4");
			if(Combo==5)
			GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Пластик явно требует ухода Комбо - 5");
				if(Combo==6)
				GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Стоит помыть стекла... Комбо - 6");
				if(Combo==7)
				GUI.Label (new Rect (screenW / posx7, screenH / posy7, screenW / widt7, screenH / heigh7), "Отлично! Комплекс готов! Комбо - 7");
			}
			if (DE == true) {
				
				if (timerKercher <= 0) {
				// The bill appears once a step has set ValueRubl and no action is running. Paying
				// adds the same amount to both Rubl and Exp and resets the wash state.
				if(ValueRubl>0)
						if (GUI.Button (new Rect (screenW / posx8, screenH / posy8, screenW / widt8, screenH / heigh8), "Счет: "+ValueRubl)) {
							((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl+ValueRubl;
							((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp= ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp + ValueRubl;
							ClearB = true;
							ValueRubl=0;
							Combo = 0;
							inst = 1;
							DE = false;
						}
				}
				
						// GUI.Button runs before the timer check, so during an action the button
						// is still drawn and clicks are consumed with no effect. Rinsing moves
						// Combo from 0 to 1 and from 2 to 3, and unlike the other steps it leaves
						// other values unchanged.
						if (GUI.Button (new Rect (screenW / posx, screenH / posy, screenW / widt, screenH / heigh), "Сбить") && timerKercher<=0) {
					timerKercher = 15;
					ActionKercher.active = true;
							
							if(Combo == 0)
								Combo = 1;
					if(Combo == 2)
							
							Combo = 3;
							
					
				}
				// The full chain is rinse (1), foam (2), rinse (3), dry (4), vacuum (5), plastic
				// (6), glass (7), which bills 650. Any step taken out of order drops Combo to 0.
				if (GUI.Button (new Rect (screenW / posx1, screenH / posy1, screenW / widt1, screenH / heigh1), "Сушить") && timerKercher<=0) {
					timerKercher = 10;
					if(Combo == 3)
						
						Combo = 4;
					else
					Combo=0;
				}if (GUI.Button (new Rect (screenW / posx2, screenH / posy2, screenW / widt2, screenH / heigh2), "Пенить") && timerKercher<=0) {
						
						((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).chemia = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).chemia -1;
					// The chemia unit taken above is spent whether or not this foam step advances
					// Combo.
					timerKercher = 5;
					Pena.active = true;
					if(Combo == 1)
						Combo = 2;
					else
						Combo=0;
				}
				if (GUI.Button (new Rect (screenW / posx3, screenH / posy3, screenW / widt3, screenH / heigh3), "Пылесос")&& timerKercher<=0 ) {
					timerKercher = 10;
					if(Combo == 4)
						
						Combo = 5;
					else
						Combo=0;
				}

				if (GUI.Button (new Rect (screenW / posx4, screenH / posy4, screenW / widt4, screenH / heigh4), "Пластик") && timerKercher<=0) {
					timerKercher = 5;
					if(Combo == 5)
						
						Combo = 6;
					else
						Combo=0;
				}
				if (GUI.Button (new Rect (screenW / posx5, screenH / posy5, screenW / widt5, screenH / heigh5), "Стекла")&& timerKercher<=0 ) {
					timerKercher = 10;
					if(Combo == 6)
						
						Combo = 7;
					else
						Combo=0;
				}

				// Hiding only clears DE. Combo and the running timer are kept, so clicking the car
				// again resumes the wash.
				if (GUI.Button (new Rect (screenW / posx6, screenH / posy6, screenW / widt6, screenH / heigh6), "Скрыть"))
					DE = false;
		}
	}
	}
	void OnMouseDown ()
	{
		DE = true;
	}
}
