/*
 * Deferred action that initializes every reel of a reelset with its index, the shared symbol
 * array, the visible row count, and that reel's own probabilities and rectangle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class InitReelsetAction : IReelsetMoveAction {
		HydraReelSet pSet;
		HydraPhantomMathModel hpmm;
		int nVisibleRows;
		List<PhantomRect> rects;
		HydraSymbol[] pSymbols;
		public InitReelsetAction(HydraReelSet _pSet, HydraPhantomMathModel _mathModel, int _nVisibleRows, List<PhantomRect> _rects, HydraSymbol[] _symbols)
		{
			pSet = _pSet;
			hpmm = _mathModel;
			nVisibleRows = _nVisibleRows;
			rects = _rects;
			pSymbols = _symbols;
		}
		#region IReelsetMoveAction implementation
		public void PerformAction ()
		{
			for (int i = 0; i < pSet.GetNumberOfReels(); ++i)
	        {
	            // Reel i takes entry i of both the set's reel probabilities and rects, so rects
	            // needs at least one entry per reel.
	            pSet.GetReel(i).Init(i, pSymbols, hpmm.GetReelProbsForSet(pSet.GetReelSetID())[i], nVisibleRows, rects[i]);
	        }
		}
		#endregion
	}
}
