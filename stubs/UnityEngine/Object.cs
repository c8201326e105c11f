// Stand-in for UnityEngine's Object: a name, Unity's "destroyed equals null", Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public override string ToString() => name;

		static bool Gone(Object o) => o is null || o.destroyed;

		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (!Gone(obj)) Engine.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Any object is marked, child objects too, with no check, unlike Unity, which applies
			// this only to root objects and warns about others.
			if (!(go is null)) go.kept = true;
		}

		// Clones a GameObject's whole hierarchy; references into it point at the clone's counterparts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be passed here; a Component throws an InvalidCastException,
			// unlike Unity, which clones its object and returns the copied component.
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, active = source.active };
			Transform from = source.transform, to = go.transform;
			to.SetParentRaw(parent);
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.rotation = from.rotation;
			map[source] = go;
			map[from] = to;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)n).SetEnabledRaw(b.enabled);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in from.children.ToArray())
				CloneTree(child.gameObject, to, map);
			return go;
		}

		// What Unity's serializer keeps: public fields, one-dimensional arrays and List<> included.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			// Only public fields are taken, unlike Unity, which also keeps private fields marked
			// SerializeField.
			for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					bool kept = ft.IsArray ? ft.GetArrayRank() == 1 : !ft.IsGenericType || ft.GetGenericTypeDefinition() == typeof(List<>);
					if (kept && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && !typeof(Delegate).IsAssignableFrom(ft)) yield return f;
				}
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
			Engine.FillEmpty(to);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case Array array:
					var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++) newArray.SetValue(Remap(array.GetValue(i), map), i);
					return newArray;
				case IList list when value.GetType().IsGenericType:
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) newList.Add(Remap(item, map));
					return newList;
				default:
					// Plain class instances are shared by the original and the clone, unlike
					// Unity, whose serializer gives the clone its own copy.
					return value;
			}
		}
	}
}
