// Stand-in for the Unity engine; Engine.Frame is its player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
	public float x = x, y = y;
}

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
}

public struct Color(float r, float g, float b, float a)
{
	public float r = r, g = g, b = b, a = a;
}

public static class Mathf
{
	public static int Abs(int value) => Math.Abs(value);
	public static int RoundToInt(float value) => (int)Math.Round(value);
}

public static class Time
{
	public static float time, deltaTime;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}

public class AddComponentMenu(string menuName) : Attribute { }

public static class Application
{
	public static string loadedLevelName;

	public static void LoadLevel(string name)
	{
		loadedLevelName = name;
		Engine.behaviours.Clear();
		Time.time = 0;
	}
}

public static class Engine
{
	internal static List<MonoBehaviour> behaviours = new();

	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (MonoBehaviour b in behaviours.ToArray())
		{
			if (b.gameObject.active && !b.started) { b.started = true; b.Call("Start"); }
		}
		foreach (MonoBehaviour b in behaviours.ToArray())
		{
			// Only the behaviour's own object is checked, so an inactive parent doesn't stop its
			// children's behaviours, unlike Unity.
			if (b.gameObject.active) { b.Tick(); }
		}
	}
}

public class GameObject
{
	public string name;
	public bool active = true;
	public int layer;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		if (component is MonoBehaviour b)
		{
			Engine.behaviours.Add(b);
			b.Call("Awake");
		}
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string methodName, object value)
	{
		// A message that no component handles is dropped silently here, unlike Unity, whose
		// default logs an error when nothing receives it.
		foreach (Component c in components.ToArray()) { c.Call(methodName, value); }
	}
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public AudioSource audio => GetComponent<AudioSource>();

	public T GetComponent<T>() => gameObject.GetComponent<T>();

	public T[] GetComponentsInChildren<T>() =>
		gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();

	internal void Call(string methodName, params object[] args) =>
		GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component
{
	/// <summary>
	/// Position is a plain world-space field here, so moving a parent leaves its children where
	/// they are, unlike Unity, where children follow their parent.
	/// </summary>
	public Vector3 position, localScale = new(1, 1, 1);
	internal List<Transform> children = new();

	public void SetParent(Transform parent) => parent.children.Add(this);
	public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
	public Vector3 TransformPoint(Vector3 position) => this.position + position;
}

public class Collider : Component { }

public class AudioSource : Component
{
	public float pitch = 1;
}

public class MonoBehaviour : Component
{
	internal bool started;
	List<IEnumerator> routines = new();
	Dictionary<string, (float, float)> invokes = new();

	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext()) { routines.Add(routine); }
	}

	public void StopAllCoroutines() => routines.Clear();
	public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes[methodName] = (Time.time + time, repeatRate);
	public void CancelInvoke(string methodName) => invokes.Remove(methodName);

	internal void Tick()
	{
		Call("Update");
		foreach (var (method, (due, rate)) in invokes.ToArray())
		{
			if (Time.time >= due)
			{
				invokes[method] = (due + rate, rate);
				Call(method);
			}
		}
		foreach (IEnumerator routine in routines.ToArray())
		{
			if (!routine.MoveNext()) { routines.Remove(routine); }
		}
	}
}
