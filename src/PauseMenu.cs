/*
 * Escape toggles a pause menu with three screens chosen by two private flags. The main menu shows
 * while options_on is false, the options screen while options_on is true and graphics is false,
 * and the quality presets while graphics is true. Closing the menu doesn't reset these flags, so
 * reopening it returns to the last screen shown.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	private bool options_on     = false;
	private bool graphics       = false;
	public bool menu            = false;
	public GUISkin Style;

	void Update () {
		if (Input.GetKeyDown ("escape"))
						menu = !menu;
			
	}

	void OnGUI ()
	{
		GUI.skin = Style;
		
		if (menu == true) {
						
						// The options check comes after this block in the same OnGUI pass, so
						// clicking "Опции" draws the options panel in that same frame.
						if (options_on == false) {	
								GUI.Box(new Rect(Screen.width / 2 -150, Screen.height / 2 -150, 300, 250),"Меню"); 
									
								if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 100, 280, 50), "Играть")) {
										menu = false;
								}


								if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 50, 280, 50), "Опции")) {
										options_on = true;
								}

				

								if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 0, 280, 50), "Выход")) {
										Application.Quit ();
								}
						}

						if (options_on == true && graphics == false) {
						GUI.Box(new Rect(Screen.width / 2 -150, Screen.height / 2 -150, 300, 200),"Опции"); 
						if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 100, 280, 50), "Графика")) {
										graphics = true;
								}

				

								if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 50, 280, 50), "Назад")) {
										options_on = false;
								}
						}

				// Setting graphics hides the options panel but keeps options_on, so "Назад" here
				// returns to options rather than to the main menu.
				if (graphics == true) {
						GUI.Box(new Rect(Screen.width / 2 -150, Screen.height / 2 -150, 300, 500),"Настройки графики"); 
						// Each button applies its quality preset at once, in order from Fastest to
						// Fantastic. The back button sits one row further down, at +250.
						if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 100, 280, 50), "Очень низкие")) {
												QualitySettings.currentLevel = QualityLevel.Fastest;
										}
		
							   

										if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 50, 280, 50), "Низкие")) {
												QualitySettings.currentLevel = QualityLevel.Fast;
										}

				

										if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 - 0, 280, 50), "Средние")) {
												QualitySettings.currentLevel = QualityLevel.Simple;
										}
				if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 + 50, 280, 50), "Хорошие")) {
						QualitySettings.currentLevel = QualityLevel.Good;
				}
							   
				
				if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 + 100, 280, 50), "Очень хорошие")) {
						QualitySettings.currentLevel = QualityLevel.Beautiful;
				}
				
				if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 + 150, 280, 50), "Фантастические")) {
						QualitySettings.currentLevel = QualityLevel.Fantastic;
				}
				
				if (GUI.Button (new Rect (Screen.width / 2 - 140, Screen.height / 2 + 250, 280, 50), "Назад")) {
										graphics = false;
								}
						}
				}
		}
	}
