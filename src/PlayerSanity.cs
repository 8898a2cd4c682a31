/*
 * Tracks sanity as seconds left. Each frame a downward raycast checks what is below. A
 * HideZone-tagged hit refills at HideZoneRechargeRate and sets isHiding; any other hit drains one
 * second per second; no hit changes neither. PercentLeft drives hounds, music and this light's
 * range, and the light goes off while hiding.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSanity : MonoBehaviour
{
	public float MaxSanitySeconds;
	public float HideZoneRechargeRate;
	public float HideZoneRechargeBoost;
	public float PillsRechargeBoost;
	public bool isHiding = false;
	float SecondsLeft;
	public float PercentLeft;
	public PlayerSanity()
	{
		HideZoneRechargeRate = 0.1f;
		SecondsLeft = MaxSanitySeconds;
	}
	
	public virtual void Start()
	{
		SecondsLeft = MaxSanitySeconds;
		PercentLeft = 1;
	}
	
	public virtual void Update()
	{
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(transform.position, Vector3.down, out hit))
		{
			if (hit.transform.tag == "HideZone")
			{
				hideZoneSanity();
				isHiding = true;
			}
			else
			{
				isHiding = false;
				decreaseSanity();
			}
		}
		// Refills and pills can push the total past the maximum, so it is clamped here before
		// PercentLeft is derived.
		if (SecondsLeft >= MaxSanitySeconds)
		{
			SecondsLeft = MaxSanitySeconds;
		}
		PercentLeft = SecondsLeft / MaxSanitySeconds;
		adjustLightRadius(PercentLeft);
		if (isHiding)
		{
			light.enabled = false;
		}
		else
		{
			light.enabled = true;
		}
	}
	
	public virtual void adjustLightRadius(float value)
	{
		int maxRadius = 20;
		int minRadius = 5;
		// Maps a PercentLeft of 0 to 1 onto a range of 5 to 20. For example, 0.5 gives 12.5.
		light.range = (maxRadius - minRadius) * value + minRadius;
	}
	
	public virtual void decreaseSanity()
	{
		SecondsLeft -= Time.deltaTime;
		if (SecondsLeft < 0)
		{
			SecondsLeft = 0;
		}
	}
	
	public virtual void hideZoneSanity()
	{
		SecondsLeft += Time.deltaTime * HideZoneRechargeRate;
	}
	
	public virtual void getPills()
	{
		// The boost can exceed MaxSanitySeconds. Update clamps it on the next frame.
		SecondsLeft += PillsRechargeBoost;
	}
	
	public virtual void Main()
	{
	}
}
