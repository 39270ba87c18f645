// A small working replacement for GoKit's tweens.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public enum LoopType { RestartFromBeginning, PingPong }

public class TweenConfig
{
	internal string property;
	internal object end;
	internal int iterations = 1;
	internal LoopType loopType;

	/// <summary>
	/// isRelative is ignored by colorProp and scale here, so end values are always absolute; in
	/// GoKit, true makes the end value an offset from the start.
	/// </summary>
	public TweenConfig colorProp(string propertyName, Color endValue, bool isRelative) => prop(propertyName, endValue);
	public TweenConfig scale(Vector3 endValue, bool isRelative) => prop("localScale", endValue);

	public TweenConfig setIterations(int iterations, LoopType loopType)
	{
		this.iterations = iterations;
		this.loopType = loopType;
		return this;
	}

	TweenConfig prop(string propertyName, object endValue)
	{
		property = propertyName;
		end = endValue;
		return this;
	}
}

public class Go : MonoBehaviour
{
	object target;

	public static void to(object target, float duration, TweenConfig config)
	{
		Go tween = new GameObject("Go").AddComponent<Go>();
		tween.target = target;
		tween.StartCoroutine(tween.Run(target.GetType().GetField(config.property), duration, config));
	}

	public static void killAllTweensWithTarget(object target)
	{
		foreach (Go tween in Engine.behaviours.OfType<Go>().Where(t => t.target == target))
		{
			tween.gameObject.active = false;
		}
	}

	IEnumerator Run(FieldInfo field, float duration, TweenConfig config)
	{
		object from = field.GetValue(target), to = config.end;
		for (int i = 0; i != config.iterations; i++)
		{
			for (float t = 0; t < duration;)
			{
				t = Math.Min(t + Time.deltaTime, duration);
				object value = Activator.CreateInstance(from.GetType());
				foreach (FieldInfo f in value.GetType().GetFields())
				{
					float a = (float)f.GetValue(from);
					f.SetValue(value, a + ((float)f.GetValue(to) - a) * t / duration);
				}
				field.SetValue(target, value);
				yield return null;
			}
			if (config.loopType == LoopType.PingPong) { (from, to) = (to, from); }
		}
	}
}
