// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) and its player loop (Engine). Unity does not run here; this is just
// enough of it for the scripts in src/ and the host in example/ to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o){ return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o){ return !Dead(o); }
		public static bool operator ==(Object a, Object b){ return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return o is Object other ? this == other : o == null && Dead(this); }
		public override int GetHashCode(){ return base.GetHashCode(); }

		/// <summary>
		/// Clones a GameObject with its children and components. Public fields are copied, and those
		/// that point inside the original's hierarchy point inside the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone((GameObject)original, null, map);
			foreach(var pair in map){
				if(pair.Key is Component from && !(from is Transform)){
					for(Type t = from.GetType(); t != typeof(Component); t = t.BaseType){
						foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)){
							object value = f.GetValue(from);
							f.SetValue(pair.Value, value is Object o && map.ContainsKey(o) ? map[o] : value);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map){
			var go = new GameObject(from.name){ tag = from.tag, active = from.active };
			map[from] = go;
			map[from.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localRotation = from.transform.localRotation;
			go.transform.localScale = from.transform.localScale;
			foreach(Component c in from.components.Skip(1)){
				map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach(Transform child in from.transform.children){
				Clone(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>
		/// Removes the object at the end of the frame, or after t seconds of scaled time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0){
			if(obj){
				Engine.doomed.Add((obj, Time.time + t));
			}
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectOfType(typeof(T)) as T;
		}

		public static Object FindObjectOfType(Type type){
			return Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){ active = value; }

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		internal Component Attach(Component c){
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name){
			return Engine.Active().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag){
			return Engine.Active().FirstOrDefault(g => g.tag == tag);
		}

		/// <summary>
		/// Calls the named method, public or not and without arguments, on each MonoBehaviour of
		/// this object. Inactive objects get no message.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			bool received = false;
			if(activeInHierarchy){
				foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()){
					received |= Engine.Call(b, methodName);
				}
			}
			if(!received && options == SendMessageOptions.RequireReceiver){
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			gameObject.SendMessage(methodName, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time){
			Engine.routines.Add(new Engine.Routine{ owner = this, invoke = methodName, due = Time.time + time, frame = Engine.frameCount + 1 });
		}

		public void CancelInvoke(string methodName){
			Engine.routines.RemoveAll(r => r.owner == this && r.invoke == methodName);
		}

		/// <summary>
		/// Runs the routine up to its first yield at once, as Unity does, then on later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.Resume(new Engine.Routine{ owner = this, co = routine });
		}
	}

	/// <summary>
	/// A real hierarchy; scale is kept but does not enter positions.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentTransform != null){ parentTransform.children.Remove(this); }
				parentTransform = value;
				if(value != null){ value.children.Add(this); }
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition){
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public IEnumerable<Transform> Children(){ return children; }
	}

	/// <summary>
	/// The player loop, driven by the host: it registers the scenes and Resources assets, then
	/// calls Step with each frame's length.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public string invoke;
			public IEnumerator co;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static object pendingLevel;
		internal static int loadedLevel;

		public static int frameCount { get; private set; }
		public static bool quitRequested { get; internal set; }

		/// <summary>
		/// Forgets every scene, asset, saved value, key and timer.
		/// </summary>
		public static void Reset(){
			scene.Clear(); doomed.Clear(); routines.Clear(); resources.Clear(); levels.Clear();
			held.Clear(); pressed.Clear(); PlayerPrefs.values.Clear();
			pendingLevel = null; loadedLevel = 0; frameCount = 0; quitRequested = false;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
		}

		/// <summary>
		/// Registers a scene; its build index is its place in the order of registration.
		/// </summary>
		public static void AddScene(string name, Action build){ levels.Add((name, build)); }

		public static void AddResource(string path, GameObject asset){ resources[path] = MakeAsset(asset); }

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab, found by no search and run
		/// by no frame, that Instantiate copies into the scene.
		/// </summary>
		public static GameObject MakeAsset(GameObject go){
			scene.Remove(go);
			foreach(Transform child in go.transform.children){ MakeAsset(child.gameObject); }
			return go;
		}

		/// <summary>
		/// The live objects of the loaded scene, active or not.
		/// </summary>
		public static IEnumerable<GameObject> Objects { get { return scene; } }

		internal static IEnumerable<GameObject> Active(){ return scene.Where(g => g.activeInHierarchy); }

		static IEnumerable<Behaviour> Running(){ return Active().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled); }

		public static void Hold(KeyCode key, bool down){
			if(down && held.Add(key)){ pressed.Add(key); }
			if(!down){ held.Remove(key); }
		}

		public static string LevelName(int index){ return levels[index].name; }

		/// <summary>
		/// Ends the current scene and builds the given one (a build index or a scene name) at once.
		/// </summary>
		public static void Load(object level){
			int index = level is string s ? levels.FindIndex(l => l.name == s) : (int)level;
			foreach(GameObject g in scene.ToList()){ DestroyNow(g); }
			routines.Clear();
			doomed.Clear();
			loadedLevel = index;
			levels[index].build();
		}

		/// <summary>
		/// One frame: pending Starts, Updates, due invokes and coroutines, then destroys and a
		/// requested scene load.
		/// </summary>
		public static void Step(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;
			List<Behaviour> starting;
			while((starting = Running().Where(b => !b.started).ToList()).Count > 0){
				foreach(Behaviour b in starting){
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach(Behaviour b in Running().ToList()){
				if(b && b.started && b.enabled && b.gameObject.activeInHierarchy){ Call(b, "Update"); }
			}
			foreach(Routine r in routines.ToList()){
				if(!r.owner){
					routines.Remove(r);
				}else if(r.due <= Time.time && r.frame <= frameCount && routines.Remove(r)){
					if(r.invoke != null){ Call(r.owner, r.invoke); } else { Resume(r); }
				}
			}
			foreach(var d in doomed.ToList()){
				if(d.at <= Time.time){
					doomed.Remove(d);
					DestroyNow(d.obj);
				}
			}
			pressed.Clear();
			if(pendingLevel != null){
				object level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Resume(Routine r){
			if(!r.co.MoveNext()){ return; }
			r.due = Time.time + (r.co.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frameCount + 1;
			routines.Add(r);
		}

		static void DestroyNow(Object obj){
			if(obj.destroyed){ return; }
			obj.destroyed = true;
			if(obj is GameObject g){
				foreach(Transform child in g.transform.children.ToList()){ DestroyNow(child.gameObject); }
				foreach(Component c in g.components){ c.destroyed = true; }
				if(g.transform.parent != null){ g.transform.parent.children.Remove(g.transform); }
				scene.Remove(g);
			}else if(obj is Component c){
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>
		/// Calls a method without arguments by name, whatever its access; false when there is none.
		/// As in Unity, an exception in a script is printed and the frame goes on.
		/// </summary>
		internal static bool Call(Behaviour b, string name){
			Type type = b.GetType();
			if(!methods.TryGetValue((type, name), out MethodInfo m)){
				for(Type t = type; m == null && t != null; t = t.BaseType){
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, name)] = m;
			}
			if(m == null){ return false; }
			try{
				m.Invoke(b, null);
			}catch(TargetInvocationException e){
				Console.WriteLine(e.InnerException);
			}
			return true;
		}
	}
}
