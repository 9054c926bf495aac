/*
 * Shows the garage HUD and switches between two cameras. The home camera shows gold, a "Пробег"
 * button that hands over to the run camera and hides StenaAction, and a toggle for a full-screen
 * track panel. The run camera shows only a button back, and reputation is always drawn.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Controll : MonoBehaviour {
	float screenW;
	float screenH;
	public float posx;
	public float widt;
	public float heigh;
	public float posy;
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
	public bool Trass;
	public GUISkin main;
	public int Gold;
	public int Reputation;
	public Camera CamTheRun;
	public Camera CamHome;
	public Texture GoldT;
	public GameObject StenaAction;

	/// <summary>
	/// Forces the home view at scene start, so OnGUI's camera checks begin on the garage screen.
	/// </summary>
	void Awake () {
		CamHome.active = true;
		CamTheRun.active = false;
	}

	void Start () {
		
	}

	void Update () {
		// Gold is clamped every frame, so a negative value set anywhere else is shown as 0.
		if (Gold < 0)
			Gold = 0;
		screenW = Screen.width;
		screenH = Screen.height;
	}

	void OnGUI () {
		GUI.skin = main;
		if (Trass == true)
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "");
		// Each rect divides the cached screen size by an Inspector value. For example, posx4 = 4
		// on a 1920-pixel-wide screen puts the label at x = 480.
		GUI.Label (new Rect (screenW / posx4, screenH / posy4, screenW / widt4, screenH / heigh4), "Репутация гаража: " + Reputation);
		// "В гараж" and "Пробег" share one rect. Only one of them shows at a time, because the two
		// camera states are always set as opposites.
		if (CamTheRun.active == true && GUI.Button (new Rect (screenW / posx, screenH / posy, screenW / widt, screenH / heigh), "В гараж")) {
			CamTheRun.active = false;
			CamHome.active = true;
			StenaAction.active = true;
		}
		if (CamHome.active == true) {
			GUI.DrawTexture (new Rect (screenW / posx2, screenH / posy2, screenW / widt2, screenH / heigh2), GoldT);
			GUI.Label (new Rect (screenW / posx3, screenH / posy3, screenW / widt3, screenH / heigh3), "" + Gold);
			if (GUI.Button (new Rect (screenW / posx, screenH / posy, screenW / widt, screenH / heigh), "Пробег")) {
				CamTheRun.active = true;
				CamHome.active = false;
				StenaAction.active = false;
			}
			if (GUI.Button (new Rect (screenW / posx5, screenH / posy5, screenW / widt5, screenH / heigh5), "Трассы")) {
				if (Trass == false)
					Trass = true;
				else
					Trass = false;
			}
		}
	}
}
