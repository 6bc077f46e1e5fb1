/*
 * Integer constants for the variation sub view, numbered from zero in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsSubViewVariation
	{
		Button2Card,
		Button4Card,
		ButtonMuflis,
		ButtonNormal,
		ButtonRoyal,
		ButtonClose,
		LabelChip,
		ScrollContent,
		SpriteChip,
		SpriteRim
	}
}
