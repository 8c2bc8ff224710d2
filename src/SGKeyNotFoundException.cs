namespace RENNOTIA
{
	/// <summary>
	/// A key named in a template or lookup has no value.
	/// </summary>
	public class SGKeyNotFoundException : SGException
	{
		public SGKeyNotFoundException(string key) : base("Key \"" + key + "\" was not found.")
		{
			this.Key = key;
		}
		public string Key
		{
			get;
			private set;
		}
	}
}
