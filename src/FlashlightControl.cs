/*
 * Runs a rechargeable flashlight. The light is on while the Flashlight axis is positive, charge
 * remains, there is no burnout and the player isn't hiding, and it drains one unit per second.
 * Otherwise it recharges. Running dry starts a burnout, which blocks the light until charge
 * refills past MaxCharge. The played flags make the on and off clips sound once per switch.
 */
using System;
using UnityEngine;

[Serializable]
public class FlashlightControl : MonoBehaviour
{
	public float MaxCharge = 10;
	public float RechargeTime = 5;
	public GameObject Player;
	float charge;
	bool burnout = false;
	public AudioClip flashlightOn;
	public AudioClip flashlightOff;
	public AudioClip flashlightBurnt;
	bool playedOnSound;
	bool playedOffSound;
	public FlashlightControl()
	{
		// Runs before the Inspector sets MaxCharge; Start repeats it with the real value.
		charge = MaxCharge;
	}
	
	public virtual void Start()
	{
		charge = MaxCharge;
	}
	
	public virtual void Update()
	{
		bool hide = ((PlayerSanity)Player.transform.GetComponent(typeof(PlayerSanity))).isHiding;
		float turnOn = UnityEngine.Input.GetAxis("Flashlight");
		if (turnOn > 0 && charge > 0 && !burnout && !hide)
		{
			light.enabled = true;
			charge -= Time.deltaTime;
			if (!playedOnSound)
			{
				audio.PlayOneShot(flashlightOn);
				playedOnSound = true;
			}
			playedOffSound = false;
		}
		else
		{
			playedOnSound = false;
			if (!playedOffSound)
			{
				audio.PlayOneShot(flashlightOff);
				playedOffSound = true;
			}
			light.enabled = false;
			// Refills the whole MaxCharge over RechargeTime seconds. With the defaults of 10 and
			// 5, that is 2 units per second.
			charge += Time.deltaTime * (MaxCharge / RechargeTime);
		}
		if (burnout && charge > MaxCharge)
		{
			burnout = false;
			audio.PlayOneShot(flashlightBurnt);
		}
		if (charge < 0)
		{
			burnout = true;
			charge = 0;
			audio.PlayOneShot(flashlightBurnt);
			playedOnSound = false;
			playedOffSound = false;
		}
		if (charge > MaxCharge)
		{
			charge = MaxCharge;
		}
	}
	
	public virtual void Main()
	{
	}
}
