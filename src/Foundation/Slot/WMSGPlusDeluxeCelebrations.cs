/*
 * Plays a big-win celebration for a slot game by loading a set of textures from one asset bundle
 * and showing them as sprites over the main play area. The constructor loads each texture, wraps
 * it in a PhantomTexture and then a PhantomSprite, and subscribes HandleSlotEvent to four slot
 * event types. SetPayoutDurationInfo ranks a win by its ratio to the bet, and for ratios of 10 or
 * more it fades the exclamation, effect-frame and title sprites up to full. A FINISHED_PAYOUT
 * event fades them back to zero through StopWinMeterCelebrations. Update and
 * DrawMainAreaCelebrations advance and draw that same group of sixteen sprites on each call, and
 * FlushAllTextures releases the bundle.
 */
using System;
using UnityEngine;
using UI;
using com.pelreTo.framework;
using com.pelreTo.vector;
using IFacebook;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Overrides the SlotCelebrationsManager hooks; the win-meter hook and the paid-out hook are
    /// left empty, so the visible effect comes only from the payout-duration path and the
    /// finished-payout event.
    /// </summary>
    public class WMSGPlusDeluxeCelebrations : SlotCelebrationsManager
    {
    	/// <summary>
    	/// Passed as the version argument to PhantomAssetBundle.Init in the constructor; because it
    	/// is static and writable, a new value only reaches instances built after it is set.
    	/// </summary>
    	public static int WMSGPlusDeluxeSlotCelebrationsBundleVersion = 1;

        /// <summary>
        /// Tier indices 0 to 3 into the bExplosion flags in SetPayoutDurationInfo, also used there
        /// as loop bounds, so each tier's loop runs its index plus one times.
        /// </summary>
        protected const int GoodWin = 0;
        protected const int ExcellentWin = 1;
        protected const int AmazingWin = 2;
        protected const int IncredibleWin = 3;

        /// <summary>
        /// Raw textures read from the bundle under the same names as the fields; each one feeds the
        /// PhantomTexture field of the same name.
        /// </summary>
        protected Texture2D Big_Win_Exclam_Magnificent;
        protected Texture2D Big_Win_Exclam_Outstanding;
        protected Texture2D Big_Win_Exclam_Terrific;
        protected Texture2D Big_Win_Exclam_Unbelievable;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected Texture2D Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected Texture2D Big_Win_GP_AwardText_FreeSpins;
        protected Texture2D Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected Texture2D Big_Win_TallyAwardOverlay;
        protected Texture2D Big_Win_Title_BigWin;
        protected Texture2D Big_Win_Title_MegaWin;
        protected Texture2D Big_Win_Title_SuperBigWin;

        /// <summary>
        /// Wrappers around the Texture2D fields; all but the free-spins text and the tally overlay
        /// use the single-argument constructor.
        /// </summary>
        protected PhantomTexture ptBig_Win_Exclam_Magnificent;
        protected PhantomTexture ptBig_Win_Exclam_Outstanding;
        protected PhantomTexture ptBig_Win_Exclam_Terrific;
        protected PhantomTexture ptBig_Win_Exclam_Unbelievable;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected PhantomTexture ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected PhantomTexture ptBig_Win_GP_AwardText_FreeSpins;
        protected PhantomTexture ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomTexture ptBig_Win_TallyAwardOverlay;
        protected PhantomTexture ptBig_Win_Title_BigWin;
        protected PhantomTexture ptBig_Win_Title_MegaWin;
        protected PhantomTexture ptBig_Win_Title_SuperBigWin;

        /// <summary>
        /// Sprites built on the wrappers. The free-spins text, the fixed-width font sprite and the
        /// tally overlay are created here but never passed to Update, Draw or any fade change
        /// outside the constructor; the other sixteen are handled together everywhere.
        /// </summary>
        protected PhantomSprite psBig_Win_Exclam_Magnificent;
        protected PhantomSprite psBig_Win_Exclam_Outstanding;
        protected PhantomSprite psBig_Win_Exclam_Terrific;
        protected PhantomSprite psBig_Win_Exclam_Unbelievable;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08;
        protected PhantomSprite psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09;
        protected PhantomSprite psBig_Win_GP_AwardText_FreeSpins;
        protected PhantomSprite psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109;
        protected PhantomSprite psBig_Win_TallyAwardOverlay;
        protected PhantomSprite psBig_Win_Title_BigWin;
        protected PhantomSprite psBig_Win_Title_MegaWin;
        protected PhantomSprite psBig_Win_Title_SuperBigWin;

        /// <summary>
        /// Source of every texture above; initialised in the constructor and flushed by
        /// FlushAllTextures.
        /// </summary>
        private PhantomAssetBundle bundle;

        /// <summary>
        /// The steps run in a fixed order: Init runs before any Load, each Texture2D is loaded
        /// before its PhantomTexture wraps it, and each PhantomTexture exists before its sprite is
        /// built, since every step reads the field the previous step set.
        /// </summary>
        public WMSGPlusDeluxeCelebrations() : base()
        {
            bundle = new PhantomAssetBundle();
            bundle.Init( "WMSGPlusDeluxeSlotCelebrations.unity3d", WMSGPlusDeluxeSlotCelebrationsBundleVersion );

            // The same handler is registered for all four types; the switch in HandleSlotEvent
            // decides what each one does.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, new SlotEventDispatcher.EventHandler(HandleSlotEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_LOADING, new SlotEventDispatcher.EventHandler(HandleSlotEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS, new SlotEventDispatcher.EventHandler(HandleSlotEvent));
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, new SlotEventDispatcher.EventHandler(HandleSlotEvent));

            // Each Load result is cast straight to Texture2D, so an asset of another type makes
            // the cast throw InvalidCastException, while a null result simply stays null.
            Big_Win_Exclam_Magnificent = (Texture2D)bundle.Load( "Big_Win_Exclam_Magnificent", typeof( Texture2D ));
            Big_Win_Exclam_Outstanding = (Texture2D)bundle.Load( "Big_Win_Exclam_Outstanding", typeof( Texture2D ));
            Big_Win_Exclam_Terrific = (Texture2D)bundle.Load( "Big_Win_Exclam_Terrific", typeof( Texture2D ));
            Big_Win_Exclam_Unbelievable = (Texture2D)bundle.Load( "Big_Win_Exclam_Unbelievable", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08", typeof( Texture2D ));
            Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = (Texture2D)bundle.Load( "Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09", typeof( Texture2D ));
            Big_Win_GP_AwardText_FreeSpins = (Texture2D)bundle.Load( "Big_Win_GP_AwardText_FreeSpins", typeof( Texture2D ));
            Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = (Texture2D)bundle.Load( "Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109", typeof( Texture2D ));
            Big_Win_TallyAwardOverlay = (Texture2D)bundle.Load( "Big_Win_TallyAwardOverlay", typeof( Texture2D ));
            Big_Win_Title_BigWin = (Texture2D)bundle.Load( "Big_Win_Title_BigWin", typeof( Texture2D ));
            Big_Win_Title_MegaWin = (Texture2D)bundle.Load( "Big_Win_Title_MegaWin", typeof( Texture2D ));
            Big_Win_Title_SuperBigWin = (Texture2D)bundle.Load( "Big_Win_Title_SuperBigWin", typeof( Texture2D ));

            ptBig_Win_Exclam_Magnificent = new PhantomTexture(Big_Win_Exclam_Magnificent);
            ptBig_Win_Exclam_Outstanding = new PhantomTexture(Big_Win_Exclam_Outstanding);
            ptBig_Win_Exclam_Terrific = new PhantomTexture(Big_Win_Exclam_Terrific);
            ptBig_Win_Exclam_Unbelievable = new PhantomTexture(Big_Win_Exclam_Unbelievable);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = new PhantomTexture(Big_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);
            // Unlike the plain wrappers, the free-spins text and the tally overlay use the
            // overload taking two float sizes and a PhantomRect of (0, 0, 1, 1).
            ptBig_Win_GP_AwardText_FreeSpins = new PhantomTexture(Big_Win_GP_AwardText_FreeSpins, 0.39296874f, 0.08888889f, new PhantomRect(0f,0f,1f,1f));
            ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = new PhantomTexture(Big_Win_KronosFreeSpinsAwardedFixedWidthFont80x109);
            ptBig_Win_TallyAwardOverlay = new PhantomTexture(Big_Win_TallyAwardOverlay, 0.48203126f, 0.47083333f, new PhantomRect(0f,0f,1f,1f));
            ptBig_Win_Title_BigWin = new PhantomTexture(Big_Win_Title_BigWin);
            ptBig_Win_Title_MegaWin = new PhantomTexture(Big_Win_Title_MegaWin);
            ptBig_Win_Title_SuperBigWin = new PhantomTexture(Big_Win_Title_SuperBigWin);

            psBig_Win_Exclam_Magnificent = new PhantomSprite(ptBig_Win_Exclam_Magnificent);
            psBig_Win_Exclam_Outstanding = new PhantomSprite(ptBig_Win_Exclam_Outstanding);
            psBig_Win_Exclam_Terrific = new PhantomSprite(ptBig_Win_Exclam_Terrific);
            psBig_Win_Exclam_Unbelievable = new PhantomSprite(ptBig_Win_Exclam_Unbelievable);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09 = new PhantomSprite(ptBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09);
            psBig_Win_Title_BigWin = new PhantomSprite(ptBig_Win_Title_BigWin);
            psBig_Win_Title_MegaWin = new PhantomSprite(ptBig_Win_Title_MegaWin);
            psBig_Win_Title_SuperBigWin = new PhantomSprite(ptBig_Win_Title_SuperBigWin);

            psBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109 = new PhantomSprite(ptBig_Win_KronosFreeSpinsAwardedFixedWidthFont80x109);

            psBig_Win_GP_AwardText_FreeSpins = new PhantomSprite(ptBig_Win_GP_AwardText_FreeSpins);
            // Placed at mid position (0.5, 0.3) and started at fade level 0.
            psBig_Win_GP_AwardText_FreeSpins.SetMidPosition(0.5f, 0.3f);
            psBig_Win_GP_AwardText_FreeSpins.SetFadeLevel(0);
            
            psBig_Win_TallyAwardOverlay = new PhantomSprite(ptBig_Win_TallyAwardOverlay);
            // The tally overlay sits at the midpoint (0.5, 0.5), starts at fade level 0 and is
            // scaled to 0.8.
            psBig_Win_TallyAwardOverlay.SetMidPosition(0.5f, 0.5f);
            psBig_Win_TallyAwardOverlay.SetFadeLevel(0);
            psBig_Win_TallyAwardOverlay.SetScale(0.8f);
        }

        /// <summary>
        /// Advances the same sixteen sprites that DrawMainAreaCelebrations draws and that both fade
        /// blocks change; a sprite added to one of these four lists must be added to the others to
        /// behave like the rest.
        /// </summary>
        public override void Update()
        {
            psBig_Win_Exclam_Magnificent.Update();
            psBig_Win_Exclam_Outstanding.Update();
            psBig_Win_Exclam_Terrific.Update();
            psBig_Win_Exclam_Unbelievable.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08.Update();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09.Update();
            psBig_Win_Title_BigWin.Update();
            psBig_Win_Title_MegaWin.Update();
            psBig_Win_Title_SuperBigWin.Update();
        }
        
        /// <summary>
        /// Draws in declaration order: four exclamations, nine effect frames, then three titles.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            psBig_Win_Exclam_Magnificent.Draw();
            psBig_Win_Exclam_Outstanding.Draw();
            psBig_Win_Exclam_Terrific.Draw();
            psBig_Win_Exclam_Unbelievable.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08.Draw();
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09.Draw();
            psBig_Win_Title_BigWin.Draw();
            psBig_Win_Title_MegaWin.Draw();
            psBig_Win_Title_SuperBigWin.Draw();
        }

        /// <summary>
        /// Left empty, so this class draws nothing on the win meter.
        /// </summary>
        public override void DrawWinMeterCelebrations()
        {
        }

        /// <summary>
        /// Every call starts from fresh local state, with fNewDuration at 0 and all four bExplosion
        /// flags false, so the branch taken depends only on the integer ratio iWinValue / totalBet.
        /// Long division truncates, so a 2,499 win on a 100 bet gives 24 and falls short of the
        /// ExcellentWin tier.
        /// </summary>
        public override void SetPayoutDurationInfo(float fDuration, long iStartValue, long iWinValue, long totalBet)
        {
            float fNewDuration = 0;
            bool[] bExplosion = new bool[4]{false, false, false, false};
            // Wins under 1000 return before any division or fade change, whatever the bet; a 900
            // win on a 10 bet (ratio 90) is skipped.
            if (iWinValue < 1000)
            {
                return;
            }

            // Tiers are checked from the highest down and the else-if chain takes at most one, so
            // a ratio of 120 runs only this IncredibleWin branch. With totalBet at 0 and a win of
            // 1000 or more, the long division throws DivideByZeroException.
            if (!bExplosion[3] && iWinValue / totalBet >= 100)
            {
                bExplosion[3] = true;
                // When a fifth of fDuration is at most 2500, it is added once. Otherwise the loop
                // runs four times, from GoodWin to IncredibleWin, adding a fifth each time: for
                // fDuration 15000 a fifth is 3000, which is above 2500, so 4 × 3000 = 12000 is
                // added.
                if (fDuration / 5 <= 2500)
                {
                    fNewDuration += fDuration / 5;
                }
                else             // if we want to extend then...
                {
                    for (int i = GoodWin; i <= IncredibleWin; i++)
                        fNewDuration += (fDuration / 5);
                }
            }
            else if (!bExplosion[AmazingWin] && iWinValue / totalBet >= 50)
            {
                bExplosion[AmazingWin] = true;

                // Same cap on a fifth of fDuration; above it, the loop runs three times and adds a
                // quarter each time. With ratio 60 and fDuration 20000, a fifth is 4000, which is
                // over the cap, so 3 × 5000 = 15000 is added.
                if (fDuration / 5 <= 2500)
                {
                    fNewDuration += fDuration / 5;
                }
                else         // if we want to extend then...
                {
                    for (int i = GoodWin; i <= AmazingWin; i++)
                        fNewDuration += (fDuration / 4);
                }
            }
            else if (!bExplosion[ExcellentWin] && iWinValue / totalBet >= 25)
            {
                bExplosion[ExcellentWin] = true;

                // Above the cap this tier adds a third twice: fDuration 15000 gives 2 × 5000 =
                // 10000, while fDuration 10000 (a fifth of 2000) adds just 2000.
                if (fDuration / 5 <= 2500)
                {
                    fNewDuration += fDuration / 5;
                }
                else         // if we want to extend then...
                {
                    for (int i = GoodWin; i <= ExcellentWin; i++)
                        fNewDuration += (fDuration / 3);
                }
            }
            else if (!bExplosion[GoodWin] && iWinValue / totalBet >= 10)
            {
                // Ratios from 10 to 24 reach this tier, which has no 2500 check and always adds
                // half of fDuration, for example 4000 when fDuration is 8000.
                bExplosion[GoodWin] = true;

                fNewDuration += fDuration/ 2;
            }

            // DRAW!
            if (iWinValue / totalBet >= 10)
            {
                // The fade block repeats the lowest tier's ratio test, so every ratio of 10 or
                // more sets all sixteen sprites to fade level 1 whichever tier was chosen, and a
                // win of 1000 or more with a ratio under 10 changes nothing.
                psBig_Win_Exclam_Magnificent.SetFadeLevel(1);
                psBig_Win_Exclam_Outstanding.SetFadeLevel(1);
                psBig_Win_Exclam_Terrific.SetFadeLevel(1);
                psBig_Win_Exclam_Unbelievable.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08.SetFadeLevel(1);
                psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09.SetFadeLevel(1);
                psBig_Win_Title_BigWin.SetFadeLevel(1);
                psBig_Win_Title_MegaWin.SetFadeLevel(1);
                psBig_Win_Title_SuperBigWin.SetFadeLevel(1);

           }
        }

        /// <summary>
        /// HandleSlotEvent
        /// </summary>
        public override void HandleSlotEvent(SlotEvent e)
        {
            // Only PAYOUT and FINISHED_PAYOUT do work. TOGGLE_SHOW_CASH_CREDITS is matched and
            // ignored, and FINISHED_LOADING, although registered in the constructor, matches no
            // case and leaves the switch without effect.
            switch (e.eventType)
            {
                case SlotEventTypes.PAYOUT:
                    // Each field is read through its own cast to SlotEventPayout, so an event
                    // tagged PAYOUT that is of another class throws InvalidCastException here;
                    // denom is also cast to SlotMachineDenominations before forwarding.
                    HandleSlotPaidOut(((SlotEventPayout)e).gameType, (int)((SlotEventPayout)e).creditsPaid, ((SlotEventPayout)e).creditsBet, (SlotMachineDenominations)((SlotEventPayout)e).denom, ((SlotEventPayout)e).bDreamWorldOdds, ((SlotEventPayout)e).bDoingFreeSpins, ((SlotEventPayout)e).bPaidForSpin);
                    break;
                case SlotEventTypes.FINISHED_PAYOUT:
                    // Hides the celebration by zeroing the fades that SetPayoutDurationInfo
                    // raised.
                    StopWinMeterCelebrations();
                    break;
                case SlotEventTypes.TOGGLE_SHOW_CASH_CREDITS:
                    break;
            }
        }

        /// <summary>
        /// Empty override, so the fields the PAYOUT case forwards here have no effect in this
        /// class.
        /// </summary>
        public override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
        }

        /// <summary>
        /// Sets the same sixteen sprites to fade level 0, undoing the fade block in
        /// SetPayoutDurationInfo; the free-spins text and the tally overlay are not touched.
        /// </summary>
        public override void StopWinMeterCelebrations()
        {
            psBig_Win_Exclam_Magnificent.SetFadeLevel(0f);
            psBig_Win_Exclam_Outstanding.SetFadeLevel(0f);
            psBig_Win_Exclam_Terrific.SetFadeLevel(0f);
            psBig_Win_Exclam_Unbelievable.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz01.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz02.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz03.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz04.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz05.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz06.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz07.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz08.SetFadeLevel(0f);
            psBig_Win_ExclamationFXFrames_Exclamation_XPL_Horiz09.SetFadeLevel(0f);
            psBig_Win_Title_BigWin.SetFadeLevel(0f);
            psBig_Win_Title_MegaWin.SetFadeLevel(0f);
            psBig_Win_Title_SuperBigWin.SetFadeLevel(0f);
        }

        /// <summary>
        /// fTime is not read, so the bundle is flushed at once; the texture, wrapper and sprite
        /// fields keep their references afterwards.
        /// </summary>
        public override void FlushAllTextures( float fTime )
        {
            bundle.Flush ();
        }
    }
}
