/*
 * Base behaviour for a feature bubble: it fires inspector-wired events on start, on destroy and on
 * a timed loop, and it formats the feature's remaining time as text. Subclasses override
 * TimeInSecondsRemaining. The loop keeps invoking OnUpdate until that value drops to zero or
 * below, then fires OnFeatureOver once and stops. Destroying a bubble broadcasts
 * HSFeatureBubblesUpdatedEvent, which the bubble manager answers by recounting its bubbles.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// These concrete, non-generic subclasses of UnityEvent&lt;T&gt; let Unity serialize the events
    /// and show them in the inspector.
    /// </summary>
    [Serializable]
    public class FloatEvent : UnityEvent<float> { }
    [Serializable]
    public class IntEvent : UnityEvent<int> { }
    [Serializable]
    public class LongEvent : UnityEvent<long> { }
    [Serializable]
    public class StringEvent : UnityEvent<string> { }
    [Serializable]
    public class BoolEvent : UnityEvent<bool> { }

    public class HSFeatureBubbleController : HSMonoBehaviour
    {
        [SerializeField]
        [Header("Standard Events")]
        public UnityEvent OnStarted;
        [SerializeField]
        public UnityEvent OnDestroyed;

        [SerializeField]
        public UnityEvent OnUpdate;
        // Interval between updates of Time Formatted Events
        [SerializeField]
        protected float SecondsBetweenUpdate = -1f;

        [SerializeField]
        [Header("Time Update Events")]
        protected string TimeFormat = "{0:D1}:{1:D2}:{2:D2}";

        [SerializeField]
        public StringEvent OnTimeFormattedUpdated;

        [SerializeField]
        public UnityEvent OnFeatureOver;

        public virtual float TimeInSecondsRemaining
        {
            get
            {
                // Return a value less than zero for any feature that does not include a timer.
                return 0f;
            }
        }

        public virtual TimeSpan TimeRemaining
        {
            get
            {
                // Negative remaining time is clamped to zero, so the formatted text never shows a
                // negative duration.
                return TimeSpan.FromSeconds(Mathf.Max(this.TimeInSecondsRemaining, 0f));
            }
        }

        public virtual string TimeFormattedRemainingText
        {
            get
            {
                TimeSpan t = this.TimeRemaining;
                // Hours come from TotalHours, so durations beyond a day are not wrapped: with the
                // default format, 90061 seconds gives "25:01:01".
                return string.Format(TimeFormat, (int)t.TotalHours, t.Minutes, t.Seconds);
            }
        }

        protected virtual void Start()
        {
            OnStarted.Invoke();
            // A negative interval, such as the default -1, starts no loop. An interval of zero
            // runs it every frame, and a positive value waits that many seconds between updates.
            if (SecondsBetweenUpdate >= 0)
            {
                StartCoroutine(TimedUpdate());
            }
        }

        protected virtual void OnDestroy()
        {
            StopAllCoroutines();
            Broadcast(new HSFeatureBubblesUpdatedEvent());
        }

        protected virtual IEnumerator TimedUpdate()
        {
            while (true)
            {
                // With the base getter returning 0, the loop ends on its first pass: it fires
                // OnFeatureOver and never calls OnUpdate.
                if (TimeInSecondsRemaining <= 0)
                {
                    OnFeatureOver.Invoke();
                    break;
                }

                OnUpdate.Invoke();

                if (SecondsBetweenUpdate > 0f)
                {
                    yield return new WaitForSeconds(SecondsBetweenUpdate);
                }
                else
                {
                    yield return null;
                }
            }
        }

        public void InvokeTimeFormated()
        {
            OnTimeFormattedUpdated.Invoke(TimeFormattedRemainingText);
        }

        public void OpenFeatureBubbleManager()
        {
            Broadcast(new HSFeatureManagerOpenEvent());
        }

        public void CloseFeatureBubbleManager()
        {
            Broadcast(new HSFeatureManagerCloseEvent());
        }
    }
}
