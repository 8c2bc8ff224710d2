using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The frames of every texture atlas an asset map loaded (a texture plus its TexturePacker
	/// JSON), grouped by name without trailing digits: "Wild_01" and "Wild_02" are both under
	/// "Wild_" in dataMap.
	/// </summary>
	public class PhantomJSONData
	{
		public class FrameData
		{
			public Texture2D texture;
			/// <summary>The frame's area as fractions of the atlas texture.</summary>
			public PhantomRect uvRect;
			/// <summary>The frame's size in pixels.</summary>
			public float fPixelWidth;
			public float fPixelHeight;
		}

		public Dictionary<string, Dictionary<string, FrameData>> dataMap = new Dictionary<string, Dictionary<string, FrameData>>();

		/// <summary>
		/// Adds every frame of one atlas; a frame name seen before is replaced.
		/// </summary>
		public void AddAtlas(Texture2D texture, string jsonText)
		{
			TexturePackerJSONModel model = new TexturePackerJSONModel(jsonText);
			float atlasWidth = model.Meta.Size.x > 0f ? model.Meta.Size.x : (texture != null ? texture.width : 1f);
			float atlasHeight = model.Meta.Size.y > 0f ? model.Meta.Size.y : (texture != null ? texture.height : 1f);
			foreach (TexturePackerJSONModel.SpriteFrame frame in model)
			{
				FrameData data = new FrameData();
				data.texture = texture;
				data.uvRect = new PhantomRect(frame.Frame.x / atlasWidth, frame.Frame.y / atlasHeight, frame.Frame.width / atlasWidth, frame.Frame.height / atlasHeight);
				data.fPixelWidth = frame.SourceSize.x;
				data.fPixelHeight = frame.SourceSize.y;

				string key = GetNonNumericName(frame.Name);
				Dictionary<string, FrameData> group;
				if (!dataMap.TryGetValue(key, out group))
				{
					group = new Dictionary<string, FrameData>();
					dataMap.Add(key, group);
				}
				group[frame.Name] = data;
			}
		}

		/// <summary>
		/// Throws KeyNotFoundException for a name no atlas has.
		/// </summary>
		public FrameData GetFrame(string name)
		{
			Dictionary<string, FrameData> group;
			FrameData data;
			if (dataMap.TryGetValue(GetNonNumericName(name), out group) && group.TryGetValue(name, out data))
				return data;
			throw new KeyNotFoundException("No texture atlas has a frame named: " + name);
		}

		/// <summary>
		/// The frame names in one group, in name order.
		/// </summary>
		public List<string> GetFrameNames(string groupName)
		{
			List<string> names = new List<string>();
			Dictionary<string, FrameData> group;
			if (dataMap.TryGetValue(GetNonNumericName(groupName), out group))
				names.AddRange(group.Keys);
			names.Sort(System.StringComparer.Ordinal);
			return names;
		}

		public void Clear()
		{
			dataMap.Clear();
		}

		internal static string GetNonNumericName(string name)
		{
			int end = name.Length;
			while (end > 0 && char.IsDigit(name[end - 1]))
				--end;
			return name.Substring(0, end);
		}
	}
}
