/*
 * Adds a coin-win sound to the base slot celebrations, played only at celebration levels above 2
 * and stopped along with the main-area award sprite. At those levels the free-spin music is muted
 * during the countup. Callers can also reset the level to 0 and check whether the win-amount
 * accumulator is idle.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OohAahDracula
{
    public class OohAahDraculaCelebrations : HydraSlotCelebrations
    {
        PhantomSample pSample_CoinWin = new PhantomSample();

        public OohAahDraculaCelebrations(bool bShowingCash, PhantomSample pSample_CoinWinInput) : base(bShowingCash)
        {
            pSample_CoinWin = pSample_CoinWinInput;
        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            // Nothing is stopped here when the current level has no award sprite, including the
            // loop sample and the coin-win sound.
            if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
            {
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].ClearActionsQueue();
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].StopAnimation();
                pMainAreaAward_Sprite[iCurrentCelebrationLevel].KillParticles();

                pSample_ParticleLoopSamples[iCurrentCelebrationLevel].Stop();

                pSample_CoinWin.Stop();
            }
        }

        protected override void HandleMainAreaParticles()
        {
            base.HandleMainAreaParticles();

            // Levels 0 to 2 get only the base particles, while level 3 and above also start the
            // coin-win sound.
            if (iCurrentCelebrationLevel > 2)
            {
                pSample_CoinWin.Play();
            }
        }

        public override float GetFreeSpinMusicVolumeDuringCountup()
        {
            if (iCurrentCelebrationLevel > 2)
                return 0f;
            return FreeSpinVolumeDuringCountup;
        }

        public virtual void ResetCurrentCelebrationLevel()
        {
            iCurrentCelebrationLevel = 0;
        }

        public bool IsWinAmountQueueEmptyAndNotAdjusting()
        {
            // Both checks are needed: the queue can be empty while the last adjustment is still
            // running.
            return m_Accumulator_winAmount.adjustmentList.Size() == 0 && !m_Accumulator_winAmount.IsAdjusting();
        }
    }
}
