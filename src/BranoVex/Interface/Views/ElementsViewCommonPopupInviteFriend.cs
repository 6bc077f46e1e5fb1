/*
 * Element identifiers of the invite-friend popup: Facebook, SMS and Whatsapp buttons, cancel and
 * tint buttons, description and free-chips labels, and mapped labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupInviteFriend {
		ElementButtonCancel,
		ElementButtonFacebook,
		ElementButtonSMS,
		ElementButtonTint,
		ElementButtonWhatsapp,
		ElementLabelDescription,
		ElementLabelFreeChips,
		MappedLabelDisclosure,
		MappedLabelFacebook,
		MappedLabelSMS,
		MappedLabelTitle,
	}
}
