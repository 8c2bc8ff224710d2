/*
 * Wraps one Animator integer parameter as a property, fetching the sibling Animator on every get
 * and set.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSAnimatorIntParameter : SGMonoBehaviour
	{
		public string m_ParameterName;
		public int Value
		{
			get
			{
				return GetComponent<Animator>().GetInteger( m_ParameterName );
			}

			set
			{
				GetComponent<Animator>().SetInteger( m_ParameterName, value );
			}
		}
	}
}
