/*
 * Represents a reel symbol that can carry a wild flag, a gold flag and an integer multiplier.
 * UpdateSpecialState stores all three, and when either flag is set it builds an overlay sprite
 * that Draw shows in place of the base symbol. Cloning is split in two: the cheap copy passes the
 * flags and multiplier, and the expensive copy hands over the textures and particle pools.
 * Particle pools, when set, play on landing and while the symbol is on a payline.
 */
using RENNOTIA.Foundation.Slot.Hydra.Dynasty.RabbitsOfRiches;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
    public class TempleOfTheMayansSymbol : HydraSymbol
    {
        /// <summary>
        /// Starts at 1 and is returned as is by GetUnappliedPaylineMultiplier; only
        /// UpdateSpecialState changes it.
        /// </summary>
        int m_iMultiplier = 1;

        bool m_bWild;
        bool m_bGold;

        /// <summary>
        /// Rebuilt only when a flag is set; when both flags are cleared it keeps its last texture,
        /// but Draw no longer uses it.
        /// </summary>
        PhantomSprite pSprite_Overlay = new PhantomSprite();

        PhantomTexture pTexture_Wild;
        PhantomTexture pTexture_Gold;
        PhantomTexture pTexture_WildGold;

        TempleOfTheMayansParticlePool pParticle_LandingParticle;
        TempleOfTheMayansParticlePool pParticle_PaylineParticle;

        public TempleOfTheMayansSymbol(int index, AnimatingTileMap animation, float width, float height)
            : base(index, animation, width, height)
        {
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            return new TempleOfTheMayansSymbol( iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight );
        }

        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            base.CopyInto_Cheap(pNewSymbol);
            // The clone comes from GetNewInstaceOfSymbolForCloning, so it is this same type.
            TempleOfTheMayansSymbol pBlazingSixsSymbol = pNewSymbol as TempleOfTheMayansSymbol;
            // Goes through UpdateSpecialState so the clone's overlay is rebuilt from whatever
            // textures the clone holds at this point.
            pBlazingSixsSymbol.UpdateSpecialState( m_bWild, m_bGold, m_iMultiplier );
        }

        protected override void CopyInto_Expensive(HydraSymbol newSymbol)
        {
            base.CopyInto_Expensive(newSymbol);

            TempleOfTheMayansSymbol pBlazingSixsSymbol = newSymbol as TempleOfTheMayansSymbol;

            // UpdateSpecialState on the clone needs these textures in place before it can build a
            // matching overlay.
            pBlazingSixsSymbol.SetWildGoldTextures( pTexture_Wild, pTexture_Gold, pTexture_WildGold );
            pBlazingSixsSymbol.SetLandingParticles( pParticle_LandingParticle );
            pBlazingSixsSymbol.SetPaylineParticles( pParticle_PaylineParticle );
        }

        public void SetLandingParticles( TempleOfTheMayansParticlePool ParticleSystem )
        {
            pParticle_LandingParticle = ParticleSystem;
        }

        public void SetPaylineParticles( TempleOfTheMayansParticlePool ParticleSystem )
        {
            pParticle_PaylineParticle = ParticleSystem;
        }

        public void TriggerSymbolLanded( PhantomPoint Location )
        {
            if( pParticle_LandingParticle != null )
            {
                // Plays at the given location, timed by the current clock in milliseconds; with no
                // pool set, landing shows nothing.
                pParticle_LandingParticle.Play( PhantomUtil.PhantomGetTimeMS(), Location );
            }
        }

        public void TriggerSymbolInPayline()
        {
            if( pParticle_PaylineParticle != null )
            {
                // Unlike landing, this plays at the symbol's own midPosition.
                pParticle_PaylineParticle.Play( PhantomUtil.PhantomGetTimeMS(), midPosition );
            }
        }

        public void SetWildGoldTextures( PhantomTexture Wild, PhantomTexture Gold, PhantomTexture WildGold )
        {
            pTexture_Wild = Wild;
            pTexture_Gold = Gold;
            pTexture_WildGold = WildGold;
        }

        public void UpdateSpecialState( bool Wild, bool Gold, int Multiplier )
        {
            this.m_bWild = Wild;
            this.m_bGold = Gold;
            this.m_iMultiplier = Multiplier;

            // Gold decides first: gold and wild uses the combined texture, gold alone uses the
            // gold texture, and wild alone uses the wild texture.
            if( m_bGold == true )
            {
                if ( m_bWild == true )
                {
                    pSprite_Overlay.CreateFromPhantomTexture( pTexture_WildGold );
                }
                else
                {
                    pSprite_Overlay.CreateFromPhantomTexture( pTexture_Gold );
                }
            }
            else if( m_bWild == true )
            {
                pSprite_Overlay.CreateFromPhantomTexture( pTexture_Wild );
            }

            // Called on every update, including when both flags are false, so the wild setting
            // passed on always follows m_bWild.
            SetWildBehavior( m_bWild, WildsCountAsThis() );
        }

        public override void Draw(RenderTransform trans)
        {
            if (bIsSymbolVisible == true)
            {
                // With either flag set the overlay replaces base drawing completely; the sprite is
                // positioned and given the transform on each call before it is drawn.
                if( m_bWild == true || m_bGold == true )
                {
                    pSprite_Overlay.SetMidPosition( midPosition );
                    pSprite_Overlay.SetRenderTransform( trans );
                    pSprite_Overlay.Update();
                    pSprite_Overlay.Draw();
                }
                else
                {
                    base.Draw(trans);
                }
            }
        }

        public int GetUnappliedPaylineMultiplier()
        {
            return m_iMultiplier;
        }
    }
}
