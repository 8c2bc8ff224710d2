// Stand-in for Unity's rendering assets and renderers: nothing is drawn. Textures know their size
// (read from PNG/JPEG headers when loaded from bytes), materials keep their colours, renderers keep
// their sorting settings.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		public Texture() { }

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		/// <summary>A blank placeholder texture (as missing art would be).</summary>
		public Texture2D() : this(2, 2) { }

		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

		/// <summary>Takes the image's size from PNG or JPEG data; false (size kept) when it is neither.</summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ReadImageSize(data, out w, out h)) return false;
			m_Width = w;
			m_Height = h;
			return true;
		}

		private static bool ReadImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			// PNG: 8-byte signature, then the IHDR chunk whose data starts with big-endian width, height.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47
				&& d[12] == (byte)'I' && d[13] == (byte)'H' && d[14] == (byte)'D' && d[15] == (byte)'R')
			{
				w = BigEndian(d, 16, 4);
				h = BigEndian(d, 20, 4);
				return w > 0 && h > 0;
			}
			// JPEG: walk the segments to the first start-of-frame (SOFn), which holds height, width.
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) return false;
					byte marker = d[i + 1];
					if (marker == 0xFF) { i++; continue; }
					if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
					int length = BigEndian(d, i + 2, 2);
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = BigEndian(d, i + 5, 2);
						w = BigEndian(d, i + 7, 2);
						return w > 0 && h > 0;
					}
					if (marker == 0xD9 || marker == 0xDA) return false;
					i += 2 + length;
				}
			}
			return false;
		}

		private static int BigEndian(byte[] d, int at, int count)
		{
			int v = 0;
			for (int k = 0; k < count; k++) v = (v << 8) | d[at + k];
			return v;
		}
	}

	public class Sprite : Object
	{
		public Sprite() { }

		public Texture2D texture { get; private set; }
		/// <summary>The area of the texture the sprite shows, in pixels.</summary>
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : string.Empty };
		}
	}

	public class Font : Object
	{
		public Font() { }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Material() { }

		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			foreach (KeyValuePair<string, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
		}

		/// <summary>The main colour, "_Color".</summary>
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		/// <summary>A colour property; one never set reads as white.</summary>
		public Color GetColor(string propertyName)
		{
			Color c;
			return m_Colors.TryGetValue(propertyName, out c) ? c : new Color(1f, 1f, 1f, 1f);
		}

		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		[SerializeField] private Material m_SharedMaterial;
		[SerializeField] private string m_SortingLayerName = "Default";
		[SerializeField] private int m_SortingOrder;
		private Material m_Instance;

		public Renderer() { }

		/// <summary>This renderer's own copy of its material, made on first use, as Unity does.</summary>
		public Material material
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new Material(m_SharedMaterial);
					m_SharedMaterial = m_Instance;
				}
				return m_Instance;
			}
			set { m_SharedMaterial = m_Instance = value; }
		}

		public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value ?? "Default"; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
	}

	public class MeshRenderer : Renderer
	{
		public MeshRenderer() { }
	}
}
