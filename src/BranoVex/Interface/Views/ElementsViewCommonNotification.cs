/*
 * Element identifiers of the notification view, with a button, message and title in both a normal
 * and an admin set.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonNotification {
		Panel,
		ElementButtonNotificationNormal,
		ElementLabelMessageNormal,
		ElementLabelTitleNormal,
		ElementButtonNotificationAdmin,
		ElementLabelMessageAdmin,
		ElementLabelTitleAdmin,
	}
}
