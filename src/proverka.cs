/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class proverka : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
