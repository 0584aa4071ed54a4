// Stand-in for Unity's engine (UnityEngine): objects, components, scripts and their lifecycle.
// Only what src/ and the example call. Scripts' methods are found by name, any visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here, with its own non-Transform components cloned
		/// member by member and no children, unlike Unity, which copies the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		/// <summary>
		/// Gives the bare name here, and a component gives its object's name, where Unity adds the
		/// type in brackets.
		/// </summary>
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Turning an object on only runs Awake for scripts not yet woken, and turning it off calls
		/// nothing; Unity also calls OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Wake();
		}

		// Awake for each script of this object and its children that has become active and not yet woken.
		internal void Wake()
		{
			if (Engine.building || !activeInHierarchy) return;
			foreach (var c in components.ToList())
				if (!c.awoken) { c.awoken = true; Engine.Call(c, "Awake"); }
			foreach (var child in transform.children.ToList()) child.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>
		/// Only a whole-name match is found here; Unity's Find also reads a name with slashes as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		// Calls the method on every script of an active object; no receiver is an error, as in Unity.
		public void SendMessage(string methodName)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToList())
					received |= Engine.Call(c, methodName);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public override string ToString() => gameObject.name;

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			void Walk(Transform t)
			{
				if (!t.gameObject.activeInHierarchy) return;
				found.AddRange(t.gameObject.components.OfType<T>());
				foreach (var child in t.children) Walk(child);
			}
			Walk(transform);
			return found.ToArray();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			if (c.Step()) Engine.coroutines.Add(c);
			return c;
		}
	}

	public class WaitForSeconds
	{
		internal float left;
		public WaitForSeconds(float seconds) { left = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;

		// Runs to the next yield; false once the routine has ended.
		internal bool Step()
		{
			if (routine.Current is WaitForSeconds w && (w.left -= Time.deltaTime) > 0) return true;
			try { return routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(owner.GetType().Name + ": " + e.Message); return false; }
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}
}
