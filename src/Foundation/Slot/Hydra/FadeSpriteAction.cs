/*
 * Deferred action that sets a sprite's fade level to a fixed value when a reelset mover performs
 * it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class FadeSpriteAction : IReelsetMoveAction {
		PhantomSprite sprite;
		float fade;
		
		public FadeSpriteAction(PhantomSprite _sprite, float _fFade)
		{
			sprite = _sprite;
			fade = _fFade;
		}
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			sprite.SetFadeLevel(fade);
		}
		#endregion
	}
}
