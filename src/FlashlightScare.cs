/*
 * Scares hounds with the flashlight. When a Hound-tagged collider enters this trigger while the
 * linked light is on, it sets RunAway and resets timeRunning, so that hound flees for a full
 * timeToRun again.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashlightScare : MonoBehaviour
{
	public GameObject flashlight;
	public FlashlightScare()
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
		if (collider.gameObject.tag == "Hound" && flashlight.light.enabled)
		{
			HoundControl script = (HoundControl)collider.gameObject.GetComponent(typeof(HoundControl));
			script.RunAway = true;
			script.timeRunning = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
