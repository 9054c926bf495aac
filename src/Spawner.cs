/*
 * Spawns one of four client prefabs at (x, y, z) each time timerSpawn runs out. It only spawns
 * while the Controller on "GameController" reports the box as free.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public GameObject Client;
	public GameObject Client2;
	public GameObject Client3;
	public GameObject Client4;
	public float timerSpawn;
	public float timerValue;
	public float who;
	public float x;
	public float y;
	public float z;
	public bool IsBox;

	void Start () {
		IsBox = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).IsBox;
	}

	void Update () {
		// The integer overload returns 1 to 4, so exactly one branch below matches.
		who = Random.Range (1, 5);
		timerSpawn -= Time.deltaTime;
		IsBox = ((Controller)GameObject.Find("GameController").GetComponent(typeof(Controller))).IsBox;
		if (timerSpawn <= 0) {
			if (IsBox == false) {
				if (who == 1)
					Instantiate (Client, new Vector3 (x, y, z), Quaternion.identity);
				if (who == 2)
					Instantiate (Client2, new Vector3 (x, y, z), Quaternion.identity);
				if (who == 3)
					Instantiate (Client3, new Vector3 (x, y, z), Quaternion.identity);
				if (who == 4)
					Instantiate (Client4, new Vector3 (x, y, z), Quaternion.identity);
				timerSpawn = timerValue;
			}
			// While the box is taken, the spawn is put off by a whole 10 to 54 seconds, then tried
			// again.
			if (IsBox == true)
				timerSpawn += Random.Range (10, 55);
		}
	}
}
