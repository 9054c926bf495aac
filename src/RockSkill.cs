/*
 * When SkillsRock is set, Start places nine copies of prefab at fixed world positions. Update then
 * counts timer down and deactivates MySelf when it reaches zero.
 */
using UnityEngine;

public class RockSkill : MonoBehaviour {
	public GameObject prefab;
	public GameObject MySelf;
	public float valueLife;
	public float timer;
	public bool SkillsRock;
	void Start () {
		if (SkillsRock == true) {
			Instantiate (prefab, new Vector3 (-246.8424f, 120.2049f, 244.0015f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 130.2049f, 210.3374f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 150.2049f, 189.9338f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 170.2049f, 166.7663f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 100.2049f, 156.4256f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 90.2049f, 211.7159f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 110.2049f, 171.7159f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 130.2049f, 231.7159f), Quaternion.identity);
			Instantiate (prefab, new Vector3 (-246.8424f, 120.2049f, 241.7159f), Quaternion.identity);
			}
	}
	void Update () {

		timer -= Time.deltaTime;
		if (timer <= 0) {
			MySelf.active=false;
			// Reloading timer from valueLife means that, once reactivated, the object counts down
			// a full valueLife again.
			timer = valueLife;
		}
	}
}
