namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One-call sprite construction: content, centre point and starting fade level.
	/// </summary>
	public static class PhantomSpriteFactory
	{
		public static PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition aeComp, PhantomPoint midPosition, float fFadeLevel)
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromAnimatingTileMap(aeComp);
			return Place(sprite, midPosition, fFadeLevel);
		}

		/// <summary>
		/// The two flags switch on the particle system's full offset and new-style clipping.
		/// </summary>
		public static PhantomSprite CreateParticleSprite(NewPhantomParticleSystem particleSystem, PhantomPoint midPosition, float fFadeLevel, bool bActivateFullOffset, bool bActivateNewStyleClipping)
		{
			if (particleSystem != null)
			{
				if (bActivateFullOffset)
					particleSystem.ActivateFullOffset();
				if (bActivateNewStyleClipping)
					particleSystem.ActivateNewStyleClipping();
			}
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromParticleSystem(particleSystem);
			return Place(sprite, midPosition, fFadeLevel);
		}

		/// <summary>
		/// A text sprite; fDrawWithinWidth (a screen fraction) limits the text's width.
		/// </summary>
		public static PhantomSprite CreateFontSprite(PhantomFont font, PhantomPoint midPosition, float fFadeLevel, string text, float fDrawWithinWidth)
		{
			PhantomSprite sprite = new PhantomSprite(text, font);
			sprite.SetDrawWithinWidth(fDrawWithinWidth);
			return Place(sprite, midPosition, fFadeLevel);
		}

		public static PhantomSprite CreateTextureSprite(PhantomTexture texture, PhantomPoint midPosition, float fFadeLevel)
		{
			return Place(new PhantomSprite(texture), midPosition, fFadeLevel);
		}

		public static HydraSprite CreateSpriteFromIAsset(IAsset asset, PhantomPoint midPosition, float fFadeLevel)
		{
			return new HydraSprite(asset, midPosition, fFadeLevel);
		}

		/// <summary>
		/// A null point leaves the sprite at the screen centre.
		/// </summary>
		private static PhantomSprite Place(PhantomSprite sprite, PhantomPoint midPosition, float fFadeLevel)
		{
			if (midPosition != null)
				sprite.SetMidPosition(midPosition);
			sprite.SetFadeLevel(fFadeLevel);
			return sprite;
		}
	}
}
