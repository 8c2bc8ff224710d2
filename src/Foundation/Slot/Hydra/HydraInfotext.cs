using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Info text pages shown one at a time. After every iEventsPerPage broadcasts of the update
	/// check slot event the next page is shown, through its transition delegates or, without
	/// them, by setting the fade levels (outgoing page 0, incoming page 1).
	/// </summary>
	public class HydraInfotext {
		public delegate void TransitionDelegate(PhantomSprite pSprite);

		private class InfotextPage {
			public PhantomSprite pSprite;
			public TransitionDelegate pTransitionIn;
			public TransitionDelegate pTransitionOut;
		}

		List<InfotextPage> pList_Pages;
		int iEventsPerPage;
		int iEventsSeen = 0;
		int iCurrentPage = 0;
		bool bEnabled = true;
		bool bListening = false;
		SlotEventTypes eUpdateCheckEvent;

		public HydraInfotext(int _iEventsPerPage, int _iNumPages)
		{
			iEventsPerPage = _iEventsPerPage;
			pList_Pages = new List<InfotextPage>(_iNumPages);
		}

		/// <summary>
		/// The first page added is shown; later ones start faded out.
		/// </summary>
		public void AddInfotextSpriteAndTransitionDelegates(PhantomSprite pSprite, TransitionDelegate pTransitionIn, TransitionDelegate pTransitionOut)
		{
			InfotextPage page = new InfotextPage();
			page.pSprite = pSprite;
			page.pTransitionIn = pTransitionIn;
			page.pTransitionOut = pTransitionOut;
			pSprite.SetFadeLevel(pList_Pages.Count == 0 ? 1.0f : 0.0f);
			pList_Pages.Add(page);
		}

		/// <summary>
		/// Listens for eType (replacing an earlier event); each broadcast counts towards the next page.
		/// </summary>
		public void SetUpdateCheckSlotEvent(SlotEventTypes eType)
		{
			RemoveSlotEventListeners();
			eUpdateCheckEvent = eType;
			SlotEventDispatcher.AddSlotEventListener(eUpdateCheckEvent, new SlotEventDispatcher.EventHandler(HandleUpdateCheckEvent));
			bListening = true;
		}

		public void RemoveSlotEventListeners()
		{
			if (bListening)
			{
				SlotEventDispatcher.RemoveSlotEventListener(eUpdateCheckEvent, new SlotEventDispatcher.EventHandler(HandleUpdateCheckEvent));
				bListening = false;
			}
		}

		/// <summary>
		/// A disabled infotext draws nothing and does not count events.
		/// </summary>
		public void SetEnabled(bool _bEnabled)
		{
			bEnabled = _bEnabled;
		}

		public void Update()
		{
			foreach (InfotextPage page in pList_Pages)
			{
				page.pSprite.Update();
			}
		}

		public void Draw()
		{
			if (!bEnabled)
				return;
			foreach (InfotextPage page in pList_Pages)
			{
				page.pSprite.Draw();
			}
		}

		void HandleUpdateCheckEvent(SlotEvent e)
		{
			if (!bEnabled || pList_Pages.Count < 2)
				return;
			if (++iEventsSeen < iEventsPerPage)
				return;
			iEventsSeen = 0;

			InfotextPage outgoing = pList_Pages[iCurrentPage];
			iCurrentPage = (iCurrentPage + 1) % pList_Pages.Count;
			InfotextPage incoming = pList_Pages[iCurrentPage];
			if (outgoing.pTransitionOut != null)
				outgoing.pTransitionOut(outgoing.pSprite);
			else
				outgoing.pSprite.SetFadeLevel(0.0f);
			if (incoming.pTransitionIn != null)
				incoming.pTransitionIn(incoming.pSprite);
			else
				incoming.pSprite.SetFadeLevel(1.0f);
		}
	}
}
