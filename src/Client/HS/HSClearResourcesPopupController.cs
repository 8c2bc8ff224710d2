/*
 * Deletes every file in each direct subfolder of the persistent slot asset-bundle folder. The
 * folders themselves and anything nested deeper stay.
 */
using UnityEngine;
using System.IO;

namespace RENNOTIA.Client.HS
{
	public class HSClearResourcesPopupController : HSMonoBehaviour {

		public void ClearSlotResources()
		{
			DirectoryInfo d = new DirectoryInfo(Application.persistentDataPath + "/AssetBundles/Slot/");
			foreach (var subdir in d.GetDirectories())
			{
				foreach (var file in subdir.GetFiles())
				{
					file.Delete();
				}
			}
		}
	}
}
