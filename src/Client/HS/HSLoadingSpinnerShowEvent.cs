/*
 * Spinner show request carrying a text and an icon prefab name. An empty icon name means the
 * default icon.
 */
namespace RENNOTIA.Client.HS
{
	public class HSLoadingSpinnerShowEvent
	{
		public string showText = string.Empty;
		public string iconPrefabName = string.Empty;

		public HSLoadingSpinnerShowEvent( string loadingText = "", string iconPrefab = "" )
		{
			showText = loadingText;
			iconPrefabName = iconPrefab;
		}
	}
}
