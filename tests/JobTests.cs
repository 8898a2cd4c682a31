/*
 * Checks the example's gameplay end to end: each test builds the scene afresh, plays typed lines
 * through Program.Play, and asserts on positions, script fields, lights, sounds and what is left
 * in the scene. Time comes only from frame counts at 0.02 s each, so 50 frames are one second.
 * Play captures standard output to count sounds, and Hound places a hound directly with the master
 * switched off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds the example's scene and plays typed lines through the stand-in's frame loop.
public class JobTests
{
	/// <summary>
	/// xUnit makes an instance per test, so each test starts from its own Build of the shared
	/// static scene.
	/// </summary>
	readonly GameObject player = Program.Build();

	static T Get<T>(string name) where T : Component
	{
		return (T)Program.Find(name).GetComponent(typeof(T));
	}

	// Plays the line and returns what sounded, a line each.
	static string[] Play(string line)
	{
		StringWriter heard = new StringWriter();
		TextWriter standard = Console.Out;
		// Only standard output is caught, so script errors, which go to standard error, never
		// count as sounds; finally restores the console even when the line fails.
		Console.SetOut(heard);
		try
		{
			Assert.True(Program.Play(line));
		}
		finally
		{
			Console.SetOut(standard);
		}
		return heard.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	// A hound from the master's prefab, with the master switched off so that it keeps it.
	static GameObject Hound(float x, float z)
	{
		GameObject hound = Get<HoundMasterControl>("HoundMaster").HoundObject;
		Program.Find("HoundMaster").SetActive(false);
		return UnityEngine.Object.Instantiate(hound, new Vector3(x, 1, z), Quaternion.identity);
	}

	[Fact]
	public void WalkAndAim()
	{
		// Ten frames are 0.2 s: at speed 5 the player goes 1 unit along x, and LookVertical=-1
		// aims the flashlight along -z.
		Play("10 Horizontal=1 LookVertical=-1");
		Near(new Vector3(5, 0, 0), player.rigidbody.velocity);
		Near(new Vector3(1, 1, 0), player.transform.position);
		Near(new Vector3(0, 0, -1), Program.Find("Flashlight").transform.forward);
		Play("1");
		Near(new Vector3(0, 0, 0), player.rigidbody.velocity);
	}

	[Fact]
	public void CameraFollowsAtHeightTen()
	{
		Play("20 Horizontal=1 Vertical=-1");
		Near(new Vector3(2, 10, -2), Program.Find("Camera").transform.position);
	}

	[Fact]
	public void FlashlightLightsWhileHeldAndSoundsOnce()
	{
		Light beam = Program.Find("Flashlight").light;
		Assert.Single(Play("10 Flashlight=1"), "sound: flashlightOn");
		Assert.True(beam.enabled);
		Assert.Single(Play("10"), "sound: flashlightOff");
		Assert.False(beam.enabled);
	}

	[Fact]
	public void BurnoutHoldsTheFlashlightDarkUntilRechargedAndHidingKeepsItDark()
	{
		Light beam = Program.Find("Flashlight").light;
		// 110 held frames, 2.2 s, pass MaxCharge 2; the flashlight stays dark through the next 3.8
		// s held, is lit after 4.2 s, near RechargeTime 4, and stays dark once the player stands
		// in the hide zone.
		Assert.Contains("sound: flashlightBurnt", Play("110 Flashlight=1"));
		Assert.False(beam.enabled);
		Play("100 Flashlight=1");
		Assert.False(beam.enabled);
		Play("90 Flashlight=1");
		Assert.False(beam.enabled);
		Play("20 Flashlight=1");
		Assert.True(beam.enabled);
		Play("100 Horizontal=-1");
		Play("5 Flashlight=1");
		Assert.False(beam.enabled);
	}

	[Fact]
	public void LitBeamScaresAHoundForTimeToRun()
	{
		HoundControl hound = (HoundControl)Hound(0, 6).GetComponent(typeof(HoundControl));
		Play("40 Flashlight=1");
		Assert.True(hound.RunAway);
		Assert.True(hound.rigidbody.velocity.z > 0);
		Play("100 Horizontal=-1");
		// With timeToRun 4, the hound is expected to still flee 3.3 s into the test and to have
		// stopped by 5 s.
		Play("25");
		Assert.True(hound.rigidbody.velocity.z > 0);
		Play("85");
		Assert.False(hound.RunAway);
	}

	[Fact]
	public void HoundsHuntBiteFleeAHidingPlayerAndDespawn()
	{
		GameObject hunter = Hound(0, 4);
		Play("10");
		// At Accel 30 the speed would pass 4 within 0.14 s, so after 10 frames only the MaxSpeed 4
		// cap shows, aimed at the player.
		Near(new Vector3(0, 0, -4), hunter.rigidbody.velocity);
		Play("50");
		Assert.InRange(Get<PlayerHealth>("Player").health, 75, 77);
		Play("100 Horizontal=-1");
		GameObject fleeing = Hound(-10, 4);
		Play("10");
		Assert.True(fleeing.rigidbody.velocity.z > 0);
		Play("1000");
		Assert.DoesNotContain(hunter, Engine.objects);
	}

	[Fact]
	public void HoundMasterSpawnsAtRespawnPointsAndRemovesWhenSanityReturns()
	{
		// 5.2 s drain 0.52 of sanity over MaxSanitySeconds 10, leaving 0.48, just under half.
		Play("260");
		GameObject hound = Assert.Single(GameObject.FindGameObjectsWithTag("Hound"));
		Assert.Contains(GameObject.FindGameObjectsWithTag("Respawn"), spawn => (spawn.transform.position - hound.transform.position).magnitude < 1);
		Play("100 Horizontal=-1");
		Play("50");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hound"));
	}

	[Fact]
	public void NoHoundsAboveHalfSanityAndTwentyAtNone()
	{
		// At 4.8 s sanity is 0.52, with no hound; at 11.2 s it is 0, with 20 hounds.
		Play("240");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Hound"));
		Play("320");
		Assert.Equal(0, Get<PlayerSanity>("Player").PercentLeft);
		Assert.Equal(20, GameObject.FindGameObjectsWithTag("Hound").Length);
	}

	[Fact]
	public void SanityDrainsOverGroundAndRefillsInHiding()
	{
		PlayerSanity sanity = Get<PlayerSanity>("Player");
		Play("50");
		Assert.Equal(0.9f, sanity.PercentLeft, 3);
		Assert.Equal(18.5f, player.light.range, 2);
		Assert.True(player.light.enabled);
		Play("100 Horizontal=-1");
		float before = sanity.PercentLeft;
		Play("10");
		Assert.Equal(before + 0.04f, sanity.PercentLeft, 3);
		Assert.True(sanity.isHiding);
		Assert.False(player.light.enabled);
	}

	[Fact]
	public void SanityNeverPassesItsMaximumAfterPillsOrHiding()
	{
		PlayerSanity sanity = Get<PlayerSanity>("Player");
		Play("100 Horizontal=1");
		Assert.InRange(sanity.PercentLeft, 0.95f, 1);
		Play("200 Horizontal=-1");
		Play("200");
		Assert.Equal(1, sanity.PercentLeft);
	}

	[Fact]
	public void CabinetsGivePillsOnlyIfTheyHaveThemAndAreReplaced()
	{
		PlayerSanity sanity = Get<PlayerSanity>("Player");
		GameObject[] cabinets = Engine.objects.FindAll(found => found.name == "Cabinet").ToArray();
		// Six seconds leave 0.4; two more seconds to the pill cabinet drain 0.2, and pills worth 5
		// of the 10 seconds add 0.5, giving 0.7.
		Play("300");
		Assert.Single(Play("100 Horizontal=1"), "sound: cabinetOpen");
		Assert.Equal(0.7f, sanity.PercentLeft, 2);
		Near(new Vector3(10, 3, 0), Program.Find("PillEmitter(Clone)").transform.position);
		Near(new Vector3(10, 1, 0), Program.Find("UsedCabinet(Clone)").transform.position);
		Assert.DoesNotContain(cabinets[0], Engine.objects);
		// The diagonal walk reaches the pill-less cabinet at (0, 1, 10): it opens, but sanity only
		// drains to 0.5 and no second emitter appears.
		Assert.Single(Play("100 Horizontal=-1 Vertical=1"), "sound: cabinetOpen");
		Assert.Equal(0.5f, sanity.PercentLeft, 2);
		Assert.Single(Engine.objects, found => found.name == "PillEmitter(Clone)");
		Assert.DoesNotContain(cabinets[1], Engine.objects);
	}

	[Fact]
	public void HealthRegeneratesReddensTheLightAndRemovesThePlayerAtZero()
	{
		PlayerHealth health = Get<PlayerHealth>("Player");
		Play("1");
		health.health = 50;
		Play("50");
		// One second at RegenRate 1 takes 50 to 51, and the light's green then reads 0.51.
		Assert.Equal(51, health.health, 2);
		Assert.Equal(0.51f, player.light.color.g, 2);
		health.health = 99.9f;
		Play("50");
		Assert.Equal(100, health.health);
		health.health = 0;
		Play("1");
		Assert.DoesNotContain(player, Engine.objects);
	}

	[Fact]
	public void MusicFollowsSanity()
	{
		Play("100");
		// Two seconds leave sanity at 0.8: normal is 0.8 and scary 0.2 of max_vol 0.1.
		Assert.Equal(0.08f, Program.Find("NormalMusic").audio.volume, 3);
		Assert.Equal(0.02f, Program.Find("ScaryMusic").audio.volume, 3);
	}

	[Fact]
	public void SpriteFollowsAndFacesTheLitBeamBeforeTheWalk()
	{
		Animator anim = Get<Animator>("Sprite");
		Play("10 Horizontal=1");
		Near(player.transform.position, Program.Find("Sprite").transform.position);
		Assert.Equal(5, anim.GetFloat("PlayerSpeed"), 3);
		Assert.Equal(2, anim.GetInteger("Facing"));
		Play("10 Horizontal=1 Flashlight=1 LookVertical=-1");
		Assert.Equal(3, anim.GetInteger("Facing"));
	}

	[Fact]
	public void FacingPrefersZOnATieAndIsIdleBelowSpeedTwo()
	{
		Animator anim = Get<Animator>("Sprite");
		Play("5 Horizontal=1 Vertical=1");
		Assert.Equal(1, anim.GetInteger("Facing"));
		Play("5 Horizontal=-1 Vertical=-1");
		Assert.Equal(3, anim.GetInteger("Facing"));
		// 0.3 of speed 5 is 1.5, under 2, so the sprite idles.
		Play("5 Horizontal=0.3");
		Assert.Equal(0, anim.GetInteger("Facing"));
	}

	[Fact]
	public void HintShowsWhenThePlayerWalksIn()
	{
		GameObject text = Program.Find("HintText");
		// At 5 per second the player reaches z -5 after one second, short of the trigger at z
		// -8.5, and z -10 after two.
		Play("50 Vertical=-1");
		Assert.False(text.activeSelf);
		Play("50 Vertical=-1");
		Assert.True(text.activeSelf);
	}
}
