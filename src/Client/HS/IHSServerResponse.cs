namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Marks the HS server responses; HSServerRequest&lt;T&gt; takes only these.
	/// </summary>
	public interface IHSServerResponse : ISGServerResponse
	{
	}
}
