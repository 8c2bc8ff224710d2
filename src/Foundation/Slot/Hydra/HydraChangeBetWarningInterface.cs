// Stand-in for the Hydra bet-change warning popup: keeps its textures, position, choice buttons
// and visibility and draws nothing. A tap on a choice (Update, Choose) sends the player's decision.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The popup that asks before a bet change loses something the player has collected; it keeps
	/// the change it asks about. Choice 0 makes the change, choice 1 keeps the bet; either sends
	/// WARNING_DECISION and closes the popup.
	/// </summary>
	public class HydraChangeBetWarningInterface
	{
		protected PhantomTexture pTexture_Background;
		protected PhantomTexture pTexture_Popup;
		protected PhantomPoint pPoint_PopupMid = new PhantomPoint(0.5f, 0.5f);
		protected PhantomTexture[][] pTextures_Choices = new PhantomTexture[2][];
		protected PhantomRect[] pRects_Choices = new PhantomRect[2];
		protected PhantomSample[] pSamples_Choices = new PhantomSample[2];
		protected bool bVisible;
		protected bool bTouchBegan;
		protected SlotBetChangeTypes eChangeType = SlotBetChangeTypes.NONE;
		protected long lChangeValue;

		public HydraChangeBetWarningInterface(PhantomTexture backgroundTexture)
		{
			pTexture_Background = backgroundTexture;
		}

		public void ActivatePopupTexture(PhantomTexture texture)
		{
			pTexture_Popup = texture;
		}

		public void SetPopupMidPosition(PhantomPoint midPoint)
		{
			pPoint_PopupMid = midPoint;
		}

		/// <summary>
		/// Choice iChoice (0 change, 1 keep): its button textures, tap area and sound.
		/// </summary>
		public void ActivateChoiceButton(int iChoice, PhantomTexture[] textures, PhantomRect moRect, PhantomPoint midPoint, PhantomSample sample)
		{
			pTextures_Choices[iChoice] = textures;
			pRects_Choices[iChoice] = moRect;
			pSamples_Choices[iChoice] = sample;
		}

		/// <summary>
		/// Asks about a change of this kind to value.
		/// </summary>
		public virtual void Show(SlotBetChangeTypes type, long value)
		{
			eChangeType = type;
			lChangeValue = value;
			bVisible = true;
			bTouchBegan = false;
		}

		public virtual void Hide()
		{
			bVisible = false;
		}

		public bool IsActive()
		{
			return bVisible;
		}

		public SlotBetChangeTypes GetChangeType()
		{
			return eChangeType;
		}

		public long GetChangeValue()
		{
			return lChangeValue;
		}

		/// <summary>
		/// A tap on a choice while the popup shows.
		/// </summary>
		public void Choose(int iChoice)
		{
			if (!bVisible)
			{
				return;
			}
			if (pSamples_Choices[iChoice] != null)
			{
				pSamples_Choices[iChoice].Play();
			}
			SlotEventDispatcher.Broadcast(new SlotEventChangeBetWarningDecision(iChoice == 0));
			bVisible = false;
		}

		/// <summary>
		/// A tap (mouse-up through UnityEngine.Input) inside a choice's area chooses it, if the
		/// touch began while the popup showed: the release of the touch that raised it is no answer.
		/// </summary>
		public virtual void Update()
		{
			if (bVisible && PhantomUtil.IsMouseButtonDown())
			{
				bTouchBegan = true;
			}
			if (!bVisible || !bTouchBegan || !PhantomUtil.IsMouseButtonUp())
			{
				return;
			}
			bTouchBegan = false;
			PhantomPoint at = PhantomUtil.GetCurrentMouseCoord();
			for (int i = 0; i < pRects_Choices.Length; i++)
			{
				if (pRects_Choices[i] != null && pRects_Choices[i].Contains(at))
				{
					Choose(i);
					return;
				}
			}
		}

		public virtual void Draw()
		{
		}
	}
}
