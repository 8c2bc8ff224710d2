/*
 * Contract for an event that carries an updated asset service manifest.
 */
namespace RENNOTIA.Client
{
	public interface ISGAssetServiceManifestUpdateEvent
	{
		SGAssetServiceManifest Manifest { get; }
	}
}
