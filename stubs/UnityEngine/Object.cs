// Stand-in for Unity's objects and components: no hierarchy, messages called by name.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Kill casts to GameObject, so a component passed here or to DestroyImmediate throws,
		/// where Unity removes only that component.
		/// </summary>
		public static void Destroy(Object o) => Engine.doomed.Add(o);

		public static void DestroyImmediate(Object o) => Engine.Kill(o);

		/// <summary>
		/// A component throws here too, where Unity keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Call(c, "Awake", null);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			// Unlike Unity, activation sends no OnEnable, and toggling Behaviour.enabled sends no
			// message at all.
			if (activeSelf && !value) Engine.Send(this, "OnDisable", null, false);
			activeSelf = value;
		}

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, true);

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform => gameObject.transform;

		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Transform root => this;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;

		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	// Walks its transform straight toward the destination: no mesh, no obstacles.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public float remainingDistance => destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			var left = remainingDistance;
			if (left == 0) return;
			var p = transform.position;
			var d = destination.Value;
			var t = Math.Min(1, speed * Time.fixedDeltaTime / left);
			transform.position = new Vector3(p.x + (d.x - p.x) * t, p.y + (d.y - p.y) * t, p.z + (d.z - p.z) * t);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only logs; Unity plays the clip through a temporary audio object.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("play " + clip.name + " at " + position);
	}
}
