using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	/// <summary>
	/// The slot prefab's controller for Temple Of The Mayans; the game sets up its own math model.
	/// </summary>
	[RequireComponent(typeof(TempleOfTheMayansSlotGame))]
	public class TeldeRoTempleOfTheMayansGameController : SGSlotGameController<TempleOfTheMayansSlotGame>
	{
	}
}
