// Stand-in for the game engine, not the engine itself: the objects, components, messages and the
// frame loop (Engine) that the game's scripts run on, with only the members that they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, this one does not override ==, so a destroyed object still compares
	/// unequal to null.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy) clone.Notify(true);
			return clone;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			// With no delay, the object goes at once, whereas Unity destroys it at the end of the
			// frame. A component passed here fails the cast, where Unity removes only that
			// component.
			if (t > 0f) Engine.destroys.Add(((GameObject)obj, Time.time + t));
			else ((GameObject)obj).Remove();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Notify(!was);
		}

		// OnEnable or OnDisable for the enabled behaviours here and in the active children.
		internal void Notify(bool on)
		{
			foreach (var b in components.OfType<Behaviour>().Where(b => b.enabled).ToList()) b.Send(on ? "OnEnable" : "OnDisable");
			foreach (var child in transform.children.ToList()) if (child.gameObject.activeSelf) child.gameObject.Notify(on);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			// Unity calls Awake before OnEnable when a component is added; this stub never sends
			// Awake.
			if (component is Behaviour && activeInHierarchy) component.Send("OnEnable");
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		internal void Remove()
		{
			if (destroyed) return;
			if (activeInHierarchy) Notify(false);
			destroyed = true;
			Engine.objects.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (var child in transform.children.ToList()) child.gameObject.Remove();
		}

		internal GameObject Clone(Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			clone.transform.Place(parent, transform);
			foreach (var c in components.Skip(1))
			{
				var copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (var child in transform.children) child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// A method that no component has is skipped silently; Unity's SendMessage logs an error by
		/// default when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (var c in gameObject.components.ToList()) c.Send(methodName, args);
		}

		// Calls the script's own method of that name, private ones too, as the engine's messages do.
		internal void Send(string methodName, params object[] args)
		{
			for (var type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}

		internal Component Copy()
		{
			// A shallow copy: fields still point at the original's objects, where Unity's
			// Instantiate redirects references inside the copied hierarchy to the copies.
			var copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour behaviour) behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's loop: the example and the tests run the scene frame by frame.</summary>
	public static class Engine
	{
		internal class Invoke { public MonoBehaviour target; public string method; public float next, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float resume; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		/// <summary>Runs one frame of the given length in seconds, scaled by Time.timeScale.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.time += seconds * Time.timeScale;
			foreach (var b in Behaviours()) if (Live(b) && !b.started) { b.started = true; b.Send("Start"); }
			// One physics step a frame, whereas Unity runs its fixed step zero or more times a
			// frame depending on the elapsed time.
			Physics.Step();
			foreach (var b in Behaviours()) if (Live(b) && b.started) b.Send("Update");
			foreach (var i in invokes.ToList())
				while (invokes.Contains(i) && !i.target.gameObject.destroyed && Time.time >= i.next) { i.next += i.rate; i.target.Send(i.method); }
			invokes.RemoveAll(i => i.target.gameObject.destroyed);
			foreach (var r in routines.Where(r => r.frame < frame && Time.time >= r.resume).ToList())
			{
				routines.Remove(r);
				// Only destruction stops a coroutine here; Unity also stops it when its object is
				// deactivated.
				if (!r.owner.gameObject.destroyed) Resume(r.owner, r.body);
			}
			foreach (var d in destroys.Where(d => Time.time >= d.time).ToList()) { destroys.Remove(d); d.obj.Remove(); }
			Input.wasHeld = Input.mouseHeld;
		}

		/// <summary>Destroys every object, so that OnDisable runs, and resets time, saved values and input.</summary>
		public static void Clear()
		{
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) g.Remove();
			invokes.Clear();
			destroys.Clear();
			routines.Clear();
			Physics.contacts.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
			Input.mousePosition = default;
			Input.mouseHeld = Input.wasHeld = false;
			Input.touches = new Touch[0];
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (!body.MoveNext()) return;
			float wait = body.Current is WaitForSeconds w ? w.seconds : 0f;
			routines.Add(new Routine { owner = owner, body = body, frame = frame, resume = Time.time + wait });
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>Keeps the world position and rotation, as the engine's does.</summary>
		public Transform parent
		{
			get => parentTransform;
			// World scale is not kept: localScale stays as it was, unlike Unity, which adjusts it
			// so that the world scale stays the same.
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild(int index) => children[index];
		public int childCount => children.Count;
		public IEnumerator GetEnumerator() => children.GetEnumerator();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.ToWorld(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.FromWorld(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		Vector3 ToWorld(Vector3 p)
		{
			p = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return parentTransform == null ? p : parentTransform.ToWorld(p);
		}

		Vector3 FromWorld(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.FromWorld(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		internal void Place(Transform newParent, Transform original)
		{
			parentTransform = newParent;
			newParent?.children.Add(this);
			localPosition = original.localPosition;
			localRotation = original.localRotation;
			localScale = original.localScale;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }

		/// <summary>No scene exists here: the name asked for is recorded and logged.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? (int)v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out var v) ? (string)v : "";
		public static void SetString(string key, string value) => values[key] = value;
		/// <summary>
		/// Values live only in memory; Unity's Save writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class Animator : Behaviour { }

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}
