// Stand-in for the Hydra paychart (help pages) display: keeps the pages, the page shown, whether it
// is open, its elements and navigation buttons; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Paychart navigation buttons, by the index ActivateNavigationButton takes.
	/// </summary>
	public enum HydraPaychartButtons
	{
		PREV = 0,
		EXIT = 1,
		NEXT = 2,
	}

	/// <summary>
	/// The game's help pages, drawn in the payglass rect: Open shows the first page (playing the
	/// open sound), NextPage and PreviousPage step through them wrapping round, Close hides them.
	/// Elements are extra textures or sprites drawn over one page or all of them. While open, a tap
	/// on a navigation button plays its sound and broadcasts the matching payglass request
	/// (previous page, return to game, next page), which the game answers.
	/// </summary>
	public class HydraPaychart
	{
		public enum NavigationButtonIndex
		{
			PREVIOUS = 0,
			RETURN = 1,
			NEXT = 2,
		}

		class Element
		{
			public PhantomSprite pSprite;
			public int iPage;
			public bool bOnAllPages;
			public int iLayer;
		}

		PhantomRect pRect_Payglass = new PhantomRect(0f, 0f, 1f, 1f);
		PhantomArrayList<PhantomSprite> pList_Pages = new PhantomArrayList<PhantomSprite>();
		PhantomArrayList<Element> pList_Elements = new PhantomArrayList<Element>();
		HydraPhantomButton[] pButtons_Navigation = new HydraPhantomButton[3];
		PhantomSample pSample_Open;
		int iCurrentPage = 0;
		bool bOpen = false;

		public void SetPayglassDrawRect(PhantomRect rect)
		{
			pRect_Payglass = rect;
		}

		public PhantomRect GetPayglassDrawRect()
		{
			return pRect_Payglass;
		}

		public void SetPaychartOpenSound(PhantomSample sample)
		{
			pSample_Open = sample;
		}

		public void AddPaychartPage(PhantomTexture texture)
		{
			AddPaychartPageSprite(new PhantomSprite(texture));
		}

		/// <summary>
		/// The page is centred in the payglass rect.
		/// </summary>
		public void AddPaychartPageSprite(PhantomSprite sprite)
		{
			sprite.SetMidPosition(pRect_Payglass.Center());
			pList_Pages.Add(sprite);
		}

		public void AddElementTexture(PhantomTexture texture, PhantomRect rect, int iPage, bool bOnAllPages, int iLayer)
		{
			AddElementSprite(new PhantomSprite(texture), rect, iPage, bOnAllPages, iLayer);
		}

		public void AddElementSprite(PhantomSprite sprite, PhantomRect rect, int iPage, bool bOnAllPages, int iLayer)
		{
			Element element = new Element();
			element.pSprite = sprite;
			element.iPage = iPage;
			element.bOnAllPages = bOnAllPages;
			element.iLayer = iLayer;
			sprite.SetMidPosition(rect.Center());
			pList_Elements.Add(element);
		}

		/// <summary>
		/// textures: normal, mouse-over, pressed and disabled (missing ones are null).
		/// </summary>
		public void ActivateNavigationButton(int iButtonIndex, PhantomTexture[] textures, PhantomRect moRect, PhantomPoint midPoint, PhantomSample sample)
		{
			PhantomTexture[] t = new PhantomTexture[4];
			if (textures != null)
				System.Array.Copy(textures, t, System.Math.Min(4, textures.Length));
			HydraPhantomButton button = new HydraPhantomButton(moRect, midPoint, t[0], t[1], t[2], t[3]);
			button.SetEventID(iButtonIndex);
			button.SetEventSounds(null, sample, null);
			button.buttonEventHandler = HandleNavigationButton;
			pButtons_Navigation[iButtonIndex] = button;
		}

		void HandleNavigationButton(ButtonEvent e)
		{
			switch (e.eventID)
			{
				case (int)NavigationButtonIndex.PREVIOUS:
					SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassPreviousPageExternal());
					break;
				case (int)NavigationButtonIndex.RETURN:
					SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassReturnToGameExternal());
					break;
				case (int)NavigationButtonIndex.NEXT:
					SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassNextPageExternal());
					break;
			}
		}

		public void Open()
		{
			bOpen = true;
			iCurrentPage = 0;
			if (pSample_Open != null)
				pSample_Open.Play();
		}

		public void Close()
		{
			bOpen = false;
		}

		public bool IsOpen()
		{
			return bOpen;
		}

		public void NextPage()
		{
			if (pList_Pages.Size() > 0)
				iCurrentPage = (iCurrentPage + 1) % pList_Pages.Size();
		}

		public void PreviousPage()
		{
			if (pList_Pages.Size() > 0)
				iCurrentPage = (iCurrentPage + pList_Pages.Size() - 1) % pList_Pages.Size();
		}

		public int GetCurrentPage()
		{
			return iCurrentPage;
		}

		public int GetNumberOfPages()
		{
			return pList_Pages.Size();
		}

		/// <summary>
		/// The shown page advances its animation; the navigation buttons take taps while open.
		/// </summary>
		public void Update()
		{
			if (!bOpen)
				return;
			if (iCurrentPage < pList_Pages.Size())
				pList_Pages.At(iCurrentPage).Update();
			foreach (Element element in pList_Elements)
				element.pSprite.Update();
			foreach (HydraPhantomButton button in pButtons_Navigation)
			{
				if (button != null)
					button.Update();
			}
		}

		public void Draw()
		{
			if (!bOpen)
				return;
			if (iCurrentPage < pList_Pages.Size())
				pList_Pages.At(iCurrentPage).Draw();
			for (int iLayer = 0; iLayer <= MaxElementLayer(); iLayer++)
			{
				foreach (Element element in pList_Elements)
				{
					if (element.iLayer == iLayer && (element.bOnAllPages || element.iPage == iCurrentPage))
						element.pSprite.Draw();
				}
			}
			foreach (HydraPhantomButton button in pButtons_Navigation)
			{
				if (button != null)
					button.Draw();
			}
		}

		int MaxElementLayer()
		{
			int iMax = 0;
			foreach (Element element in pList_Elements)
				iMax = System.Math.Max(iMax, element.iLayer);
			return iMax;
		}
	}
}
