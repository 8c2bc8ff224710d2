using Newtonsoft.Json;
using UnityEngine;


namespace RENNOTIA.Client
{
// Globals
public class SGGlobals : SGSingleton<SGGlobals>
{
	//! Allow addition of MonoBehaviour components to the bootstrap runner
	private bool m_allowAddMonoBehaviourService = false;

	private ISGClient m_client = null;

	/// <summary>
	/// Protected constructor
	/// </summary>
	protected SGGlobals() : base()
	{
	}

	public bool AllowAddMonoBehaviourService
	{
		get
		{
			return m_allowAddMonoBehaviourService;
		}

		set
		{
			m_allowAddMonoBehaviourService = value;
		}
	}

	/// <summary>
	/// Stays null until a client is initialized; scene start controllers check this to decide
	/// whether to create one.
	/// </summary>
	public ISGClient Client
	{
		get
		{
			return m_client;
		}

		set 
		{
			m_client = value;
		}
	}

	/// <summary>
	/// Returns null rather than throwing when the stored client is not a T.
	/// </summary>
	public T GetClient<T>() where T : class, ISGClient
	{
		return Client as T;
	}


}

}
