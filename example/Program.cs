// The start: lays out the game's scene in code, sets each script's fields as the editor would, and
// plays frames from typed input, printing what a player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using static System.FormattableString;

public static class Program
{
	/// <summary>
	/// Play rejects the whole line when any word names an axis outside this list.
	/// </summary>
	static readonly string[] axisNames = { "Horizontal", "Vertical", "LookHorizontal", "LookVertical", "Flashlight" };
	static GameObject player;
	static GameObject flashlight;
	/// <summary>
	/// Frames played since the last Build; Status prints this times Time.deltaTime, so 50 frames
	/// read t=1.00.
	/// </summary>
	static int frames;

	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A line that Play can't read runs no frames and prints no status.
			Console.WriteLine(Play(line) ? Status() : "can't read '" + line + "': want N [Axis=value ...]");
		}
	}

	// Builds the scene into the engine's frame loop and returns the player.
	public static GameObject Build()
	{
		// Empties the engine's static scene and the frame count, so every call, as in each test,
		// starts from the same layout.
		Engine.Clear();
		frames = 0;
		player = Place("Player", "Player", 0, 1, 0, null);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<Light>();
		player.AddComponent<PlayerMovement>().PlayerSpeed = 5;
		PlayerSanity sanity = player.AddComponent<PlayerSanity>();
		sanity.MaxSanitySeconds = 10;
		sanity.HideZoneRechargeRate = 2;
		sanity.HideZoneRechargeBoost = 0;
		sanity.PillsRechargeBoost = 5;
		sanity.isHiding = false;
		sanity.PercentLeft = 1;
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.MaxHealth = 100;
		health.health = 100;
		health.RegenRate = 1;

		// Parented to the player at no offset, so it moves and turns with the player and carries
		// the beam 3 units ahead along its own z.
		flashlight = Place("Flashlight", "Untagged", 0, 0, 0, player.transform);
		flashlight.AddComponent<Light>().enabled = false;
		flashlight.AddComponent<AudioSource>();
		FlashlightControl control = flashlight.AddComponent<FlashlightControl>();
		control.MaxCharge = 2;
		control.RechargeTime = 4;
		control.Player = player;
		control.flashlightOn = Clip("flashlightOn");
		control.flashlightOff = Clip("flashlightOff");
		control.flashlightBurnt = Clip("flashlightBurnt");
		GameObject beam = Place("Beam", "Untagged", 0, 0, 3, flashlight.transform);
		// A trigger, so boxes it begins to overlap get OnTriggerEnter rather than
		// OnCollisionEnter.
		Box(beam, 3, 1, 3).isTrigger = true;
		beam.AddComponent<FlashlightScare>().flashlight = flashlight;

		GameObject sprite = Place("Sprite", "Untagged", 0, 1, 0, null);
		sprite.AddComponent<Animator>();
		PlayerRender render = sprite.AddComponent<PlayerRender>();
		render.Player = player;
		render.Flashlight = flashlight;
		Place("Camera", "Untagged", 0, 10, 0, null).AddComponent<CameraFollow>().Player = player.transform;

		// Centred at y -0.5 and 1 thick, so its top is at y 0.
		Box(Place("Floor", "Untagged", 0, -0.5f, 0, null), 60, 1, 60);
		// Ten units left of the start: two seconds of Horizontal=-1 at speed 5 reach it.
		Box(Place("HideZone", "HideZone", -10, 0.05f, 0, null), 4, 0.1f, 4);

		// Made without Place, so it stays out of Engine.objects: the frame loop runs none of its
		// scripts, Find can't see it, and the cabinets get it as an original.
		GameObject used = new GameObject("UsedCabinet");
		used.AddComponent<AudioSource>().clip = Clip("cabinetOpen");
		used.AddComponent<OpenCabinetSound>();
		GameObject pills = new GameObject("PillEmitter");
		pills.AddComponent<PillGulpSound>();
		Cabinet(10, 0, true, used, pills);
		Cabinet(0, 10, false, used, pills);

		// Kept out of the scene like the cabinet originals; Instantiate copies these field values
		// into every copy of it.
		GameObject hound = new GameObject("Hound");
		hound.tag = "Hound";
		hound.AddComponent<Rigidbody>();
		hound.AddComponent<Collider>();
		HoundControl hunt = hound.AddComponent<HoundControl>();
		hunt.MaxSpeed = 4;
		hunt.Accel = 30;
		hunt.RunAway = false;
		hunt.timeToRun = 4;
		hunt.timeRunning = 0;
		hunt.timeToLive = 20;
		hunt.timeAlive = 0;
		Place("Respawn", "Respawn", -5, 1, 20, null);
		Place("Respawn", "Respawn", 5, 1, 20, null);
		HoundMasterControl master = Place("HoundMaster", "Untagged", 0, 0, 0, null).AddComponent<HoundMasterControl>();
		master.Player = player;
		master.HoundObject = hound;

		MusicControl music = Place("Music", "Untagged", 0, 0, 0, null).AddComponent<MusicControl>();
		music.scaryMusic = Place("ScaryMusic", "Untagged", 0, 0, 0, null);
		music.scaryMusic.AddComponent<AudioSource>();
		music.normalMusic = Place("NormalMusic", "Untagged", 0, 0, 0, null);
		music.normalMusic.AddComponent<AudioSource>();
		music.Player = player;
		music.max_vol = 0.1f;

		// Inactive: the frame loop skips it and contacts never reach it, but Find still returns
		// it.
		GameObject text = Place("HintText", "Untagged", 0, 1, -10, null);
		text.SetActive(false);
		// The player's 1-unit box first overlaps this 2-unit trigger once their centres are under
		// 1.5 apart on every axis; walking straight back from the start, that is past z -8.5.
		GameObject hint = Place("Hint", "Untagged", 0, 1, -10, null);
		Box(hint, 2, 2, 2).isTrigger = true;
		hint.AddComponent<PoofText>().text = text;
		return player;
	}

	// Plays "N [Axis=value ...]": N frames holding those axes, the others at 0. False for a line it
	// can't read.
	public static bool Play(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int count;
		// A count of 0 is allowed: no frames run, yet the held axes are still replaced.
		if (words.Length == 0 || !int.TryParse(words[0], out count) || count < 0)
		{
			return false;
		}
		Dictionary<string, float> held = new Dictionary<string, float>();
		for (int i = 1; i < words.Length; i++)
		{
			// Every word is checked before any frame runs, so one bad word, such as Horizontal=1=2
			// or Speed=1, leaves the axes and the scene as they were; numbers take a dot in any
			// culture.
			string[] pair = words[i].Split('=');
			float value;
			if (pair.Length != 2 || Array.IndexOf(axisNames, pair[0]) < 0 || !float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return false;
			}
			held[pair[0]] = value;
		}
		// Replaces the whole set, so any axis not named reads 0; the set stays held until the next
		// line.
		Input.axes = held;
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
		frames += count;
		return true;
	}

	/// <summary>
	/// The first object in the scene list with that name, active or not; null when there is none,
	/// so the originals kept outside the list are never found.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Engine.objects.Find(found => found.name == name);
	}

	static string Status()
	{
		Light glow = player.light;
		Vector3 at = player.transform.position;
		GameObject[] hounds = GameObject.FindGameObjectsWithTag("Hound");
		string nearest = "";
		// With no active hound this stays infinite and the nearest part stays empty.
		float away = float.PositiveInfinity;
		foreach (GameObject hound in hounds)
		{
			Vector3 gap = hound.transform.position - at;
			if (gap.magnitude < away)
			{
				away = gap.magnitude;
				nearest = Invariant($" nearest {away:0.0} away at {hound.transform.position}");
			}
		}
		Animator anim = (Animator)Find("Sprite").GetComponent(typeof(Animator));
		return Invariant($"t={frames * Time.deltaTime:0.00} player={at}{(Engine.objects.Contains(player) ? "" : " removed")}")
			+ Invariant($" health={((PlayerHealth)player.GetComponent(typeof(PlayerHealth))).health:0.0} sanity={((PlayerSanity)player.GetComponent(typeof(PlayerSanity))).PercentLeft:0.00}")
			+ Invariant($" light={glow.range:0.0} ({glow.color.r:0.00}, {glow.color.g:0.00}, {glow.color.b:0.00})") + (glow.enabled ? "" : " off")
			+ " flashlight=" + (flashlight.light.enabled ? "lit" : "dark") + " hounds=" + hounds.Length + nearest
			+ Invariant($" music normal={Find("NormalMusic").audio.volume:0.000} scary={Find("ScaryMusic").audio.volume:0.000} camera={Find("Camera").transform.position}")
			+ Invariant($" facing={anim.GetInteger("Facing")} speed={anim.GetFloat("PlayerSpeed"):0.00} hint=") + (Find("HintText").activeSelf ? "shown" : "hidden")
			+ " cabinets=" + Engine.objects.FindAll(found => found.GetComponent(typeof(CabinetControl)) != null).Count;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from it, or world
	/// coordinates when it is null.
	/// </summary>
	static GameObject Place(string name, string tag, float x, float y, float z, Transform parent)
	{
		GameObject placed = new GameObject(name);
		placed.tag = tag;
		placed.transform.parent = parent;
		placed.transform.localPosition = new Vector3(x, y, z);
		Engine.objects.Add(placed);
		return placed;
	}

	static Collider Box(GameObject owner, float x, float y, float z)
	{
		Collider box = owner.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static void Cabinet(float x, float z, bool hasPills, GameObject used, GameObject pills)
	{
		GameObject cabinet = Place("Cabinet", "Untagged", x, 1, z, null);
		Box(cabinet, 1, 2, 1);
		CabinetControl control = cabinet.AddComponent<CabinetControl>();
		control.HasPills = hasPills;
		control.UsedCabinet = used;
		control.PillEmitter = pills;
	}
}
