using System;
using System.Reflection;
using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// Runtime helpers shared by the client and the slot framework.
	/// </summary>
	public class SGUtils : SGSingleton<SGUtils>
	{
		protected SGUtils()
		{
		}

		/// <summary>
		/// Finds a type by its full name in every loaded assembly, so the name needs no assembly
		/// part. Returns null when no assembly has it.
		/// </summary>
		public Type FindType(string name)
		{
			Type type = Type.GetType(name);
			if (type != null)
			{
				return type;
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(name);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>
		/// Leaves play mode in the Unity editor. A player has no editor, so this does nothing there.
		/// </summary>
		public void StopEditor()
		{
#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
#endif
		}

		/// <summary>
		/// The supported aspect ratio nearest to the screen's long side over its short side, so
		/// portrait and landscape give the same answer. Example: 1920x1080 gives Aspect16by9.
		/// </summary>
		public SGAspectRatio CurrentAspectRatio
		{
			get
			{
				float width = Mathf.Max(Screen.width, Screen.height);
				float height = Mathf.Max(1, Mathf.Min(Screen.width, Screen.height));
				float ratio = width / height;
				SGAspectRatio[] aspects = { SGAspectRatio.Aspect5by4, SGAspectRatio.Aspect4by3, SGAspectRatio.Aspect3by2, SGAspectRatio.Aspect16by10, SGAspectRatio.Aspect16by9 };
				float[] ratios = { 5f / 4f, 4f / 3f, 3f / 2f, 16f / 10f, 16f / 9f };
				int best = 0;
				for (int i = 1; i < ratios.Length; i++)
				{
					if (Mathf.Abs(ratios[i] - ratio) < Mathf.Abs(ratios[best] - ratio))
					{
						best = i;
					}
				}
				return aspects[best];
			}
		}
	}
}
