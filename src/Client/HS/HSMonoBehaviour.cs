/*
 * Component base that sets BeingDestroyed before destroying its game object, and opens URLs
 * through Application.OpenURL.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client;

namespace RENNOTIA.Client.HS
{
	public class HSMonoBehaviour : SGClientMonoBehaviour<IHSClient>
	{	
		[HideInInspector] public bool BeingDestroyed = false;
		
		public virtual void DestoryGameObject()
		{
			BeingDestroyed = true;
			Destroy(gameObject);
		}
		
		public void OpenURL(string URL)
		{
			Application.OpenURL(URL);
		}
	}
}
