// Stand-in for UnityEngine.GameObject: a named node holding components. Every GameObject carries a
// RectTransform (a Transform), so GetComponent<Transform>() and GetComponent<RectTransform>() both
// answer. A GameObject built by SerializedData for a prefab is an asset: no lifecycle, not found by
// Find*; Instantiate makes a live copy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object", false) { }

		public GameObject(string name) : this(name, false) { }

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			if (components is not null)
				foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset)
		{
			m_Name = name;
			m_IsAsset = asset;
			m_Transform = new RectTransform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) PlayerLoop.s_GameObjects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t is not null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}

		public bool isStatic { get; set; }
		/// <summary>
		/// Any int is accepted here, whereas Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public string tag
		{
			get { return m_Tag; }
			// Any string is stored here, whereas Unity throws for a tag that is not defined in the
			// tag manager.
			set { m_Tag = value; }
		}

		/// <summary>Sends OnEnable/OnDisable (and a first Awake) through the hierarchy.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			PlayerLoop.RefreshHierarchy(this);
		}

		/// <summary>Calls the method, public or not, on each script of this object that has it, as the engine
		/// sends its messages; with RequireReceiver, none having it is an error.</summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			bool received = false;
			// The object's active state is not checked here, whereas Unity sends no messages to
			// inactive objects.
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Dead && PlayerLoop.FindMethod(c.GetType(), methodName, 0) is not null)
				{
					received = true;
					PlayerLoop.Send(c, methodName);
				}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType) { return AddComponentInternal(componentType, true); }

		/// <summary>Creates the component (its [RequireComponent] ones first when asked) and, on an active
		/// live GameObject, sends Awake and OnEnable.</summary>
		internal Component AddComponentInternal(Type type, bool required)
		{
			if (type is null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component type");
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(type)) return m_Transform;
			if (required)
			{
				foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
					foreach (Type rt in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
						if (rt is not null && !rt.IsAbstract && GetComponent(rt) is null) AddComponentInternal(rt, true);
			}
			Component c = (Component)Cloner.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (!m_IsAsset)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb is not null) PlayerLoop.s_Behaviours.Add(mb);
				PlayerLoop.Refresh(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Dead && c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Dead && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Dead && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		/// <summary>Depth first, this GameObject first; only active ones unless includeInactive.</summary>
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t is not null; t = t.m_Parent)
			{
				GameObject go = t.m_GameObject;
				if (!go.activeInHierarchy) continue;
				T c = go.GetComponent<T>();
				if (c is not null) return c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list, false);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren<T>(false, results); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			Collect(this, includeInactive, results, false);
		}

		static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool first)
		{
			if (includeInactive || go.activeInHierarchy)
			{
				foreach (Component c in go.m_Components)
				{
					if (c.m_Dead || !(c is T)) continue;
					list.Add((T)(object)c);
					if (first) return true;
				}
			}
			foreach (Transform child in go.m_Transform.m_Children)
				if (Collect(child.m_GameObject, includeInactive, list, first) && first) return true;
			return false;
		}

		/// <summary>A live, active GameObject by name, or by path ("A/B", "/Root/A") from a root.</summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/", StringComparison.Ordinal);
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in PlayerLoop.s_GameObjects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				Transform t = go.m_Transform;
				int i = parts.Length - 1;
				while (i >= 0 && t is not null && t.m_GameObject.m_Name == parts[i]) { t = t.m_Parent; i--; }
				if (i < 0 && (!rooted || t is null)) return go;
			}
			return null;
		}

		/// <summary>
		/// An unknown tag just yields an empty array here, whereas Unity throws for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.s_GameObjects)
				if (!go.m_Destroyed && go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
			return list.ToArray();
		}
	}
}
