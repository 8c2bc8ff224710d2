using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Reelset mover list.  Contains a list of reelset movers
	/// </summary>
	public class ReelsetMoverList {

		private List<ReelsetMover> pList_ReelsetMover;
        List<ReelsetMover> pList_Additions;
		bool instaSpinsEnabled = false;
		
		public ReelsetMoverList(bool _instaSpinsEnabled)
		{
			pList_ReelsetMover = new List<ReelsetMover>();
			pList_Additions = new List<ReelsetMover>();
			instaSpinsEnabled = _instaSpinsEnabled;
		}

		//call it a handle instead of an id b/c, well, it's more like a handle than an id.  it's good to note you should not just discard it, if possible.
		public IReelsetMoverHandle AddMover(ReelsetMover mover)
		{
			BasicReelsetMoverHandle handle = new BasicReelsetMoverHandle(mover);
			pList_Additions.Add(mover);
			if(instaSpinsEnabled)
			{
				// With insta-spins, the first Update moves the mover into the live list and the
				// second runs it once, then finished moves are dropped right away.
				Update();
				Update();
				RemoveFinishedMoves();
			}
			return handle;
		}
		
		void AddNewMoversToMoverList()
		{
			for(int i = 0; i < pList_Additions.Count; ++i)
			{
				pList_ReelsetMover.Add(pList_Additions[i]);
			}
			
			pList_Additions.Clear();
		}
		
		public void Update()
		{
			// Movers added during this pass wait in pass until AddNewMoversToMoverList below.
			foreach(ReelsetMover mover in pList_ReelsetMover)
			{
				mover.Update();
			}
			AddNewMoversToMoverList();
		}
		
		public void RemoveFinishedMoves()
		{
			// Walking backwards keeps the remaining indices valid after RemoveAt.
			for (int i = pList_ReelsetMover.Count-1; i > -1; --i)
			{
				if(pList_ReelsetMover[i].IsDone)
				{
					pList_ReelsetMover.RemoveAt(i);
				}
			}
		}
	}
}
