/*
 * Offers the soft update popup when the client's version code is below the current version and
 * soft updates are enabled. Each time it decides to show, it also broadcasts an analytics
 * impression.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSSoftUpdatePopupRequestManager : HSPopupRequestManager
	{
		protected override bool ShowPopup ()
		{
			// The cast reads VersionCode through ISGClient. For example, a version code of 41
			// against a current version of 42 passes this check.
			if ((this.Client as ISGClient).VersionCode < this.Client.CurrentVersionModel.CurrentVersion
				&& this.Client.ShowSoftUpdate
				)
			{
				// A forced update sends a ForcedUpdateImpression event, and any other update sends
				// a FeatureImpression event named soft_update. These events go out before the base
				// class checks for first-time users.
				if(this.Client.CurrentVersionModel.Force)
				{
					//impression for when the forced update shows
					Broadcast(new HSAnalyticsEvent("ForcedUpdateImpression"));
				}
				else
				{
					HSAnalyticsEvent evnt = new HSAnalyticsEvent("FeatureImpression");
					evnt.SetProperty("name","soft_update");
					Broadcast(evnt);
				}

				
				return true;

				
		    }		
			return false;
		}				  
		protected override void PopupClosed ()
		{
			base.PopupClosed ();
		}
	}
}
