// Stand-in for the Unity player's frame loop (not a Unity API): scenes, prefabs, resources, lifecycle calls,
// coroutines, Instantiate and Destroy. The host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 30f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static double now, levelStart;
		internal static int frame;
		internal static string pendingLoad;
		static bool building;
		static Dictionary<string, List<MethodInfo>> methods = new Dictionary<string, List<MethodInfo>>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterResource(string name, Object asset) { resources[name] = asset; }

		// A prefab asset: never awake or updated, not found; build its hierarchy under it, then Instantiate it.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		// Runs code that makes objects, then awakes them all, as a loaded scene is (fields set first).
		public static void Build(Action build)
		{
			bool was = building;
			building = true;
			try { build(); }
			finally { building = was; }
			if (!was) foreach (GameObject go in objects.ToArray()) RefreshObject(go);
		}

		// Destroys the scene's objects (not prefabs or DontDestroyOnLoad ones) and builds the named scene.
		public static void LoadNow(string name)
		{
			pendingLoad = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("Scene '" + name + "' is not registered");
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.prefab && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			levelStart = now;
			Build(build);
		}

		// Forgets every object, scene, resource and routine and sets time back to zero; no script is called.
		public static void Reset()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			pendingDestroys.Clear();
			scenes.Clear();
			resources.Clear();
			now = levelStart = 0;
			frame = 0;
			pendingLoad = null;
			building = false;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3); n > 0; n--) Step();
		}

		// One frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, Input's frame end, Destroys, a LoadLevel.
		public static void Step()
		{
			frame++;
			now += FrameTime * Time.timeScale;
			GameObject[] all = objects.ToArray();
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToArray())
					if (c.live && !c.started) { c.started = true; Call(c, "Start"); }
			CallAll(all, "Update");
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && Running(co) && co.Ready()) co.Step();
			CallAll(all, "LateUpdate");
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && co.wait is WaitForEndOfFrame && co.endFrame != frame && Running(co)) { co.endFrame = frame; co.Step(); }
			Input.NextFrame();
			List<KeyValuePair<Object, float>> due = pendingDestroys.FindAll(p => p.Value <= now + 1e-4);
			pendingDestroys.RemoveAll(p => p.Value <= now + 1e-4);
			foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
			if (pendingLoad != null) {
				try { LoadNow(pendingLoad); }
				catch (Exception e) { Console.WriteLine(e); }
			}
		}

		static void CallAll(GameObject[] all, string method)
		{
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToArray())
					if (c.live && c.started) Call(c, method);
		}

		// A routine of a destroyed behaviour ends; one of an inactive object waits.
		static bool Running(Coroutine co)
		{
			if (co.owner.destroyed) { routines.Remove(co); return false; }
			return co.owner.gameObject.activeInHierarchy;
		}

		// Awake once active in the hierarchy, then OnEnable/OnDisable as the component goes live or not.
		internal static void Refresh(Component c)
		{
			if (building || c.destroyed) return;
			if (!c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
			bool on = !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c)._enabled);
			if (on && !c.live) { c.live = true; Call(c, "OnEnable"); }
			else if (!on && c.live) { c.live = false; Call(c, "OnDisable"); }
		}

		static void RefreshObject(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray()) Refresh(c);
		}

		internal static void RefreshTree(GameObject go)
		{
			RefreshObject(go);
			foreach (Transform t in go.transform.children.ToArray()) RefreshTree(t.gameObject);
		}

		// The method of that name taking no argument or one that fits arg; public or not, in base classes too.
		internal static MethodInfo FindMethod(Type type, string name, object arg)
		{
			List<MethodInfo> list;
			string key = type.FullName + ":" + name;
			if (!methods.TryGetValue(key, out list)) {
				list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
				methods[key] = list;
			}
			MethodInfo none = null;
			foreach (MethodInfo m in list) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; continue; }
				Type p = ps[0].ParameterType;
				if (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg)) { if (arg != null || none == null) return m; }
			}
			return none;
		}

		// Calls a script method; an exception is printed and the loop goes on.
		internal static object Invoke(Component target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); return null; }
		}

		// A lifecycle method; one returning IEnumerator (like Start) runs as a coroutine.
		static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, null);
			if (m == null || m.GetParameters().Length > 0) return;
			object r = Invoke(c, m, null);
			if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (!o || o is Transform) return;
			if (go != null) {
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) Kill(c);
				go.transform.Detach();
				objects.Remove(go);
			} else if (o is Component) {
				Kill((Component)o);
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c.live) { c.live = false; Call(c, "OnDisable"); }
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			routines.RemoveAll(co => ReferenceEquals(co.owner, c));
		}

		// Instantiate: clones the hierarchy, copies serialized fields pointing inside references at the clones, then awakes it.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null) {
				Object asset = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = building;
			building = true;
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			if (src.transform.root.gameObject.prefab) copy._activeSelf = true;
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, p.Key.GetType(), map);
			building = was;
			RefreshTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
		{
			GameObject d = new GameObject(s.name);
			d.tag = s.tag;
			d.layer = s.layer;
			d._activeSelf = s.activeSelf;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			d.transform.localScale = s.transform.localScale;
			map[s] = d;
			map[s.transform] = d.transform;
			foreach (Component c in s.components) {
				if (c is Transform || c.destroyed) continue;
				Component k = d.AddRaw(c.GetType());
				if (c is Behaviour) ((Behaviour)k)._enabled = ((Behaviour)c)._enabled;
				map[c] = k;
			}
			foreach (Transform t in s.transform.children)
				if (!t.destroyed) CloneTree(t.gameObject, map).transform.Attach(d.transform);
			return d;
		}

		// Fields as Unity serializes them: public or [SerializeField], not static, readonly or [NonSerialized];
		// engine stand-ins keep their private state too.
		static void CopyFields(object s, object d, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && t.Namespace != "UnityEngine" && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v;
					if (Convert(f.FieldType, f.GetValue(s), map, out v)) f.SetValue(d, v);
				}
		}

		static bool Convert(Type type, object v, Dictionary<Object, Object> map, out object r)
		{
			r = v;
			if (typeof(Delegate).IsAssignableFrom(type)) return false;
			if (v == null || v is string || type.IsValueType) return true;
			if (v is Object) {
				Object o;
				if (map.TryGetValue((Object)v, out o)) r = o;
				return true;
			}
			Type vt = v.GetType();
			if (vt.IsArray) {
				Array a = (Array)v, b = Array.CreateInstance(vt.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) {
					object e;
					if (!Convert(vt.GetElementType(), a.GetValue(i), map, out e)) return false;
					b.SetValue(e, i);
				}
				r = b;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>)) {
				IList a = (IList)v, b = (IList)Activator.CreateInstance(vt);
				foreach (object x in a) {
					object e;
					if (!Convert(vt.GetGenericArguments()[0], x, map, out e)) return false;
					b.Add(e);
				}
				r = b;
				return true;
			}
			// A [Serializable] class of the project's own is copied member by member.
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly == typeof(Player).Assembly) {
				bool made = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
				r = made ? Activator.CreateInstance(vt, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
				CopyFields(v, r, vt, map);
				return true;
			}
			return false;
		}
	}
}
