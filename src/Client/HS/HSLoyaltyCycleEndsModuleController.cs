/*
 * Counts down the current loyalty cycle and publishes the time left as text. Start works out the
 * seconds left from the cycle model, then either emits day text once or starts TimedUpdate.
 * TimedUpdate emits hh:mm:ss text and takes one second off per tick. When the count reaches zero
 * it fires CycleExpiredEvent, broadcasts HSLoyaltyCycleTimerExpiredEvent and ends. OnDestroy stops
 * that coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyCycleEndsModuleController : HSLoyaltyModuleController 
    {
        [SerializeField]
        public StringEvent CycleTimeRemainingEvent;

        [SerializeField]
        public UnityEngine.Events.UnityEvent CycleExpiredEvent;

        private TimeSpan TimeRemaining;
        private float    TimeInSecondsRemaining;

        protected float SecondsBetweenUpdate = 1f;

        string  TimeFormat = "{0:D2}:{1:D2}:{2:D2}";

        protected override void Start()
        {
            // Both times are cut to whole seconds before subtracting: with 3600 remaining, a last
            // update at 10 and Time.time at 15.7, the result is 3600 - (15 - 10) = 3595.
            TimeInSecondsRemaining = (float)this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleSecondsRemaining - (float)((int)Time.time - (int)this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.timeOfLastLastUpdate);

            // Zero days means less than 24 hours are left (or the time has run out), so a live
            // countdown is shown; otherwise the day text is sent once and never refreshed.
            if (CycleTimeRemaining.Days <= 0)
            {
                StartCoroutine(TimedUpdate());
            }
            else
            {
                CycleTimeRemainingEvent.Invoke(GetCycleTimeRemainingText());
            }

            base.Start();
        }

        public TimeSpan CycleTimeRemaining
        {
            get { 
                return TimeSpan.FromSeconds(TimeInSecondsRemaining); 
            }
        }

        public string GetCycleTimeRemainingText()
        {
            var ts = CycleTimeRemaining;

            // 90000 seconds is 1 whole day and gives "1 DAY"; 200000 seconds gives "2 DAYS".
            if (ts.Days > 0)
                return ts.Days.ToString()+" "+((ts.Days <= 1) ? "DAY" : "DAYS");

            // Below one day, 3725 seconds gives "01:02:05"; zero or negative time gives an empty
            // string.
            if (ts.TotalSeconds > 0)
                return string.Format(TimeFormat, ts.Hours, ts.Minutes, ts.Seconds);

            return string.Empty;
        }

        protected override void OnDestroy()
        {
            base.StopAllCoroutines();
        }

        protected virtual IEnumerator TimedUpdate()
        {
            while (true)
            {
                // The check comes before the decrement, so the text for the current value is sent
                // first, and expiry is raised exactly once before the loop exits.
                if (TimeInSecondsRemaining <= 0)
                {
                    CycleExpiredEvent.Invoke();
                    this.Broadcast(new HSLoyaltyCycleTimerExpiredEvent());
                    break;
                }
                else
                {
                    CycleTimeRemainingEvent.Invoke(GetCycleTimeRemainingText());
                }

                // One second is taken off per pass whatever SecondsBetweenUpdate is, so the
                // display tracks real time only when the interval is 1.
                TimeInSecondsRemaining--;
                
                if (SecondsBetweenUpdate > 0f)
                {
                    yield return new WaitForSeconds(SecondsBetweenUpdate);
                }
            }
        }
    }
}
