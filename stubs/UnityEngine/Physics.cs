// Stand-in for the Unity engine's physics: a Rigidbody moves by its velocity in the fixed step;
// colliders are axis-aligned boxes (rotation is ignored); a body overlapping a trigger gets
// OnTriggerEnter/Exit, one hitting a solid box is pushed out and gets OnCollisionEnter/Stay/Exit;
// Physics.Raycast hits the solid boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask _mask) { return _mask.value; }
		public static implicit operator LayerMask(int _value) { return new LayerMask { value = _value }; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Bounds bounds { get { return WorldBounds(); } }
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			Vector3 extent = Vector3.Scale(size, s);
			return new Bounds(transform.position + Vector3.Scale(center, s),
				new Vector3(Mathf.Abs(extent.x), Mathf.Abs(extent.y), Mathf.Abs(extent.z)));
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 _center, Vector3 _size) { center = _center; size = _size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
		public bool Intersects(Bounds _b)
		{
			Vector3 a0 = min, a1 = max, b0 = _b.min, b1 = _b.max;
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		private static HashSet<KeyValuePair<Collider, Collider>> s_Triggers = new HashSet<KeyValuePair<Collider, Collider>>();
		private static Dictionary<KeyValuePair<Collider, Collider>, Collision> s_Contacts = new Dictionary<KeyValuePair<Collider, Collider>, Collision>();

		internal static void Reset() { s_Triggers.Clear(); s_Contacts.Clear(); }

		private static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Player.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Collider && ((Collider)c).enabled && !c.m_Destroyed) list.Add((Collider)c);
			return list;
		}

		internal static void Step(float _dt)
		{
			List<Collider> colliders = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> triggers = new HashSet<KeyValuePair<Collider, Collider>>();
			Dictionary<KeyValuePair<Collider, Collider>, Collision> contacts = new Dictionary<KeyValuePair<Collider, Collider>, Collision>();
			foreach (GameObject go in Player.SceneObjects())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || !go.activeInHierarchy) continue;
				if (!body.isKinematic)
				{
					if (body.useGravity) body.velocity += gravity * _dt;
					go.transform.position += body.velocity * _dt;
				}
				foreach (Collider own in colliders)
				{
					if (own.gameObject != go) continue;
					foreach (Collider other in colliders)
					{
						if (other.gameObject == go || other.attachedRigidbody == body) continue;
						Bounds a = own.WorldBounds(), b = other.WorldBounds();
						if (!a.Intersects(b)) continue;
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
						if (own.isTrigger || other.isTrigger) { triggers.Add(pair); continue; }
						if (body.isKinematic) continue;
						contacts[pair] = PushOut(body, a, b, other);
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in triggers)
				if (!s_Triggers.Contains(p)) Tell(p, "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> p in s_Triggers)
				if (!triggers.Contains(p)) Tell(p, "OnTriggerExit");
			// Collision messages go only to the moving body's object, unlike Unity, which also
			// tells the object it hit.
			foreach (KeyValuePair<KeyValuePair<Collider, Collider>, Collision> c in contacts)
				SendToAll(c.Key.Key.gameObject, s_Contacts.ContainsKey(c.Key) ? "OnCollisionStay" : "OnCollisionEnter", c.Value);
			foreach (KeyValuePair<KeyValuePair<Collider, Collider>, Collision> c in s_Contacts)
				if (!contacts.ContainsKey(c.Key) && !c.Key.Key.m_Destroyed) SendToAll(c.Key.Key.gameObject, "OnCollisionExit", c.Value);
			s_Triggers = triggers;
			s_Contacts = contacts;
		}

		/// <summary>Both objects of a trigger pair hear of it, each given the other's collider.</summary>
		private static void Tell(KeyValuePair<Collider, Collider> _pair, string _message)
		{
			if (!_pair.Key.m_Destroyed) SendToAll(_pair.Key.gameObject, _message, _pair.Value);
			if (!_pair.Value.m_Destroyed) SendToAll(_pair.Value.gameObject, _message, _pair.Key);
		}

		private static void SendToAll(GameObject _go, string _message, object _other)
		{
			// Disabled scripts are skipped here, unlike Unity, which also sends collision and
			// trigger messages to disabled MonoBehaviours.
			foreach (Component c in _go.m_Components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Player.Call(c, _message, _other);
		}

		/// <summary>Moves the body out of the box along the axis of least overlap.</summary>
		private static Collision PushOut(Rigidbody _body, Bounds _a, Bounds _b, Collider _other)
		{
			Vector3 push = Vector3.zero;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float up = _b.max[i] - _a.min[i], down = _a.max[i] - _b.min[i];
				if (up < best) { best = up; push = Vector3.zero; push[i] = up; }
				if (down < best) { best = down; push = Vector3.zero; push[i] = -down; }
			}
			_body.transform.position += push;
			Vector3 normal = push.normalized;
			float into = Vector3.Dot(_body.velocity, normal);
			if (into < 0) _body.velocity -= normal * into;
			return new Collision { collider = _other,
				contacts = new[] { new ContactPoint { normal = normal } } };
		}

		public static bool Raycast(Vector3 _origin, Vector3 _direction, out RaycastHit _hit, float _distance, int _layerMask)
		{
			_hit = new RaycastHit();
			_hit.distance = float.MaxValue;
			Vector3 d = _direction.normalized;
			foreach (Collider c in Colliders())
			{
				// Triggers are never hit here, whereas Unity's Raycast hits them by default.
				if (c.isTrigger || (_layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.WorldBounds();
				// Starting tmin at 0 makes a ray that begins inside a box hit it at distance 0,
				// while Unity reports no hit on a collider the ray starts in.
				float tmin = 0, tmax = _distance;
				int axis = -1;
				bool hit = true;
				for (int i = 0; i < 3 && hit; i++)
				{
					if (Mathf.Abs(d[i]) < 1e-8f) { hit = _origin[i] >= b.min[i] && _origin[i] <= b.max[i]; continue; }
					float t1 = (b.min[i] - _origin[i]) / d[i], t2 = (b.max[i] - _origin[i]) / d[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Mathf.Min(tmax, t2);
					hit = tmin <= tmax;
				}
				if (!hit || tmin >= _hit.distance) continue;
				Vector3 n = Vector3.zero;
				if (axis >= 0) n[axis] = -Mathf.Sign(d[axis]);
				_hit = new RaycastHit { normal = n, distance = tmin, collider = c };
			}
			return _hit.collider != null;
		}
	}
}
