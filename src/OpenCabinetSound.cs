/*
 * Starts this object's audio source as soon as the object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenCabinetSound : MonoBehaviour
{
	public OpenCabinetSound()
	{
	}
	
	public virtual void Start()
	{
		audio.Play();
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
