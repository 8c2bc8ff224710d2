/*
 * Holds a settable ISGSlotGameControllerInterface under the name SlotInterface.
 */
namespace RENNOTIA.Foundation.Slot 
{
	public interface ISGSlotGameController {
		ISGSlotGameControllerInterface SlotInterface { get; set; }
	}
}
