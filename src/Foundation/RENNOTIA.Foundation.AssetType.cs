/*
 * Lists the asset kinds that can be handled: texture, audio, text and wrapped.
 */
namespace RENNOTIA.Foundation
{
    public enum AssetType
    {
        Texture,
        Audio,
        Text,
        Wrapped
    }
}
