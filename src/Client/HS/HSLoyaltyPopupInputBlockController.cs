using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Keeps the gradient material's alpha equal to the background CanvasGroup alpha during fades.
	/// </summary>
	class HSLoyaltyPopupInputBlockController : HSMonoBehaviour
	{
		/// <summary> Gradient Material of the InputBlocker prefab. </summary>
		[SerializeField]
		Material gradientMaterial = null;

		/// <summary> Canvas Group of the parent InputBlocker prefab. </summary>
		[SerializeField]
		private CanvasGroup background = null;

		/// <summary> OnStart event to be invoked; </summary>
		public UnityEvent OnStart;

		private Color topColor;
		private Color botColor;

		/// <summary>
		/// Evoke OnStart event and set the gradient alpha to 0.
		/// </summary>
		public void Start()
		{
			OnStart.Invoke();
			SetGradientStartAlpha();
		}

		/// <summary>
		/// Set the gradient alpha to 0
		/// </summary>
		public void SetGradientStartAlpha()
		{
			// The colours are read from the shared material asset, so the alpha change below
			// affects every user of that material.
			topColor = gradientMaterial.GetColor("_Color");
			botColor = gradientMaterial.GetColor("_Color2");
			gradientMaterial.SetColor("_Color", new Color(topColor.r, topColor.g, topColor.b, 0f));
			gradientMaterial.SetColor("_Color2", new Color(botColor.r, botColor.g, botColor.b, 0f));
		}

		/// <summary>
		/// Start coroutine for fading the gradient out.
		/// </summary>
		public void StartFadeOutGradient()
		{
			StartCoroutine(FadeOutGradient());
		}

		/// <summary>
		/// Start coroutine for fading the gradient in.
		/// </summary>
		public void StartFadeInGradient()
		{
			StartCoroutine(FadeInGradient());
		}

		/// <summary>
		/// Coroutine for fading the gradient out.
		/// </summary>
		public IEnumerator FadeOutGradient()
		{
			// The loop stops only once the material's main colour alpha reaches 0. That only
			// happens when background.alpha reaches 0 and is written in.
			while (gradientMaterial.color.a > 0f)
			{
				gradientMaterial.SetColor("_Color", new Color(topColor.r, topColor.g, topColor.b, background.alpha));
				gradientMaterial.SetColor("_Color2", new Color(botColor.r, botColor.g, botColor.b, background.alpha));
				yield return null;
			}
		}

		/// <summary>
		/// Coroutine for fading the gradient in.
		/// </summary>
		public IEnumerator FadeInGradient()
		{
			// Ends only when background.alpha reaches 1 and is copied into the material.
			while (gradientMaterial.color.a < 1f)
			{
				gradientMaterial.SetColor("_Color", new Color(topColor.r, topColor.g, topColor.b, background.alpha));
				gradientMaterial.SetColor("_Color2", new Color(botColor.r, botColor.g, botColor.b, background.alpha));
				yield return null;
			}
		}
	}
}
