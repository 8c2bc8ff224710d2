/*
 * Moves this object horizontally to follow a scrollbar, producing a parallax offset from the
 * scrollbar's value and from how much its handle size has changed since Start. Start records the
 * starting x position and scrollbar size, and each value change runs a coroutine that waits for
 * Start before applying the new position. Only x changes; y and z are kept.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSParallaxMovementController : HSMonoBehaviour
	{
		[SerializeField]
		private float direction = -1.0f;

		[SerializeField]
		private float scrollDifference;

		[SerializeField]
		private Scrollbar sBar;

		private float initialXPosition;

		private float initialScrollbarSize;

		/// <summary>
		/// Set at the end of Start; DoScrollMove waits on it so it never computes from an unset
		/// initial position or size.
		/// </summary>
		private bool hasHitStart;

		public void Start()
		{
			initialXPosition = this.transform.localPosition.x;

			if (sBar != null)
			{
				initialScrollbarSize = sBar.size;
			}

			hasHitStart = true;
		}
		
		/// <summary>
		/// Each call starts a separate coroutine, so several value changes before Start has run
		/// each apply a position once Start completes.
		/// </summary>
		public void ScrollbarValueChanged()
		{
			StartCoroutine(DoScrollMove());
		}

		protected IEnumerator DoScrollMove()
		{
			// Yields one frame at a time until Start has stored the initial values.
			while (!hasHitStart)
			{
				yield return null;
			}

			Vector3 newPos = new Vector3();

			float scrollValue = 0.0f;
			float scrollSizeDelta = 0.0f;

			if (sBar != null)
			{
				scrollValue = sBar.value;
				// Measures how much the handle has shrunk or grown since Start; past the halfway
				// point the sign flips, so the correction pushes the other way near the far end.
				scrollSizeDelta = (initialScrollbarSize - sBar.size) * direction;

				if (scrollValue > 0.5f)
				{
					scrollSizeDelta *= -1;
				}
			}

			// With scrollDifference 100, direction -1, value 0.25 and an unchanged handle size, x
			// becomes initialXPosition - 25.
			newPos.x = scrollDifference * (scrollValue + scrollSizeDelta) * direction + initialXPosition;
			newPos.y = this.transform.localPosition.y;
			newPos.z = this.transform.localPosition.z;

			this.transform.localPosition = newPos;
		}
	}
}
