/*
 * Keys for action bet bar UI elements, numbered 0 to 11. This numbering differs from TypeButton:
 * blind is 3 there but 7 here.
 */
namespace TeenPatti.GameTable.Interface{
	public enum ElementsActionBetBar{
		
		ElementButtonShow = 0,
		ElementButtonSideShow = 1,
		ElementButtonChaal = 2,
		ElementButtonAllIn = 3,
		ElementButtonPack = 4,
		ElementButtonBetMinus = 5,
		ElementButtonBetAdd = 6,
		ElementButtonBlind = 7,
		ElementLabelBetAmountBlind = 8,
		ElementLabelBetAmountChaal = 9,
		ElementLabelBetAmountAllIn = 10,
		ElementButtonBetAllInMinus = 11

	}
}
