// Stand-in for the Unity engine: only what the scripts call; no scene is loaded or drawn.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class AudioSource : Behaviour { }

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var component = new T { gameObject = this }; components.Add(component); return component; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Inactive objects are searched too; Unity skips them by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();

		// Calls each script's method of that name; an exception is logged and play goes on.
		public void SendMessage(string methodName)
		{
			// A component without the method is skipped silently; Unity by default logs an error
			// when nothing receives the message.
			foreach (var component in components.ToArray())
				try { component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null); }
				catch (TargetInvocationException e) { Debug.Log(e.InnerException.Message); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new();

		public Vector3 forward => rotation * Vector3.UnitZ;
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.Self ? rotation * translation : translation;
		/// <summary>
		/// Only the parent's child list changes; Unity also sets this transform's parent and
		/// detaches it from an earlier one.
		/// </summary>
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public static class Vector3Extensions
	{
		extension(Vector3 vector)
		{
			public Vector3 normalized => Vector3.Normalize(vector);
		}

		extension(Vector3)
		{
			public static Vector3 zero => Vector3.Zero;
			public static float Angle(Vector3 from, Vector3 to) => float.RadiansToDegrees(MathF.Acos(Math.Clamp(Vector3.Dot(from.normalized, to.normalized), -1f, 1f)));
			public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) =>
				Vector3.Distance(current, target) <= maxDistanceDelta ? target : current + Vector3.Normalize(target - current) * maxDistanceDelta;
		}
	}

	public record struct Quaternion(Numerics.Quaternion value)
	{
		public static Quaternion identity => new(Numerics.Quaternion.Identity);
		public static Quaternion LookRotation(Vector3 forward) => new(Numerics.Quaternion.CreateFromRotationMatrix(Numerics.Matrix4x4.CreateWorld(Vector3.Zero, -forward, Vector3.UnitY)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0f, 1f)));
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.Transform(point, rotation.value);
	}

	/// <summary>
	/// Nothing advances or scales these here; in Unity, time moves each frame and deltaTime follows
	/// timeScale.
	/// </summary>
	public static class Time { public static float time, deltaTime = 0.02f, smoothDeltaTime = 0.02f, timeScale = 1f; }

	public static class Application
	{
		/// <summary>
		/// Only the name is logged; Unity loads the scene.
		/// </summary>
		public static void LoadLevel(string name) => Debug.Log("LoadLevel: " + name);
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public class AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
	{
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new(timeStart, valueStart, timeEnd, valueEnd);
		public float Evaluate(float time) => float.Lerp(valueStart, valueEnd, Math.Clamp((time - timeStart) / (timeEnd - timeStart), 0f, 1f));
	}

	public enum Space { World, Self }
	public struct RaycastHit { }
	public struct LocationInfo { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }
	public class Slider : Behaviour { public float value; }
}
