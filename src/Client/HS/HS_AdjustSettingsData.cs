/*
 * Serialized Adjust configuration. HSAdjustSettingsData holds one HSAdjustEnvironmentSettings per
 * SGEnvironment and returns the entry matching the client's environment. Each entry picks its app
 * token by the device's legacy platform. HSAdjustController reads the token, sandbox environment,
 * log level and flags from that entry in Start.
 */
using UnityEngine;
using com.adjust.sdk;
using System;

namespace RENNOTIA.Client.HS
{

  [Serializable]
  public class HSAdjustSettingsData : SGClientScriptableObject<HSClient>
  {
    [SerializeField] string m_sdkPrefix;
    public string SDKPrefix { get { return m_sdkPrefix; } set { m_sdkPrefix = value; } }

    [SerializeField] protected HSAdjustEnvironmentSettings[] Environments;

    [HideInInspector]
    public HSAdjustEnvironmentSettings Environment
    {
      get
      {
        // The first entry for the client's environment wins, so later duplicates are ignored. With
        // no match it logs and returns null, which stops HSAdjustController.Start.
        foreach (var e in Environments)
          if (e.Environment == Client.Environment)
            return e;

        Log(string.Format("Adjust: {0} Environment App Token not found! Please check your sdk settings", SGMonoBehaviourSingleton<HSClient>.Instance.Device.LegacyPlatform));
        return null;
      }
    }
  }

  [Serializable]
  public class HSAdjustEnvironmentSettings
  {
    public SGEnvironment Environment;

    [HideInInspector]
    public string AppToken
    {
      get
      {
        // android and androidHD share one token, and iOS and iOSHD share another. Any other
        // platform gets an empty string.
        switch (SGMonoBehaviourSingleton<HSClient>.Instance.Device.LegacyPlatform)
        {
          case SGLegacyPlatform.android:
          case SGLegacyPlatform.androidHD:
            return AndroidAppToken;
          case SGLegacyPlatform.iOS:
          case SGLegacyPlatform.iOSHD:
            return iOSAppToken;
          case SGLegacyPlatform.kindle:
            return KindleAppToken;
          default:
            return string.Empty;
        }
      }
    }
    [SerializeField] protected string AndroidAppToken = "{App Token}";
    [SerializeField] protected string iOSAppToken = "{App Token}";
    [SerializeField] protected string KindleAppToken = "{App Token}";

    public AdjustEnvironment Sandbox;
    public AdjustLogLevel LogLevel = AdjustLogLevel.Info;

    /// <summary>
    /// These auto-properties are not serialized by Unity, so they start false on each load unless
    /// code sets them.
    /// </summary>
    public bool StartManually { get; set; }
    public bool EventBuffering { get; set; }
    public bool PrintAttribution { get; set; }
  }
}
