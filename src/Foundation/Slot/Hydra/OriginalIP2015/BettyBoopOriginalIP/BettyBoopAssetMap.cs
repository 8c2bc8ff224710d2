// Betty Boop's asset map, as far as the parts in the source use it. The bundle's art and sounds
// are not in the source: they stand in as blank textures and a silent sample.
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015.BettyBoopOriginalIP
{
	/// <summary>
	/// The BettyBoopOriginalIP bundle's base reel plate, balloon string and pick sound, which the
	/// Koko balloons of the bonus round draw and play.
	/// </summary>
	public class BettyBoopAssetMap : AssetMap
	{
		public PhantomTexture pTexture_BaseReelplate;
		public PhantomTexture pTexture_BalloonString;
		public PhantomSample pSample_PICK_SOUND_4;

		public BettyBoopAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pTexture_BaseReelplate = new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
			pTexture_BalloonString = new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
			pSample_PICK_SOUND_4 = new PhantomSample(new AudioClip(), "PICK_SOUND_4");
		}
	}
}
