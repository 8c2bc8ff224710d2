/*
 * Response to collecting an app review reward. It holds only the shared response fields.
 */
using Newtonsoft.Json;
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSAppReviewCollectSeverResponse : HSServerResponse
	{
		public HSAppReviewCollectSeverResponse ()
		{
		}
	}
}
