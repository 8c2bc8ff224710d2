/*
 * Colors every assigned outline image of a slot cabinet according to its brand. Each named brand
 * maps to a fixed color, Custom uses the serialized CustomColor, and any other value gives opaque
 * black.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSSlotCabinetNeonController : HSMonoBehaviour
	{
		public GameBrand Brand = new GameBrand();
		public Image[] NeonOutline = null;
		
		[SerializeField]
		private Color CustomColor = new Color();

		protected virtual void Start()
		{
			Initialize();
		}

		protected virtual void Initialize()
		{
			Color color = new Color(0.0f, 0.0f, 0.0f);

			switch (Brand)
			{
				default:
					color.r = 0.0f;
					color.g = 0.0f;
					color.b = 0.0f;
					break;
				case GameBrand.Velranex:
					color.r = 1.0f; //ff
					color.g = 0.0f; //00
					color.b = 0.0f; //00
					break;
				case GameBrand.Barcrest:
					color.r = 0.0f; //00
					color.g = 0.667f; //aa
					color.b = 1.0f; //ff
					break;
				case GameBrand.Phantom:
					color.r = 0.0f; //00
					color.g = 1.0f; //ff
					color.b = 0.596f; //98
					break;
				case GameBrand.Shuffle:
					color.r = 1.0f; //ff
					color.g = 0.2f; //33
					color.b = 0.2f; //33
					break;
				case GameBrand.WMS:
					color.r = 0.0f; //00
					color.g = 0.635f; //a2
					color.b = 1.0f; //ff
					break;
				case GameBrand.Custom:
					// Only this case reads CustomColor, including its alpha; the brand colors
					// built above keep alpha 1.
					color = CustomColor;
					break;
			}

			foreach (Image image in NeonOutline)
			{
				if (image != null)
				{
					image.color = color;
				}
			}
		}

		/// <summary>
		/// Stores the color and reapplies colors, but the images switch to it only when Brand is
		/// Custom.
		/// </summary>
		public void SetCabinetColor(Color color)
		{
			CustomColor = color;
			Initialize();
		}
	}
}
