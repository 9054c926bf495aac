/*
 * At Start, moves the object to the bottom-left (type 1) or bottom-right (type 2) screen corner, 8
 * units in front of the camera tagged MainCamera.
 */
using System;
using UnityEngine;

[Serializable]
public class bord : MonoBehaviour
{
	public int type;

	private Camera cam;

	public virtual void Start()
	{
		cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		if (type == 1)
		{
			transform.position = cam.ScreenToWorldPoint(new Vector3(0f, 0f, 8f));
		}
		else if (type == 2)
		{
			transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 8f));
		}
	}
}
