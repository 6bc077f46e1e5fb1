/*
 * Game table element constants numbered from zero, so ElementOppPlayerHud0 to ElementOppPlayerHud3
 * take consecutive values 4 through 7.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewGameTable
	{
		DealerHud,
		ElementCardTable,
		ElementMenu,
		ElementMyPlayerHud,
		ElementOppPlayerHud0,
		ElementOppPlayerHud1,
		ElementOppPlayerHud2,
		ElementOppPlayerHud3,
		SubViewTopHud
	}
}
