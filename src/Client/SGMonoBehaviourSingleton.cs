using System;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A component that exists once, on its own GameObject that survives scene loads.
	/// </summary>
	public abstract class SGMonoBehaviourSingleton<T> : SGMonoBehaviour, IDisposable where T : SGMonoBehaviourSingleton<T>
	{
		private static T s_instance;

		/// <summary>
		/// Created on first read: a GameObject named after T, holding a T, kept with
		/// DontDestroyOnLoad. A destroyed instance counts as none.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					GameObject gameObject = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(gameObject);
					s_instance = gameObject.AddComponent<T>();
				}
				return s_instance;
			}
		}

		/// <summary>
		/// Disposes the instance and destroys its GameObject, so the next Instance read makes a
		/// new one. Does nothing without an instance.
		/// </summary>
		public static void Release()
		{
			if (s_instance != null)
			{
				T instance = s_instance;
				s_instance = null;
				instance.Dispose();
				Destroy(instance.gameObject);
			}
			s_instance = null;
		}

		public virtual void Dispose()
		{
		}
	}
}
