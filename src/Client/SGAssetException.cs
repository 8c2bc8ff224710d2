using System;
namespace RENNOTIA.Client
{
	/// <summary>
	/// Base for failures about one asset. Keeps the asset's name.
	/// </summary>
	public class SGAssetException : SGException
	{
		public SGAssetException(string asset, string message) : base(message)
		{
			this.Asset = asset;
		}
		public SGAssetException(string asset, string message, Exception inner) : base(message, inner)
		{
			this.Asset = asset;
		}
		public string Asset
		{
			get;
			private set;
		}
	}
}
