// Stand-in for Unity's immediate-mode GUILayout: nothing is laid out or drawn and nothing is
// clicked, so every control returns the value it was given.
namespace UnityEngine
{
	/// <summary>A layout constraint (size) passed to GUILayout calls.</summary>
	public sealed class GUILayoutOption
	{
		internal readonly string Kind;
		internal readonly float Value;

		internal GUILayoutOption(string kind, float value) { Kind = kind; Value = value; }
	}

	public static class GUILayout
	{
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }

		/// <summary>Returns the scroll position unchanged.</summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }

		/// <summary>Returns the selection unchanged.</summary>
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
	}
}
