// Stand-in for UnityEngine's Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public Collider collider => go.collider;
		public Renderer renderer => go.renderer;
		public Rigidbody rigidbody => go.rigidbody;

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();

		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool started;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (!(go is null) && !destroyed && !go.prefab && go.activeInHierarchy) EnabledChanged(value);
			}
		}

		internal void SetEnabledRaw(bool value) => on = value;

		// The engine's first look at an enabled behaviour on an active object (Start).
		internal virtual void Begin() {}
		// Enabled, or its object activated (true); disabled or deactivated (false).
		internal virtual void EnabledChanged(bool nowOn) {}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// MonoBehaviour adds nothing to EnabledChanged, so the enabled setter and activation
		/// changes reach no OnEnable or OnDisable through it, unlike Unity, which calls them.
		/// </summary>
		internal override void Begin() => Engine.CallHook(this, "Start");

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			var method = Engine.Methods(GetType(), methodName).FirstOrDefault(m => m.GetParameters().Length == 0 && typeof(IEnumerator).IsAssignableFrom(m.ReturnType));
			if (method == null)
			{
				Engine.Log("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.StartRoutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		// Stops the coroutines this behaviour started by that method name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.routines)
				if (ReferenceEquals(c.owner, this) && c.method == methodName) c.done = true;
		}
	}

	// Positions add up the parents' positions; the parents' scale and rotation are left out of them.
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() {}

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		/// <summary>
		/// Unity also applies the parents' rotation and scale when it turns a local position into a
		/// world position.
		/// </summary>
		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		// Keeps the world position.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var was = Engine.ActiveTree(go);
				Vector3 p = position;
				SetParentRaw(value);
				position = p;
				Engine.HierarchyChanged(go, was);
			}
		}

		internal void SetParentRaw(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
	}
}
