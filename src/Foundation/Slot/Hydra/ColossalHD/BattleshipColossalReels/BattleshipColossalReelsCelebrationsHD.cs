namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The game's win celebrations: a big win (level 1 and up) shows its art and plays its sound
    /// for at least fBigWinDuration, and the game waits for it (BigWinIsFinished) before the next
    /// spin.
    /// </summary>
    public class BattleshipColossalReelsCelebrationsHD : HydraSlotCelebrations
    {
        private readonly PhantomSprite pSprite_BigWin = new PhantomSprite();
        private PhantomSample pSample_BigWin;
        private float fBigWinDuration = 3000f;

        public BattleshipColossalReelsCelebrationsHD(bool showingCash) : base(showingCash)
        {
            pSprite_BigWin.SetFadeLevel(0f);
        }

        public void SetBigWin(AnimatingAEComposition pAnimation, PhantomPoint pMidPoint, PhantomSample pSample, float fDuration)
        {
            pSprite_BigWin.CreateFromAnimatingTileMap(pAnimation);
            pSprite_BigWin.SetMidPosition(pMidPoint);
            pSample_BigWin = pSample;
            fBigWinDuration = fDuration;
        }

        /// <summary>
        /// No big win is showing.
        /// </summary>
        public bool BigWinIsFinished()
        {
            return pSprite_BigWin.ActionsComplete();
        }

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();
            if (iCurrentCelebrationLevel < 1)
            {
                return;
            }
            float fTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_BigWin.QueueFade(fTime, 0f, 1f, 250f);
            pSprite_BigWin.StartAnimation();
            pSprite_BigWin.QueueFade(fTime + fBigWinDuration, 1f, 0f, 250f);
            if (pSample_BigWin != null)
            {
                pSample_BigWin.Play();
            }
        }

        /// <summary>
        /// The next spin (or the whole win shown at once) ends the big win.
        /// </summary>
        public override void StopCelebrations()
        {
            base.StopCelebrations();
            pSprite_BigWin.ClearActionsQueue();
            pSprite_BigWin.StopAnimation();
            pSprite_BigWin.SetFadeLevel(0f);
        }

        public override void Update()
        {
            base.Update();
            pSprite_BigWin.Update();
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            pSprite_BigWin.Draw();
        }
    }
}
