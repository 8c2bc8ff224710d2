using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The client side of slot collectables, referenced by a SlotGame's serialized field. This base
	/// is also the null instance: it keeps the slot info it is given and ignores symbol and reel
	/// callbacks, since this client shows no collectables.
	/// </summary>
	public class SGCollectablesManager : ScriptableObject, ISGCollectablesManager
	{
		public ICollectablesSlotInfo collectableSlotInfo { get; private set; }

		/// <summary>
		/// The instance a game uses when collectables are off or none is assigned.
		/// </summary>
		public static SGCollectablesManager CreateNull()
		{
			SGCollectablesManager manager = ScriptableObject.CreateInstance<SGCollectablesManager>();
			manager.name = "NullCollectablesManager";
			return manager;
		}

		public virtual void Init()
		{
		}

		public virtual void OnSymbolSpawn(SymbolInfo info)
		{
		}

		public virtual void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols)
		{
		}

		public virtual void OnSymbolDeSpawn(SymbolInfo info)
		{
		}

		public void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo)
		{
			collectableSlotInfo = slotInfo;
		}

		public virtual void OnSlotDestroy()
		{
			collectableSlotInfo = null;
		}
	}
}
