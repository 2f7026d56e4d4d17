// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only the members the game calls, kept in the one static
// world that Engine runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Unlike Unity, where a destroyed object Equals null, this is plain reference equality, so
		/// only the == operator and the bool conversion treat destroyed objects as null.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Removes the object at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj) Engine.destroys.Add((obj, Engine.time + t));
		}

		/// <summary>Copies a game object with its children and components; references inside the copy point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; passing a component fails this cast, whereas
			// Unity copies the component's object and returns the copy's component.
			GameObject copy = ((GameObject)original).Copy(map);
			foreach (Component component in map.Values.OfType<MonoBehaviour>()) component.Relink(map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Refresh();
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>Adds a component; its Awake waits for the next frame, so the host can set its fields first.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake and OnEnable inside AddComponent itself, so fields set by the host
			// are already set when Awake runs here, but they would not be in Unity.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy) return new T[0];
			return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		/// <summary>Calls the named method (public or not) on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no script declares is skipped silently, where Unity's default
			// SendMessage logs an error for a missing receiver.
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToArray()) behaviour.Message(methodName, value);
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		/// <summary>Sends Awake, OnEnable and OnDisable where this object's and its children's state asks for them.</summary>
		internal void Refresh()
		{
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToArray()) behaviour.Refresh();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Refresh();
		}

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip(1))
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(map).transform.Attach(copy.transform);
			return copy;
		}

		internal void Kill()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
			transform.Attach(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		/// <summary>
		/// A shallow field copy: unlike Unity, private fields that are not serialized keep their
		/// values, and lists are shared with the original rather than copied.
		/// </summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }

		/// <summary>Points the copy's references to objects of the copied tree at their copies.</summary>
		internal void Relink(Dictionary<Object, Object> map)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					Object mapped;
					Array array = value as Array;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
					{
						field.SetValue(this, mapped);
					}
					else if (array != null && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							Object item = array.GetValue(i) as Object;
							if (item != null && map.TryGetValue(item, out mapped)) array.SetValue(mapped, i);
						}
						field.SetValue(this, array);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		bool awoken, live;
		internal bool started;

		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; Refresh(); }
		}

		internal override Component Clone()
		{
			Behaviour clone = (Behaviour)base.Clone();
			clone.awoken = clone.live = clone.started = false;
			return clone;
		}

		/// <summary>Awake once the object is first active; OnEnable and OnDisable as it goes live or stops.</summary>
		internal void Refresh()
		{
			bool active = !destroyed && gameObject.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				Message("Awake");
			}
			if (live != (active && _enabled && awoken))
			{
				live = !live;
				Message(live ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isLive { get { return live && !destroyed && gameObject.activeInHierarchy; } }

		/// <summary>Calls the named method of this script, public or not, declared here or in a base class.</summary>
		internal void Message(string methodName, object value = null)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after time seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(position, rotation, lossyScale); } }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale;
				localPosition = Vector3.Scale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
			}
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { LookAt(target.position); }

		/// <summary>Turns the forward axis toward the point, keeping the up axis upright.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude < 1e-5f) return;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
