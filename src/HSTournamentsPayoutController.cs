/*
 * Shows a prize amount that counts from the last target to a new one over m_SecondToUpdate
 * seconds, with OnStart and OnComplete events around the count. When aIsAutoTrigger is false, the
 * count waits for a Trigger call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HSTournamentsPayoutController : MonoBehaviour
{
	[System.Serializable]
	public class HSPayoutOnComplete: UnityEngine.Events.UnityEvent {}
	[System.Serializable]
	public class HSPayoutOnStart: UnityEngine.Events.UnityEvent {}

	
	public Text                 m_PayoutText;
	public bool                 m_IsAutoTrigger     = true;
	public string               m_PayoutFormat      = "###,###,##0";
	public float                m_SecondToUpdate    = 1.0f;

	public HSPayoutOnComplete   OnComplete;
	public HSPayoutOnStart      OnStart;

	[Space(10)]
	[Header("Debug")]
	public bool                 m_IsDebugValueEnabled;
	public long                 m_DebugIncreaseRate = 1000;
	public bool                 m_IsDebugFromZero;

	private float               mUpdateProgress;
	private long                mDisplayedPayout;
	private long                mTotalPayout;
	private Coroutine           mPayoutRoutine;
	
	public void SetPayout(long aPayout, bool aIsAutoTrigger)
	{
		if (mPayoutRoutine != null)
			StopCoroutine(mPayoutRoutine);

		// The count starts from the previous target, not from the number on screen, so an
		// interrupted count jumps to that target first.
		mDisplayedPayout = mTotalPayout;
		mTotalPayout = aPayout;

		// An unchanged or non-positive amount is written at once, and no events fire.
		if (mDisplayedPayout == mTotalPayout || mTotalPayout <= 0)
		{
			m_PayoutText.text = mTotalPayout.ToString(m_PayoutFormat);
		}
		else
		{
			mUpdateProgress = 0;

			if (aIsAutoTrigger)
				Trigger();
		}
	}

	public void Trigger()
	{
		// Trigger on start event
		if (OnStart != null)
			OnStart.Invoke();

		mPayoutRoutine = StartCoroutine(UpdatePayout());
	}

	IEnumerator UpdatePayout()
	{
		while (mUpdateProgress < 1.0f)
		{
			// Progress goes up by the frame time divided by m_SecondToUpdate; with 1 second at 60
			// fps the count takes about 60 frames.
			mUpdateProgress += Time.deltaTime * (1.0f / m_SecondToUpdate);

			m_PayoutText.text = Mathf.Lerp(mDisplayedPayout, mTotalPayout, mUpdateProgress).ToString(m_PayoutFormat);
			
			yield return 0;
		}

		// Writes the exact target, because the last lerp step can overshoot progress 1.
		mDisplayedPayout = mTotalPayout;
		m_PayoutText.text = mTotalPayout.ToString(m_PayoutFormat);

		if (OnComplete != null)
			OnComplete.Invoke();
	}
}
