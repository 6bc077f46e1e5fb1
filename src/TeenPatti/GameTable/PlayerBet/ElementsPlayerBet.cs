/*
 * Identifiers for the bet widget's parent, counter label and chips icon, implicitly valued 0 to 2.
 */
using System;


namespace TeenPatti.GameTable.PlayerBet
{
	[Serializable]
	public enum ElementsPlayerBet
	{
		ElementBetParent,
		ElementBetLabelCounter,
		ElementChipsIcon
	}
}
