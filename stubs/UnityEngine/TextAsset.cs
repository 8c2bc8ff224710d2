// Stand-in for UnityEngine.TextAsset: a text or binary asset (a file from Resources or a bundle entry).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this("") { }

		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }

		internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes ?? new byte[0]; }

		public byte[] bytes { get { return m_Bytes; } }

		/// <summary>The bytes as UTF-8 (a byte order mark is dropped).</summary>
		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}

		public override string ToString() { return text; }
	}
}
