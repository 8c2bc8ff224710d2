/*
 * Response to collecting the bonus wheel. A spin counts as valid exactly when the base response
 * reports success through IsOk.
 */
using Newtonsoft.Json;
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSBonusWheelCollectServerResponse : HSServerResponse
	{
		public HSBonusWheelCollectServerResponse ()
		{
		}

		public bool IsValidSpin {
			get {
				return IsOk;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[HSBonusWheelCollectServerResponse IsValid:{0}]", IsValidSpin.ToString ());
		}
	}
}
