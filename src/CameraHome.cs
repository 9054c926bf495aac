/*
 * Each frame, moves the camera across the horizontal plane by the Horizontal and Vertical input
 * axes times cameraSpeed, and stores its distance to controller in dist.
 */
using UnityEngine;

[System.Serializable] public class CameraHome : MonoBehaviour
{
	public float cameraSpeed;
	public float dist;
	public GameObject controller;
	
	public CameraHome()
	{
		cameraSpeed = 0.7f;
	}
	
	public virtual void Update()
	{
		dist = Vector3.Distance(transform.position, controller.transform.position);
		transform.position = transform.position + new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * cameraSpeed;
	}
}
