// Stand-in for the Hydra credit counter loop's sound: keeps which loop and stinger play and when; makes no sound.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The sound under a win count-up: a loop that runs until Stop, then a stinger. With a beat
	/// time the stinger waits for the end of the current beat (milliseconds on the PhantomUtil
	/// clock); Update plays it when that time comes.
	/// </summary>
	public class HydraSlotCounterLoop
	{
		PhantomSample pSample_Loop;
		PhantomSample pSample_Stinger;
		float fBeatTime;
		float fStartTime;
		bool bRunning = false;
		PhantomSprite pSprite_Timer = new PhantomSprite();

		public void Start(PhantomSample pLoop, PhantomSample pStinger, float fBeatTimeMS)
		{
			Stop();
			pSprite_Timer.ClearActionsQueue();
			pSample_Loop = pLoop;
			pSample_Stinger = pStinger;
			fBeatTime = fBeatTimeMS;
			fStartTime = PhantomUtil.PhantomGetTimeMS();
			if (pSample_Loop != null)
				pSample_Loop.Loop();
			bRunning = true;
		}

		/// <summary>
		/// Ends the loop and queues the stinger, if one was given; does nothing when not running.
		/// </summary>
		public void Stop()
		{
			if (!bRunning)
				return;
			bRunning = false;
			float fNow = PhantomUtil.PhantomGetTimeMS();
			float fWait = (fBeatTime > 0f) ? fBeatTime - ((fNow - fStartTime) % fBeatTime) : 0f;
			if (pSample_Loop != null)
				pSprite_Timer.QueueStopSound(fNow + fWait, pSample_Loop);
			if (pSample_Stinger != null)
				pSprite_Timer.QueuePlaySound(fNow + fWait, pSample_Stinger);
			pSprite_Timer.Update();
		}

		public bool IsRunning()
		{
			return bRunning;
		}

		public void Update()
		{
			pSprite_Timer.Update();
		}
	}
}
