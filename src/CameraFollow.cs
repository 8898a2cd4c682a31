/*
 * Moves the camera to the player's position every frame, then pins its height at 10 units so it
 * stays above the player.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
	public Transform Player;
	public CameraFollow()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		transform.position = Player.transform.position;
		int offset = 10;
		Vector3 position = transform.position;
		position.y = offset;
		transform.position = position;
	}
	
	public virtual void Main()
	{
	}
}
