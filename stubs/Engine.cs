// Stand-in for the Unity engine, not the engine: the objects, scripts and frame loop that the
// game's scripts call, written from those calls, so that they build and run on a plain .NET host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf) Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var component in components)
				if (component is T found) return found;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs to the first yield at once.
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }

	public static class Time
	{
		public static float time { get; internal set; }
	}

	/// <summary>
	/// The engine's frame loop, which the host drives with a fixed time step.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> waiting = new List<Routine>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public bool endOfFrame => body.Current is WaitForEndOfFrame;
		}

		// Empties the world for a new scene.
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			waiting.Clear();
			frame = 0;
			Time.time = 0;
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)MathF.Round(seconds / step); i > 0; i--) Step();
		}

		public static void Step()
		{
			Time.time = ++frame * step;
			var scripts = new List<MonoBehaviour>();
			foreach (var obj in objects.ToArray())
				if (obj.activeSelf)
					foreach (var component in obj.components)
						if (component is MonoBehaviour script) scripts.Add(script);
			foreach (var script in scripts)
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in scripts)
				if (script.gameObject.activeSelf) Call(script, "Update");
			ResumeDue(r => !r.endOfFrame && r.resumeAt <= Time.time);
			ResumeDue(r => r.endOfFrame);
			Input.EndFrame();
			foreach (var obj in doomed)
			{
				obj.destroyed = true;
				if (obj is GameObject gameObject)
				{
					objects.Remove(gameObject);
					foreach (var component in gameObject.components) component.destroyed = true;
				}
			}
			doomed.Clear();
		}

		// Calls a script's message by name, private ones included; an exception is printed and the frame goes on.
		internal static void Call(Component component, string message)
		{
			try
			{
				component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void ResumeDue(Predicate<Routine> due)
		{
			foreach (var routine in waiting.ToArray())
				if (due(routine))
				{
					waiting.Remove(routine);
					Resume(routine);
				}
		}

		// A coroutine stops when its object is destroyed or deactivated.
		internal static void Resume(Routine routine)
		{
			if (routine.owner.destroyed || !routine.owner.gameObject.activeSelf) return;
			try
			{
				if (!routine.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			waiting.Add(routine);
		}
	}
}
