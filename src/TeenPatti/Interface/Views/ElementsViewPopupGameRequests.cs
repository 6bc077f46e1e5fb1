/*
 * Constants for the game requests popup, valued 0 through 6 in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupGameRequests
	{
		BackgroundTint,
		ButtonClose,
		Content,
		ElementPopupBackground,
		LabelTitle,
		Line,
		ScrollView
	}
}
