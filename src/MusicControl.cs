/*
 * Crossfades two music sources by sanity. Normal music plays at PercentLeft × max_vol and scary
 * music at the rest. For example, sanity 0.25 gives volumes 0.025 and 0.075.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicControl : MonoBehaviour
{
	public GameObject scaryMusic;
	public GameObject normalMusic;
	public GameObject Player;
	public float max_vol;
	public MusicControl()
	{
		max_vol = 0.1f;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		float playerSanity = ((PlayerSanity)Player.GetComponent(typeof(PlayerSanity))).PercentLeft;
		normalMusic.audio.volume = playerSanity * max_vol;
		scaryMusic.audio.volume = (1 - playerSanity) * max_vol;
	}
	
	public virtual void Main()
	{
	}
}
