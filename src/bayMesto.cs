/*
 * A purchasable property. Clicking it opens a window showing its name, reputation bonus and price.
 * Buying deducts price from the controller's Rubl, adds plusREP to Exp and sets the matching
 * ownership flag. Update destroys the object whenever its flag is already 1, so bought items
 * disappear from the scene.
 */
using UnityEngine;

[ExecuteInEditMode]
public class bayMesto : MonoBehaviour {
	float screenW;
	float screenH;
	public float posx;
	public float widt;
	public float heigh;
	public float posy ;
	public int price;
	public int clonerubl;
	public bool mess;
	public bool MyBox;
	public bool Home;
	public bool SaveDisk;
	public string nameS;
	public int plusREP;
	public GameObject MySelf;
	public GUISkin Style;
 Rect windowRect;

	public bayMesto () {
		windowRect = new Rect(screenW/posx, screenH/posy, screenW/widt, screenH/heigh);
	}

	void Start () {	MySelf=this.gameObject;}
	void Update () {

		// This check runs every frame, so every other instance with the same flag also disappears
		// once one of them is bought.
		if (MyBox == true && ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).BoxMy == 1) {
			Destroy(MySelf);
			}		
		if (Home == true && ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).HomeMy == 1) {
						Destroy(MySelf);
				}
		if (SaveDisk == true && ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).SaveDiskMy == 1) {
						Destroy(MySelf);
				}
		screenW = Screen.width;
		screenH = Screen.height;
		// clonerubl holds the balance read this frame. The buy button is only drawn while that
		// balance covers price.
		clonerubl = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl;
}
	void OnMouseDown ()
	{
		mess = true;
	}
	void OnGUI ()
	{
		GUI.skin = Style;
		
		if (mess == true) {
			// Every instance uses its own window id, and WindowFunction only handles that id.
			GUI.Window(GetInstanceID(), windowRect, WindowFunction, "Площадь");
			
		}
		
	}

	void WindowFunction (int windowID) {
		if (windowID == GetInstanceID())
		{
			
			// The rect is rebuilt on every draw from the screen size and the divisor fields, so it
			// follows resolution changes. For example, posy = 4 on a 1080-pixel-high screen gives
			// y = 270.
			windowRect = new Rect(screenW/posx, screenH/posy, screenW/widt, screenH/heigh);
			GUI.Label (new Rect (85, 35, 300, 100), "Купить "+ nameS);
			GUI.Label (new Rect (50, 75, 400, 100), "Увеличение репутации на " + plusREP);
			GUI.Label (new Rect (150, 110, 300, 100), "Цена: "+price);
			
			if (GUI.Button (new Rect (230, 150, 100, 50), "Отмена"))
				mess = false;
			if (clonerubl >= price && GUI.Button (new Rect (70, 150, 100, 50), "Купить")) {
							((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl - price;
							mess=false;
							((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp + plusREP;
							if(MyBox==true)
									((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).BoxMy= 1;
							if(Home==true)
									((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).HomeMy = 1;
							if(SaveDisk==true)
									((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).SaveDiskMy = 1;

							 Destroy (MySelf);
			}
			}
	}
}
