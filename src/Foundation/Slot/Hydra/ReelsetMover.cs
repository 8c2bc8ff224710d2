/*
 * Moves a reelset's reels between two sets of clip rectangles by driving a hidden sprite's fade
 * level from 0 to 1 and using it as the blend factor for each reel's rectangle. Start queues the
 * fade and a separate start timer, then Update must run every frame. Only after the timer finishes
 * does Update run the start actions, apply the blended rectangles and, once the fade and its
 * trailing dummy action finish, run the end actions. Each action list is cleared after it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class ReelsetMover {
		HydraReelSet pSet_ToMove;
        List<PhantomRect> pRects_Start;
        List<PhantomRect> pRects_End;
        PhantomSprite pSprite_Interpolator;
        PhantomSprite pSprite_StartTimer; //dummy sprite to elapse time until moving starts.
        List<IReelsetMoveAction> pList_OnMoveCompletedActions;
        List<IReelsetMoveAction> pList_OnMoveStartedActions;
		public ReelsetMover(HydraReelSet toMove, List<PhantomRect> startRects, List<PhantomRect> endRects)
		{
			if(toMove.GetNumberOfReels() != startRects.Count && toMove.GetNumberOfReels() != endRects.Count)
			{
				throw new System.ArgumentException("Your list of rectangles needs to be the same length as the reels in the reelset you want to move!");
			}
			pSet_ToMove = toMove;
			pRects_Start = startRects;
			pRects_End = endRects;
			 
			pSprite_Interpolator = new PhantomSprite();
			pSprite_StartTimer = new PhantomSprite();
			pList_OnMoveCompletedActions = new List<IReelsetMoveAction>();
			pList_OnMoveStartedActions = new List<IReelsetMoveAction>();
		}

		public bool IsDone
		{
			// True once the interpolator's queued fade and the dummy action queued after it have
			// completed.
			get { return pSprite_Interpolator.ActionsComplete(); }
		}
		
		
		#region Accessors
		
		public void AddEndingAction(IReelsetMoveAction action)
		{
			pList_OnMoveCompletedActions.Add(action);
		}
		
		public void AddStartingAction(IReelsetMoveAction action)
		{
			pList_OnMoveStartedActions.Add(action);
		}
		
		#endregion
		
		public void Reset()
		{
			pSprite_Interpolator.ClearActionsQueue();
            pSprite_StartTimer.ClearActionsQueue();
            pSprite_Interpolator.SetFadeLevel(0.0f);
		}
		
		/// <summary>
		/// Clearing the queues and forcing fade level 0 before updating puts every reel at the
		/// zero-blend rectangle; the start and end action lists are left as they are.
		/// </summary>
		public void ResetReelsetToStart()
		{
			Reset();
            UpdateSpriteAndInterpolation();
		}
		 
		public void Start(float fStartTime, float fDuration)
		{
			// Example: Start(1000, 500) fades from 1000 to 1500, adds a dummy action at 1500 that
			// keeps IsDone false until then, and releases the start timer at 1000.
			pSprite_Interpolator.QueueFade(fStartTime, 0.0f, 1.0f, fDuration);
            pSprite_Interpolator.QueueDummyAction(fStartTime + fDuration, 1.0f);
            pSprite_StartTimer.QueueDummyAction(fStartTime, 1.0f);
		}
		
		public void Update()
		{
			pSprite_StartTimer.Update(); //<---- Delay for starting to move the reels.  This way you can call Start(...) on multiple reelset movers and still ensure all of them will run at once. 
			
			// Until the start timer finishes, the reels keep whatever rectangles they last had.
			if(pSprite_StartTimer.ActionsComplete())
			{
				CheckForStartingActions();
				UpdateSpriteAndInterpolation();
				CheckForEndingActions();
			}
		}
		
		#region HelperFunctions
		
		void UpdateSpriteAndInterpolation()
		{
			pSprite_Interpolator.Update(); 
		    for (int i = 0; i < pSet_ToMove.GetNumberOfReels(); ++i)
		    {
		       // The interpolator's fade level is the blend factor between start and end rectangle
		       // i, and both clip rects of reel i get the same result.
		       PhantomRect interpolatedRect = HydraUtil.GetInterpolatedRectangle(pRects_Start[i], pRects_End[i], pSprite_Interpolator.GetFadeLevel());
		       pSet_ToMove.GetReel(i).SetClipRect(interpolatedRect);
		       pSet_ToMove.GetReel(i).SetSecondaryClipRect(interpolatedRect);
		    }
		}
		
		void CheckForStartingActions()
		{
			foreach(IReelsetMoveAction action in pList_OnMoveStartedActions)
			{
				action.PerformAction();
			}
			
			// Because of the clear, these actions run only on the first Update after the timer,
			// and must be added again before a later Start.
			pList_OnMoveStartedActions.Clear();//<------ IMPORTANT -- You don't want to do this more than once!
		}
		
		void CheckForEndingActions()
		{
			if(pSprite_Interpolator.ActionsComplete())
			{
				foreach(IReelsetMoveAction action in pList_OnMoveCompletedActions)
				{
					action.PerformAction();
				}
				
				pList_OnMoveCompletedActions.Clear(); //<--- IMPORTANT -- You don't want to do this more than once for things like "EnableActive(false)" !!!
				
			}
		}
		
		#endregion
	}
}
