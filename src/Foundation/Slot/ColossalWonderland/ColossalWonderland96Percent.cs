namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
	/// <summary>
	/// The 96% payback math of Colossal Wonderland, which its controller gives the game. The
	/// game's reel strips and pays are not in the source, so it holds no data.
	/// </summary>
	public class ColossalWonderland96Percent : HydraPhantomMathModel
	{
	}
}
