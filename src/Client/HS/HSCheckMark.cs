using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// A check box: IsChecked shows or hides the check image.
	/// </summary>
	public class HSCheckMark : HSMonoBehaviour
	{
		[SerializeField]
		private GameObject m_checkImage;

		[SerializeField]
		private bool m_isChecked;

		public bool IsChecked
		{
			get { return m_isChecked; }
			set
			{
				m_isChecked = value;
				if (m_checkImage != null)
				{
					m_checkImage.SetActive(value);
				}
			}
		}

		/// <summary>
		/// Bound to the box's button: a tap flips the check.
		/// </summary>
		public void Toggle()
		{
			IsChecked = !IsChecked;
		}
	}
}
