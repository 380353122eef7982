// Stand-in of the Unity engine (not Unity's code): objects, components, the transform hierarchy and
// MonoBehaviour's coroutines and Invoke. The frame loop that calls the scripts is in StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		// Unity's null: a destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object CloneFields() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original) => Host.Clone(original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Host.Clone(original);
			Transform t = copy is GameObject go ? go.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal readonly bool inScene;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			inScene = !Host.makingAsset;
			transform = new Transform();
			Attach(transform);
			if (inScene) Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Refresh(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene) Host.components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.Refresh(this);
			return c;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			void Walk(Transform t)
			{
				if (!t.gameObject.activeInHierarchy) return;
				found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
				foreach (Transform child in t.children) Walk(child);
			}
			Walk(transform);
			return found.ToArray();
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<Behaviour>().ToArray())
				received |= Host.Call(b, methodName, value == null ? null : new[] { value });
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also accepts a path of parent and child
		/// names joined by a slash.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => owner.transform;
		public new string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Component GetComponent(string type) => owner.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
		public bool CompareTag(string tag) => owner.tag == tag;
		public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			owner.SendMessage(methodName, value, options);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Unity keeps the world pose when the parent changes.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
				Host.Refresh(gameObject);
			}
		}

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		// As in Unity, a null or destroyed target leaves the rotation as it is.
		public void LookAt(Transform target) { if (target) LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, enabledCalled, started;
		public bool enabled
		{
			get => isEnabled;
			set { if (isEnabled == value) return; isEnabled = value; if (gameObject != null) Host.Refresh(gameObject); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float wakeTime;
		internal int lastFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null);
			return Host.StartCoroutine(this, routine, methodName);
		}
		// As in Unity, only coroutines started by name can be stopped by name.
		public void StopCoroutine(string methodName)
		{
			foreach (var c in Host.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
		}
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
		public bool IsInvoking(string methodName) => Host.invokes.Any(i => i.owner == this && i.method == methodName);
		public static void print(object message) => Debug.Log(message);
	}
}
