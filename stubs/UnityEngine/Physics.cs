// Stand-in for the game engine's physics, camera and input, not the engine itself: every collider
// is an axis-aligned box, the camera is orthographic and input is set by the caller before a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Its world box is centred on the object, its size times the object's scale; rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		internal Vector3 half => new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) / 2f;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).ToList();

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 apart = a.transform.position - b.transform.position, reach = a.half + b.half;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(apart[i]) > reach[i]) return false;
			return true;
		}

		/// <summary>Sends the trigger and collision messages of this frame.</summary>
		internal static void Step()
		{
			var boxes = Boxes();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in now.Union(contacts).ToList())
			{
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
				bool was = contacts.Contains((a, b)), touching = now.Contains((a, b));
				if (a.isTrigger || b.isTrigger)
				{
					string message = !was ? "OnTriggerEnter" : touching ? "OnTriggerStay" : "OnTriggerExit";
					a.SendMessage(message, b);
					b.SendMessage(message, a);
				}
				else if (!was && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null))
				{
					a.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					b.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			contacts = now;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest box that the ray enters within maxDistance; a box around the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			direction = direction.normalized;
			foreach (var box in Boxes())
			{
				Vector3 middle = box.transform.position, half = box.half;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float low = middle[i] - half[i], high = middle[i] + half[i];
					if (direction[i] == 0f)
					{
						if (origin[i] < low || origin[i] > high) far = -1f;
						continue;
					}
					float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0f && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An orthographic camera: orthographicSize is half the view's height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize * 2f / Screen.height;
			return transform.position + transform.rotation * new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>Set by the caller before each frame: the pointer, whether mouse button 0 is held, and the touches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => mouseHeld && !wasHeld;
		public static bool GetMouseButtonUp(int button) => !mouseHeld && wasHeld;
	}
}
