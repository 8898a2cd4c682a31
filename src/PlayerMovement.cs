/*
 * Sets the player's velocity directly from the Horizontal and Vertical axes times PlayerSpeed each
 * physics step. It also turns the player to face the LookHorizontal/LookVertical direction on the
 * ground plane.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerMovement : MonoBehaviour
{
	public float PlayerSpeed;
	public PlayerMovement()
	{
		PlayerSpeed = 1;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void FixedUpdate()
	{
		rigidbody.velocity = new Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, UnityEngine.Input.GetAxis("Vertical")) * PlayerSpeed;
		transform.LookAt(transform.position + new Vector3(UnityEngine.Input.GetAxis("LookHorizontal"), 0, UnityEngine.Input.GetAxis("LookVertical")));
	}
	
	public virtual void Main()
	{
	}
}
