/*
 * Owns one loadable group of game assets. It tracks a loading state, hands itself to an ILoader to
 * fill its ResourceHolder, and then serves textures, audio, text, fonts, tile maps, particle
 * systems and AE compositions from that holder by identifier. Load runs the subclass hook
 * InitAssetConfigs once, marks the map Loading and gives the loader DoneLoadingAssetsCallBack.
 * That callback either finishes a cancel or runs InitializeAssets and reports Loaded through
 * doneLoadingAssetMapCallBack. Unload and the finalizer cancel an unfinished load, or mark a
 * finished one Unloaded, before handing the map back to the loader.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	public class AssetMap : ILoadable
	{
		#region variables
		public ResourceHolder resourceHolder { get; protected set; }
		public PhantomArrayList<AssetConfig> assetConfigs { get; protected set; }
		private ILoader loader{ get; set; }
		/// <summary>
		/// The state goes from None to Loading to Loaded. If Unload arrives mid-load it goes from
		/// Loading to Canceling to Canceled, and after an Unload of a loaded map it goes from
		/// Loaded to Unloaded. Load can start again only from None, Canceled or Unloaded.
		/// </summary>
		public LoadingState loadingState { get; protected set; }
		public Action doneLoadingAssetMapCallBack { get; set; }
		/// <summary>
		/// These are the default sizes for JSON textures, tile maps and fonts requested without
		/// explicit dimensions. They stay zero when the one-argument constructor is used and
		/// nothing sets them later.
		/// </summary>
		public int viewWidth { get; set; }
		public int viewHeight { get; set; }
		/// <summary>
		/// While this is true, Load skips InitAssetConfigs; setting it back to false makes the next
		/// Load run that hook again.
		/// </summary>
		public bool assetConfigsInitialized { get; set; }

		protected CoordLoader assetMapCoordLoader;

		/// <summary>
		/// Pools keyed by asset name. FindIAsset adds AE composition pools here and
		/// GetAssetPoolForAsset adds single-asset pools, and both check for an existing key before
		/// adding.
		/// </summary>
		private Dictionary<string, AssetPool> assetPoolDictionary;
		/// <summary>
		/// Maps an AE composition identifier to the identifier of a text asset whose text is handed
		/// to the AECompLoader when that composition's pool is first built; this class only reads
		/// it.
		/// </summary>
		protected Dictionary<string, string> aeCompSpecialInstructions;
		/// <summary>
		/// Reel set ID to data string, read by GetReelSetData; this class only reads it.
		/// </summary>
		protected Dictionary<int, string> pDict_ReelSetData;
		private AECompLoader pAeLoader = null;

		#endregion

		#region loading
		public AssetMap(ILoader loader) : this(loader, 0, 0)
		{

		}

		public AssetMap(ILoader loader, int viewWidth, int viewHeight)
		{
			this.loader = loader;

			resourceHolder = new ResourceHolder();
			assetConfigs = new PhantomArrayList<AssetConfig>();

			loadingState = LoadingState.None;
			this.viewWidth = viewWidth;
			this.viewHeight = viewHeight;
			assetConfigsInitialized = false;
			assetPoolDictionary = new Dictionary<string, AssetPool>();
			aeCompSpecialInstructions = new Dictionary<string, string>();
			pDict_ReelSetData = new Dictionary<int, string>();
			pAeLoader = new AECompLoader(this);
		}
        public CoordLoader Coords => assetMapCoordLoader;

		/// <summary>
		/// Ignored unless the state is None, Canceled or Unloaded, so calling it while Loading,
		/// Canceling or Loaded has no effect.
		/// </summary>
		public void Load()
		{
			if (AbleToStartLoading())
			{
				InitAssetConfigsIfNeeded();
				StartLoading();
			}
		}
		private void InitAssetConfigsIfNeeded()
		{
			if (!assetConfigsInitialized)
			{
				InitAssetConfigs();
				assetConfigsInitialized = true;
			}
		}
		protected virtual void InitAssetConfigs()
		{

		}
		/// <summary>
		/// The loader calls this when it finishes. If Unload arrived mid-load, the state is
		/// Canceling: the map moves to Canceled without running InitializeAssets or notifying
		/// anyone. Otherwise the hook runs before the state becomes Loaded, so the listener is told
		/// only after that initialization.
		/// </summary>
		private void DoneLoadingAssetsCallBack()
		{
			if (loadingState == LoadingState.Canceling)
			{
				loadingState = LoadingState.Canceled;
			}
			else
			{
				InitializeAssets();
				loadingState = LoadingState.Loaded;
				if (doneLoadingAssetMapCallBack != null)
					doneLoadingAssetMapCallBack();
			}
		}
		// hook
		protected virtual void InitializeAssets()
		{
		}

		#endregion
		#region unloading

		/// <summary>
		/// Acts only while Loading or Loaded. It first updates the state and cancel flags, then
		/// asks the loader to unload, and clears the holder last, so the getters no longer find the
		/// old resources.
		/// </summary>
		public virtual void Unload()
		{
			if (AbleToUnload())
			{
				PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Unloading: " + this);

				HandleCanceling();
				loader.Unload(this);
				resourceHolder.Clear();
			}
		}
		/// <summary>
		/// Repeats the cancel step, but through loader.QueueUnload instead of Unload, and leaves
		/// the holder untouched.
		/// </summary>
		~AssetMap()
		{
			if (AbleToUnload())
			{
				HandleCanceling();
				loader.QueueUnload(this);
			}
		}
		#endregion

		#region loading/unloading helpers
		private bool AbleToStartLoading()
		{
			return (
				loadingState == LoadingState.None
				||
				loadingState == LoadingState.Canceled
				||
				loadingState == LoadingState.Unloaded);
		}
		protected bool AbleToUnload()
		{
			return (loadingState == LoadingState.Loading || loadingState == LoadingState.Loaded);
		}
		/// <summary>
		/// A map still loading becomes Canceling with every config flagged, so the pending
		/// completion callback ends in Canceled. A Loaded map goes straight to Unloaded.
		/// </summary>
		private void HandleCanceling()
		{
			if (loadingState != LoadingState.Loaded)
				CancelLoading();
			else
				loadingState = LoadingState.Unloaded;
		}
		private void CancelLoading()
		{
			loadingState = LoadingState.Canceling;
			foreach (AssetConfig config in assetConfigs)
				config.isCanceled = true;
		}
		/// <summary>
		/// The state is set before loader.Load, so a completion callback fired during that call
		/// finds Loading and completes normally.
		/// </summary>
		private void StartLoading()
		{
			PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "Loading " + this);
			loadingState = LoadingState.Loading;
			ResetAssetConfigs();
			loader.Load(this, DoneLoadingAssetsCallBack);
		}
		/// <summary>
		/// Clears the cancel flags left by an earlier canceled load so those configs load again.
		/// </summary>
		private void ResetAssetConfigs()
		{
			foreach (AssetConfig config in assetConfigs)
				config.isCanceled = false;
		}
		#endregion

		#region set variables
		public void SetViewDimensions(int viewWidth, int viewHeight)
		{
			this.viewWidth = viewWidth;
			this.viewHeight = viewHeight;
		}
		#endregion

		#region getting assets
		public Texture2D GetTexture2D(string uniqueIdentifier)
		{
			return resourceHolder.textureHolder[uniqueIdentifier];
		}
		public PhantomTexture GetPhantomTexture(string uniqueIdentifier, float drawWidth, float drawHeight)
		{
			return new PhantomTexture(GetTexture2D(uniqueIdentifier), drawWidth, drawHeight);
		}
		public PhantomTexture GetPhantomTexture(string uniqueIdentifier, float drawWidth, float drawHeight, PhantomRect uvRect)
		{
			return new PhantomTexture(GetTexture2D(uniqueIdentifier), drawWidth, drawHeight, uvRect);
		}

		public AudioClip GetAudioClip(string uniqueIdentifier)
		{
			return resourceHolder.audioClipHolder[uniqueIdentifier];
		}

		public TextAsset GetTextAsset(string uniqueIdentifier)
		{
			return resourceHolder.textAssetHolder[uniqueIdentifier];
		}
		public string GetTextAssetData(string uniqueIdentifier)
		{
			TextAsset dataText = GetTextAsset(uniqueIdentifier);
			string data = dataText.text;
			return data;
		}
		public CoordLoader GetCoordLoader(string uniqueIdentifier)
		{
			TextAsset coordAsset = GetTextAsset(uniqueIdentifier);

			CoordLoader newCoordLoader = new CoordLoader();
			// initialize to the zero state so that Mash doesn't kick in when it shouldn't
			newCoordLoader.Load(coordAsset.text, 0f, 0f);
			
			return newCoordLoader;
		}
		public MathLoader GetMathLoader(string uniqueIdentifier, bool bUseOptimizedLoader = false, bool bCompareResults = false)
		{
			TextAsset mathAsset = GetTextAsset(uniqueIdentifier);

			MathLoader newMathLoader = new MathLoader(mathAsset.text, bUseOptimizedLoader, bCompareResults);
			return newMathLoader;
		}
		public virtual PhantomSample GetPhantomSample(string uniqueIdentifier)
		{
			return new PhantomSample(resourceHolder.audioClipHolder[uniqueIdentifier], uniqueIdentifier);
		}
		public PhantomTexture GetPhantomTextureFromJSON(string textureExtractName, int viewWidth, int viewHeight)
		{
			return new PhantomTexture(resourceHolder.jsonData, textureExtractName, viewWidth, viewHeight);
		}
		public PhantomTexture GetPhantomTextureFromJSON(string textureExtractName)
		{
			return GetPhantomTextureFromJSON(textureExtractName, viewWidth, viewHeight);
		}
		public PhantomTileMap GetPhantomTileMap(string[] frameNames, int viewWidth, int viewHeight)
		{
			return new PhantomTileMap(resourceHolder.jsonData, frameNames, viewWidth, viewHeight, 1f, 1f);
		}
		public PhantomTileMap GetPhantomTileMap(string[] frameNames)
		{
			return GetPhantomTileMap(frameNames, viewWidth, viewHeight);
		}
		public PhantomFont GetPhantomFont(string uniqueIdentifier, float textureWidth, float textureHeight)
		{
			return new PhantomFont(resourceHolder.textureHolder[uniqueIdentifier], textureWidth, textureHeight);
		}
		public PhantomFont GetPhantomFont(string uniqueIdentifier, int gridWidth, int charHeight, int charsPerLine, float textureWidth, float textureHeight)
		{
			return new PhantomFont(resourceHolder.textureHolder[uniqueIdentifier], gridWidth, charHeight, charsPerLine, textureWidth, textureHeight);
		}
		public PhantomFont GetPhantomFont(string uniqueIdentifier, string filenamePrefix, int viewWidth, int viewHeight)
		{
			// The font texture and its text asset are both looked up under the same identifier.
			return new PhantomFont(resourceHolder.textureHolder[uniqueIdentifier], resourceHolder.textAssetHolder[uniqueIdentifier], filenamePrefix, viewWidth, viewHeight);
		}
		public PhantomFont GetPhantomFont(string uniqueIdentifier, string filenamePrefix)
		{
			return GetPhantomFont(uniqueIdentifier, filenamePrefix, viewWidth, viewHeight);
		}
		
		public PhantomParticleSystem GetParticleSystem(string uniqueIdentifier)
		{
			return GetWrappedAsset<PhantomParticleSystem>(uniqueIdentifier);
		}
        public NewPhantomParticleSystem GetNewParticleSystem(string uniqueIdentifier) => GetWrappedAsset<NewPhantomParticleSystem>(uniqueIdentifier);

		public AnimatingAEComposition GetAeComposition(string uniqueIdentifier)
		{
			return GetWrappedAsset<AnimatingAEComposition>(uniqueIdentifier);
		}

		public T GetWrappedAsset<T>(string uniqueIdentifier) where T : class
		{
			return (T)resourceHolder.wrappedAssetHolder[uniqueIdentifier];
		}

		/// <summary>
		/// Returns string.Empty and logs a warning when the ID is missing, rather than throwing.
		/// </summary>
		public string GetReelSetData(int iSetID)
		{
			if (pDict_ReelSetData.ContainsKey(iSetID)) return pDict_ReelSetData[iSetID];
			Debug.LogWarning("The reel set ID: " + iSetID.ToString() + " does not exist in the data collection.");
			return string.Empty;
		}

		public IAsset GetIAsset(string uniqueIdentifier)
		{
			return FindIAsset(uniqueIdentifier);
		}

		/// <summary>
		/// Builds names by appending each number without padding, inclusive at both ends. For
		/// example, base "win" with 1 to 3 resolves win1, win2 and win3, and a start above the end
		/// gives an empty list. Each name goes through FindIAsset, so a missing name throws.
		/// </summary>
		public List<IAsset> GetIAssetCollection(string baseIdentifier, int startVal, int endValInclusive)
		{
			List<IAsset> list = new List<IAsset>();
			for (int i = startVal; i <= endValInclusive; ++i)
			{
				list.Add(FindIAsset(baseIdentifier + i, string.Empty));
			}
			return list;
		}

		public AnimatingTileMap GetSymbolAnimTileMapFromString(string uniqueIdentifier)
		{
			return GetAnimatingTileMapForSymbol(new string[] { uniqueIdentifier });
		}
		public AnimatingTileMap GetSymbolAnimTileMapFromStringArray(string[] frames)
		{
			return GetAnimatingTileMapForSymbol(frames);
		}
		/// <summary>
		/// symbolCount sets the array length, and framesPerSymbol must have at least that many
		/// entries. Each symbol gets its own tile map, built at the current view size.
		/// </summary>
		public AnimatingTileMap[] GetSymbolAnimatingTileMaps(string[][] framesPerSymbol, int symbolCount)
		{
			AnimatingTileMap[] symbols = new AnimatingTileMap[symbolCount];
			for (int i = 0; i < symbols.Length; ++i)
			{
				symbols[i] = GetAnimatingTileMapForSymbol(framesPerSymbol[i]);
			}
			return symbols;
		}
		/// <summary>
		/// On a cache miss FindIAsset runs first. For an AE composition it already creates and
		/// stores a pool and calls GetAvailableAsset on it, so the second lookup returns that pool
		/// instead of adding a duplicate key, which Dictionary.Add would reject. Any other asset
		/// gets a new pool of size 1 around what FindIAsset returned.
		/// </summary>
		public AssetPool GetAssetPoolForAsset(string assetName)
		{
			if (assetPoolDictionary.ContainsKey(assetName))
			{
				return assetPoolDictionary[assetName];
			}
			else
			{
				IAsset asset = FindIAsset(assetName);
				if (assetPoolDictionary.ContainsKey(assetName))
				{
					return assetPoolDictionary[assetName];
				}
				AssetPool pool = new AssetPool(asset, 1);
				assetPoolDictionary.Add(assetName, pool);
				return pool;
			}
		}

		/// <summary>
		/// Goes through GetPhantomTileMap, so the current viewWidth and viewHeight apply.
		/// </summary>
		private AnimatingTileMap GetAnimatingTileMapForSymbol(string[] frames)
		{
			return new AnimatingTileMap(GetPhantomTileMap(frames), null, 0, 0, 0,16.0f);
		}

		

		/// <summary>
		/// Throws when textureName is empty. The font's texture and text asset are both looked up
		/// under textureName, uniqueIdentifier becomes the filename prefix, and the current view
		/// size is used.
		/// </summary>
		public IAsset GetHydraText(string textureName, string uniqueIdentifier, float fDrawWithinWidth=1.0f)
		{
			IAsset hydraText = null;
			if (textureName == string.Empty)
			{
				throw new Exception("Please supply a texture for which to grab the font.");
			}
			hydraText = new HydraText(GetPhantomFont(textureName, uniqueIdentifier), fDrawWithinWidth);
			return hydraText;
		}

		/// <summary>
		/// Resolution order is JSON atlas frames first, then wrapped assets, then audio clips; a
		/// name found in none of these throws. The atlas check matches the name with its trailing
		/// digits removed, but the texture is built from the full name, so "coin07" is checked as
		/// "coin" and extracted as "coin07".
		/// </summary>
		private IAsset FindIAsset(string uniqueIdentifier, string textureName = "")
		{
			IAsset iAsset;

			if (resourceHolder.jsonData.dataMap.ContainsKey(GetNonNumericName(uniqueIdentifier)))
			{
				iAsset = GetPhantomTextureFromJSON(uniqueIdentifier, viewWidth, viewHeight);
			}
			else if (resourceHolder.wrappedAssetHolder.ContainsKey(uniqueIdentifier))
			{
				// New-style particle systems get full offset and new-style clipping switched on
				// before they are returned.
				if (typeof(NewPhantomParticleSystem).IsAssignableFrom(resourceHolder.wrappedAssetHolder[uniqueIdentifier].GetType()))
				{
					var particleSystem = GetNewParticleSystem(uniqueIdentifier);
					particleSystem.ActivateFullOffset();
					particleSystem.ActivateNewStyleClipping();
					iAsset = (IAsset)GetNewParticleSystem(uniqueIdentifier);
				}
				else if (typeof(AnimatingAEComposition).IsAssignableFrom(resourceHolder.wrappedAssetHolder[uniqueIdentifier].GetType()))
				{
					// The first request for an AE composition builds its pool. It goes through the
					// AECompLoader with the special-instruction text when one is registered, and
					// otherwise is a pool of 3 around the stored composition. Later requests reuse
					// that pool.
					if (!assetPoolDictionary.ContainsKey(uniqueIdentifier))
					{
						if (aeCompSpecialInstructions.ContainsKey(uniqueIdentifier))
						{
							assetPoolDictionary.Add(uniqueIdentifier, pAeLoader.GetAEComp(GetAeComposition(uniqueIdentifier), GetTextAssetData(aeCompSpecialInstructions[uniqueIdentifier])));
						}
						else
						{
							assetPoolDictionary.Add(uniqueIdentifier, new AssetPool(GetAeComposition(uniqueIdentifier), 3));
						}
					}

					var aeComp = assetPoolDictionary[uniqueIdentifier].GetAvailableAsset() as AnimatingAEComposition;
					//Make each aecomp have its own copy of the replacements dictionary.
					aeComp.InitReplacements();
					iAsset = aeComp;
				}
				else
				{
					// A wrapped asset of any other type yields null rather than an exception.
					iAsset = null;
				}
			}
			else if (resourceHolder.audioClipHolder.ContainsKey(uniqueIdentifier))
			{
				iAsset = GetPhantomSample(uniqueIdentifier);
			}
			else
			{
				throw new Exception("Asset named: " + uniqueIdentifier + " does not exist in asset map.");
			}

			return iAsset;
		}

		/// <summary>
		/// Walks back over trailing ASCII digits and keeps the rest. For example, "reel12" gives
		/// "reel", "a1b2" gives "a1b", and an all-digit or empty name gives an empty string.
		/// </summary>
		private string GetNonNumericName(string sFullName)
		{
			string sFileName;
			int iLastIndex = sFullName.Length - 1;

			while (iLastIndex >= 0 &&
				(sFullName[iLastIndex] == '0' || sFullName[iLastIndex] == '1' || sFullName[iLastIndex] == '2' ||
					sFullName[iLastIndex] == '3' || sFullName[iLastIndex] == '4' || sFullName[iLastIndex] == '5' ||
					sFullName[iLastIndex] == '6' || sFullName[iLastIndex] == '7' || sFullName[iLastIndex] == '8' || sFullName[iLastIndex] == '9'))
			{
				--iLastIndex;
			}

			sFileName = sFullName.Substring(0, iLastIndex + 1);
			return sFileName;
		}
		#endregion getting assets
	}
}
