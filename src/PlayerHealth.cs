/*
 * Tracks player health. It regenerates RegenRate per second up to MaxHealth and destroys the
 * player at zero or below. The light tints from white toward red as health falls, so half health
 * gives the color (1, 0.5, 0.5).
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerHealth : MonoBehaviour
{
	public float MaxHealth = 100;
	public float health;
	public float RegenRate;
	public PlayerHealth()
	{
		RegenRate = 1;
	}
	
	public virtual void Start()
	{
		health = MaxHealth;
	}
	
	public virtual void Update()
	{
		if (health <= 0)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		health += Time.deltaTime * RegenRate;
		if (health > MaxHealth)
		{
			health = MaxHealth;
		}
		light.color = new Color(1, health / MaxHealth, health / MaxHealth);
	}
	
	public virtual void Main()
	{
	}
}
