/*
 * Builds the ordered button list for the action bar: pack first, then the bet buttons from the bet
 * settings. A show or side-show slot follows unless all-in is among them.
 */
using System;
using System.Collections.Generic;
using TeenPatti.Game;

namespace TeenPatti.GameTable.ActionBetBar
{
	public sealed class StateMachineActionBetBar : IStateMachineActionBetBar
	{
		/// <summary>
		/// Indexed by the ShowOptions value cast to int, and sized by that enum's name count.
		/// </summary>
		private readonly TypeButton[]	showButton					= new TypeButton[Enum.GetNames(typeof(ShowOptions)).Length];

		public StateMachineActionBetBar()
		{
			showButton[(int)ShowOptions.NONE] = TypeButton.NONE;
			showButton[(int)ShowOptions.SHOW] = TypeButton.SHOW;
			showButton[(int)ShowOptions.SIDESHOW] = TypeButton.SIDE_SHOW;
		}

		public TypeButton[] GetAllButtons(ShowOptions typeState, ManagerActiveBetSettings betSettings)
		{
			List<TypeButton> buttons = new List<TypeButton>();
			buttons.Add(TypeButton.PACK);
			buttons.AddRange(GetBetButtons(betSettings));

			if (!buttons.Contains(TypeButton.ALL_IN)) {
				buttons.Add(showButton[(int)typeState]);
			}

			return buttons.ToArray();
		}

		private TypeButton[] GetBetButtons(ManagerActiveBetSettings betSettings)
		{
			List<TypeButton> buttons = new List<TypeButton>();

			if (betSettings.IsShowMaxButton()) {
				buttons.Add(TypeButton.BET_ADD);
			}
			// Minus also appears after an all-in raise, so the player can step back down.
			if (betSettings.IsShowMinButton() || betSettings.IsRaisedAllIn()) {
				buttons.Add(TypeButton.BET_MINUS);
			}

			buttons.Add(betSettings.GetBetButton());

			return buttons.ToArray();
		}
	}
}
