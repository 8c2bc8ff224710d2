/*
 * Builds every sprite, composition and lookup table the Battleship spins bonus needs, all in one
 * pass over the assets in pAssetMap_BCR. InitBattleshipBonus first reads the per-ship hit totals
 * from the math model and creates empty queues. It then makes each ship's normal, hit and sunk
 * animations, the background that hosts them, the missile launches, the fire buttons and the four
 * sunk tally screens. Several font and face sprites are inserted into more than one composition,
 * so setting their text or image once updates every place they appear. mathModel and pAssetMap_BCR
 * must be loaded before this runs, because both are dereferenced without checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ClientTest.Animation;
using ClientTest.Tool;


using SlotClientTest.Lobbies;


namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The class that implements BattleshipColossalReels gameplay
    /// </summary>
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        #region initFuntions

        /// <summary>
        /// Fills the class fields used by the bonus; nothing here plays an animation, it only
        /// builds and wires sprites. Dictionary keys and array slots chosen here are the lookup
        /// contract for the rest of the class, so changing a key or slot here means changing every
        /// lookup that uses it.
        /// </summary>
        void InitBattleshipBonus()
        {
            shipHitTotals = new int[ 4 ];
            // The array from the previous line is replaced by whatever the model returns. If
            // mathModel is not a BattleshipColossalReelsMathModel, the as-cast yields null and
            // this call throws a NullReferenceException.
            shipHitTotals = ( mathModel as BattleshipColossalReelsMathModel ).GetShipHitTotals();

            // The three queues start empty; later code in the class enqueues peg positions, ships
            // to sink and prizes, and reads them back in order.
            queueShipPegPos = new Queue<int>();
            queueShipPegPos.Clear();

            queueShipToSink = new Queue<BattleshipHitPrize>();
            queueShipToSink.Clear();
            queueBattleshipPrize = new Queue<BattleshipHitPrize>();
            queueBattleshipPrize.Clear();

            // Maps a plain int key to six frame numbers per ship. The keys are literals 0 to 3,
            // not ShipType casts, so lookups must use these same positions: 0 destroyer, 1
            // battleship, 2 carrier hit, 3 carrier.
            pDict_ShipStartingFrameNums = new Dictionary<int, int[]>();
            // Each retrigger "plus one" composition is cloned so that its layer 1 can be swapped
            // for its own explosion particle without touching the shared asset.
            AnimatingAEComposition pPlusOneMainText = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData.Clone();
            PhantomSprite pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_PickExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
            // Layer 1 receives the particle, and simultaneous animation is switched on only after
            // the replacement, so the attached particle plays in step with the composition.
            pPlusOneMainText.ReplaceLayerWithPhantomSprite( 1, pParticleEffect );
            pPlusOneMainText.SetAttachedLayersToAnimateSimultaneously( true );
            // The column version repeats the main version with a separate particle sprite, so the
            // two effects can run at the same time without sharing one emitter.
            AnimatingAEComposition pPlusOneColText = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData.Clone(  );
            pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_PickExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
            pPlusOneColText.ReplaceLayerWithPhantomSprite( 1, pParticleEffect );
            pPlusOneColText.SetAttachedLayersToAnimateSimultaneously( true );

            pSprite_PlusOneMainText = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPlusOneMainText, new PhantomPoint( ), 1.0f );
            pSprite_PlusOneColText = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPlusOneColText, new PhantomPoint( ), 1.0f );

            // The main and column retrigger sprites start at fade level 0, so they are invisible
            // until later code raises the fade.
            pSprite_PlusOneMain = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData, new PhantomPoint( ), 1.0f );
            pSprite_PlusOneMain.SetFadeLevel( 0f );
            pSprite_PlusOneCol = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData, new PhantomPoint( ), 1.0f );
            pSprite_PlusOneCol.SetFadeLevel( 0f );

            int[] iCarrierFrameNums = new int[ ] { 5, 10, 5, 10, 15, 3 }; //sunk stuff reused here for transition stuff.  will never show sunk here.
            int[] iCarrierHitFrameNums = new int[ ] { 5, 9, 5, 9, 14, 3 };
            int[] iBattleshipFrameNums = new int[ ] { 5, 8, 5, 8, 13, 3 };
            int[] iDestroyerFrameNums = new int[ ] { 5, 7, 5, 7, 11, 3 };
            pDict_ShipStartingFrameNums.Add( 0, iDestroyerFrameNums );
            pDict_ShipStartingFrameNums.Add( 1, iBattleshipFrameNums );
            pDict_ShipStartingFrameNums.Add( 2, iCarrierHitFrameNums );
            pDict_ShipStartingFrameNums.Add( 3, iCarrierFrameNums );
            // One counter per ship, four in all, starting at zero.
            shipHit = new int[ 4 ];

            // The background is cloned before any of its layers are recoloured or replaced, so the
            // asset-map copy keeps its original layers.
            AnimatingAEComposition pBGAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Bkg_AECompData.Clone( );
            {
                PhantomColor pEyeGlow = new PhantomColor( 1f, 0f, 0f, 1f );
                // Layers 13 through 20 inclusive, eight layers in all, are given the opaque red
                // pEyeGlow colour.
                for( int iCount = 13; iCount <= 20; iCount++ )
                {
                    pBGAeComp.GetLayer( iCount ).SetColorForLayer( pEyeGlow );
                }
            }

            {
                // Each mini ship font starts with empty text and a draw width taken from one
                // coordinate rect, 59 to 62 in turn. The same sprite instance is inserted later
                // into that ship's normal, hit and sunk compositions.
                pSprite_MiniCarrier_Font = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_MiniCarrierFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
                pSprite_MiniCarrier_Font.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 59 ).w );

                pSprite_MiniBattleship_Font = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_MiniBattleshipFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
                pSprite_MiniBattleship_Font.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 60 ).w );

                pSprite_MiniDestroyer_Font = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_MiniDestroyerFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
                pSprite_MiniDestroyer_Font.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 61 ).w );

                pSprite_MiniPatrolBoat_Font = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_MiniPatrolBoat, new PhantomPoint( ), 1f, string.Empty, 1.0f );
                pSprite_MiniPatrolBoat_Font.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 62 ).w );
            }

            {
                pSprite_RemainingSpinsFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_MeterFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
                // Width comes from rect 58. Because the sprite becomes background layer 25,
                // changing its text changes the remaining-spins meter shown in the background.
                pSprite_RemainingSpinsFont.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 58 ).w );
                pBGAeComp.ReplaceLayerWithPhantomSprite( 25, pSprite_RemainingSpinsFont );
            }
            {
                // Four slots, filled by casting each ShipType value to an index, so ShipType
                // values must fall in 0 to 3 or these writes throw.
                pSprite_SunkAmbienceShips = new PhantomSprite[ 4 ];
                pSprite_SunkAmbienceShips[ (int)ShipType.Patrolboat ] = 
                    PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData, new PhantomPoint( ), 0.0f );
                pSprite_SunkAmbienceShips[ (int)ShipType.Destroyer ] =
                    PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerSunkAmbience_AECompData, new PhantomPoint( ), 0.0f );
                pSprite_SunkAmbienceShips[ (int)ShipType.Battleship ] =
                    PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipSunkAmbience_AECompData, new PhantomPoint( ), 0.0f );
                pSprite_SunkAmbienceShips[ (int)ShipType.Carrier ] =
                    PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierSunkAmbience_AECompData, new PhantomPoint( ), 0.0f );
            }

            pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
            AnimatingAEComposition pAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone( );
            pAeComp.ReplaceLayerWithPhantomSprite( 2, pParticleEffect );
            pAeComp.SetAttachedLayersToAnimateSimultaneously( true );
            PhantomSprite pSprite_Missile = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAeComp.Clone( ), new PhantomPoint( ), 1.0f );

            // Each ship gets a three-slot array: slot 0 is built from the plain composition, 1
            // from the hit one, 2 from the sink one.
            pSprites_Carrier = new PhantomSprite[ 3 ];
                // Unlike the clones above, the carrier compositions are used without calling
                // Clone, so the layer replacements and disables below are made on the asset-map
                // entries themselves.
                AnimatingAEComposition pCarrier = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Carrier_AECompData;
                // The one pSprite_MiniCarrier_Font instance goes into layer 15 of both the normal
                // and hit compositions, and into layer 20 of the sunk one below.
                pCarrier.ReplaceLayerWithPhantomSprite( 15, pSprite_MiniCarrier_Font );
                AnimatingAEComposition pCarrierHit = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierHit_AECompData;
                pCarrierHit.ReplaceLayerWithPhantomSprite( 15, pSprite_MiniCarrier_Font );
                // Each of layers 10 to 14 gets its own freshly built particle and missile
                // composition, so every explosion layer owns a separate sprite and they can
                // animate independently.
                for( int iCount = 10; iCount <= 14; iCount++ )
                {
                    pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                    pAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone( );
                    pAeComp.ReplaceLayerWithPhantomSprite( 2, pParticleEffect );
                    pAeComp.SetAttachedLayersToAnimateSimultaneously( true );
                    pSprite_Missile = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAeComp.Clone( ), new PhantomPoint( ), 1.0f );
                    pCarrierHit.ReplaceLayerWithPhantomSprite( iCount, pSprite_Missile );  //10 to 14 are missile explosion layers
                }
                AnimatingAEComposition pCarrierSunk = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_CarrierSink_AECompData;
                pCarrierSunk.ReplaceLayerWithPhantomSprite( 20, pSprite_MiniCarrier_Font );
                // Disables a run of consecutive layers: 5 through iCnt in the normal and hit
                // compositions, and the same count starting at 3 in the sunk one. For the carrier
                // that is 5..14 (ten layers) and 3..12. This range covers the missile explosion
                // layers 10 to 14.
                for( int iIndex = 5, iCnt = 14, iLyrCnt = 3; iIndex <= iCnt; iIndex++, iLyrCnt++ )
                {
                    pCarrier.SetLayerDisabled( iIndex, true );
                    pCarrierHit.SetLayerDisabled( iIndex, true );
                    pCarrierSunk.SetLayerDisabled( iLyrCnt, true );
                }
            // The three carrier sprites are wrapped only after all layer edits, so each starts
            // with its explosion layers disabled.
            pSprites_Carrier[ 0 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pCarrier, new PhantomPoint( ), 1.0f );
            pSprites_Carrier[ 1 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pCarrierHit, new PhantomPoint( ), 1.0f );
            pSprites_Carrier[ 2 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pCarrierSunk, new PhantomPoint( ), 1.0f );

            pSprites_BattleShip = new PhantomSprite[ 3 ];
                // The battleship repeats the carrier wiring with its own layer numbers: font at 13
                // in normal and hit, 18 in sunk.
                AnimatingAEComposition pBattleship = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Battleship_AECompData;
                pBattleship.ReplaceLayerWithPhantomSprite( 13, pSprite_MiniBattleship_Font );
                AnimatingAEComposition pBattleshipHit = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData;
                pBattleshipHit.ReplaceLayerWithPhantomSprite( 13, pSprite_MiniBattleship_Font );
                for( int iCount = 9; iCount <= 12; iCount++ )  //9 to 12 are missile explosion layers
                {
                    pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                    pAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone( );
                    pAeComp.ReplaceLayerWithPhantomSprite( 2, pParticleEffect );
                    pAeComp.SetAttachedLayersToAnimateSimultaneously( true );
                    pSprite_Missile = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAeComp.Clone( ), new PhantomPoint( ), 1.0f );
                    pBattleshipHit.ReplaceLayerWithPhantomSprite( iCount, pSprite_Missile );
                }
                AnimatingAEComposition pBattleshipSunk = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData;
                pBattleshipSunk.ReplaceLayerWithPhantomSprite( 18, pSprite_MiniBattleship_Font );
                // For the battleship the disabled runs are 5..12 (eight layers) in normal and hit,
                // and 3..10 in sunk.
                for( int iIndex = 5, iCnt = 12, iLyrCnt = 3; iIndex <= iCnt; iIndex++, iLyrCnt++ )
                {
                    pBattleship.SetLayerDisabled( iIndex, true );
                    pBattleshipHit.SetLayerDisabled( iIndex, true );
                    pBattleshipSunk.SetLayerDisabled( iLyrCnt, true );
                }
            pSprites_BattleShip[ 0 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBattleship, new PhantomPoint( ), 1.0f );
            pSprites_BattleShip[ 1 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBattleshipHit, new PhantomPoint( ), 1.0f );
            pSprites_BattleShip[ 2 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBattleshipSunk, new PhantomPoint( ), 1.0f );

            pSprites_Destroyer = new PhantomSprite[ 3 ];
            AnimatingAEComposition pDestroyer = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_Destroyer_AECompData;
                // The destroyer font goes into layer 11 of the normal and hit compositions and
                // into layer 16 of the sunk one.
                pDestroyer.ReplaceLayerWithPhantomSprite( 11, pSprite_MiniDestroyer_Font );
                AnimatingAEComposition pDestroyerHit = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData;
                pDestroyerHit.ReplaceLayerWithPhantomSprite( 11, pSprite_MiniDestroyer_Font );
                for( int iCount = 8; iCount <= 10; iCount++ )  //8 to 10 are missile explosion layers
                {
                    pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                    pAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone( );
                    pAeComp.ReplaceLayerWithPhantomSprite( 2, pParticleEffect );
                    pAeComp.SetAttachedLayersToAnimateSimultaneously( true );
                    pSprite_Missile = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAeComp.Clone( ), new PhantomPoint( ), 1.0f );
                    pDestroyerHit.ReplaceLayerWithPhantomSprite( iCount, pSprite_Missile );
                }
                AnimatingAEComposition pDestroyerSunk = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData;
                pDestroyerSunk.ReplaceLayerWithPhantomSprite( 16, pSprite_MiniDestroyer_Font );
                // Destroyer runs: 5..10 (six layers) in normal and hit, 3..8 in sunk.
                for( int iIndex = 5, iCnt = 10, iLyrCnt = 3; iIndex <= iCnt; iIndex++, iLyrCnt++ )
                {
                    pDestroyer.SetLayerDisabled( iIndex, true );
                    pDestroyerHit.SetLayerDisabled( iIndex, true );
                    pDestroyerSunk.SetLayerDisabled( iLyrCnt, true );
                }
            pSprites_Destroyer[ 0 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pDestroyer, new PhantomPoint( ), 1.0f );
            pSprites_Destroyer[ 1 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pDestroyerHit, new PhantomPoint( ), 1.0f );
            pSprites_Destroyer[ 2 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pDestroyerSunk, new PhantomPoint( ), 1.0f );

            pSprites_PatrolBoat = new PhantomSprite[ 3 ];
                AnimatingAEComposition pPatrolBoat = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData;
                // The patrol boat font sits at layer 9 in the normal and hit compositions and at
                // 13 in the sunk one.
                pPatrolBoat.ReplaceLayerWithPhantomSprite( 9, pSprite_MiniPatrolBoat_Font );
                AnimatingAEComposition pPatrolBoatHit = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData;
                pPatrolBoatHit.ReplaceLayerWithPhantomSprite( 9, pSprite_MiniPatrolBoat_Font );
                // The patrol boat has the fewest explosion layers, two, against five for the
                // carrier, four for the battleship and three for the destroyer.
                for( int iCount = 7; iCount <= 8; iCount++ )  //7 to 8 are missile explosion layers
                {
                    pParticleEffect = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_ShipPegsExplosion.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                    pAeComp = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileHit_AECompData.Clone( );
                    pAeComp.ReplaceLayerWithPhantomSprite( 2, pParticleEffect );
                    pAeComp.SetAttachedLayersToAnimateSimultaneously( true );
                    pSprite_Missile = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAeComp.Clone( ), new PhantomPoint( ), 1.0f );
                    pPatrolBoatHit.ReplaceLayerWithPhantomSprite( iCount, pSprite_Missile );
                }
                AnimatingAEComposition pPatrolBoatSunk = pAssetMap_BCR.pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData;
                pPatrolBoatSunk.ReplaceLayerWithPhantomSprite( 13, pSprite_MiniPatrolBoat_Font );
                // Patrol boat runs: 5..8 (four layers) in normal and hit, 3..6 in sunk.
                for( int iIndex = 5, iCnt = 8, iLyrCnt = 3; iIndex <= iCnt; iIndex++, iLyrCnt++ )
                {
                    pPatrolBoat.SetLayerDisabled( iIndex, true );
                    pPatrolBoatHit.SetLayerDisabled( iIndex, true );
                    pPatrolBoatSunk.SetLayerDisabled( iLyrCnt, true );
                }
            pSprites_PatrolBoat[ 0 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPatrolBoat, new PhantomPoint( ), 1.0f );
            pSprites_PatrolBoat[ 1 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPatrolBoatHit, new PhantomPoint( ), 1.0f );
            pSprites_PatrolBoat[ 2 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPatrolBoatSunk, new PhantomPoint( ), 1.0f );

            // Keyed by ShipType so callers can fetch a ship's normal/hit/sunk array from its type;
            // adding a second entry with the same key would throw.
            pDict_ShipAnimations = new Dictionary<int, PhantomSprite[]>( );
            pDict_ShipAnimations.Add( (int)ShipType.Battleship, pSprites_BattleShip );
            pDict_ShipAnimations.Add( (int)ShipType.Carrier, pSprites_Carrier );
            pDict_ShipAnimations.Add( (int)ShipType.Destroyer, pSprites_Destroyer );
            pDict_ShipAnimations.Add( (int)ShipType.Patrolboat, pSprites_PatrolBoat );

            // The ambience particle is created from the asset without a Clone call, unlike the
            // other particles in this method.
            PhantomSprite pAmbienceSprite = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_FGBattleshipSpinsAmbience, new PhantomPoint( ), 1.0f, true, true );
            // Only slot 0, the plain ship sprite, is placed in the background: carrier at layer 3,
            // battleship 2, destroyer 4, patrol boat 1. The hit and sunk sprites are not attached
            // here.
            pBGAeComp.ReplaceLayerWithPhantomSprite( 3, pSprites_Carrier[ 0 ] );
            pBGAeComp.ReplaceLayerWithPhantomSprite( 2, pSprites_BattleShip[ 0 ] );
            pBGAeComp.ReplaceLayerWithPhantomSprite( 4, pSprites_Destroyer[ 0 ] );
            pBGAeComp.ReplaceLayerWithPhantomSprite( 1, pSprites_PatrolBoat[ 0 ] );
            pBGAeComp.ReplaceLayerWithPhantomSprite( 12, pAmbienceSprite );
            // Switched on after the last background replacement, so every inserted ship, font and
            // particle layer animates with the background.
            pBGAeComp.SetAttachedLayersToAnimateSimultaneously( true );
            pSprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBGAeComp, GetCenterOfScreen( ), 0f );

            pSprite_BubblesParticle = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_FG_BubbleTransition, GetCenterOfScreen( ), 0f, true, true );
            pSprite_BSSpinsTouchToContinue = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap_BCR.pAEComp_FG_InfoScreen_BattleshipSpins_AECompData, GetCenterOfScreen( ), 0.0f );

            // These three sprites have no asset and are never drawn from anything here; they exist
            // as separate objects for later code to hold state on.
            pSprite_DummyBonusTimer = new PhantomSprite( );
            pSprite_DummySinkShipTimer = new PhantomSprite( );
            pSprite_BonusSounds = new PhantomSprite( );

            //missile stuff
            PhantomSprite pMissileBubblesMain = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_MissileBubbles.Clone( ), new PhantomPoint( ), 1.0f, true, true );
            // The main and column missile launches each get their own bubbles particle and their
            // own clone of the launch composition, so both can play at once.
            PhantomSprite pMissileBubblesCol = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_MissileBubbles.Clone( ), new PhantomPoint( ), 1.0f, true, true );
            AnimatingAEComposition pMissileLaunchMain = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData.Clone( );
            pMissileLaunchMain.ReplaceLayerWithPhantomSprite( 0, pMissileBubblesMain );
            pMissileLaunchMain.SetAttachedLayersToAnimateSimultaneously( true );
            AnimatingAEComposition pMissileLaunchCol = ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData.Clone( );
            pMissileLaunchCol.ReplaceLayerWithPhantomSprite( 0, pMissileBubblesCol );
            pMissileLaunchCol.SetAttachedLayersToAnimateSimultaneously( true );

            pSprite_MissileLaunchMain = PhantomSpriteFactory.CreateAnimatingAECompSprite( pMissileLaunchMain, GetCenterOfScreen( ), 0f );
            pSprite_MissileLaunchCol = PhantomSpriteFactory.CreateAnimatingAECompSprite( pMissileLaunchCol, GetCenterOfScreen( ), 0f );


            //***The FireButton****
            pDict_FireButtonAnimations = new Dictionary<int, PhantomSprite[]>( );
            // The count sizes the main array; the indices come from FireButtonAnimationTypes, so
            // that enum's Open, Idle and Push values must be 0 to 2.
            iNumFireButtonAnims = 3; //Open, Idle, Push
            PhantomSprite[ ] pMainFireArray = new PhantomSprite[ iNumFireButtonAnims ];
                pMainFireArray[ (int)FireButtonAnimationTypes.Open ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Open_AECompData.Clone( ), GetCenterOfScreen( ), 0f );
                pMainFireArray[ (int)FireButtonAnimationTypes.Idle ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Idle_AECompData.Clone( ), GetCenterOfScreen( ), 0f );
                pMainFireArray[ (int)FireButtonAnimationTypes.Push ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Main_FireButton_Push_AECompData.Clone( ), GetCenterOfScreen( ), 0f );

                // Layer 0 is disabled in all three main fire-button animations, and the column set
                // below does the same.
                pMainFireArray[ (int)FireButtonAnimationTypes.Open ].GetAEComp( ).SetLayerDisabled( 0, true );    //the prize meter
                pMainFireArray[ (int)FireButtonAnimationTypes.Idle ].GetAEComp( ).SetLayerDisabled( 0, true );
                pMainFireArray[ (int)FireButtonAnimationTypes.Push ].GetAEComp( ).SetLayerDisabled( 0, true );

            // Sized with the literal 3 rather than iNumFireButtonAnims, so both arrays hold three
            // entries only while that count stays 3.
            PhantomSprite[ ] pColFireArray = new PhantomSprite[ 3 ]; //Open, Idle, Push
                pColFireArray[ (int)FireButtonAnimationTypes.Open ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Open_AECompData.Clone( ), GetCenterOfScreen( ), 0f );
                pColFireArray[ (int)FireButtonAnimationTypes.Idle ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Idle_AECompData.Clone( ), GetCenterOfScreen( ), 0f );
                pColFireArray[ (int)FireButtonAnimationTypes.Push ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( ( AnimatingAEComposition )pAssetMap_BCR.pAEComp_FG_SYM_Col_FireButton_Push_AECompData.Clone( ), GetCenterOfScreen( ), 0f );

                pColFireArray[ (int)FireButtonAnimationTypes.Open ].GetAEComp( ).SetLayerDisabled( 0, true );    //the prize meter
                pColFireArray[ (int)FireButtonAnimationTypes.Idle ].GetAEComp( ).SetLayerDisabled( 0, true );
                pColFireArray[ (int)FireButtonAnimationTypes.Push ].GetAEComp( ).SetLayerDisabled( 0, true );

            // Keys are reel indices: the last normal reel and the last of all reels. For example,
            // with 5 normal and 6 total reels the keys are 4 and 5. If both counts were equal, the
            // second Add would throw on the duplicate key.
            pDict_FireButtonAnimations.Add( nNumberOfNormalReels - 1, pMainFireArray );
            pDict_FireButtonAnimations.Add( nNumberOfTotalReels - 1, pColFireArray );

            // The face texture is picked by casting the ship type to an index into
            // pTextures_FaceGirl; the same sprite goes into both the transition and exit
            // compositions.
            PhantomSprite pGirl = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_BCR.pTextures_FaceGirl[ (int)ShipType.Patrolboat ], new PhantomPoint( ), 1f );

            pPatrolShipFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_PatrolBoatFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
            // All four ship fonts on the tally screens share the draw width of rect 63.
            pPatrolShipFont.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 63 ).w );
            AnimatingAEComposition pPatrolBoatSunk_TallyTransition = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData.Clone();
            AnimatingAEComposition pPatrolBoatSunk_TallyExit = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData.Clone();
            PhantomSprite[ ] pPatrolBoatImpactEFXSprites = new PhantomSprite [ 5 ];
            // Layers 1 through 5 of the transition composition each receive their own new
            // explosion particle, five in total.
            for( int iPegs = 1; iPegs <= 5; iPegs++ )
            {
                pPatrolBoatImpactEFXSprites[ iPegs - 1 ] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_PatrolBoatPegsExplosionEFX.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                pPatrolBoatSunk_TallyTransition.ReplaceLayerWithPhantomSprite( iPegs, pPatrolBoatImpactEFXSprites[ iPegs - 1 ] );
            }
            PhantomColor pPurple = new PhantomColor( 0.5137255f, 0.2627451f, 0.8156863f, 1.0f );
            // The transition composition takes the font at layer 11 and the face at layer 14, and
            // layers 7 to 9 are tinted pPurple.
            pPatrolBoatSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 11, pPatrolShipFont );
            pPatrolBoatSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 14, pGirl );
            pPatrolBoatSunk_TallyTransition.SetColorForLayer( 7, pPurple );
            pPatrolBoatSunk_TallyTransition.SetColorForLayer( 8, pPurple );
            pPatrolBoatSunk_TallyTransition.SetColorForLayer( 9, pPurple );
            // The exit composition uses different slots: font at 6, face at 9, tint on layers 2 to
            // 4. It shares the font and face instances with the transition, so text set once
            // appears on both.
            pPatrolBoatSunk_TallyExit.ReplaceLayerWithPhantomSprite( 6, pPatrolShipFont );
            pPatrolBoatSunk_TallyExit.ReplaceLayerWithPhantomSprite( 9, pGirl );
            pPatrolBoatSunk_TallyExit.SetColorForLayer( 2, pPurple );
            pPatrolBoatSunk_TallyExit.SetColorForLayer( 3, pPurple );
            pPatrolBoatSunk_TallyExit.SetColorForLayer( 4, pPurple );
            // Slots follow ShipSpriteIDs. GritText holds the font sprite itself, so callers can
            // set the tally text directly.
            PhantomSprite[ ] pPatrolBoatSprites = new PhantomSprite [ 3 ];
            pPatrolBoatSprites[ (int)ShipSpriteIDs.TransitionSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPatrolBoatSunk_TallyTransition, GetCenterOfScreen( ), 0f ); //section 01
            pPatrolBoatSprites[ (int)ShipSpriteIDs.ExitSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pPatrolBoatSunk_TallyExit, GetCenterOfScreen( ), 0f ); //section 03
            pPatrolBoatSprites[ (int)ShipSpriteIDs.GritText ] = pPatrolShipFont;

            pGirl = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_BCR.pTextures_FaceGirl[ (int)ShipType.Destroyer ], new PhantomPoint( ), 1f );

            pDestoyerShipFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_DestroyerFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
            pDestoyerShipFont.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 63 ).w );
            AnimatingAEComposition pDestroyerSunk_TallyTransition = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData.Clone();
            AnimatingAEComposition pDestroyerSunk_TallyExit = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData.Clone();
            // The array variable is reused, but a new array is allocated for each ship, and the
            // particles already inserted into the previous composition are left alone.
            pPatrolBoatImpactEFXSprites = new PhantomSprite [ 5 ];
            for( int iPegs = 1; iPegs <= 5; iPegs++ )
            {
                pPatrolBoatImpactEFXSprites[ iPegs - 1 ] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_DestroyerPegsExplosionEFX.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                pDestroyerSunk_TallyTransition.ReplaceLayerWithPhantomSprite( iPegs, pPatrolBoatImpactEFXSprites[ iPegs - 1 ] );
            }
            PhantomColor pBlue = new PhantomColor( 0.47058824f, 0.99607843f, 1.0f, 1.0f );
            // The destroyer reuses the layer numbers of the patrol boat except the face, which
            // goes to 15 here and 10 in the exit composition.
            pDestroyerSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 11, pDestoyerShipFont );
            pDestroyerSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 15, pGirl );
            pDestroyerSunk_TallyTransition.SetColorForLayer( 7, pBlue );
            pDestroyerSunk_TallyTransition.SetColorForLayer( 8, pBlue );
            pDestroyerSunk_TallyTransition.SetColorForLayer( 9, pBlue );
            pDestroyerSunk_TallyExit.ReplaceLayerWithPhantomSprite( 6, pDestoyerShipFont );
            pDestroyerSunk_TallyExit.ReplaceLayerWithPhantomSprite( 10, pGirl );
            pDestroyerSunk_TallyExit.SetColorForLayer( 2, pBlue );
            pDestroyerSunk_TallyExit.SetColorForLayer( 3, pBlue );
            pDestroyerSunk_TallyExit.SetColorForLayer( 4, pBlue );
            PhantomSprite[ ] pDestroyerSprites = new PhantomSprite [ 3 ];
            pDestroyerSprites[ (int)ShipSpriteIDs.TransitionSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pDestroyerSunk_TallyTransition, GetCenterOfScreen( ), 0f ); //section 01
            pDestroyerSprites[ (int)ShipSpriteIDs.ExitSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pDestroyerSunk_TallyExit, GetCenterOfScreen( ), 0f ); //section 03
            pDestroyerSprites[ (int)ShipSpriteIDs.GritText ] = pDestoyerShipFont;

            pGirl = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_BCR.pTextures_FaceGirl[ (int)ShipType.Battleship ], new PhantomPoint( ), 1f );

            pBattleshipShipFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_BattleshipFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
            pBattleshipShipFont.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 63 ).w );
            AnimatingAEComposition pBattleshipSunk_TallyTransition = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData.Clone();
            AnimatingAEComposition pBattleshipSunk_TallyExit = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData.Clone();
            pPatrolBoatImpactEFXSprites = new PhantomSprite [ 5 ];
            for( int iPegs = 1; iPegs <= 5; iPegs++ )
            {
                pPatrolBoatImpactEFXSprites[ iPegs - 1 ] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_BattleshipPegsExplosionEFX.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                pBattleshipSunk_TallyTransition.ReplaceLayerWithPhantomSprite( iPegs, pPatrolBoatImpactEFXSprites[ iPegs - 1 ] );
            }
            PhantomColor pGreen = new PhantomColor( 0.5372549f, 0.9019608f, 0.3529412f, 1.0f );
            // For the battleship the face goes to transition layer 16 and exit layer 11; the font
            // and tint layers are unchanged.
            pBattleshipSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 11, pBattleshipShipFont );
            pBattleshipSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 16, pGirl );
            pBattleshipSunk_TallyTransition.SetColorForLayer( 7, pGreen );
            pBattleshipSunk_TallyTransition.SetColorForLayer( 8, pGreen );
            pBattleshipSunk_TallyTransition.SetColorForLayer( 9, pGreen );
            pBattleshipSunk_TallyExit.ReplaceLayerWithPhantomSprite( 6, pBattleshipShipFont );
            pBattleshipSunk_TallyExit.ReplaceLayerWithPhantomSprite( 11, pGirl );
            pBattleshipSunk_TallyExit.SetColorForLayer( 2, pGreen );
            pBattleshipSunk_TallyExit.SetColorForLayer( 3, pGreen );
            pBattleshipSunk_TallyExit.SetColorForLayer( 4, pGreen );
            PhantomSprite[ ] pBattleshipSprites = new PhantomSprite [ 3 ];
            pBattleshipSprites[ (int)ShipSpriteIDs.TransitionSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBattleshipSunk_TallyTransition, GetCenterOfScreen( ), 0f ); //section 01
            pBattleshipSprites[ (int)ShipSpriteIDs.ExitSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pBattleshipSunk_TallyExit, GetCenterOfScreen( ), 0f ); //section 03
            pBattleshipSprites[ (int)ShipSpriteIDs.GritText ] = pBattleshipShipFont;

            pGirl = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_BCR.pTextures_FaceGirl[ (int)ShipType.Carrier ], new PhantomPoint( ), 1f );

            pCarrierShipFont = PhantomSpriteFactory.CreateFontSprite( pAssetMap_BCR.pFont_CarrierFont, new PhantomPoint( ), 1f, string.Empty, 1.0f );
            pCarrierShipFont.SetDrawWithinWidth( pAssetMap_BCR.pCoords.GetRect( 63 ).w );
            AnimatingAEComposition pCarrierSunk_TallyTransition = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData.Clone();
            AnimatingAEComposition pCarrierSunk_TallyExit = (AnimatingAEComposition)pAssetMap_BCR.pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData.Clone();
            pPatrolBoatImpactEFXSprites = new PhantomSprite [ 5 ];
            for( int iPegs = 1; iPegs <= 5; iPegs++ )
            {
                pPatrolBoatImpactEFXSprites[ iPegs - 1 ] = PhantomSpriteFactory.CreateParticleSprite( pAssetMap_BCR.pParticle_CarrierPegsExplosionEFX.Clone( ), new PhantomPoint( ), 1.0f, true, true );
                pCarrierSunk_TallyTransition.ReplaceLayerWithPhantomSprite( iPegs, pPatrolBoatImpactEFXSprites[ iPegs - 1 ] );
            }
            PhantomColor pGold = new PhantomColor( 1f, 0.6666667f, 0.14117648f, 1.0f );
            // For the carrier the face goes to transition layer 17 and exit layer 12, which
            // continues the one-layer step from ship to ship.
            pCarrierSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 11, pCarrierShipFont );
            pCarrierSunk_TallyTransition.ReplaceLayerWithPhantomSprite( 17, pGirl );
            pCarrierSunk_TallyTransition.SetColorForLayer( 7, pGold );
            pCarrierSunk_TallyTransition.SetColorForLayer( 8, pGold );
            pCarrierSunk_TallyTransition.SetColorForLayer( 9, pGold );
            pCarrierSunk_TallyExit.ReplaceLayerWithPhantomSprite( 6, pCarrierShipFont );
            pCarrierSunk_TallyExit.ReplaceLayerWithPhantomSprite( 12, pGirl );
            pCarrierSunk_TallyExit.SetColorForLayer( 2, pGold );
            pCarrierSunk_TallyExit.SetColorForLayer( 3, pGold );
            pCarrierSunk_TallyExit.SetColorForLayer( 4, pGold );
            PhantomSprite[] pCarrierSprites = new PhantomSprite[3];
            pCarrierSprites[ (int)ShipSpriteIDs.TransitionSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pCarrierSunk_TallyTransition, GetCenterOfScreen( ), 0f ); //section 01
            pCarrierSprites[ (int)ShipSpriteIDs.ExitSprite ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( pCarrierSunk_TallyExit, GetCenterOfScreen( ), 0f ); //section 03
            pCarrierSprites[ (int)ShipSpriteIDs.GritText ] = pCarrierShipFont;

            // Keyed by ShipType like the animation dictionary, giving each ship's transition, exit
            // and font sprites for its sunk tally.
            pDict_BattleShipTally = new Dictionary<int, PhantomSprite[]>();
            pDict_BattleShipTally.Add( (int)ShipType.Patrolboat, pPatrolBoatSprites );
            pDict_BattleShipTally.Add( (int)ShipType.Destroyer, pDestroyerSprites );
            pDict_BattleShipTally.Add( (int)ShipType.Battleship, pBattleshipSprites );
            pDict_BattleShipTally.Add( (int)ShipType.Carrier, pCarrierSprites );

        }

        void InitPickOpponent(  )
        {

        }

        #endregion initFuntions
    }   //END public class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
}
