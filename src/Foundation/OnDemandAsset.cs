namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Types of the on-demand asset interface (IOnDemandAsset): assets fetched from the web or
	/// local storage when first needed.
	/// </summary>
	public static class OnDemandAsset
	{
		/// <summary>
		/// Raised when a load step fails.
		/// </summary>
		public delegate void OnDemandError(IOnDemandAsset asset, OnDemandErrorCodes errorCode, string message);
	}

	/// <summary>
	/// Where an on-demand asset is looked up: on the web, in local files and in memory.
	/// </summary>
	public class OnDemandPathSettings
	{
	}

	/// <summary>
	/// How an on-demand asset's cache is cleared.
	/// </summary>
	public class OnDemandClearSettings
	{
	}

	/// <summary>
	/// Where an on-demand asset is in its load.
	/// </summary>
	public enum OnDemandState
	{
		Idle,
		Loading,
		Loaded,
		Error
	}
}
