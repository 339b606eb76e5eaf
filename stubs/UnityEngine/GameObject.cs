// Stand-in for the Unity engine's GameObject: named, tagged, layered holder of components in a transform hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab, keepOnLoad;
		internal bool _activeSelf = true;
		Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
			_transform = (Transform)AddRaw(typeof(Transform));
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }

		// A prefab asset (and all below it) is never active in the hierarchy.
		public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			Player.RefreshTree(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
			Component c = AddRaw(type);
			Player.Refresh(c);
			return c;
		}

		internal Component AddRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public Component[] GetComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

		public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }

		// Depth first from this object; inactive objects are skipped unless includeInactive.
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, found);
			return found.ToArray();
		}

		void Collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !_activeSelf) return;
			found.AddRange(GetComponents(type));
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Collect(type, includeInactive, found);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c); }

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type);
			return all.Length > 0 ? all[0] : null;
		}

		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

		// By name, or by a path "a/b/c" whose first part is any active object ("/a/..." a root one).
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Player.objects.ToArray()) {
				if (go.name != parts[0] || !go.activeInHierarchy || (rooted && go.transform.parent != null)) continue;
				Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		/// <summary>
		/// A tag that was never defined just gives an empty array in this stub; Unity throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls every method of that name on the components; having no receiver is fine here.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (Component c in components.ToArray()) {
				if (c.destroyed) continue;
				MethodInfo m = Player.FindMethod(c.GetType(), methodName, value);
				if (m != null) Player.Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		/// <summary>
		/// Adds a Renderer when the object has none, so it never gives null here; Unity's
		/// gameObject.renderer gives null in that case.
		/// </summary>
		public Renderer renderer { get { return GetComponent<Renderer>() ?? AddComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}
}
