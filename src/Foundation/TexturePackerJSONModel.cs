/*
 * Parses TexturePacker JSON text once, in the constructor, into a list of SpriteFrame records and
 * a MetaData holding the atlas size. After that the model is read-only and enumerates frames in
 * the order they appear in the text. The keyed "frames" object and the "frames" array, whose
 * entries carry a "filename" key, both go through the same SpriteFrame constructor. That
 * constructor fills any missing optional key from the frame rectangle.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A TexturePacker atlas description (JSON, "hash" or "array" form): the frames with their
	/// rectangles in atlas pixels, and the atlas size under meta.size. Frame names drop the file
	/// extension ("Wild_01.png" is "Wild_01").
	/// </summary>
	public class TexturePackerJSONModel : IEnumerable<TexturePackerJSONModel.SpriteFrame>
	{
		public class SpriteFrame
		{
			public string Name { get; private set; }
			public Rect Frame { get; private set; }
			public bool Rotated { get; private set; }
			public Rect SpriteSourceSize { get; private set; }
			public Vector2 SourceSize { get; private set; }

			internal SpriteFrame(string name, JObject json)
			{
				Name = StripExtension(name);
				Frame = ReadRect(json["frame"] as JObject);
				// An absent "rotated" key counts as false.
				Rotated = json["rotated"] != null && (bool)json["rotated"];
				// Without spriteSourceSize the sprite is taken as untrimmed, so the rect covers
				// the whole frame from the origin: a 64x32 frame gives (0, 0, 64, 32).
				SpriteSourceSize = json["spriteSourceSize"] != null ? ReadRect(json["spriteSourceSize"] as JObject) : new Rect(0f, 0f, Frame.width, Frame.height);
				// Falls back to the trimmed rect's size, so with neither key present SourceSize
				// equals the frame size.
				SourceSize = json["sourceSize"] != null ? ReadSize(json["sourceSize"] as JObject) : SpriteSourceSize.size;
			}
		}

		public class MetaData
		{
			public Vector2 Size { get; internal set; }
		}

		private readonly List<SpriteFrame> m_Frames = new List<SpriteFrame>();

		public MetaData Meta { get; private set; }

		public int Count
		{
			get { return m_Frames.Count; }
		}

		public TexturePackerJSONModel(string jsonText)
		{
			JObject root = JObject.Parse(jsonText);
			JToken frames = root["frames"];
			// A "frames" value that is absent, or neither an object nor an array, leaves the list
			// empty instead of throwing.
			if (frames is JObject)
			{
				foreach (JProperty property in ((JObject)frames).Properties())
					m_Frames.Add(new SpriteFrame(property.Name, (JObject)property.Value));
			}
			else if (frames is JArray)
			{
				// Every array entry must be an object or the cast throws. An entry without
				// "filename" reads as null, and StripExtension turns that into an empty name.
				foreach (JObject frame in (JArray)frames)
					m_Frames.Add(new SpriteFrame((string)frame["filename"], frame));
			}
			Meta = new MetaData();
			JObject meta = root["meta"] as JObject;
			// A missing meta or meta.size gives a zero size rather than an error.
			Meta.Size = meta != null && meta["size"] != null ? ReadSize(meta["size"] as JObject) : Vector2.zero;
		}

		public IEnumerator<SpriteFrame> GetEnumerator()
		{
			return m_Frames.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private static Rect ReadRect(JObject json)
		{
			if (json == null)
				return new Rect(0f, 0f, 0f, 0f);
			// A missing x, y, w or h key makes its float cast throw, so only the whole object may
			// be absent.
			return new Rect((float)json["x"], (float)json["y"], (float)json["w"], (float)json["h"]);
		}

		private static Vector2 ReadSize(JObject json)
		{
			return json == null ? Vector2.zero : new Vector2((float)json["w"], (float)json["h"]);
		}

		private static string StripExtension(string name)
		{
			if (name == null)
				return string.Empty;
			int dot = name.LastIndexOf('.');
			// Requiring dot > 0 keeps a leading-dot name whole and cuts only the last extension:
			// ".png" stays ".png", and "a.b.png" becomes "a.b".
			return dot > 0 ? name.Substring(0, dot) : name;
		}
	}
}
