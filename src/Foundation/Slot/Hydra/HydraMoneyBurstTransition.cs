// Stand-in for the Money Burst games' transition screen: a base with no art of its own; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The screen a Money Burst game shows going into a bonus and out of it. A game's transition
	/// builds its art in InitAssets and queues it in the StartTrans* calls, each of which takes a
	/// start time and returns how long it lasts (milliseconds on the PhantomUtil clock). This base
	/// shows nothing and takes no time. bInstaSpinsEnabled asks for the transition without waits.
	/// </summary>
	public class HydraMoneyBurstTransition
	{
		public bool bInstaSpinsEnabled = false;

		public virtual void InitAssets(AssetMap assetMap, PhantomRect[] sourceCoords, PhantomRect[] destinationCoords)
		{
		}

		public virtual float StartTransInOpening(float fStartTime)
		{
			return 0f;
		}

		public virtual float StartTransInClosing(float fStartTime, int iFreeSpinCount, int iBonusType)
		{
			return 0f;
		}

		public virtual float StartTransOutOpening(float fStartTime)
		{
			return 0f;
		}

		public virtual float StartTransOutClosing(float fStartTime, string sAmountWon)
		{
			return 0f;
		}

		public virtual void Update()
		{
		}

		public virtual void Draw()
		{
		}
	}
}
