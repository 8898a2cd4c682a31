// A plain stand-in for the game engine's API, not the engine: lights, sounds (a line on standard
// output), bodies, animators and collider boxes. No physics engine, no renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float range;
		public Color color;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// A force on a mass of 1 over one step.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class Animator : Behaviour
	{
		// Parameters by name; one not set reads 0.
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			parameters.TryGetValue(name, out value);
			return value;
		}

		public void SetInteger(string name, int value)
		{
			SetFloat(name, value);
		}

		public int GetInteger(string name)
		{
			return (int)GetFloat(name);
		}
	}

	// An axis-aligned box of that size, centred on its object.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest box that the ray hits, skipping any box that the origin stands inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.PositiveInfinity;
			foreach (Collider box in Engine.Boxes())
			{
				Vector3 low = box.transform.position - box.size * 0.5f;
				Vector3 high = low + box.size;
				float enter = 0;
				float leave = float.PositiveInfinity;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					inside = inside && origin[axis] > low[axis] && origin[axis] < high[axis];
					if (direction[axis] == 0)
					{
						if (origin[axis] < low[axis] || origin[axis] > high[axis])
						{
							leave = -1;
						}
						continue;
					}
					float toLow = (low[axis] - origin[axis]) / direction[axis];
					float toHigh = (high[axis] - origin[axis]) / direction[axis];
					enter = Math.Max(enter, Math.Min(toLow, toHigh));
					leave = Math.Min(leave, Math.Max(toLow, toHigh));
				}
				if (!inside && enter <= leave && enter < nearest)
				{
					nearest = enter;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
