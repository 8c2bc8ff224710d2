using UnityEngine;

namespace RENNOTIA.Client.HS
{
  // -
  // - class HSHeatMeterFeatureBubbleController : HSFeatureBubbleController
  // -
  public class HSHeatMeterFeatureBubbleController : HSFeatureBubbleController
  {
    #region Fields

    [SerializeField]
    [Header("Tier Update Events")]
    public IntEvent OnTierUpdated;

    [SerializeField]
    [Header("(These are not called through code and need to be called via editor)")]
    public FloatEvent OnTierProgressUpdated;

    [SerializeField]
    public FloatEvent OnTierInverseProgressUpdated;

    [SerializeField]
    public FloatEvent OnTierProgressRatioUpdated;

    [SerializeField]
    public FloatEvent OnTierInverseProgressRatioUpdated;

    [SerializeField]
    public FloatEvent OnTotalTierProgressUpdated;

    [SerializeField]
    public FloatEvent OnTotalTierInverseProgressUpdated;

    [SerializeField]
    public FloatEvent OnTotalTierProgressRatioUpdated;

    [SerializeField]
    public FloatEvent OnTotalTierInverseProgressRatioUpdated;

    [SerializeField]
    public StringEvent OnExperienceMultiplierUpdated;

    #endregion


    #region Properties

    /// <summary>
    /// Gets the current tier.
    /// </summary>
    /// <value>The tier.</value>
    public int Tier
    {
      get
      {
        // Tier is a 0-based index into HeatMeterModel.Tiers, so ExperienceMultiplier reads the
        // entry at this position.
        return Client.HeatMeterModel.Tier;
      }
    }

    /// <summary>
    /// Gets the percentage complete for the current tier.
    /// </summary>
    /// <value>The tier percentage.</value>
    public float TierPercentage
    {
      get
      {
        return Client.HeatMeterModel.TierPercentage;
      }
    }

    /// <summary>
    /// Gets the percentage remaining for the current tier.
    /// </summary>
    /// <value>The inverse tier percentage.</value>
    public float InverseTierPercentage
    {
      get
      {
        // TierPercentage runs 0 to 100, so 30% done gives 70 here.
        return 100.0f - Client.HeatMeterModel.TierPercentage;
      }
    }

    /// <summary>
    /// The current tier progression as a ratio. This is the tier percentage
    /// but as a 0 - 1 value rather than 0 - 100.
    /// </summary>
    public float TierPercentageRatio
    {
      get
      {
        // Divides by 100 to map 0-100 onto 0-1; 30% done gives 0.3.
        return Client.HeatMeterModel.TierPercentage / 100.0f;
      }
    }

    /// <summary>
    /// Gets the current inverse tier progress ratio. This is the
    /// inverse of the Tier progress ratio. Instead of tracking
    /// 20% progress, this value would be 80%.
    /// </summary>
    public float InverseTierPercentageRatio
    {
      get
      {
        return 1.0f - TierPercentageRatio;
      }
    }

    /// <summary>
    /// Gets the progress of the full bar as a ratio.
    /// </summary>
    public float TotalTierProgressRatio
    {
      get
      {
        // The total tier progress is (T-1 * 100). For example,
        // if there are 5 tiers, the full bar is 400. Because we are only
        // measuring up to the 4th tier currently, we remove one tier.
        float total = (Client.HeatMeterModel.Tiers.Count - 1) * 100.0f;

        // The progress is the current tier * 100 + the tier progression.
        // For example, if we are at tier 2 and we are 30% of the way through
        // tier 2, this number is (1 * 100) + 30 = 130. The tier is 0 indexed.
        float progress = (Client.HeatMeterModel.Tier * 100.0f) + Client.HeatMeterModel.TierPercentage;

        // The output is progress / total.
        return progress / total;
      }
    }

    /// <summary>
    /// Gets the ratio of the full bar remaining.
    /// </summary>
    public float TotalInverseTierProgressRatio
    {
      get
      {
        // Follows TotalTierProgressRatio, so this goes negative once that ratio passes 1.
        return 1.0f - TotalTierProgressRatio;
      }
    }

    /// <summary>
    /// Gets the percentage of the full bar completed.
    /// </summary>
    public float TotalTierProgress
    {
      get
      {
        return TotalTierProgressRatio * 100.0f;
      }
    }

    /// <summary>
    /// Gets the percentage of the full bar remaining.
    /// </summary>
    public float TotalInverseTierProgress
    {
      get
      {
        // 130 out of 400 gives a total progress of 32.5, so this returns 67.5.
        return 100.0f - TotalTierProgress;
      }
    }

    /// <summary>
    /// Gets the current experience multiplier.
    /// </summary>
    public float ExperienceMultiplier
    {
      get
      {
        // Throws if Tier is not a valid index into Tiers.
        return Client.HeatMeterModel.Tiers[Client.HeatMeterModel.Tier];
      }
    }

