/*
 * Offers a one-time purchase when the player clicks an object. The click opens a window showing
 * nameS, plusREP and price. Buying subtracts price from the Controller's Rubl, adds plusREP to its
 * Exp, activates thing, sets the Controller's matching item slot to 1 and destroys MySelf. Start
 * reads the same slots, so an item already bought shows thing at once and removes the offer. The
 * GameController object is found by name on every access.
 */
using UnityEngine;

[System.Serializable, ExecuteInEditMode()] public class BayThing : MonoBehaviour
{
	private float screenW;
	private float screenH;
	/// <summary>
	/// Window placement, rebuilt on each draw as the screen size divided by posx, posy, widt and
	/// heigh, so those four fields are divisors, not pixels.
	/// </summary>
	private Rect windowRect;
	
	public float posx;
	public float widt;
	public float heigh;
	public float posy;
	
	public GUISkin main;
	public int clonerubl;
	public int price;
	public int plusREP;
	public GameObject MySelf;
	public GameObject thing;
	
	public bool message;
	public string nameS;
	
	
	/// <summary>
	/// These flags mark which Controller item slot this offer stands for; Start and a purchase test
	/// every flag, so setting several links the offer to several slots.
	/// </summary>
	public bool item1;
	public bool item2;
	public bool item3;
	public bool item4;
	public bool item5;
	public bool item6;
	public bool item7;
	public bool item8;
	public bool item9;
	public bool item10;
	public bool item11;
	
	public BayThing()
	{
		windowRect = new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh);
	}
	
	public virtual void Start()
	{
		// A slot value of 1 means the item is already bought, so thing is shown and the offer
		// object removed; Destroy takes effect at the end of the frame, so the remaining checks in
		// this method still run.
		if (item1 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item1 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item2 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item2 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item3 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item3 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item4 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item4 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item5 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item5 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item6 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item6 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item7 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item7 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item8 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item8 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item9 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item9 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item10 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item10 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
		if (item11 && ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item11 == 1)
		{
			thing.active = true;
			Object.Destroy(MySelf);
		}
	}
	
	public virtual void Update()
	{
		// The screen size is read here each frame, so WindowFunction lays out the window with the
		// size from the latest Update.
		screenW = Screen.width;
		screenH = Screen.height;
		// This cached balance decides whether the buy button is drawn, and it can lag the
		// Controller by one Update.
		clonerubl = ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl;
	}
	
	public virtual void OnMouseDown()
	{
		// Unity calls this only for objects with a collider; it just opens the window drawn in
		// OnGUI.
		message = true;
	}
	
	public virtual void OnGUI()
	{
		// Each instance opens its window under its own id, so two open windows do not collide.
		GUI.skin = main;
		if (message)
		{
			GUI.Window(GetInstanceID(), windowRect, WindowFunction, "Покупка");
		}
	}
	
	public virtual void WindowFunction(int windowID)
	{
		if (windowID == GetInstanceID())
		{
			// Example: a 1920 by 1080 screen with posx 4, posy 3, widt 2 and heigh 2.5 gives a
			// window at (480, 360), 960 wide and 432 high.
			windowRect = new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh);
			GUI.Label(new Rect(85, 35, 300, 100), ("Купить " + nameS));
			GUI.Label(new Rect(50, 75, 300, 100), ("Увеличение репутации на " + plusREP));
			GUI.Label(new Rect(150, 110, 300, 100), ("Цена: " + price));
			if (GUI.Button(new Rect(230, 150, 100, 50), "Отмена"))
			{
				message = false;
			}
			// Because of short-circuit evaluation, the buy button is not drawn at all while the
			// balance is below price; with clonerubl 50 and price 80, only the cancel button
			// appears.
			if (clonerubl >= price && GUI.Button(new Rect(70, 150, 100, 50), "Купить"))
			{
				((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl = ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Rubl - price;
				thing.active = true;
				message = false;
				((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp = ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp + plusREP;
				// Setting the slot to 1 makes Start in a later instance show thing and skip the
				// offer.
				if (item1)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item1 = 1;
				}
				if (item2)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item2 = 1;
				}
				if (item3)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item3 = 1;
				}
				if (item4)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item4 = 1;
				}
				if (item5)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item5 = 1;
				}
				if (item6)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item6 = 1;
				}
				if (item7)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item7 = 1;
				}
				if (item8)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item8 = 1;
				}
				if (item9)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item9 = 1;
				}
				if (item10)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item10 = 1;
				}
				if (item11)
				{
					((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).item11 = 1;
				}
				// When MySelf is this object, destroying it also ends the window, since a
				// destroyed object gets no further OnGUI calls.
				Object.Destroy(MySelf);
			}
		}
	}
}
