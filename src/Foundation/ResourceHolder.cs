using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// What a loader put in for one asset map, by unique identifier: textures, sounds, text files,
	/// wrapped objects (compositions, particle systems) and the frames of the texture atlases.
	/// </summary>
	public class ResourceHolder
	{
		public Dictionary<string, Texture2D> textureHolder = new Dictionary<string, Texture2D>();
		public Dictionary<string, AudioClip> audioClipHolder = new Dictionary<string, AudioClip>();
		public Dictionary<string, TextAsset> textAssetHolder = new Dictionary<string, TextAsset>();
		public Dictionary<string, object> wrappedAssetHolder = new Dictionary<string, object>();
		public PhantomJSONData jsonData = new PhantomJSONData();

		public void Clear()
		{
			textureHolder.Clear();
			audioClipHolder.Clear();
			textAssetHolder.Clear();
			wrappedAssetHolder.Clear();
			jsonData.Clear();
		}
	}
}
