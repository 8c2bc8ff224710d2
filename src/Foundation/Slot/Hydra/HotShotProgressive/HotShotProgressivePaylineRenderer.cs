/*
 * Draws pay boxes as animated sprites: the constructor clones and starts one tile-map animation,
 * and CreateBox builds each box sprite from it, centred on its symbol.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
	public class HotShotProgressivePaylineRenderer : HydraPaylineRenderer
	{
		protected AnimatingTileMap pAnim_Box = null;

		public HotShotProgressivePaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingTileMap payboxAnim)
			: base(paylineDrawable, payboxDrawable)
		{
			pAnim_Box = payboxAnim.Clone();
			pAnim_Box.StartAnimating();
		}

		protected override void CreateBox(HydraSymbol pSymbol, PhantomColor color)
		{
			var sprite = new PhantomSprite();
			sprite.CreateFromAnimatingTileMap(this.pAnim_Box);
			sprite.SetMidPosition(pSymbol.GetMidPosition());
			this.pSpriteList_Payboxes.Add(sprite);
		}
	}
}
