/*
 * Empty ScriptableObject type that adds no fields or behavior.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS {
	public class HSLobbyLoadComplete : ScriptableObject { }
}