    /// <summary>
    /// Gets the time remaining before the heat meter expires.
    /// </summary>
    public override float TimeInSecondsRemaining
    {
      get
      {
        // Counts the seconds since the model's timeStamp, using local wall-clock time.
        double deltaSeconds = (System.DateTime.Now - this.Client.HeatMeterModel.timeStamp).TotalSeconds;
        // Returns a negative value once the meter has run past its expiry.
        return this.Client.HeatMeterModel.SecondsRemaining - (float)deltaSeconds;
      }
    }

    /// <summary>
    /// Gets the time remaining until the heat meter expires in a special
    /// dialog-specific manner with abbreviations for time since Unity's built-ins
    /// did not fit these use cases
    /// </summary>
    public string FeatureBubbleTimeRemainingText
    {
      get
      {
        System.TimeSpan timeLeft = this.TimeRemaining;

        // Whole days take priority, so 1 day 5 hours shows as "1 day".
        if (timeLeft.Days > 0)
        {
          if (timeLeft.Days == 1) // because x days is grammatically inconsistent, edge case that needs accounting for
          {
            return string.Format("{0} day", timeLeft.Days);
          }
          else
          {
            return string.Format("{0} days", timeLeft.Days);
          }
        }
        else if ((int)(timeLeft.TotalHours) >= 1)
        {
          return string.Format("{0:D1} Hrs", (int)(timeLeft.TotalHours));
        }
        else
        {
          // Shows minutes and seconds when under an hour remains; 05m09s shows "05:09".
          return string.Format("{0:D2}:{1:D2}", timeLeft.Minutes, timeLeft.Seconds);
        }
      }
    }

    /// <summary>
    /// Gets the time remaining before the heat meter expires.
    /// </summary>
    public override string TimeFormattedRemainingText
    {
      get
      {
        System.TimeSpan timeLeft = this.TimeRemaining;
        if (timeLeft.Days > 0)
        {
          if (timeLeft.Days == 1) // because x days is grammatically inconsistent, edge case that needs accounting for
          {
            return string.Format("{0} day", timeLeft.Days);
          }
          else
          {
            return string.Format("{0} days", timeLeft.Days);
          }
        }
        else
        {
          // TimeFormat is expected to take hours, minutes and seconds as arguments 0, 1 and 2.
          return string.Format(TimeFormat, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
        }
      }
    }

    #endregion


    #region Unity

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start()
    {
      // Subscribes before base.Start so that tier updates raised during base setup are not missed;
      // OnDestroy removes the same handler.
      this.Client.HeatMeterModel.OnUpdated.AddListener(HandleTierChange);

      base.Start();
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    protected override void OnDestroy()
    {
      this.Client.HeatMeterModel.OnUpdated.RemoveListener(HandleTierChange);

      base.OnDestroy();
    }

    /// <summary>
    /// Analytics call for the dialog viewed
    /// </summary>
    public virtual void HeatMeterAnalyticsImpressionCall()
    {
      HSAnalyticsEvent eventAPI = new HSAnalyticsEvent("FeatureImpression");
      eventAPI.SetProperty("name", "HeatMeterDialogue");
      // Sent in seconds and may be negative once the meter has expired.
      eventAPI.SetProperty("xp_time_remaining", TimeInSecondsRemaining); // seconds
      eventAPI.SetProperty("xp_multiplier", ExperienceMultiplier);
      Broadcast(eventAPI);
    }
    #endregion


    #region Events


    /// <summary>
    /// Handles the tier change.
    /// </summary>
    protected void HandleTierChange()
    {
      InvokeTierUpdated();
    }


    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTierUpdated()
    {
      // Only this event fires automatically on a model update; the other Invoke methods are wired
      // up in the editor.
      this.OnTierUpdated.Invoke(this.Tier);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTierProgressUpdated()
    {
      this.OnTierProgressUpdated.Invoke(this.TierPercentage);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTierInverseProgressUpdated()
    {
      this.OnTierInverseProgressUpdated.Invoke(this.InverseTierPercentage);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTierProgressRatioUpdated()
    {
      this.OnTierProgressRatioUpdated.Invoke(this.TierPercentageRatio);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTierInverseProgressRatioUpdated()
    {
      this.OnTierInverseProgressRatioUpdated.Invoke(this.InverseTierPercentageRatio);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTotalTierProgressUpdated()
    {
      this.OnTotalTierProgressUpdated.Invoke(this.TotalTierProgress);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTotalTierInverseProgressUpdated()
    {
      this.OnTotalTierInverseProgressUpdated.Invoke(this.TotalInverseTierProgress);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTotalTierProgressRatioUpdated()
    {
      this.OnTotalTierProgressRatioUpdated.Invoke(this.TotalTierProgressRatio);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeTotalTierInverseProgressRatioUpdated()
    {
      this.OnTotalTierInverseProgressRatioUpdated.Invoke(this.TotalInverseTierProgressRatio);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeFeatureBubbleTimeFormated()
    {
      this.OnTimeFormattedUpdated.Invoke(FeatureBubbleTimeRemainingText);
    }

    /// <summary>
    /// Invoke this instance.
    /// </summary>
    public void InvokeEXPUpdated()
    {
      // Uses default float formatting plus "x", so 1.5 shows "1.5x".
      this.OnExperienceMultiplierUpdated.Invoke(this.ExperienceMultiplier.ToString() + "x");
    }
    #endregion
  }
}
