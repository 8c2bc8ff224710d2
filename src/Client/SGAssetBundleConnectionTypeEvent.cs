using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Tells SGAssetBundleService how to download bundles, from the login response's
	/// "connection_type": "socket" (any case) gives Socket; anything else, or none, gives WWW.
	/// </summary>
	public class SGAssetBundleConnectionTypeEvent
	{
		public SGAssetBundleConnectionTypeEvent(string connectionType)
		{
			SGConnectionType type;
			this.Type = (connectionType != null && Enum.TryParse<SGConnectionType>(connectionType.Trim(), true, out type) && Enum.IsDefined(typeof(SGConnectionType), type)) ? type : SGConnectionType.WWW;
		}

		public SGConnectionType Type { get; private set; }
	}
}
