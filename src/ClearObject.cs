/*
 * Shows a task window when the player clicks an object; pressing the execute button deactivates
 * MySelf and adds PlusREP to the Controller's Exp, with no cost or check. Screen size is refreshed
 * in Update, and the window rect is rebuilt from it on each draw.
 */
using UnityEngine;

[System.Serializable, ExecuteInEditMode()] public class ClearObject : MonoBehaviour
{
	private float screenW;
	private float screenH;
	private Rect windowRect;
	
	public float posx;
	public float widt;
	public float heigh;
	public float posy;
	
	public string nameS;
	public GUISkin main;
	public int PlusREP;
	public bool message;
	public GameObject MySelf;
	
	public ClearObject()
	{
		windowRect = new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh);
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnMouseDown()
	{
		message = true;
	}
	
	public virtual void Update()
	{
		screenW = Screen.width;
		screenH = Screen.height;
	}
	
	public virtual void OnGUI()
	{
		GUI.skin = main;
		if (message)
		{
			GUI.Window(GetInstanceID(), windowRect, WindowFunction, "Работа");
		}
	}
	
	public virtual void WindowFunction(int windowID)
	{
		if (windowID == GetInstanceID())
		{
			// Each position and size is the screen size divided by the matching field, so a posx
			// of 4 on a 1920-wide screen places the window at x 480.
			windowRect = new Rect(screenW / posx, screenH / posy, screenW / widt, screenH / heigh);
			GUI.Label(new Rect(85, 35, 200, 100), string.Empty + nameS);
			GUI.Label(new Rect(50, 80, 300, 100), ("Увеличение репутации на " + PlusREP));
			if (GUI.Button(new Rect(230, 150, 100, 50), "Отмена"))
			{
				message = false;
			}
			if (GUI.Button(new Rect(70, 150, 100, 50), "Выполнить"))
			{
				// When MySelf is this object, deactivating it stops OnGUI, which closes the window
				// even though message stays true.
				MySelf.active = false;
				((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp = ((Controller) GameObject.Find("GameController").GetComponent(typeof(Controller))).Exp + PlusREP;
			}
		}
	}
}
