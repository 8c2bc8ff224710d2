/*
 * Groups small client enums for icon sizes, loyalty dialogs, icons and sounds, login methods,
 * notification kinds and social request kinds; the trailing Length and Count members equal the
 * number of values declared before them.
 */
using System;

namespace RENNOTIA.Client.HS
{
	public enum IconSizes
	{
		_1x1,
		_1x2,
	}

	public enum LoyaltyDialogTypes {
		Intro,
		Info,
		NewStatusInfo,
		Benefits,
		NewStatusBenefits,
		Progress,
		Status,
		StatusRegain,
		ApproachingStatus,
		CycleEnds,
		NewCycle,
		PurchaseComplete,
		SlotUnlock,
		FAQ,
		Length
	}

	public enum LoyaltyIconTypes {
		_Loyalty,
		_4ctLoyalty
	}

	public enum LoyaltySoundTypes {
		Button
	}

	public enum LoginMethod
	{
		NotSet,
		Guest,
		Facebook,
		Yahoo,
		Phantom,
		Count
	}

        public enum NotificationType
	{
		GiftToCollect,
		GiftBack,
		Help,
		Invite,
		RequestedHelp,
	}

	public enum SocialRequestType
	{
		gift,
		invite,
		askfor,
	}
}
