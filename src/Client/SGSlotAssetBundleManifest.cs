using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A slot game's asset bundle of the manifest's "sb" list ("n", "s", "v"). PhantomAssetBundle
	/// loads its contents, so it has no assets or references of its own.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGSlotAssetBundleManifest : SGBaseAssetBundleManifest
	{
		public SGSlotAssetBundleManifest()
		{
		}
	}
}
