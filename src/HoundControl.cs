/*
 * Drives one hound with physics. Each fixed step pushes it toward the first Player-tagged object,
 * or away from it while the player hides or RunAway is set. It then caps the speed and kicks the
 * hound when it is nearly still. Update ends the flee period once timeRunning passes timeToRun and
 * destroys the hound after timeToLive seconds. Touching the player removes 25 health.
 */
using System;
using UnityEngine;

[Serializable]
public class HoundControl : MonoBehaviour
{
	public float MaxSpeed = 20;
	public float Accel = 30;
	float DeadZone = 0.5f;
	float JerkForce = 500;
	GameObject PlayerTarget;
	public bool RunAway = false;
	public float timeToRun = 4;
	public float timeRunning = 0;
	public float timeToLive = 20;
	public float timeAlive = 0;
	public HoundControl()
	{
	}
	
	public virtual void Start()
	{
		PlayerTarget = GameObject.FindGameObjectsWithTag("Player")[0];
	}
	
	public virtual void FixedUpdate()
	{
		Vector3 vectorToPlayer = (PlayerTarget.transform.position - transform.position).normalized;
		// Hiding or RunAway flips the direction once, so a hound flees either way.
		if (((PlayerSanity)PlayerTarget.GetComponent(typeof(PlayerSanity))).isHiding)
		{
			vectorToPlayer = -vectorToPlayer;
		}
		else if (RunAway)
		{
			vectorToPlayer = -vectorToPlayer;
		}
		rigidbody.AddForce(vectorToPlayer * Accel);
		if (rigidbody.velocity.magnitude > MaxSpeed)
		{
			rigidbody.velocity = rigidbody.velocity.normalized * MaxSpeed;
		}
		if (rigidbody.velocity.magnitude < DeadZone)
		{
			UnityEngine.Debug.Log("Jerk force");
			// Random.value lies in [0, 1], so the kick points only into the +x/+z quadrant, with
			// up to 500 on each axis.
			rigidbody.AddForce(new Vector3(UnityEngine.Random.value, 0, UnityEngine.Random.value) * JerkForce);
		}
	}
	
	public virtual void Update()
	{
		if (timeRunning > timeToRun)
		{
			// Once past timeToRun, timeRunning stops growing, so RunAway stays cleared until
			// FlashlightScare resets timeRunning to 0.
			RunAway = false;
		}
		else
		{
			timeRunning += Time.deltaTime;
		}
		timeAlive += Time.deltaTime;
		if (timeAlive > timeToLive)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			((PlayerHealth)collision.gameObject.GetComponent(typeof(PlayerHealth))).health -= 25;
		}
	}

	public virtual void Main()
	{
	}
}
