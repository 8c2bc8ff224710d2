using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// A client asset bundle of the manifest's "cb" list: besides "n", "s" and "v" it lists its
	/// prefab assets in "a" (each {"n","s"}) and the names of the bundles it depends on in "d".
	/// Setup links both after reading. The loaded AssetBundle stays while a load request holds it
	/// (load references) or one of its assets is in use (common references); when both counts
	/// drop to zero it is unloaded, leaving objects already taken from it alive.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGAssetBundleManifest : SGBaseAssetBundleManifest
	{
		[JsonProperty("a")]
		private List<SGAssetManifest> m_assets;

		[JsonProperty("d")]
		private List<string> m_dependancyNames;

		private List<SGAssetBundleManifest> m_dependancies;
		private AssetBundle m_assetBundle;
		private int m_loadReferenceCount;
		private int m_commonReferenceCount;

		public SGAssetBundleManifest()
		{
			this.m_assets = new List<SGAssetManifest>();
			this.m_dependancyNames = new List<string>();
			this.m_dependancies = new List<SGAssetBundleManifest>();
		}

		/// <summary>
		/// The loaded bundle, or null while it is not loaded.
		/// </summary>
		public AssetBundle AssetBundle
		{
			get
			{
				return this.m_assetBundle;
			}
		}

		public bool IsLoaded
		{
			get
			{
				return this.m_assetBundle != null;
			}
		}

		public IList<SGAssetManifest> Assets
		{
			get
			{
				return this.m_assets;
			}
		}

		/// <summary>
		/// The bundles this one needs, resolved by Setup; names missing from the manifest are left
		/// out.
		/// </summary>
		public IList<SGAssetBundleManifest> Dependancies
		{
			get
			{
				return this.m_dependancies;
			}
		}

		public void SetAssetBundle(AssetBundle assetBundle)
		{
			this.m_assetBundle = assetBundle;
		}

		/// <summary>
		/// Links each asset to this bundle and resolves the dependency names among bundles.
		/// </summary>
		public void Setup(IDictionary<string, SGAssetBundleManifest> bundles)
		{
			if (this.m_assets == null)
			{
				this.m_assets = new List<SGAssetManifest>();
			}
			foreach (SGAssetManifest asset in this.m_assets)
			{
				asset.Bundle = this;
			}
			this.m_dependancies.Clear();
			if (this.m_dependancyNames != null)
			{
				foreach (string name in this.m_dependancyNames)
				{
					SGAssetBundleManifest dependancy;
					if (name != null && bundles.TryGetValue(name, out dependancy) && dependancy != this && !this.m_dependancies.Contains(dependancy))
					{
						this.m_dependancies.Add(dependancy);
					}
				}
			}
		}

		public void PushLoadReferenceCount()
		{
			this.m_loadReferenceCount++;
		}

		public void PopLoadReferenceCount()
		{
			this.m_loadReferenceCount = Mathf.Max(this.m_loadReferenceCount - 1, 0);
			this.UnloadIfUnused();
		}

		public void PushCommonBundleReference()
		{
			this.m_commonReferenceCount++;
		}

		public void PopCommonBundleReference()
		{
			this.m_commonReferenceCount = Mathf.Max(this.m_commonReferenceCount - 1, 0);
			this.UnloadIfUnused();
		}

		private void UnloadIfUnused()
		{
			if (this.m_loadReferenceCount == 0 && this.m_commonReferenceCount == 0 && this.m_assetBundle != null)
			{
				this.m_assetBundle.Unload(false);
				this.m_assetBundle = null;
			}
		}
	}
}
