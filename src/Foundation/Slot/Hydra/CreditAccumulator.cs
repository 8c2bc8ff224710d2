namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A credit meter that counts up. Add queues an adjustment (an amount, a count-up duration and
	/// a start time on the PhantomUtil clock, in milliseconds); Update starts the queued adjustments
	/// in turn once their start time has come and moves the shown value linearly from its value at
	/// the start to that value plus the amount over the duration. The shown value is written to the
	/// text sprite given at construction, when there is one.
	/// </summary>
	public class CreditAccumulator
	{
		public class Adjustment
		{
			public long amount;
			public float fDuration;
			public float fStartTime;
		}

		/// <summary>
		/// Adjustments queued and not started yet, oldest first.
		/// </summary>
		public PhantomArrayList<Adjustment> adjustmentList = new PhantomArrayList<Adjustment>();

		PhantomSprite pSprite_Text;
		bool bUsesAbbreviatedMoneyString = false;
		bool bShowAsCash = false;

		Adjustment pCurrentAdjustment = null;
		long iAdjustmentStartValue = 0;
		long iCurrentValue = 0;

		public CreditAccumulator(PhantomSprite pSprite_TextToSet)
		{
			pSprite_Text = pSprite_TextToSet;
		}

		public void SetUsesAbbreviatedMoneyString(bool bUses)
		{
			bUsesAbbreviatedMoneyString = bUses;
			RefreshText();
		}

		public void SetShowAsCash(bool bCash)
		{
			bShowAsCash = bCash;
			RefreshText();
		}

		/// <summary>
		/// A duration of 0 or less adds the amount at once when the adjustment starts.
		/// </summary>
		public void Add(long amount, float fDuration, float fStartTime)
		{
			Adjustment adjustment = new Adjustment();
			adjustment.amount = amount;
			adjustment.fDuration = fDuration;
			adjustment.fStartTime = fStartTime;
			adjustmentList.Add(adjustment);
		}

		public void Update()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			while (true)
			{
				if (pCurrentAdjustment == null)
				{
					if (adjustmentList.Size() == 0 || adjustmentList.At(0).fStartTime > fNow)
						break;
					pCurrentAdjustment = adjustmentList.PopFront();
					iAdjustmentStartValue = iCurrentValue;
				}
				float fElapsed = fNow - pCurrentAdjustment.fStartTime;
				if (pCurrentAdjustment.fDuration > 0f && fElapsed < pCurrentAdjustment.fDuration)
				{
					iCurrentValue = iAdjustmentStartValue + (long)(pCurrentAdjustment.amount * (double)(fElapsed / pCurrentAdjustment.fDuration));
					break;
				}
				iCurrentValue = iAdjustmentStartValue + pCurrentAdjustment.amount;
				pCurrentAdjustment = null;
			}
			RefreshText();
		}

		/// <summary>
		/// True while an adjustment is counting; queued ones that have not started do not count.
		/// </summary>
		public bool IsAdjusting()
		{
			return pCurrentAdjustment != null;
		}

		/// <summary>
		/// Ends the running adjustment and every queued one at once, showing the final value.
		/// </summary>
		public void Finish()
		{
			iCurrentValue = GetTargetValue();
			pCurrentAdjustment = null;
			adjustmentList.Clear();
			RefreshText();
		}

		/// <summary>
		/// Drops all adjustments and shows 0.
		/// </summary>
		public void Reset()
		{
			pCurrentAdjustment = null;
			adjustmentList.Clear();
			iCurrentValue = 0;
			RefreshText();
		}

		public long GetCurrentValue()
		{
			return iCurrentValue;
		}

		/// <summary>
		/// The value once the running and the queued adjustments are done.
		/// </summary>
		public long GetTargetValue()
		{
			long iTarget = (pCurrentAdjustment != null) ? iAdjustmentStartValue + pCurrentAdjustment.amount : iCurrentValue;
			foreach (Adjustment adjustment in adjustmentList)
				iTarget += adjustment.amount;
			return iTarget;
		}

		void RefreshText()
		{
			if (pSprite_Text == null)
				return;
			if (bUsesAbbreviatedMoneyString)
				pSprite_Text.SetText(HydraUtil.GetMoneyStringFromPennies(iCurrentValue, true, !bShowAsCash, false, 1));
			else if (bShowAsCash)
				pSprite_Text.SetText(HydraUtil.GetFormattedFromCents(iCurrentValue, true, true, true));
			else
				pSprite_Text.SetText(iCurrentValue.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
