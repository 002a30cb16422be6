// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. The life cycle, invokes and coroutines they start run in Engine (UnityEngine.Runtime.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		/// <summary>A component's name is its GameObject's name, as in Unity.</summary>
		public string name
		{
			get => this is Component c ? c.gameObject.objectName : objectName;
			set { if (this is Component c) c.gameObject.objectName = value; else objectName = value; }
		}

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		internal Object ShallowCopy() => (Object)MemberwiseClone();

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);
	}

	public sealed class GameObject : Object
	{
		internal bool active = true;
		internal bool isPrefab, keepOnLoad;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		/// <summary>Layer 2 is Ignore Raycast: Physics2D.Linecast passes through it.</summary>
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => Engine.SetActive(this, value);
		/// <summary>
		/// Only the strings are compared here, whereas Unity also reports an error when the tag is
		/// not defined in the project's tag list.
		/// </summary>
		public bool CompareTag(string value) => tag == value;
		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t && !c.destroyed) return t;
			return default;
		}
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T AddComponent<T>() where T : Component, new() => (T)Engine.AddComponent(this, new T());
		public Component AddComponent(Type type) => Engine.AddComponent(this, (Component)Activator.CreateInstance(type));
		/// <summary>The first object active in hierarchy with that tag.</summary>
		public static GameObject FindWithTag(string tag) =>
			Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string value) => gameObject.CompareTag(value);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set { if (isEnabled == value) return; isEnabled = value; Engine.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent;

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0f);
		/// <summary>A repeat rate of 0 calls once, as Invoke does.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, () => routine, null);
		public Coroutine StartCoroutine(string methodName) =>
			Engine.StartCoroutine(this, () => (IEnumerator)Engine.Call(this, methodName), methodName);
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
		public void StopAllCoroutines() => Engine.StopCoroutines(this, null);
	}

	/// <summary>
	/// position is the parent's position plus localPosition; rotation and scale are stored but not
	/// applied to children.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }
		/// <summary>
		/// eulerAngles and rotation here are the local values, and the parent's rotation is
		/// ignored. In Unity they are world values that include every parent's rotation.
		/// </summary>
		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
		public Quaternion localRotation { get => Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); set => localEulerAngles = value.eulerAngles; }
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
		/// <summary>Setting the parent keeps the world position, as SetParent does.</summary>
		public Transform parent { get => parentTransform; set => SetParent(value); }
		public void SetParent(Transform newParent) => Engine.SetParent(this, newParent);
		public int childCount => children.Count;
		/// <summary>
		/// Only direct children are matched, by exact name, so a path such as "a/b" finds nothing
		/// here. Unity's Transform.Find also follows slash-separated paths down the hierarchy.
		/// </summary>
		public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);
		public Transform FindChild(string childName) => Find(childName);
		/// <summary>Enumerates a copy, so the loop body may move or hide children.</summary>
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
