/*
 * Counts down a number of seconds, refreshing the text every 0.1 s from the real time that passed.
 * The text uses a day-and-hours format from one day upward and an hours:minutes:seconds format
 * below that. TimerEnded fires when the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HSTournamentsTimerController : MonoBehaviour
{
	public Text                 m_TimerTitle;
	public string               m_TimeFormat        = "{2:D2}:{0:D2}:{1:D2}";
	public string               m_TimeFormatDays    = "{0} day{1} {2:D2} hrs";
	public Text                 m_TimerValueText;

	private float               mTime;
	private float				oldTime;
	private float				deltaTime ;
	private TimeSpan            mTimeSpan;
	
	public UnityEngine.Events.UnityEvent TimerEnded;

	public void SetText(string aText)
	{
		m_TimerValueText.text = aText;
	}

	public void SetTime(int aSecondRemaining)
	{
		mTime = aSecondRemaining;

		// A running timer only gets its remaining time replaced; a new repeat starts only when
		// none is running.
		if (!IsInvoking() && mTime != 0)
		{
			oldTime = Time.time;
			InvokeRepeating("UpdateTime", 0.0f, 0.1f);
		}
		else if(mTime <= 0)
		{
			CancelInvoke();
			TimerEnded.Invoke ();
		}
	}

	public void SetTitle(string a_Title)
	{
		m_TimerTitle.text = a_Title;
	}

	// Remaining time
	private void UpdateTime()
    {
		// Subtracts the real time since the last tick, so late ticks do not make the count drift.
		deltaTime = Time.time - oldTime;
		oldTime = Time.time;
		mTime -= deltaTime;

		if (mTime <= 0)
        {
			m_TimerValueText.text = string.Format(m_TimeFormat, 0, 0, 0);
			CancelInvoke();
			TimerEnded.Invoke();
		}
		else
		{
			mTimeSpan = TimeSpan.FromSeconds(mTime);
            
			// Example: 90000 s gives "1 day 01 hrs". The hour plural is passed as the fourth
			// argument, and it only appears if the format uses {3}.
			if (mTimeSpan.Days > 0)
			{
				string daysPluralS = mTimeSpan.Days == 1 ? string.Empty : "s";
				string hoursPluralS = mTimeSpan.Hours == 1 ? string.Empty : "s";

				m_TimerValueText.text = string.Format(m_TimeFormatDays, mTimeSpan.Days, daysPluralS, mTimeSpan.Hours, hoursPluralS);
			}
			else
			{
				// Arguments are minutes, seconds and hours, so the default format shows 3725 s as
				// "01:02:05".
				m_TimerValueText.text = string.Format(m_TimeFormat, mTimeSpan.Minutes, mTimeSpan.Seconds, mTimeSpan.Hours);
			}
		}
	}
}
