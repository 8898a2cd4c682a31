/*
 * Defines a component whose Start, Update and Main bodies are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class PillGulpSound : MonoBehaviour
{
	public PillGulpSound()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
