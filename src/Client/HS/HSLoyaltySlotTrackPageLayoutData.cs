/*
 * Stores named loyalty track layouts as a Unity asset. Each layout pairs a list of icon sizes with
 * a list of loyalty icon types. GetPostFixesForLayout turns the layout whose name matches into
 * asset-name postfixes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSLoyaltySlotTrackPageLayoutData : ScriptableObject
	{
        public HSLoyaltyLayoutInfo[] LayoutInfos;
		
        /// <summary>
        /// Gets the post fixes for layout.
        /// </summary>
        /// <returns>The post fixes for layout.</returns>
        /// <param name="type">Type.</param>
        public string[] GetPostFixesForLayout(string type)
        {
            HSLoyaltyLayoutInfo find = null;
            
            var postFixList = new List<string>();
            
            // This is a linear search. The first layout whose name equals the type wins, so later
            // layouts with the same name are ignored.
            for (int i = 0; i < LayoutInfos.Length; ++i)
            {
                if (LayoutInfos[i].LayoutName == type)
                {
                    find = LayoutInfos[i];
                    break;
                }
            }

            for (int i = 0; i < find.IconTypeList.Length; ++i)
            {
                // Entries pair up by index. The loyalty type is spliced in at the first underscore
                // of the size name: a size named X_Y with type T gives XTY, and text after a
                // second underscore is dropped.
                string[] stringSplit = find.IconTypeList[i].ToString().Split('_');
                postFixList.Add(stringSplit[0] + find.LoyaltyIconTypeList[i].ToString() + stringSplit[1]);
            }
            
            return postFixList.ToArray();
        }
	}

    [Serializable]
    public class HSLoyaltyLayoutInfo
    {
        [SerializeField]
        private string m_layoutName;
        public string LayoutName
        {
            get
            {
                return m_layoutName;
            }

            set
            {
                m_layoutName = value;
            }
        }

        [SerializeField]
        public IconSizes[] IconTypeList;

        [SerializeField]
        public LoyaltyIconTypes[] LoyaltyIconTypeList;
    }
}
