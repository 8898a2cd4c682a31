/*
 * Keeps the hound count in line with the player's sanity. Each frame it maps
 * PlayerSanity.PercentLeft to a cap and spawns or destroys one hound to move toward it. Spawns
 * happen at a random Respawn-tagged object, and removals pick a random hound.
 */
using System;
using UnityEngine;

[Serializable]
public class HoundMasterControl : MonoBehaviour
{
	public GameObject Player;
	public GameObject HoundObject;
	int NumberOfHounds;
	float PlayerSanityPercent;
	int MaxHounds;
	public HoundMasterControl()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		NumberOfHounds = GameObject.FindGameObjectsWithTag("Hound").Length;
		PlayerSanityPercent = ((PlayerSanity)Player.GetComponent(typeof(PlayerSanity))).PercentLeft;
		UnityEngine.Debug.Log("Sanity:" + PlayerSanityPercent);
		// The thresholds are strict, so exactly 0.5 gives 1 hound and exactly 0.1 gives 8. A value
		// of 0 or below gives 20.
		if (PlayerSanityPercent > 0.5f)
		{
			MaxHounds = 0;
		}
		else if (PlayerSanityPercent > 0.3f)
		{
			MaxHounds = 1;
		}
		else if (PlayerSanityPercent > 0.2f)
		{
			MaxHounds = 2;
		}
		else if (PlayerSanityPercent > 0.1f)
		{
			MaxHounds = 4;
		}
		else if (PlayerSanityPercent > 0.0f)
		{
			MaxHounds = 8;
		}
		else
		{
			MaxHounds = 20;
		}
		if (NumberOfHounds < MaxHounds)
		{
			SpawnHound();
		}
		if (NumberOfHounds > MaxHounds)
		{
			GameObject[] Houndys = GameObject.FindGameObjectsWithTag("Hound");
			// Random.value can equal 1, which would give index Length. The modulo wraps that back
			// to 0.
			GameObject RemovedHound = Houndys[(int)Mathf.Floor(UnityEngine.Random.value * Houndys.Length) % Houndys.Length];
			UnityEngine.Object.Destroy(RemovedHound);
		}
	}
	
	public virtual void SpawnHound()
	{
		GameObject[] Respawn = GameObject.FindGameObjectsWithTag("Respawn");
		GameObject Spawn = Respawn[(int)Mathf.Floor(UnityEngine.Random.value * Respawn.Length) % Respawn.Length];
		UnityEngine.Object.Instantiate(HoundObject, Spawn.transform.position, Quaternion.identity);
	}
	
	public virtual void Main()
	{
	}
}
