// Stand-in for the Original IP games' shared asset map: loads the shared bundle's sounds through
// the AssetMap loading states; a sound the bundle lacks becomes a sample over a blank clip.
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The sounds every Original IP game shares, from the OriginalIPBase bundle: buttons, click to
	/// start, lever pull, reel stop, and the celebration voices and win jingles.
	/// </summary>
	public class OriginalIPBaseAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "OriginalIPBase.unity3d";
		public const int CELEBRATION_VOICE_COUNT = 4;
		public const int CELEBRATION_WIN_COUNT = 3;

		public PhantomSample pSample_ButtonSounds;
		public PhantomSample pSample_ClickToStart;
		public PhantomSample pSample_LeverPull;
		public PhantomSample pSample_ReelStop;
		public PhantomSample[] pSample_CelebrationVoice = new PhantomSample[CELEBRATION_VOICE_COUNT];
		public PhantomSample[] pSample_CelebrationWins = new PhantomSample[CELEBRATION_WIN_COUNT];

		public OriginalIPBaseAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			assetConfig.AddSoundsToAssetConfig(new string[] { "ButtonSounds", "ClickToStart", "LeverPull", "ReelStop" });
			assetConfig.AddSoundsToAssetConfig(AssetMapHelper.CreateStringArrayForAsset("CelebrationVoice", CELEBRATION_VOICE_COUNT));
			assetConfig.AddSoundsToAssetConfig(AssetMapHelper.CreateStringArrayForAsset("CelebrationWin", CELEBRATION_WIN_COUNT));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pSample_ButtonSounds = GetPhantomSample("ButtonSounds");
			pSample_ClickToStart = GetPhantomSample("ClickToStart");
			pSample_LeverPull = GetPhantomSample("LeverPull");
			pSample_ReelStop = GetPhantomSample("ReelStop");
			for (int i = 0; i < CELEBRATION_VOICE_COUNT; i++)
			{
				pSample_CelebrationVoice[i] = GetPhantomSample(AssetMapHelper.CreateAssetString("CelebrationVoice", i));
			}
			for (int i = 0; i < CELEBRATION_WIN_COUNT; i++)
			{
				pSample_CelebrationWins[i] = GetPhantomSample(AssetMapHelper.CreateAssetString("CelebrationWin", i));
			}
		}

		public override PhantomSample GetPhantomSample(string uniqueIdentifier)
		{
			AudioClip clip;
			if (!resourceHolder.audioClipHolder.TryGetValue(uniqueIdentifier, out clip))
			{
				clip = new AudioClip();
			}
			return new PhantomSample(clip, uniqueIdentifier);
		}
	}
}
