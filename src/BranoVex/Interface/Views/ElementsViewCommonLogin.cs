/*
 * Element identifiers of the login screen's Facebook and guest login buttons and labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonLogin {
		ButtonFacebookLogin,
		ButtonGuestLogin,
		LabelBonusChip,
		LabelConnecting,
		LoginScreen,
	}
}
