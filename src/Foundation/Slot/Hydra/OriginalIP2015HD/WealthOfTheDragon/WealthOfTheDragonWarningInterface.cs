// Stand-in for the game's bet-change warning drawing: the dragon-jaw popup keeps its animated
// sprite (updated while shown) and draws nothing.
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	/// <summary>
	/// The bet-change warning drawn as the dragon's jaw with an animated sprite; the choices and
	/// the decision are the Hydra warning's.
	/// </summary>
	public class WealthOfTheDragonWarningInterface : HydraChangeBetWarningInterface
	{
		protected PhantomSprite pSprite_Warning;

		public WealthOfTheDragonWarningInterface(PhantomTexture backgroundTexture) : base(backgroundTexture)
		{
		}

		public void SetSprite(PhantomSprite sprite)
		{
			pSprite_Warning = sprite;
		}

		public override void Update()
		{
			base.Update();
			if (bVisible && pSprite_Warning != null)
			{
				pSprite_Warning.Update();
			}
		}

		public override void Draw()
		{
			base.Draw();
			if (bVisible && pSprite_Warning != null)
			{
				pSprite_Warning.Draw();
			}
		}
	}
}
