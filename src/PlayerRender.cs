/*
 * Keeps this object on the player and drives its Animator. PlayerSpeed follows the rigidbody's
 * speed, and Facing picks one of four directions. While the flashlight is lit, Facing follows
 * where the flashlight points. Otherwise it follows velocity above 2 units per second, and it is 0
 * when the player moves slower.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerRender : MonoBehaviour
{
	public GameObject Player;
	public GameObject Flashlight;
	Animator anim;
	public PlayerRender()
	{
	}
	
	public virtual void Start()
	{
		anim = (Animator)GetComponent("Animator");
	}
	
	public virtual void Update()
	{
		transform.position = Player.transform.position;
		anim.SetFloat("PlayerSpeed", Player.rigidbody.velocity.magnitude);
		Vector3 direction = default(Vector3);
		if (Flashlight.light.enabled)
		{
			direction = Flashlight.transform.forward;
			UnityEngine.Debug.Log(direction);
			// Facing is 1 when +z dominates, 2 for +x, 3 for -z and 4 for -x. A tie between |x|
			// and |z| falls to the z value, and x or z at exactly 0 counts as negative. For
			// example, (0.8, 0, -0.6) gives 2, and (0.5, 0, 0.5) gives 1.
			if (direction.x > 0)
			{
				if (direction.z > 0)
				{
					if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
					{
						anim.SetInteger("Facing", 2);
					}
					else
					{
						anim.SetInteger("Facing", 1);
					}
				}
				else
				{
					if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
					{
						anim.SetInteger("Facing", 2);
					}
					else
					{
						anim.SetInteger("Facing", 3);
					}
				}
			}
			else
			{
				if (direction.z > 0)
				{
					if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
					{
						anim.SetInteger("Facing", 4);
					}
					else
					{
						anim.SetInteger("Facing", 1);
					}
				}
				else
				{
					if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
					{
						anim.SetInteger("Facing", 4);
					}
					else
					{
						anim.SetInteger("Facing", 3);
					}
				}
			}
		}
		else
		{
			// Uses the same quadrant mapping as the flashlight branch, but reads the velocity. The
			// threshold of 2 stops small drifts from flipping the facing.
			if (Player.rigidbody.velocity.magnitude > 2)
			{
				direction = Player.rigidbody.velocity;
				if (direction.x > 0)
				{
					if (direction.z > 0)
					{
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
						{
							anim.SetInteger("Facing", 2);
						}
						else
						{
							anim.SetInteger("Facing", 1);
						}
					}
					else
					{
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
						{
							anim.SetInteger("Facing", 2);
						}
						else
						{
							anim.SetInteger("Facing", 3);
						}
					}
				}
				else
				{
					if (direction.z > 0)
					{
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
						{
							anim.SetInteger("Facing", 4);
						}
						else
						{
							anim.SetInteger("Facing", 1);
						}
					}
					else
					{
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
						{
							anim.SetInteger("Facing", 4);
						}
						else
						{
							anim.SetInteger("Facing", 3);
						}
					}
				}
			}
			else
			{
				anim.SetInteger("Facing", 0);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
