using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Time, pointer and geometry helpers. Screen coordinates are fractions of the view with y
	/// growing downwards, as PhantomPoint uses them.
	/// </summary>
	public static class PhantomUtil
	{
		private static readonly KeyCode[] s_AllKeys = (KeyCode[])Enum.GetValues(typeof(KeyCode));

		/// <summary>
		/// The game clock in milliseconds (Time.time, so it follows the frames).
		/// </summary>
		public static float PhantomGetTimeMS()
		{
			return Time.time * 1000f;
		}

		public static bool IsMouseButtonDown()
		{
			return Input.GetMouseButtonDown(0);
		}

		public static bool IsMouseButtonUp()
		{
			return Input.GetMouseButtonUp(0);
		}

		public static bool IsMouseButtonBeingHeld()
		{
			return Input.GetMouseButton(0);
		}

		/// <summary>
		/// The pointer in screen fractions; Input.mousePosition has its origin at the bottom-left,
		/// so y is flipped.
		/// </summary>
		public static PhantomPoint GetCurrentMouseCoord()
		{
			Vector3 mouse = Input.mousePosition;
			float width = Screen.width > 0 ? Screen.width : 1;
			float height = Screen.height > 0 ? Screen.height : 1;
			return new PhantomPoint(mouse.x / width, 1f - mouse.y / height);
		}

		/// <summary>
		/// The key released this frame as a KeyCode number, or 0 (KeyCode.None) when none was.
		/// </summary>
		public static uint GetKeyReleased()
		{
			foreach (KeyCode key in s_AllKeys)
			{
				if (key != KeyCode.None && Input.GetKeyUp(key))
					return (uint)key;
			}
			return (uint)KeyCode.None;
		}

		public static bool IsPointInRect(PhantomPoint point, PhantomRect rect)
		{
			return rect != null && rect.Contains(point);
		}

		/// <summary>
		/// Same-side test against the three edges; a point on an edge counts as inside.
		/// </summary>
		public static bool IsPointInTriangle(PhantomPoint p, PhantomTriangle tri)
		{
			if (p == null || tri == null)
				return false;
			float d1 = Cross(p, tri.a, tri.b);
			float d2 = Cross(p, tri.b, tri.c);
			float d3 = Cross(p, tri.c, tri.a);
			bool hasNeg = d1 < 0 || d2 < 0 || d3 < 0;
			bool hasPos = d1 > 0 || d2 > 0 || d3 > 0;
			return !(hasNeg && hasPos);
		}

		private static float Cross(PhantomPoint p, PhantomPoint a, PhantomPoint b)
		{
			return (p.x - b.x) * (a.y - b.y) - (a.x - b.x) * (p.y - b.y);
		}

		public static PhantomRect CreateRectFromCenterCoord(float xMid, float yMid, float width, float height)
		{
			return new PhantomRect().CreateRectFromCenterCoord(xMid, yMid, width, height);
		}

		public static PhantomRect CreateRectFromCenterCoord(PhantomPoint center, float width, float height)
		{
			return CreateRectFromCenterCoord(center.x, center.y, width, height);
		}

		/// <summary>
		/// Scales point about origin: t = 1 leaves it where it is, t = 0 puts it on origin. A point
		/// not placed yet (null) is on origin.
		/// </summary>
		public static PhantomPoint InterpolatePointsGlobally(PhantomPoint point, PhantomPoint origin, float t)
		{
			if (point == null)
				return origin;
			return new PhantomPoint(origin.x + (point.x - origin.x) * t, origin.y + (point.y - origin.y) * t);
		}

		public static string GetAbbreviatedMoneyStringFromPennies(long pennies, bool bMoney, bool bShowDecimal, int iSignificantDigits)
		{
			return HydraUtil.GetMoneyStringFromPennies(pennies, true, bMoney, bShowDecimal, iSignificantDigits);
		}
	}
}
