/*
 * Describes a JSON-backed asset, a Texture by default, and pairs it with a Text AssetData under
 * the same identifier and path, so the JSON text is loaded alongside it.
 */
namespace RENNOTIA.Foundation
{
    public class JsonAssetData : AssetData
    {
        public AssetData jsonTextFile;

        public JsonAssetData(string filePath)
            : this(filePath, filePath, AssetType.Texture)
        {
        }

        public JsonAssetData(string uniqueIdentifier, string filePath)
            : this(uniqueIdentifier, filePath, AssetType.Texture)
        {
        }

        public JsonAssetData(string uniqueIdentifier, string filePath, AssetType assetType)
            : base(uniqueIdentifier, filePath, assetType)
        {
            // Built from the identifier and path the base constructor stored, so both entries
            // match.
            jsonTextFile = new AssetData(this.uniqueIdentifier, this.filePath, AssetType.Text);
        }
    }
}
