/*
 * Daily bonus popup constants, numbered from zero in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupDailyBonus
	{
		BackgroundTint,
		CloseButton,
		ElementBonusChips,
		ElementDayNumber,
		ElementNextReward,
		ElementTitle,
		GlowEffect,
		/// <summary>
		/// The day groups take consecutive values 7 to 12, so GroupBonusDay0 + 2 equals
		/// GroupBonusDay2.
		/// </summary>
		GroupBonusDay0,
		GroupBonusDay1,
		GroupBonusDay2,
		GroupBonusDay3,
		GroupBonusDay4,
		GroupBonusDay5,
		GroupChip,
		PopupBackground,
		SparkleEffect
	}
}
