using System;

namespace RENNOTIA
{
	/// <summary>
	/// One lazily created instance per type. T keeps its constructor non-public, so Instance is
	/// the only way to get one.
	/// </summary>
	public abstract class SGSingleton<T> where T : class
	{
		private static T s_instance;

		protected SGSingleton()
		{
		}

		/// <summary>
		/// Created on first read through T's parameterless constructor, public or not.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = (T)Activator.CreateInstance(typeof(T), true);
				}
				return s_instance;
			}
		}
	}
}
