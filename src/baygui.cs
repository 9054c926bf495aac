/*
 * Draws a "Куплено" label that rises 2 GUI pixels per frame from y = 225, and destroys its object
 * after Life seconds.
 */
using UnityEngine;

[ExecuteInEditMode]
public class baygui : MonoBehaviour {
	public float Life;
	public GameObject MySelf;
	public float y = 225;
	public GUISkin Style;

	void Start ()
	{
		MySelf = this.gameObject;
	}
	
	void Update ()
	{
		Life -= Time.deltaTime;
		y-=2;
		if (Life <= 0) {
			Destroy(MySelf);
				}
	}
	void OnGUI(){
		GUI.skin = Style;
		GUI.Label (new Rect (Screen.width / 2, y, 100, 100), "Куплено");
	}
}
