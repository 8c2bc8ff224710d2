/*
 * Shows the shared spinner with empty text and the default icon for as long as this controller
 * exists. It broadcasts show in Start and hide in OnDestroy.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoadingSpinnerController : HSAsyncRequestController
	{
		protected override void Start()
		{
			Broadcast( new HSLoadingSpinnerShowEvent() );
			base.Start();
		}

		protected override void OnDestroy()
		{
			Broadcast( new HSLoadingSpinnerHideEvent() );
			base.OnDestroy();
		}
	}
}
