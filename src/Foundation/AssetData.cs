using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One file an AssetConfig loads: the name it is stored under, its path inside the bundle (or
	/// Resources folder) and its kind.
	/// </summary>
	public class AssetData
	{
		public string uniqueIdentifier;
		public string filePath;
		public AssetType assetType;

		/// <summary>
		/// Stored under its own path.
		/// </summary>
		public AssetData(string filePath, AssetType assetType) : this(filePath, filePath, assetType)
		{
		}

		public AssetData(string uniqueIdentifier, string filePath, AssetType assetType)
		{
			this.uniqueIdentifier = uniqueIdentifier;
			this.filePath = filePath;
			this.assetType = assetType;
		}
	}

	/// <summary>
	/// A file loaded into an object of wrappedType (an AE composition or a particle system),
	/// built for a view of viewWidth x viewHeight pixels.
	/// </summary>
	public class WrappedAssetData : AssetData
	{
		public Type wrappedType;
		public int viewWidth;
		public int viewHeight;

		public WrappedAssetData(string filePath, Type wrappedType) : this(filePath, filePath, wrappedType, 0, 0)
		{
		}

		public WrappedAssetData(string filePath, Type wrappedType, int viewWidth, int viewHeight) : this(filePath, filePath, wrappedType, viewWidth, viewHeight)
		{
		}

		public WrappedAssetData(string uniqueIdentifier, string filePath, Type wrappedType) : this(uniqueIdentifier, filePath, wrappedType, 0, 0)
		{
		}

		public WrappedAssetData(string uniqueIdentifier, string filePath, Type wrappedType, int viewWidth, int viewHeight)
			: base(uniqueIdentifier, filePath, AssetType.Wrapped)
		{
			this.wrappedType = wrappedType;
			this.viewWidth = viewWidth;
			this.viewHeight = viewHeight;
		}
	}
}
