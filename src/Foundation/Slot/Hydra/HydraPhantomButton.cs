// Stand-in for the Hydra screen button's drawing: the button's state and input are PhantomButton's (real); it draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A PhantomButton placed by its hit rect and draw centre, with four state textures (normal,
	/// mouse-over, pressed, disabled). A tap (mouse-up inside the hit rect, through
	/// UnityEngine.Input, on an Update) calls buttonEventHandler with this button's event ID.
	/// </summary>
	public class HydraPhantomButton : PhantomButton
	{
		int iEventID = 0;

		public HydraPhantomButton(PhantomRect moRect, PhantomPoint midPoint, PhantomTexture base_Texture, PhantomTexture mo_Texture, PhantomTexture oc_Texture, PhantomTexture disabled_Texture)
			: base(moRect, PhantomUtil.CreateRectFromCenterCoord(midPoint, moRect.w, moRect.h), base_Texture, mo_Texture, oc_Texture, disabled_Texture)
		{
		}

		public void SetEventID(int iID)
		{
			iEventID = iID;
		}

		public int GetEventID()
		{
			return iEventID;
		}

		public void SetMORect(PhantomRect moRect)
		{
			m_moRect = moRect;
		}

		/// <summary>
		/// PhantomButton.Update, with the event carrying this button's event ID.
		/// </summary>
		public override void Update()
		{
			HandleButtonEvent handler = buttonEventHandler;
			if (handler == null)
			{
				base.Update();
				return;
			}
			HandleButtonEvent wrapper = delegate (ButtonEvent e) { e.eventID = iEventID; handler(e); };
			buttonEventHandler = wrapper;
			try
			{
				base.Update();
			}
			finally
			{
				// A handler that set a new handler during the tap keeps it.
				if (buttonEventHandler == wrapper)
					buttonEventHandler = handler;
			}
		}
	}
}
