/*
 * Asset holding the list of sticker type entries.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSStickerTypeData : ScriptableObject
	{
		public HSStickerTypeInfo[] StickerTypeInfos;
	}
}
