// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object o)
		{
			if (!o)
			{
				return;
			}
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform)
				{
					Destroy(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					Destroy(c);
				}
				go.transform.parent = null;
			}
			else
			{
				Component c = (Component)o;
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
				{
					Host.Send(c, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.activeSelf = original.activeSelf && parent != null;
			copy.layer = original.layer;
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
				{
					((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
				}
				copy.components.Add(clone);
				Host.components.Add(clone);
			}
			foreach (Transform child in original.transform)
			{
				Clone(child.gameObject, copy.transform);
			}
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Host.Live<Component>().FindAll(c => type.IsInstanceOfType(c));
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				array.SetValue(found[i], i);
			}
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		public bool activeSelf = true;
		public Transform transform;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			this.transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return this.activeSelf; }
			set { this.SetActive(value); }
		}

		public void SetActive(bool value)
		{
			this.activeSelf = value;
			if (this.activeInHierarchy)
			{
				this.AwakeAll();
			}
		}

		void AwakeAll()
		{
			if (!this.activeSelf || !this.inScene)
			{
				return;
			}
			foreach (Component c in this.components.ToArray())
			{
				Host.Awake(c);
			}
			foreach (Transform child in this.transform)
			{
				child.gameObject.AwakeAll();
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			this.components.Add(c);
			Host.components.Add(c);
			if (this.activeInHierarchy && this.inScene)
			{
				Host.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in this.components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.name == name && !o.destroyed && o.inScene && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class ScriptableObject : Object
	{
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Keeps the world position and rotation, as SetParent does by default.</summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 p = this.position;
				Quaternion r = this.rotation;
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				this.position = p;
				this.rotation = r;
			}
		}

		public Transform root
		{
			get { return this.parent == null ? this : this.parent.root; }
		}

		public Vector3 position
		{
			get { return this.parent == null ? this.localPosition : this.parent.TransformPoint(this.localPosition); }
			set { this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position); }
		}

		public Quaternion rotation
		{
			get { return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation; }
			set { this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value; }
		}

		public Vector3 right
		{
			get { return this.rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public void Rotate(Vector3 eulers)
		{
			this.localRotation = this.localRotation * Quaternion.Euler(eulers);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return this.position + this.rotation * point;
		}

		public IEnumerator GetEnumerator()
		{
			return this.children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
