using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Builds the pool for an AE composition that comes with special instructions: a JSON object
	/// giving the pool size and, by layer index, the asset of the map whose pool replaces that
	/// layer, for example
	/// <code>{ "poolSize": 3, "replacements": { "2": "CoinSparkle" } }</code>
	/// </summary>
	public class AECompLoader
	{
		private readonly AssetMap m_AssetMap;

		public AECompLoader(AssetMap assetMap)
		{
			m_AssetMap = assetMap;
		}

		/// <summary>
		/// The replacement pools are set on the composition before it is copied into its pool, so
		/// every copy carries them.
		/// </summary>
		public AssetPool GetAEComp(AnimatingAEComposition aeComp, string specialInstructions)
		{
			JObject instructions = JObject.Parse(specialInstructions);
			JObject replacements = instructions["replacements"] as JObject;
			if (replacements != null)
			{
				foreach (JProperty replacement in replacements.Properties())
					aeComp.SetReplacementPool(int.Parse(replacement.Name), m_AssetMap.GetAssetPoolForAsset((string)replacement.Value));
			}
			int iPoolSize = instructions["poolSize"] != null ? (int)instructions["poolSize"] : 3;
			return new AssetPool(aeComp, iPoolSize);
		}
	}
}
