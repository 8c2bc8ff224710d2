namespace RENNOTIA.Client
{
	/// <summary>
	/// The player closed the Facebook login without logging in.
	/// </summary>
	public class SGFacebookLoginCancelledException : SGFacebookException
	{
		public SGFacebookLoginCancelledException(ISGFacebookService service) : base(service, "Facebook login was cancelled.")
		{
		}
	}
}
