/*
 * Base for the lobby load requests; it exposes the inherited client as IHSClient, which is null
 * for any other client type.
 */
using RENNOTIA.Support.Logger;

namespace RENNOTIA.Client.HS
{
    public class HSLobbyAssetServiceLoadRequest : SGAssetServiceLoadRequest
    {
        public HSLobbyAssetServiceLoadRequest() : base()
        {

        }

        protected IHSClient Client
        {
            get
            {
                return base.Client as IHSClient;
            }
        }
    }
}
