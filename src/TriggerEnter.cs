/*
 * While its collider overlaps one tagged "Exit", destroys both that object and MySelf.
 */
using UnityEngine;
public class TriggerEnter : MonoBehaviour {
	public int ClearB;
	public GameObject MySelf;
	void Start () {
		
	}

		void OnTriggerStay (Collider other)
		{
		if(other.tag=="Exit")
			{
			Destroy(other.gameObject);
			Destroy(MySelf);
			}
		
		}
	}
