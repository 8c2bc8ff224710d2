// Stand-in for UnityEngine.Object: base of every engine object (name, Destroy, Instantiate, Find*).
// Destroy marks the object (and a GameObject's components and children) for destruction at the end
// of the frame, as Unity does: until then it does not compare equal to null; OnDisable/OnDestroy run
// then, and from then on it compares equal to null and converts to false.
// Instantiate copies the serialized state as Unity does (see Cloner below).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceID;

		internal int m_InstanceID;
		internal string m_Name = "";
		/// <summary>Destroy was called (the object compares as null once the destruction is processed).</summary>
		internal bool m_Destroyed;
		/// <summary>The destruction was processed (OnDisable/OnDestroy sent).</summary>
		internal bool m_Dead;
		internal bool m_DontDestroyOnLoad;

		public Object()
		{
			m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
			PlayerLoop.Track(this);
		}

		public string name
		{
			get
			{
				Component c = this as Component;
				if (c is not null && c.m_GameObject is not null) return c.m_GameObject.m_Name;
				return m_Name;
			}
			set
			{
				Component c = this as Component;
				if (c is not null && c.m_GameObject is not null) c.m_GameObject.m_Name = value;
				else m_Name = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			if (t > 0f) { PlayerLoop.s_DelayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); return; }
			PlayerLoop.MarkDestroyed(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Dead) return;
			if (!obj.m_Destroyed) PlayerLoop.MarkDestroyed(obj);
			PlayerLoop.DestroyNow(obj);
		}

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Clone(original);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>Live objects of the type: components on active GameObjects and loaded ScriptableObjects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> result = new List<T>();
			foreach (Object o in PlayerLoop.FindLive(typeof(T))) result.Add((T)o);
			return result.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			List<Object> all = PlayerLoop.FindLive(type);
			return all.Count > 0 ? all[0] : null;
		}

		/// <summary>There are no scene loads here; the flag is only kept.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			if (ReferenceEquals(target, null)) return;
			Component c = target as Component;
			GameObject go = c is not null ? c.m_GameObject : target as GameObject;
			if (go is not null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			target.m_DontDestroyOnLoad = true;
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Dead; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (other is null) return m_Dead;
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() { return m_InstanceID; }

		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
			copy.m_Destroyed = copy.m_Dead = copy.m_DontDestroyOnLoad = false;
			PlayerLoop.Track(copy);
			return copy;
		}
	}

	/// <summary>
	/// Instantiate: a GameObject (or a component's GameObject) is copied with its components and
	/// children. The clone's components get the source's serialized fields (public or [SerializeField],
	/// not [NonSerialized]; values, strings, enums, engine objects, arrays, List&lt;T&gt;, [Serializable]
	/// classes copied deeply); references to objects inside the copied hierarchy point to their copies;
	/// UnityEvent fields get a fresh event of the same type with the persistent listeners only; other (runtime) fields keep the values the
	/// constructor gave. Fields of engine types (UnityEngine.*) are all copied. Awake/OnEnable run when
	/// the clone is active.
	/// </summary>
	internal static class Cloner
	{
		internal static bool IsEngineType(Type t)
		{
			string ns = t.Namespace;
			return ns is not null && (ns == "UnityEngine" || ns.StartsWith("UnityEngine.", StringComparison.Ordinal));
		}

		/// <summary>The engine base classes whose own fields are bookkeeping, not data.</summary>
		static bool IsBookkeeping(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(object);
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		internal static object CreateInstance(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) is not null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		internal static Object Clone(Object original)
		{
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (comp is not null) go = comp.m_GameObject;
			if (go is not null)
			{
				Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
				List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
				GameObject clone = CloneNode(go, null, map, pairs);
				clone.m_Name = go.m_Name + "(Clone)";
				foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map, 0);
				foreach (KeyValuePair<Component, Component> p in pairs) AfterDeserialize(p.Value);
				clone.m_ActiveSelf = go.m_ActiveSelf;
				PlayerLoop.RefreshHierarchy(clone);
				return map[original];
			}
			ScriptableObject so = original as ScriptableObject;
			if (so is not null)
			{
				ScriptableObject copy = ScriptableObject.CreateRaw(so.GetType());
				Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
				map[so] = copy;
				CopyFields(so, copy, map, 0);
				AfterDeserialize(copy);
				copy.m_Name = so.m_Name + "(Clone)";
				copy.hideFlags = so.hideFlags;
				ScriptableObject.Activate(copy);
				return copy;
			}
			Object other = original.ShallowCopy();
			other.m_Name = original.m_Name + "(Clone)";
			return other;
		}

		static void AfterDeserialize(object o)
		{
			ISerializationCallbackReceiver r = o as ISerializationCallbackReceiver;
			if (r is not null) r.OnAfterDeserialize();
		}

		static GameObject CloneNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.m_Name, false);
			dst.m_ActiveSelf = parent is null ? false : src.m_ActiveSelf;
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.isStatic = src.isStatic;
			dst.hideFlags = src.hideFlags;
			map[src] = dst;
			Transform st = src.m_Transform, dt = dst.m_Transform;
			map[st] = dt;
			dt.CopyValuesFrom(st);
			if (parent is not null) dt.AttachTo(parent);
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component d = dst.AddComponentInternal(c.GetType(), false);
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
				Behaviour sb = c as Behaviour;
				if (sb is not null) ((Behaviour)d).m_EnabledFlag = sb.m_EnabledFlag;
			}
			foreach (Transform child in st.m_Children.ToArray())
				if (!child.m_GameObject.m_Destroyed) CloneNode(child.m_GameObject, dt, map, pairs);
			return dst;
		}

		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = src.GetType(); t is not null && !IsBookkeeping(t); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral) continue;
					if (!engine && !IsSerializedField(f)) continue;
					object value;
					if (!TryCopyValue(f.GetValue(src), f.FieldType, map, engine, depth, out value)) continue;
					f.SetValue(dst, value);
				}
			}
		}

		static bool IsCoreLibType(Type t)
		{
			return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(List<>).Assembly;
		}

		static bool TryCopyValue(object v, Type declared, Dictionary<Object, Object> map, bool engine, int depth, out object result)
		{
			result = v;
			if (v is null) return true;
			Object o = v as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				if (map.TryGetValue(o, out mapped)) result = mapped;
				return true;
			}
			if (v is UnityEventBase) { result = CreateInstance(v.GetType()); CopyFields(v, result, map, depth + 1); return true; }
			if (v is Delegate) return false;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return true;
			if (!engine && (declared.IsInterface || declared.IsAbstract)) return false;
			if (depth > 10) return false;
			Array a = v as Array;
			if (a is not null)
			{
				Type et = t.GetElementType();
				Array copy = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					if (TryCopyValue(a.GetValue(i), et, map, engine, depth + 1, out e)) copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
				{
					object e;
					list.Add(TryCopyValue(item, et, map, engine, depth + 1, out e) ? e : null);
				}
				result = list;
				return true;
			}
			if (IsCoreLibType(t)) return engine;
			if (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract)
			{
				object copy = CreateInstance(t);
				CopyFields(v, copy, map, depth + 1);
				result = copy;
				return true;
			}
			return engine;
		}
	}
}
