/*
 * Spin response. IsValidSpin mirrors the base IsOk result, and Retry is read from the server's
 * retry field.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSSpinResponse : HSServerResponse
	{
		public HSSpinResponse ()
		{
		}

		public bool IsValidSpin {
			get {
				return IsOk;
			}
		}

		[JsonProperty("retry")]
		public bool Retry { get; private set; }

		public override string ToString ()
		{
			return string.Format ("[HSSpinResponse: IsValidSpin={0}]", IsValidSpin);
		}
	}
}
