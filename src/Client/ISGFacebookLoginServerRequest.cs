/*
 * A server request that carries a user id and an access token.
 */
namespace RENNOTIA.Client
{
	public interface ISGFacebookLoginServerRequest : ISGAsyncRequest, ISGServerRequest
	{
		string Id {get; set;}
		string AccessToken {get; set;}
	}
}
