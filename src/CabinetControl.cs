/*
 * Swaps a cabinet for its used form when a Player-tagged object collides with it. If HasPills is
 * set, it first calls PlayerSanity.getPills on the player and spawns PillEmitter two units above
 * the cabinet. It then spawns UsedCabinet in the same pose and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class CabinetControl : MonoBehaviour
{
	public bool HasPills = false;
	public GameObject UsedCabinet;
	public GameObject PillEmitter;
	public CabinetControl()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		UnityEngine.Debug.Log(collision.gameObject.tag);
		if (collision.gameObject.tag == "Player")
		{
			if (HasPills)
			{
				((PlayerSanity)collision.gameObject.GetComponent(typeof(PlayerSanity))).getPills();
				UnityEngine.Object.Instantiate(PillEmitter, transform.position + new Vector3(0, 2, 0), Quaternion.identity);
			}
			UnityEngine.Object.Instantiate(UsedCabinet, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
