/*
 * Serializable pairs of text to remove and text to insert, grouped in a list that can be copied
 * into a new, independent list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	#region HSSlotSpin
	//==================================================
	[Serializable]
	public class HSFacebookShareData {
		
		public string stringToInsert;
		/// <summary>
		/// Defaults to "~~" whenever an instance is built with the parameterless constructor.
		/// </summary>
		public string stringToRemove = "~~";
		
		
		public HSFacebookShareData(){}
		
		public HSFacebookShareData(string remove, string insert){
			stringToRemove = remove;
			stringToInsert = insert;
		}
	}
	
	[Serializable]
	public class HSFacebookShareDataList
	{
		public List<HSFacebookShareData> shareData;
		
		public HSFacebookShareDataList(){
			shareData = new List<HSFacebookShareData>();
		}
		
		/// <summary>
		/// Copies the list but not its items, so both lists share the same HSFacebookShareData
		/// objects. A null source list makes the List constructor throw.
		/// </summary>
		public HSFacebookShareDataList(HSFacebookShareDataList cpyList){
			shareData = new List<HSFacebookShareData>(cpyList.shareData);
		}
		
	}
	
	#endregion
	//==================================================
}
