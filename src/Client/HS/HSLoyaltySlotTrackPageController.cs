/*
 * Shows or hides all slot icons on a loyalty track page as one group, following a single page
 * state.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltySlotTrackPageController : SlotTrackPageController
    {   
        protected override void Start()
        {
            base.Start();
            // Assigned after base.Start so the page begins enabled whatever the base setup left in
            // pageState.
            pageState = true;
        }

        public override void SetChildrenEnabled()
        {
            if (slotIconsInPage == null)
            {
                return;
            }

            for (int i = 0; i < slotIconsInPage.Length; ++i)
            {
                slotIconsInPage[i].gameObject.SetActive(pageState);
            }

        }

        public override void SetPageState(bool enabled)
        {
            // Update the page state of any SlotTrackPage that has this parent
            pageState = enabled;
            SetChildrenEnabled();
        }
    }
}
