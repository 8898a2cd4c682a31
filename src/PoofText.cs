/*
 * Activates the linked text object when a Player-tagged collider enters this trigger. Nothing here
 * deactivates it again.
 */
using System;
using UnityEngine;

[Serializable]
public class PoofText : MonoBehaviour
{
	public GameObject text;
	public PoofText()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			text.SetActive(true);
		}
	}
	
	public virtual void Main()
	{
	}
}
