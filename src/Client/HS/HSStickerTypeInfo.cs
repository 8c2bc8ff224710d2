/*
 * Serializable entry naming one sticker type's prefab.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSStickerTypeInfo
	{
		public string PrefabName;
	}
}
