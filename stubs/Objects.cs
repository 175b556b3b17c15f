// Stand-in for the Unity engine (not Unity itself): objects, components and the scene, with the frame
// loop that calls the scripts' messages as Unity's player loop does. Only the members the game calls,
// plus Scene, through which the host runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this conversion checks for destruction. The stub does not override ==, so a
		/// destroyed object still compares unequal to null, unlike Unity, where obj == null is true
		/// once it is destroyed.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Destroys a game object at the end of the frame in which t seconds have passed; the earliest request wins.</summary>
		public static void Destroy(Object obj, float t)
		{
			float due;
			if (!Scene.destroys.TryGetValue(obj, out due) || Scene.time + t < due) Scene.destroys[obj] = Scene.time + t;
		}

		/// <summary>Copies a game object with its children and components; references inside the copy point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			foreach (GameObject g in ((GameObject)original).Hierarchy().ToList())
			{
				// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
				var copy = (GameObject)g.MemberwiseClone();
				copy.components = new List<Component>();
				map[g] = copy;
				Scene.objects.Add(copy);
				foreach (Component c in g.components)
				{
					var part = (Component)c.MemberwiseClone();
					var script = part as MonoBehaviour;
					// The copied scripts get Awake and Start at the next Frame, not during
					// Instantiate as in Unity.
					if (script != null) script.awoken = script.started = false;
					map[c] = part;
					copy.components.Add(part);
				}
			}
			foreach (Component part in map.Values.OfType<Component>())
				for (Type t = part.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(part, Remap(f.GetValue(part), map));
			var root = (GameObject)map[original];
			// The copy is always made active, even from an inactive original, unlike Unity, where
			// the copy keeps the original's active state.
			root.active = true;
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			return root;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object found;
			if (value is Object && map.TryGetValue((Object)value, out found)) return found;
			var array = value as Object[];
			if (array == null) return value;
			array = (Object[])array.Clone();
			for (int i = 0; i < array.Length; i++) array[i] = (Object)Remap(array[i], map);
			return array;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + className)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>This object and all below it, active or not.</summary>
		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (GameObject child in Scene.objects.Where(g => g.transform.parent == transform).ToList())
				foreach (GameObject g in child.Hierarchy()) yield return g;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object has gives null. An undefined tag also gives null in this stub,
			// unlike Unity, which throws.
			return Scene.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// The value each step yields is ignored, so a wait instruction lasts one frame, unlike
			// Unity, which honours it.
			if (routine.MoveNext()) Scene.coroutines.Add((this, routine));
		}

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;

		/// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 p = position; Quaternion r = rotation; parentTransform = value; position = p; rotation = r; }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? local : parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		/// <summary>Turns about an axis of this transform's own space.</summary>
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>The one open scene and the frame loop; the host clears it and runs frames.</summary>
	public static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		internal static List<(MonoBehaviour script, IEnumerator routine)> coroutines = new List<(MonoBehaviour script, IEnumerator routine)>();
		internal static float time;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Clear()
		{
			objects.ToList().ForEach(Remove);
			destroys.Clear();
			coroutines.Clear();
			touching.Clear();
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		internal static List<T> Live<T>() where T : Component
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Send(message);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; b.Send("Awake"); }
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Send("Start"); }
			Send("Update");
			foreach (var c in coroutines.ToList())
				if (!c.script || !c.routine.MoveNext()) coroutines.Remove(c);
			foreach (NavMeshAgent agent in Live<NavMeshAgent>())
				if (agent.enabled && agent.destination.HasValue)
					agent.transform.position = Vector3.MoveTowards(agent.transform.position, agent.destination.Value, agent.speed * deltaTime);
			Triggers();
			Send("LateUpdate");
			GUI.drawn.Clear();
			Send("OnGUI");
			foreach (var d in destroys.Where(d => d.Value <= time).ToList())
			{
				// The cast below throws for a component passed to Destroy, unlike Unity, which
				// removes just that component.
				destroys.Remove(d.Key);
				((GameObject)d.Key).Hierarchy().ToList().ForEach(Remove);
			}
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
			if (Application.levelToLoad >= 0)
			{
				Clear();
				Application.loadedLevel = Application.levelToLoad;
				Application.levelToLoad = -1;
			}
		}

		/// <summary>OnTriggerEnter to both sides of each pair that began to overlap, one of them a trigger.</summary>
		static void Triggers()
		{
			var colliders = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Only one side needs isTrigger and neither needs a Rigidbody, unlike Unity,
					// where trigger messages also need a Rigidbody on one of the pair.
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					var pair = (a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					foreach (var (self, other) in new[] { (a, b), (b, a) })
						foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send("OnTriggerEnter", other);
				}
			touching = now;
		}
	}
}
