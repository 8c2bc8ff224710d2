using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Component that sits beside a slot game of type T on the slot prefab. The slot interface
	/// finds it after instantiating the prefab and hands it itself through SlotInterface.
	/// Subclasses set the game's shared CONFIG_ flags and math model in Awake after calling the
	/// base, and move SubregionRect when the game changes mode.
	/// </summary>
	public class SGSlotGameController<T> : MonoBehaviour, ISGSlotGameController where T : SlotGame
	{
		[SerializeField]
		private SGSlotGameSubregionRect m_aspectSubregionRect = new SGSlotGameSubregionRect();

		private T m_slot;

		/// <summary>
		/// The game component on this object, looked up on first use.
		/// </summary>
		public T Slot
		{
			get
			{
				if (m_slot == null)
				{
					m_slot = GetComponent<T>();
				}
				return m_slot;
			}
		}

		/// <summary>
		/// The screen region (normalized) the game uses for its normal play, per aspect ratio.
		/// </summary>
		protected SGSlotGameSubregionRect AspectSubregionRect
		{
			get { return m_aspectSubregionRect; }
		}

		/// <summary>
		/// The normalized screen region the game currently occupies. Awake sets it from
		/// AspectSubregionRect.
		/// </summary>
		public PhantomRect SubregionRect { get; protected set; }

		public ISGSlotGameControllerInterface SlotInterface { get; set; }

		protected virtual void Awake()
		{
			m_slot = GetComponent<T>();
			SubregionRect = AspectSubregionRect.Current;
		}

		/// <summary>
		/// The interface reference is dropped here; subclasses remove their listeners after the base.
		/// </summary>
		protected virtual void OnDestroy()
		{
			SlotInterface = null;
		}
	}
}
