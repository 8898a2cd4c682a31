// A plain stand-in for the game engine's frame loop, not the engine: the running scene, one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Empties the scene, for a new one.
		public static void Clear()
		{
			objects.Clear();
			destroyed.Clear();
			started.Clear();
			touching.Clear();
		}

		// Start for each script new to the scene, FixedUpdate, bodies move, contacts that begin
		// this frame, Update, then the destroyed objects leave.
		public static void Frame()
		{
			List<GameObject> live = objects.FindAll(found => found.activeSelf);
			foreach (GameObject each in live)
			{
				foreach (Component component in each.components.ToArray())
				{
					if (component is MonoBehaviour && started.Add(component))
					{
						Call(component, "Start");
					}
				}
			}
			live.ForEach(each => Send(each, "FixedUpdate"));
			foreach (GameObject each in live)
			{
				if (each.rigidbody != null)
				{
					each.transform.position = each.transform.position + each.rigidbody.velocity * Time.deltaTime;
				}
			}
			Touch(Boxes());
			live.ForEach(each => Send(each, "Update"));
			foreach (GameObject gone in destroyed)
			{
				objects.RemoveAll(found => Within(found.transform, gone.transform));
			}
			destroyed.Clear();
		}

		internal static List<Collider> Boxes()
		{
			List<Collider> boxes = new List<Collider>();
			foreach (GameObject each in objects.FindAll(found => found.activeSelf))
			{
				boxes.AddRange(each.components.OfType<Collider>());
			}
			return boxes;
		}

		// Two boxes that begin to overlap tell the scripts on both objects: OnTriggerEnter with the
		// other's collider when either is a trigger, else OnCollisionEnter.
		static void Touch(List<Collider> boxes)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i];
					Collider b = boxes[j];
					if (!Overlap(a, b))
					{
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b)))
					{
						continue;
					}
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 gap = a.transform.position - b.transform.position;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(gap[axis]) >= (a.size[axis] + b.size[axis]) / 2)
				{
					return false;
				}
			}
			return true;
		}

		static bool Within(Transform transform, Transform root)
		{
			for (; transform != null; transform = transform.parent)
			{
				if (transform == root)
				{
					return true;
				}
			}
			return false;
		}

		static void Send(GameObject target, string message, params object[] arguments)
		{
			foreach (Component component in target.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Call(component, message, arguments);
				}
			}
		}

		// A script message that throws is logged and the frame goes on.
		static void Call(Component script, string message, params object[] arguments)
		{
			MethodInfo method = script.GetType().GetMethod(message);
			try
			{
				method?.Invoke(script, arguments);
			}
			catch (TargetInvocationException thrown)
			{
				Console.Error.WriteLine(thrown.InnerException);
			}
		}
	}
}
