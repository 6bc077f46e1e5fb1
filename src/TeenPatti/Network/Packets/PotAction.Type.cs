using TeenPatti.Game;

namespace TeenPatti.Network.Packets
{
	public partial class PotAction
	{
		/// <summary>
		/// The pot action types the game reads: a bet moves chips from the player to the pot.
		/// </summary>
		public static class Type
		{
			public const PotActionType BET = PotActionType.PLAYER_TO_POT;
		}
	}
}
