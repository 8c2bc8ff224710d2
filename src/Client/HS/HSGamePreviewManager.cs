using System;					// float.MaxValue
using System.Collections.Generic;		// references to KeyValuePair, Dictionary, List

using UnityEngine;

// -------------------------------------------------------------------------------
// - class HSGamePreviewManager : HSMonoBehaviour
// -------------------------------------------------------------------------------
namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Requests a server refresh once the soonest preview timer has run out, then waits for the
	/// next model update before timing again.
	/// </summary>
	public class HSGamePreviewManager : HSMonoBehaviour
	{
		/// <summary> Prevent Updates from running prior to initialization </summary>
		private bool	initialized;
		/// <summary> the calculated "soonest to expire" Game Preview Instance. </summary>
		private float lowestCompleteTime;
		/// <summary> the start time relative to the start of the current session </summary>
		private DateTime startTime;
		/// <summary> For calculating the "current" time relative to the start of the session </summary>
		private TimeSpan timeSpan;


		///  Automatically called by the Unity Main Game Loop.
		///    Adds a listener to a Game Preview event(s).
		protected void Start()
		{
			this.Client.GamePreview.OnUpdated.AddListener(HandleGamePreviewModelUpdated);
		}


		/// <summary>
		///  Loads or reloads Preview Instances.
		///    Called only when the Preview Server Completion acknowleges receipt of the sendGamePreviewRefresh signal.
		///    This method is a listener placed on the Client.GamePreview object by Start Method
		/// </summary>
		protected void HandleGamePreviewModelUpdated()
		{
			// Resetting the start makes currentTime close to 0, so each completion time is about
			// Preview_Seconds from now.
			startTime = DateTime.Now;
			float currentTime = GetCurrentTime();

			// If there are no instances this stays at MaxValue and Update never asks for a
			// refresh.
			lowestCompleteTime = float.MaxValue;

			if ( Client.GamePreview.PreviewInstances != null )
			{
				// - we save the completion time for each currently attached Preview Instance
				//		so we can track when they expire.
				foreach ( KeyValuePair<string, HSPreviewInstanceModel> previewInstance in Client.GamePreview.PreviewInstances )
				{
					previewInstance.Value.timerCompleteTime = currentTime + previewInstance.Value.Preview_Seconds;
					if ( previewInstance.Value.timerCompleteTime < lowestCompleteTime )
					{
						lowestCompleteTime = previewInstance.Value.timerCompleteTime;
					}
				}
				// Stays false when PreviewInstances is null, so Update stays idle until data
				// arrives.
				initialized = true;
			}
		}


		/// <summary>
		///  Removes this object as a listener of the GamePreview object.
		/// </summary>
		protected void OnDestroy()
		{
			this.Client.GamePreview.OnUpdated.RemoveListener(HandleGamePreviewModelUpdated);
		}


		/// <summary>
		///  Invoked each frame by Unity. 
		///    Determines when the soonest-to-expire preview instance is to expire
		///    and Flag the Server to send us a new current list.</summary>
		protected void Update()
		{
			if ( !initialized )	// don't run till we have "real" data
			{
				return;
			}

			if ( GetCurrentTime() > lowestCompleteTime )
			{
				// Clearing the flag stops a refresh from being requested every frame until the
				// model updates again.
				initialized = false;
				Client.GamePreview.sendGamePreviewRefresh = true;
			}
		}


		/// <summary>
		///  Calculates the span of time from the start of the session to the 
		///  current model updating time.
		/// </summary>
		///  <returns> current time as a float value of seconds. </returns>
		protected float GetCurrentTime()
		{
			timeSpan = DateTime.Now.Subtract( startTime );
			return (float)timeSpan.TotalSeconds;
		}
	}
}
