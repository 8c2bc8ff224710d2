/*
 * Signal to unpause popups; it carries no data, only its type.
 */
namespace RENNOTIA.Client.HS
{
    public class HSUnpausePopupsEvent
    {
        public HSUnpausePopupsEvent()
        {

        }
    }
}
