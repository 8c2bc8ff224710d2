/*
 * Passes progress values to the attached Animator's "progress" float. Updates that arrive before
 * Start finds the Animator are dropped.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSProgressBarController : SGMonoBehaviour
	{
		protected Animator AnimController = null;
		public void Start()
		{
			AnimController = GetComponent<Animator>();
		}

		public void UpdateProgress( float progress )
		{
			if( AnimController != null )
			{
				AnimController.SetFloat( "progress", progress );
			}
		}
	}
}
