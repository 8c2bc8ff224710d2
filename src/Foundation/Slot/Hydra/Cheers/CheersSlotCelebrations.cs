namespace RENNOTIA.Foundation.Slot.Hydra.Cheers
{
	/// <summary>
	/// Extension of the Standard game celebrations class.
	///
	/// It overrides methods from <see cref="SlotCelebrations"/> to implement game-specific behaviour.
	/// </summary>
	public class CheersSlotCelebrations : HydraSlotCelebrations {

		private PhantomSample[] pSamples_BangUp;
		private PhantomSample   pSample_Stinger;
		private PhantomSample   pSample_BigWinSample;
		private PhantomSample   pSample_CheersIntro;

		private PhantomSprite pSprite_SoundTimer;
		private int iBangupIndex;
		private bool bIsAwaitingFSMusicStart;

		private PhantomSample[] pSamples_CliffQuips;
		private PhantomSample   pSample_CurrentQuip;
		private RandomWithoutRepeat rwor_CliffQuipSelector;

		/// <summary>
		/// Initializes a new instance of the <see cref="CheersSlotCelebrations"/> class.
		/// </summary>
		/// <param name="showingCash"><see langword="true"/> to display the users current cash during the celebration; <see langword="false"/> otherwise.</param>
		public CheersSlotCelebrations(bool showingCash) : base(showingCash)
		{
			pSprite_SoundTimer = new PhantomSprite();
			bIsAwaitingFSMusicStart = false;

			rwor_CliffQuipSelector = new RandomWithoutRepeat( 0, 6 );
		}

		protected override void InitThresholdLevels()
		{
			// Level 1 starts at 50; level 2 is set so high it is never reached in practice.
			fThresholds[1] = 50.0f;
			fThresholds[2] = 3.0E19f;
		}

		public void SetBangups(PhantomSample[] bangupSamples ){
			pSamples_BangUp = bangupSamples;
		}

		public void SetStinger(PhantomSample pSample){
			pSample_Stinger = pSample;
		}

		public void SetBigWinSample(PhantomSample pSample){
			pSample_BigWinSample = pSample;
		}

		protected PhantomSample GetBigWinSample(){
			return pSample_BigWinSample;
		}

		public void SetCheersIntroSample(PhantomSample pSample){
			pSample_CheersIntro = pSample;
		}

		public void SetQuips(PhantomSample[] quipSamples ){
			pSamples_CliffQuips = quipSamples;
		}

		/// <summary>
		/// Uses iBangupIndex, which only GetCountupDuration sets. Call that first: while the index
		/// is still 0 this reads element -1. SetBangups must supply at least 4 samples.
		/// </summary>
		protected override PhantomSample GetCounterLoop(int iCelebrationLevel) {
			if (pSamples_BangUp[iBangupIndex-1] != null ) {
				return pSamples_BangUp[iBangupIndex-1];
			}
			UnityEngine.Debug.Log("GetCelebrationSample returning null");
			return null;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel) {
			if (pSamples_BangUp[iBangupIndex-1] != null ) {
				return pSamples_BangUp[iBangupIndex-1];
			}
			UnityEngine.Debug.Log("GetCelebrationSample returning null");
			return null;
		}

		protected override PhantomSample GetStinger(int iCelebrationLevel) {
			return pSample_Stinger;
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			float fMinDuration;

			// Integer division truncates. For example, a win of 3000 at 10 per line gives a
			// multiplier of 300, so margin is 13.
			long multiplier = totalWinAmount/GetBetPerLine();
			int margin = 0;

			if (multiplier > 10000000)
			{   // with total bet of 50, this is a $10m win
				margin = 19;
			} else if (multiplier > 1500)
			{   // payline top (5x K) at bigger-of-two-bets
				margin = 18;
			} else if (multiplier > 1250)
			{   // payline top (4x K) at bigger-of-two-bets
				margin = 17;
			} else if (multiplier > 1000)
			{   // payline top (5x N) at bigger-of-two-bets
				margin = 16;
			} else if (multiplier > 800)
			{   // payline top (3x K) at bigger-of-two-bets
				margin = 15;
			} else if (multiplier > 520)
			{   // payline top (5x D) at bigger-of-two-bets
				margin = 14;
			} else if (multiplier > 281)
			{   // 50x is payline top (5x S) at bigger-of-two-bets
				margin = 13;
			} else if (multiplier > 241)
			{   // payline second = 4x sam
				margin = 12;
			} else if (multiplier > 201)
			{   // payline 3rd = 3x sam
				margin = 11;
			} else if (multiplier > 161)
			{   // payline 4th = 2x sam
				margin = 10;
			} else if (multiplier > 129)
			{   // payline 5th = 5x C scatter
				margin = 9;
			} else if (multiplier > 97)
			{   // payline 6th = 5x F scatter
				margin = 8;
			} else if (multiplier > 65)
			{   // payline 7th = 5x D, 3x C, 2x N scatter
				margin = 7;
			} else if (multiplier > 41)
			{   // payline 8th = 5x S, 5x L scatter
				margin = 6;
			} else if (multiplier > 33)
			{   // payline 9th = 2x K
				margin = 5;
			} else if (multiplier > 25)
			{   // payline 10th = 2x Q scatter
				margin = 4;
			} else if (multiplier > 17)
			{   // payline 11th = 2x J
				margin = 3;
			} else if (multiplier > 9)
			{   // payline 12th = 2x A
				margin = 2;
			} else
			{   // payline 13th = m1
				margin = 1;
			}

			// Bet size moves the level by one step. Continuing the example, 300 at a bet above
			// two-thirds of the max gives margin 14, which is 15500 ms.
			if (betAmount > GetTotalMaxBet()*.6666666f) // higher than 2/3rds of the max bet, round up
			{
				margin++;
			}
			else if ( betAmount < GetTotalMaxBet()*.3333333f) // lower than 1/3 of the max, round down
			{
				margin--;
			}
			// Clamps margin to 1..19 so that the switch below always hits a listed case.
			if (margin <= 0) {
				margin=1;
			}
			else if (margin > 19) {
				margin=19;
			}

			switch (margin) {
			case 1:
			default:
				fMinDuration=0;
				break;
			case 2:
				fMinDuration=0;
				break;
			case 3:
				fMinDuration=450;
				break;
			case 4:
				fMinDuration=900;
				break;
			case 5:
				fMinDuration=1200;
				break;
			case 6:
				fMinDuration=1500;
				break;
			case 7:
				fMinDuration=2400;
				break;
			case 8:
				fMinDuration=2800;
				break;
			case 9:
				fMinDuration=3500;
				break;
			case 10:
				fMinDuration=3700;
				break;
			case 11:
				fMinDuration=5400;
				break;
			case 12:
				fMinDuration=6800;
				break;
			case 13:
				fMinDuration=9800;
				break;
			case 14:
				fMinDuration=15500;
				break;
			case 15:
				fMinDuration=22250;
				break;
			case 16:
				fMinDuration=28000;
				break;
			case 17:
				fMinDuration=34000;
				break;
			case 18:
				fMinDuration=39500;
				break;
			case 19:
				fMinDuration=48000;
				break;
			}

			// Chooses the bang-up sample from the win relative to total bet. For example, a win of
			// 700 on a 100 bet gives 7, which is index 3; anything below 1x gives index 1.
			long normalizedMultiplier = totalWinAmount / GetTotalBetAmount();
			if (normalizedMultiplier >= 15) {
				iBangupIndex = 4;
			} else if ( normalizedMultiplier >= 7 && normalizedMultiplier < 15 ){
				iBangupIndex = 3;
			} else if ( normalizedMultiplier >= 1 && normalizedMultiplier < 7 ){
				iBangupIndex = 2;
			} else {
				iBangupIndex = 1;
			}

			return fMinDuration;
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{

			// Free spins and sub-threshold wins keep the base sound. Only main-game celebration
			// levels 1 and up get the big-win loop, intro and quip.
			if (iCurrentCelebrationLevel < 1 || m_bDoingFreeSpins) {
				base.PlayPayingOutSound (m_bDoingFreeSpins);
			} else if (!m_bDoingFreeSpins && iCurrentCelebrationLevel >= 1) {
				if (m_pSlotCounterLoop != null && pSample_BigWinSample != null) {
					m_pSlotCounterLoop.Start (pSample_BigWinSample, GetStinger (iCurrentCelebrationLevel), GetCounterLoopBeatTime (iCurrentCelebrationLevel));
				}
				// pSample_CheersIntro must be set through SetCheersIntroSample before any level 1
				// or higher win in the main game.
				pSample_CheersIntro.Loop (75);

				// schedule a random quip here
				PlayRandomCliffQuip(2000.0f);

			}
		}

		public override void SetFSWinFont(PhantomFont pFont_FSWin, PhantomRect pRect)
		{
			base.SetFSWinFont(pFont_FSWin, pRect);

			// this is not quite the same thing as "centred", so put it where we need to be
			if (m_bDoingFreeSpins)
			{
				pSprite_WinAmount.SetMidPosition(pRect.Center());
			}
		}

		public override void StopCreditCounterLoop(){
			base.StopCreditCounterLoop();

			// Mirrors the condition in PlayPayingOutSound, so the intro is stopped only when it
			// was started.
			if (!m_bDoingFreeSpins && (iCurrentCelebrationLevel >= 1)) {
				pSample_CheersIntro.Stop();
			}
		}

		/// <summary>
		/// The flag is set after queuing, and Update starts the music once the oe queue drains.
		/// </summary>
		public virtual void QueueStartFreeSpinMusic(float fStartTime)
		{
			// wait for the end-of-round incremental accumulator animation to end
			oe.QueueDummyAction(fStartTime,1.0f);

			// then set the music going
			bIsAwaitingFSMusicStart = true;
		}

		public void AddWinMeterGlowTexture( PhantomTexture pTexture, PhantomRect pRect_Pos, int celebrationLevel ){
			pWinMeterAward_Sprite[celebrationLevel] = new PhantomSprite();
			pWinMeterAward_Sprite[celebrationLevel].CreateFromPhantomTexture(pTexture);
			pWinMeterAward_Sprite[celebrationLevel].SetMidPosition(pRect_Pos.Center());

			pWinMeterAward_Sprite[celebrationLevel].SetFadeLevel(0);
		}

		/// <summary>
		/// Start any required minimum-duration celebrations in the main window that won't
		/// be handled as part of the win meter.
		/// </summary>
		protected override void HandleMainAreaCelebrations()
		{
			if (!m_bDoingFreeSpins) {
				base.HandleMainAreaCelebrations();
			}

		}

		/// <summary>
		/// Fades in the win meter glow for the current celebration level.
		/// </summary>
		protected override void HandleWinMeterCelebrations()
		{
			float ms = PhantomUtil.PhantomGetTimeMS();

			if (!m_bDoingFreeSpins && (pWinMeterAward_Sprite[iCurrentCelebrationLevel] != null)) {
				// fade in the appropriate glow
				pWinMeterAward_Sprite[iCurrentCelebrationLevel].QueueFade(ms,0.0f,1.0f,250);

			}

		}

		protected override bool IsCounterLoop(int celebrationLevel){
			return true;
		}

		/// <summary>
		/// Ends any celebrations that are already in progress. This is usually necessary
		/// the moment any user action is taken.
		/// </summary>
		protected override void StopWinMeterCelebrations()
		{
			float ms = PhantomUtil.PhantomGetTimeMS();

			if (!m_bDoingFreeSpins && (pWinMeterAward_Sprite[iCurrentCelebrationLevel] != null)) {
				// fade out the appropriate glow
				pWinMeterAward_Sprite[iCurrentCelebrationLevel].QueueFade(ms,1.0f,0.0f,250);
			}


			if (!m_bDoingFreeSpins) {
				StopCliffQuip();
			}

		}

		public override void StopFreeSpinMusic(float fadeOutDuration)
		{
			// Clearing the queue and the flag stops a pending QueueStartFreeSpinMusic from
			// starting music after this stop.
			oe.ClearActionsQueue();
			bIsAwaitingFSMusicStart = false;
			base.StopFreeSpinMusic(fadeOutDuration) ;
		}

		public override void Update()
		{
			base.Update();

			// Polled every frame. The flag is cleared before StartFreeSpinMusic so the music
			// starts only once.
			if (bIsAwaitingFSMusicStart && oe.ActionsComplete())
			{
				bIsAwaitingFSMusicStart = false;
				StartFreeSpinMusic();
			}
			pSprite_SoundTimer.Update();
		}

		private void PlayRandomCliffQuip( float fDelay ){

			float fTime = PhantomUtil.PhantomGetTimeMS()  + fDelay;

			if (pSamples_CliffQuips != null) {
				// SetQuips must supply enough samples to cover every index the selector returns.
				// If no quips are set, the previous quip is reused.
				pSample_CurrentQuip = pSamples_CliffQuips[rwor_CliffQuipSelector.GetNextIndex()];
			}

			if (pSample_CurrentQuip != null) {
				pSprite_SoundTimer.QueuePlaySound(fTime, pSample_CurrentQuip);
			}

		}

		private void StopCliffQuip() {
			if (pSample_CurrentQuip != null) {
				// Removes any quip still waiting out its 2000 ms delay. One that is already
				// playing is faded over 250 ms instead of being cut off.
				pSprite_SoundTimer.ClearActionsQueue();
				if (pSample_CurrentQuip.IsPlaying() ) {
					float fTime = PhantomUtil.PhantomGetTimeMS();
					pSprite_SoundTimer.QueueFadeOutSound(fTime, 250, pSample_CurrentQuip, false);
				}
			}
		}

		public void AddWinningsToAccumulator(long winnings){
			m_Accumulator_winAmount.Add(winnings,0f, PhantomUtil.PhantomGetTimeMS());
		}
	}
}
