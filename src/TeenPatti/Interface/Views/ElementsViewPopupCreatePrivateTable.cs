/*
 * Constants for the private table popup, valued by declaration order from zero.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupCreatePrivateTable
	{
		ButtonClose,
		ButtonCreate,
		LabelBlindLimit,
		LabelBlindLimitValue,
		LabelBootAmount,
		LabelBootAmountValue,
		LabelButtonCreate,
		LabelChips,
		LabelMaxBet,
		LabelMaxBetValue,
		LabelPotLimit,
		LabelPotLimitValue,
		LabelToggleFairDeal,
		LabelToggleFastTable,
		LabelToggleNoLimitTable,
		LabelToggleNormal,
		LabelToggleRoyal,
		LabelYouHave,
		ToggleFairDeal,
		ToggleFastTable,
		ToggleNoLimitTable,
		ToggleNormal,
		ToggleRoyal,
        /// <summary>
        /// Last member, so its value is 23, and appending after it leaves all earlier values
        /// unchanged.
        /// </summary>
        SliderBoot
	}
}
