/*
 * A ScriptableObject listing Adjust event tokens. Each HSAdjustToken maps an event-type key to one
 * token string per platform. TryGetToken returns the token for the current device's legacy
 * platform, and HSAdjustController calls it with keys derived from analytics events.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
  [Serializable]
  public class HSAdjustTokenData : ScriptableObject
  {
    [SerializeField]
    public HSAdjustToken[] EventTokens;

    /// <summary>
    /// Scans linearly for the first exact, case-sensitive match. On failure it returns false and
    /// value holds an error message rather than a token, so callers must check the result before
    /// using value.
    /// </summary>
    public bool TryGetToken(string type, out string value)
    {
      HSAdjustToken tokenStruct = null;
      foreach (var token in EventTokens)
      {
        if (token.EventType == type)
        { tokenStruct = token; break; }
      }

      if (tokenStruct == null)
      {
        value = string.Format("{0} event type is not defined! please check your data object settings.", type);
        return false;
      }

      var platform = SGMonoBehaviourSingleton<HSClient>.Instance.Device.LegacyPlatform;

      // Android variants share the Android token and iOS variants the iOS token. It returns true
      // whenever the platform is known, even if the stored string is empty.
      switch (platform)
      {
        case SGLegacyPlatform.android:
        case SGLegacyPlatform.androidHD:
          value = tokenStruct.Android; return true;
        case SGLegacyPlatform.iOS:
        case SGLegacyPlatform.iOSHD:
          value = tokenStruct.iOS; return true;
        case SGLegacyPlatform.kindle:
          value = tokenStruct.Kindle; return true;
        default:
          value = string.Format("{0} event type does not contain token data for platform: {1}! please check your data object settings.", type, platform.ToString());
          return false;
      }
    }
  }

  [Serializable]
  public class HSAdjustToken
  {
    [SerializeField] string m_eventType;
    public string EventType { get { return m_eventType; } set { m_eventType = value; } }

    [SerializeField] string m_android;
    public string Android { get { return m_android; } set { m_android = value; } }

    [SerializeField] string m_iOS;
    public string iOS { get { return m_iOS; } set { m_iOS = value; } }

    [SerializeField] string m_kindle;
    public string Kindle { get { return m_kindle; } set { m_kindle = value; } }
  }
}
