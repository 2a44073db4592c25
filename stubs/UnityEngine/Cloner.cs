// Stand-in for Unity's Instantiate: copies a whole hierarchy with every component and its field values,
// re-pointing references inside the copy to the copied objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.localPosition = position.Value;
			else copy.transform.localPosition = source.transform.position;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			Engine.AddRoot(copy);
			Engine.HierarchyChanged(copy, false);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name, false);
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.tag = source.tag;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition; ct.localScale = st.localScale; ct.localRotation = st.localRotation;
			if (parent != null) { ct.parentT = parent; parent.children.Add(ct); }
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.AddComponentInternal(cc);
				if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
				map[c] = cc;
			}
			foreach (Transform child in st.children) CopyTree(child.gameObject, ct, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool standIn = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false) || (standIn || t.Assembly == typeof(Object).Assembly);
					if (!serialized || f.IsInitOnly) continue;
					f.SetValue(to, Map(f.GetValue(from), map));
				}
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Map(item, map));
				return copy;
			}
			Type type = value.GetType();
			// Unity's Instantiate leaves fields it doesn't serialize, such as dictionaries or
			// objects of classes not marked serializable, at their initial values, and it turns a
			// null field of a serializable class into a new object. Here a serializable class is
			// deep-copied, dictionaries included; any other class instance is shared with the
			// original; and null stays null.
			if (type.IsClass && type != typeof(string) && (type.IsSerializable || type.Assembly == typeof(Object).Assembly) && !(value is Delegate))
			{
				object copy = memberwiseClone.Invoke(value, null);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly) f.SetValue(copy, Map(f.GetValue(value), map));
				return copy;
			}
			return value;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		sealed class ReferenceComparer : IEqualityComparer<Object>
		{
			internal static readonly ReferenceComparer Instance = new ReferenceComparer();
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}
