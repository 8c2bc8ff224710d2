// Stand-in for Unity's enums that the code uses, with Unity's numeric values.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Slash = 47, C = 99, T = 116,
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter,
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2, Android = 11, WP8Player = 20,
	}

	[Flags]
	public enum HideFlags
	{
		DontSave = 52, HideAndDontSave = 61,
	}

	public enum ForceMode
	{
		Force = 0, Impulse = 1, Acceleration = 5,
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0, DontRequireReceiver = 1,
	}
}
