namespace RENNOTIA.Client.HS
{
	public class HSBonusWheelPopupRequestManager : HSPopupRequestManager
	{
        /// <summary>
        /// Call only when data has loaded.
        /// </summary>
        protected override bool ShowPopup()
        {
            //Don't show popup if player doesn't have daily bonus to collect
            if (Client.BonusWheel.CurrentConsecutiveDays > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override void PopupClosed()
        {
            //Mark collect as complete
            Client.BonusWheel.CurrentConsecutiveDays = 0;

            base.PopupClosed();
        }
	}
}
