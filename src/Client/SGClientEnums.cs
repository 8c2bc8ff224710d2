/*
 * Lists environments, asset quality tiers, build targets and client platforms, with explicit
 * values so the stored numbers stay fixed.
 */
namespace RENNOTIA.Client
{
	public enum SGEnvironment
	{
		Development = 0,
		Staging = 1,
		Production = 2,
	}

	/// <summary>
	/// Each of the small and large sizes has standard, high and ultra tiers, numbered 0 to 5.
	/// </summary>
	public enum SGAssetPlatform
	{
		small_standard = 0,
		small_high = 1,
		small_ultra = 2,
		large_standard = 3,
		large_high = 4,
		large_ultra = 5,
	}

	public enum SGClientBuildTarget
	{
		android = 0,
		ios = 1,
	}

	public enum SGClientPlatform
	{
		android = 0,
		iOS = 1,
		kindle = 2,
	}

	/// <summary>
	/// This legacy list splits HD variants into their own members, so its numbers differ from
	/// SGClientPlatform.
	/// </summary>
	public enum SGLegacyPlatform
	{
		android = 0,
		androidHD = 1,
		iOS = 2,
		iOSHD = 3,
		kindle = 4,
	}
}
