/*
 * Five how-to-play popup constants, valued 0 to 4 by position.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupHowToPlay
	{
		ElementBackground,
		ElementButtonClose,
		ElementButtonTint,
		GroupContent,
		ScrollParent
	}
}
