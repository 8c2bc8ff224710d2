// Stand-in for the Hydra games' shared asset map: loads the shared bundle's art and sounds through
// the AssetMap loading states; art or a sound the bundle lacks becomes a blank placeholder.
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The assets every Hydra reel game shares, from the HydraBase bundle: payline and paybox art,
	/// box textures, the button, help and reel-stop sounds, and the coin-spray particles. A file
	/// missing from the bundle gives a blank texture, a sample over a blank clip or an empty
	/// particle system, as missing art would.
	/// </summary>
	public class HydraBaseAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "HydraBase.unity3d";

		static readonly string[] SOUND_FILES = new string[] {
			"ButtonClick", "Click", "reelstop", "help", "helpNext", "helpPrevious", "helpReturnToGame", "ZBELL_03a2" };

		/// <summary>
		/// The shared payline configurations (PaylineConfigData text), read by the games through
		/// GetTextAssetData.
		/// </summary>
		static readonly string[] PAYLINE_FILES = new string[] {
			"PaylineConfiguration_25_Lines_OriginalIP", "PaylineConfiguration_40_Lines_OriginalIP", "PaylineConfiguration_50_Lines_5x4" };

		public PhantomTexture paylineDrawable;
		public PhantomTexture payboxDrawable;
		public PhantomTexture pTexture_coloredBox;
		public PhantomTexture pTexture_whiteBox;

		public PhantomSample pSample_ButtonClick;
		public PhantomSample pSample_Click;
		public PhantomSample pSample_reelstop;
		public PhantomSample pSample_help;
		public PhantomSample pSample_helpNext;
		public PhantomSample pSample_helpPrevious;
		public PhantomSample pSample_helpReturnToGame;
		public PhantomSample pSAmple_ZBELL_03a2;

		public NewPhantomParticleSystem pParticle_CoinSpray;

		public HydraBaseAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			foreach (string sTexture in new string[] { "payline", "paybox", "coloredBox", "whiteBox" })
				assetConfig.AddFileToLoad(new AssetData(sTexture, AssetType.Texture));
			assetConfig.AddSoundsToAssetConfig(SOUND_FILES);
			foreach (string sPaylines in PAYLINE_FILES)
				assetConfig.AddFileToLoad(new AssetData(sPaylines, AssetType.Text));
			assetConfig.AddFileToLoad(new WrappedAssetData("CoinSpray", typeof(NewPhantomParticleSystem)));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			paylineDrawable = GetTextureOrBlank("payline");
			payboxDrawable = GetTextureOrBlank("paybox");
			pTexture_coloredBox = GetTextureOrBlank("coloredBox");
			pTexture_whiteBox = GetTextureOrBlank("whiteBox");

			pSample_ButtonClick = GetPhantomSample("ButtonClick");
			pSample_Click = GetPhantomSample("Click");
			pSample_reelstop = GetPhantomSample("reelstop");
			pSample_help = GetPhantomSample("help");
			pSample_helpNext = GetPhantomSample("helpNext");
			pSample_helpPrevious = GetPhantomSample("helpPrevious");
			pSample_helpReturnToGame = GetPhantomSample("helpReturnToGame");
			pSAmple_ZBELL_03a2 = GetPhantomSample("ZBELL_03a2");

			pParticle_CoinSpray = GetParticlesOrEmpty(this, "CoinSpray");
		}

		public override PhantomSample GetPhantomSample(string uniqueIdentifier)
		{
			AudioClip clip;
			if (!resourceHolder.audioClipHolder.TryGetValue(uniqueIdentifier, out clip))
				clip = new AudioClip();
			return new PhantomSample(clip, uniqueIdentifier);
		}

		PhantomTexture GetTextureOrBlank(string uniqueIdentifier)
		{
			Texture2D texture;
			if (!resourceHolder.textureHolder.TryGetValue(uniqueIdentifier, out texture))
				texture = new Texture2D(2, 2);
			return new PhantomTexture(texture, 1f, 1f);
		}

		/// <summary>
		/// The map's particle system of that name, or an empty one when the bundle lacks it.
		/// </summary>
		public static NewPhantomParticleSystem GetParticlesOrEmpty(AssetMap assetMap, string uniqueIdentifier)
		{
			if (assetMap.resourceHolder.wrappedAssetHolder.ContainsKey(uniqueIdentifier))
				return assetMap.GetNewParticleSystem(uniqueIdentifier);
			return new NewPhantomParticleSystem();
		}
	}
}
