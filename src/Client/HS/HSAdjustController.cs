/*
 * Forwards game analytics events to the Adjust SDK and logs the attribution data it reports back.
 * Start reads the environment settings, builds an AdjustConfig, creates and starts the Android SDK
 * wrapper, and only then subscribes TrackEvent to IHSAnalyticsEvent broadcasts; OnDestroy removes
 * that handler. TrackEvent turns each event name into a token key, looks up the platform token in
 * TokenData, and sends at most one AdjustEvent per call. Pause and offline callbacks go to the SDK
 * once it exists. Attribution strings arriving through GetNativeMessage are wrapped and passed to
 * the stored delegate, which logs them through ResponseDelegate.
 */
using System;
using com.adjust.sdk;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
  public class HSAdjustController : HSMonoBehaviour
  {
    protected const string TAG = "::ADJUST::";

    /// <summary>
    /// Assigned only in Start, so it is null before Start and whenever Start stops early. Every SDK
    /// call below checks it for null first.
    /// </summary>
    protected IAdjust AdjustSDK { get; private set; }
    /// <summary>
    /// Set only when Settings.PrintAttribution is true. Otherwise it stays null, and
    /// RunAttributionChangedDelegate logs that no delegate was set instead of calling it.
    /// </summary>
    protected Action<AdjustAttribution> AttributionChangedDelegate { get; set; }

    [SerializeField] HSAdjustTokenData m_tokenData;
    /// <summary>
    /// Resolved on every access by HSAdjustSettingsData.Environment, which returns null when no
    /// entry matches the client's environment.
    /// </summary>
    protected HSAdjustEnvironmentSettings Settings { get { return SettingsData.Environment; } }
    protected HSAdjustTokenData TokenData { get { return m_tokenData; } set { m_tokenData = value; } }

    [SerializeField] HSAdjustSettingsData m_settingsData;
    protected HSAdjustSettingsData SettingsData { get { return m_settingsData; } set { m_settingsData = value; } }
    
    [SerializeField] bool m_enabled;
    /// <summary>
    /// Output gates on this serialized flag, while TrackEvent checks the SDK's own isEnabled. The
    /// setter forwards to the SDK only after Start has created it; before that, only the field
    /// changes.
    /// </summary>
    protected bool Enabled
    {
      get { return m_enabled; }
      set
      {
        m_enabled = value;
        if (AdjustSDK != null) AdjustSDK.setEnabled(value); 
      }
    }

    protected void Start()
    {
      // With no settings, the SDK stays null and TrackEvent is never subscribed, so the pause,
      // offline and tracking paths all return early.
      if (Settings == null)
      {
        Log(string.Format("{0} Intialization FAILED! Environment settings are not properly configured for platform:{1}", TAG, Client.Platform));
        return;
      }

      var adjConfig = new AdjustConfig(Settings.AppToken, Settings.Sandbox);
      adjConfig.setLogLevel(Settings.LogLevel);
      adjConfig.setEventBufferingEnabled(Settings.EventBuffering);
      // Registers ResponseDelegate as the config's attribution callback; the line below can read
      // it back from the config.
      adjConfig.setAttributionChangedDelegate(ResponseDelegate, "Adjust");

      if (Settings.PrintAttribution) AttributionChangedDelegate = adjConfig.getAttributionChangedDelegate();

      Log(TAG + " Initiating Android");
      // Created whenever settings exist, whichever platform is reported, while the app token
      // inside adjConfig was chosen by the device's legacy platform.
      AdjustSDK = new AdjustAndroid();

      if (AdjustSDK != null)
        AdjustSDK.start(adjConfig);

      // Subscribed last, so no event reaches TrackEvent before the SDK has been started. OnDestroy
      // removes the same handler.
      Add<IHSAnalyticsEvent>(TrackEvent, uint.MaxValue);
    }

    /// <summary>
    /// Unity passes true on pause and false on resume; each is forwarded as onPause or onResume.
    /// </summary>
    protected void OnApplicationPause(bool state)
    {
      if (AdjustSDK == null)
        return;

      if (state)
        AdjustSDK.onPause();
      else
        AdjustSDK.onResume();
    }

    protected void OnApplicationOffline(bool state)
    {
      // disable SDK when no reachable wifi internet connection is available
      if (AdjustSDK != null && AdjustSDK.isEnabled())
        AdjustSDK.setOfflineMode(state);
    }

    protected void OnDestroy()
    {
      Remove<IHSAnalyticsEvent>(TrackEvent);
    }

    /// <summary>
    /// Logging from TrackEvent and ResponseDelegate appears only when the SDK exists and m_enabled
    /// is set.
    /// </summary>
    protected void Output(string msg)
    {
      if (AdjustSDK == null || !Enabled)
        return;
      
      Log(string.Format("{0} {1}", TAG, msg));
    }

    /// <summary>
    /// Each case picks a token key. Example: "SafeCollect" uses key "BonusCollects", and "LevelUp"
    /// at level 5 uses "Level5". If the lookup fails, adjEvent stays null and nothing is sent.
    /// </summary>
    protected void TrackEvent(IHSAnalyticsEvent e)
    {
      if (AdjustSDK == null || !AdjustSDK.isEnabled())
        return;

      // When a lookup fails, TryGetToken writes an error message into token. It is logged only
      // when adjEvent exists, so the log always shows a real token.
      var token = string.Empty;
      AdjustEvent adjEvent = null;

      switch (e.EventName)
      {
        case "SpinCompleted":
          // The HasEvent/RecordEvent pair makes this a one-time event. The record is written only
          // after a token is found, so later SpinCompleted events send nothing.
          if (!HSAnalyticsEvent.HasEvent("AdjustSpinCompleted", "First")
            && TokenData.TryGetToken("FirstSpinCompleted", out token))
          {
            adjEvent = new AdjustEvent(token);
            HSAnalyticsEvent.RecordEvent("AdjustSpinCompleted", "First");
          }
          break;

        case "StorePurchaseCompleted":
          // The first purchase sends the PurchaseFTD token once. Later purchases, or a first
          // purchase with no PurchaseFTD token (which is then not recorded), fall back to the
          // "Purchase" token. Revenue in both cases is the current purchase item's Cost in USD.
          if (!HSAnalyticsEvent.HasEvent("AdjustPurchaseCompleted", "First") && TokenData.TryGetToken("PurchaseFTD", out token))
          {
            HSAnalyticsEvent.RecordEvent("AdjustPurchaseCompleted", "First");
            adjEvent = new AdjustEvent(token);

            adjEvent.setRevenue(Client.Purchasing.PurchaseData.Item.Cost, "USD");
          }
          else if (TokenData.TryGetToken("Purchase", out token))
          {
            adjEvent = new AdjustEvent(token);
            adjEvent.setRevenue(Client.Purchasing.PurchaseData.Item.Cost, "USD");
          }
          break;

        case "StoreImpression":
          object o;
          // Without a store_type entry nothing is sent. Any value other than the two named ones
          // counts as a special offer impression.
          if (e.EventData.TryGetValue("store_type", out o))
          {
            var evt = string.Empty;
            switch (o.ToString())
            {
              case "buy_coins": evt = "BuyCoinsImpression"; break;
              case "out_of_coins": evt = "OutOfCoinsImpression"; break;
              default: evt = "SpecialOfferImpression"; break;
            }

            if (TokenData.TryGetToken(evt, out token))
              adjEvent = new AdjustEvent(token);
          }
          break;

        // All four bonus collections share the single "BonusCollects" token.
        case "SafeCollect":
        case "DailyBonusCollect":
        case "WelcomeBonusCollect":
        case "SessionBonusCollect":
          if (TokenData.TryGetToken("BonusCollects", out token))
            adjEvent = new AdjustEvent(token);
          break;

        case "LevelUp":
          if (TokenData.TryGetToken("Level" + ((Client.Player as HSPlayerModel).Level), out token))
              adjEvent = new AdjustEvent(token);
          break;

        default:
          // Any other event uses its own name as the token key, so an event is sent only when a
          // matching token entry exists.
          if (TokenData.TryGetToken(e.EventName, out token))
            adjEvent = new AdjustEvent(token);
          break;
      }

      if (adjEvent != null)
      {
        Output(string.Format("TrackEvent() - type:{0}, token:{1}", e.EventName, token));
        AdjustSDK.trackEvent(adjEvent);
      }
    }
    
    /// <summary>
    /// The click label is split on '-': the first part is the action and the second the info.
    /// Example: "slot-7" gives action "slot" and info "7". Parts after the second are dropped.
    /// Every listed action produces the same log; anything else, including a null label, is logged
    /// as NONE.
    /// </summary>
    protected void ResponseDelegate(AdjustAttribution data)
    {
      string log = "RECEIVED ATTRIBUTION - Action: {0}, Info: {1}, Data: {2}";
      string attributionResponseData = string.Format("Attribution Response Data - Name:{0}, Token:{1}, Network:{2}, Campaign:{3}, Group:{4}, Creative:{5}, Label:{6}",
                    data.trackerName, data.trackerToken, data.network, data.campaign, data.adgroup, data.creative, data.clickLabel);

      // An empty or null label splits into one empty element, so cl[0] always exists and falls to
      // the default case.
      var cl = (data.clickLabel ?? string.Empty).Split('-');
      var action = cl[0];
      var info = cl.Length > 1 ? cl[1] : null;

      switch (action)
      {
        case "award": Output(string.Format(log, action, info, attributionResponseData)); break;
        case "slot": Output(string.Format(log, action, info, attributionResponseData)); break;
        case "store": Output(string.Format(log, action, info, attributionResponseData)); break;
        case "feature": Output(string.Format(log, action, info, attributionResponseData)); break;
        case "dialog": Output(string.Format(log, action, info, attributionResponseData)); break;
        case "message": Output(string.Format(log, action, info, attributionResponseData)); break;
        default: Output(string.Format(log, "NONE", "null", attributionResponseData)); break;
      }
    }

    /// <summary>
    /// Entry point for a raw attribution string; it is handed straight to
    /// RunAttributionChangedDelegate.
    /// </summary>
    protected void GetNativeMessage(string sAttributionData) {
      RunAttributionChangedDelegate(sAttributionData);
    }

    protected void RunAttributionChangedDelegate(string stringAttributionData)
    {
      if (AdjustSDK == null)
      {
        Log(TAG + " SDK not started - Start it manually using the appDidLaunch() method");
        return;
      }

      if (AttributionChangedDelegate == null)
      {
        Output("Attribution changed delegate was not set");
        return;
      }

      // The SDK's AdjustAttribution constructor parses the string before the delegate receives it.
      AttributionChangedDelegate(new AdjustAttribution(stringAttributionData));
    }
  }
}
