// Stand-in for UnityEngine.ScriptableObject: data objects made by CreateInstance, Instantiate or
// loaded as assets (SerializedData); Awake and OnEnable are sent on creation, OnDisable and
// OnDestroy on Destroy.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		internal bool m_LcOn;

		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = CreateRaw(type);
			if (so is not null) Activate(so);
			return so;
		}

		/// <summary>The instance with its constructor run and no message sent yet.</summary>
		internal static ScriptableObject CreateRaw(Type type)
		{
			if (type is null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type))
			{
				Debug.LogError("CreateInstance: '" + type + "' is not a ScriptableObject type");
				return null;
			}
			return (ScriptableObject)Cloner.CreateInstance(type);
		}

		internal static void Activate(ScriptableObject so)
		{
			PlayerLoop.s_ScriptableObjects.Add(so);
			PlayerLoop.Send(so, "Awake");
			if (so.m_Destroyed) return;
			so.m_LcOn = true;
			PlayerLoop.Send(so, "OnEnable");
		}
	}
}
