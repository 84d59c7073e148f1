// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with messages called by name as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string _menu) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	/// <summary>Base of every engine object. A destroyed object compares equal to null, as in Unity.</summary>
	public class Object
	{
		internal bool m_Destroyed;
		private string m_Name;
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.m_Destroyed, bn = ReferenceEquals(b, null) || b.m_Destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object _original) { return Player.Instantiate(_original, null, null); }
		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			return Player.Instantiate(_original, _position, _rotation);
		}

		public static Object[] FindObjectsOfType(Type _type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Player.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (_type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public static Object FindObjectOfType(Type _type)
		{
			Object[] found = FindObjectsOfType(_type);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_IsPrefab;
		private bool m_Active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string _name) : this(_name, false) { }
		internal GameObject(string _name, bool _prefab)
		{
			name = _name;
			m_IsPrefab = _prefab;
			m_Components.Add(new Transform { m_GameObject = this });
			if (!_prefab) Player.Register(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }

		/// <summary>The object's own flag, as Unity 3's active.</summary>
		public bool active
		{
			get { return m_Active; }
			// Setting the flag sends no OnEnable or OnDisable, as Unity does; switching it on only
			// wakes the hierarchy.
			set
			{
				if (m_Active == value) return;
				m_Active = value;
				if (value && activeInHierarchy) Player.WakeHierarchy(this);
			}
		}
		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActiveRecursively(bool _state)
		{
			active = _state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(_state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type _type)
		{
			Component c = (Component)Activator.CreateInstance(_type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (!m_IsPrefab && activeInHierarchy) Player.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type _type)
		{
			foreach (Component c in m_Components) if (_type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		/// <summary>
		/// Inactive children are searched too, unlike Unity, whose GetComponentInChildren skips
		/// components on inactive objects by default.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}
		/// <summary>
		/// Components on inactive children are collected too, unlike Unity, whose
		/// GetComponentsInChildren leaves them out by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			CollectComponents(list);
			return list.ToArray();
		}
		private void CollectComponents<T>(List<T> _list) where T : Component
		{
			foreach (Component c in m_Components) if (c is T && !c.m_Destroyed) _list.Add((T)c);
			foreach (Transform child in transform) child.gameObject.CollectComponents(_list);
		}

		public void SendMessage(string _method) { SendMessage(_method, null); }
		public void SendMessage(string _method, object _value)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
				if (c is Behaviour && !c.m_Destroyed)
					received |= Player.Call(c, _method, _value);
			if (!received)
				Debug.LogError("SendMessage " + _method + " has no receiver on " + name);
		}

		public static GameObject Find(string _name)
		{
			foreach (GameObject go in Player.SceneObjects()) if (go.name == _name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string _tag)
		{
			foreach (GameObject go in Player.SceneObjects()) if (go.tag == _tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public string tag { get { return m_GameObject.tag; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it where this getter
		/// never reads it; in Unity the same assignment renames the GameObject.
		/// </summary>
		public override string name { get { return m_GameObject.name; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string _method) { m_GameObject.SendMessage(_method); }
		public void SendMessage(string _method, object _value) { m_GameObject.SendMessage(_method, _value); }
	}

	public class Behaviour : Component
	{
		private bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			// Turning a behaviour on or off sends no OnEnable or OnDisable, unlike Unity; enabling
			// only hands it to the player to be woken and started.
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (value) Player.Wake(this);
			}
		}
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

	}

	public class Transform : Component, IEnumerable
	{
		private Vector3 m_LocalPosition;
		private Quaternion m_LocalRotation = Quaternion.identity;
		private Vector3 m_LocalScale = Vector3.one;
		private Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null) value.m_Children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
		/// <summary>
		/// Only direct children are matched, by their whole name, while Unity also follows a path
		/// with slashes down to grandchildren.
		/// </summary>
		public Transform Find(string _name)
		{
			foreach (Transform t in m_Children) if (t.name == _name) return t;
			return null;
		}

		public Quaternion localRotation { set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 _p) { return position + rotation * Vector3.Scale(lossyScale, _p); }
		public Vector3 InverseTransformPoint(Vector3 _p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (_p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Translate(Vector3 _d, Space _space) { position += _d; }
		public void Rotate(float _x, float _y, float _z) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(_x, _y, _z); }
		public void LookAt(Vector3 _target) { rotation = Quaternion.LookRotation(_target - position); }
		public void LookAt(Transform _target) { LookAt(_target.position); }
	}

	public enum Space { World }
}
