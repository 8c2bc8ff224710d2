// Stand-in for Unity's Camera: nothing is rendered. A camera is orthographic, looks down +z from
// its transform's position (rotation ignored) and maps world units to pixels of its viewport on
// the Screen: orthographicSize world units from the centre to the top edge.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		[SerializeField] private float m_Depth;
		[SerializeField] private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		[SerializeField] private float m_NearClipPlane = 0.3f;
		[SerializeField] private float m_FarClipPlane = 1000f;
		[SerializeField] private float m_OrthographicSize = 5f;

		public Camera() { lock (s_Cameras) s_Cameras.Add(this); }

		/// <summary>The enabled cameras on active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				lock (s_Cameras)
				{
					s_Cameras.RemoveAll(c => c == null);
					return s_Cameras.FindAll(c => c.gameObject != null && c.isActiveAndEnabled).ToArray();
				}
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }

		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		/// <summary>Viewport on the screen, 0..1.</summary>
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
		public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }

		internal Vector3 Eye { get { return gameObject != null ? transform.position : new Vector3(0f, 0f, 0f); } }
		private Rect PixelRect { get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); } }
		private float UnitsPerPixel { get { float h = PixelRect.height; return h > 0f ? 2f * m_OrthographicSize / h : 1f; } }

		/// <summary>Pixels (z = world distance in front of the camera).</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = Eye; Rect px = PixelRect; float u = UnitsPerPixel;
			return new Vector3(px.x + px.width / 2f + (position.x - eye.x) / u, px.y + px.height / 2f + (position.y - eye.y) / u, position.z - eye.z);
		}

		/// <summary>The world point at the pixel, position.z world units in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = Eye; Rect px = PixelRect; float u = UnitsPerPixel;
			return new Vector3(eye.x + (position.x - px.x - px.width / 2f) * u, eye.y + (position.y - px.y - px.height / 2f) * u, eye.z + position.z);
		}

		/// <summary>0..1 across the camera's viewport.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position); Rect px = PixelRect;
			return new Vector3(px.width > 0f ? (s.x - px.x) / px.width : 0f, px.height > 0f ? (s.y - px.y) / px.height : 0f, s.z);
		}

		/// <summary>A ray from the near plane at the pixel, straight ahead (+z).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane)), new Vector3(0f, 0f, 1f));
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>The screen point on the rectangle's plane, relative to its pivot (rotation and scale
		/// ignored); cam null means a screen-space overlay canvas, where world units are pixels.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = new Vector2(0f, 0f);
			if (rect == null) return false;
			Vector3 pivot = rect.position;
			Vector3 world = cam == null
				? new Vector3(screenPoint.x, screenPoint.y, pivot.z)
				: cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, pivot.z - cam.Eye.z));
			localPoint = new Vector2(world.x - pivot.x, world.y - pivot.y);
			return true;
		}
	}
}
