/*
 * Element identifiers of the daily reward popup, with six day entries numbered 0 to 5 and the
 * reward labels.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupDailyReward {
		DynamicDay0,
		DynamicDay1,
		DynamicDay2,
		DynamicDay3,
		DynamicDay4,
		DynamicDay5,
		ElementButtonCancel,
		ElementButtonTint,
		ElementLabelChipsAwarded,
		ElementLabelDays,
		ElementLabelTomorrowReward,
	}
}
