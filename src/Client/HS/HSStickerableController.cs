/*
 * Attaches stickers to the parent of this object's transform. On Start it takes the ID from the
 * parent's IHSStickerable and announces itself so the sticker manager can supply stickers. If the
 * parent is disabled, it adds the parent's disabled sticker. Each sticker is instantiated from its
 * prefab name plus the parent's postfix, placed under the first child whose tag matches the
 * sticker type, and given its parameters.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSStickerableController : HSAsyncRequestController, IHSStickerController
	{
		[SerializeField]
		private int m_ID;

		[SerializeField]
		private SGAsyncRequestItem AssetRequestItem;

		private IHSStickerable parentScript;

		[SerializeField]
		public int ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}

		protected override void Start()
		{
			base.Start();

			parentScript = transform.parent.gameObject.GetIComponent<IHSStickerable>();

			if(parentScript != null)
			{
				ID = parentScript.GetID(); 

				Broadcast(this);
			}

			// A disabled parent gets only this sticker, because AddStickers ignores regular
			// stickers while the parent is disabled.
			if(parentScript != null && parentScript.Disabled() && parentScript.GetDisabledStickerAssetName() != string.Empty)
			{
				AddNewSticker(parentScript.GetDisabledStickerAssetName(), null);
			}

		}

		/// <summary>
		/// Relies on parentScript, which is set in Start before this controller is broadcast to the
		/// sticker manager.
		/// </summary>
		public void AddStickers(System.Collections.Generic.List<HSStickerModel> stickers)
		{
			if(parentScript.Disabled())
			{
				return;
			}

			for(int i = 0; i < stickers.Count; i++)
			{
				AddNewSticker(stickers[i].Prefab, stickers[i].Parameters);
			}
		}

		protected void AddNewSticker(string stickerName, HSStickerParametersModel parameters)
		{
			GameObject badge = Client.Assets.CreateInstance<GameObject>(stickerName + parentScript.GetStickerPostFix());

			HSStickerTypeController badgeType = badge.GetComponent<HSStickerTypeController>();

			if(badgeType)
			{
				string tagName = badgeType.GetTagName();

				bool foundMatch = false;

				// Only direct children are searched. Without a tag match, the badge goes under
				// this object itself; a badge with no HSStickerTypeController is not reparented at
				// all.
				foreach(Transform child in transform)
				{	
					if(child.tag == tagName)
					{
						badge.transform.SetParent(child, false);

						foundMatch = true;

						break;
					}
				}

				if(!foundMatch)
				{
					badge.transform.SetParent(transform, false);
				}
			}

			IHSStickerObjectController controller = (IHSStickerObjectController) badge.GetComponent(typeof(IHSStickerObjectController));

			if(controller != null)
			{
				controller.SetParameters(parameters);
			}
		}
	}
}
