/*
 * Converts a tournament join failure reason into a message shown to the player, with one fixed
 * sentence per listed reason.
 */
namespace TeenPatti.Game.Sng
{
	public static class SngJoinFailReasonHelper
	{
		public static string ToUserFriendlyString(this SngJoinFailReason type)
		{
			switch (type)
			{
				case SngJoinFailReason.ALREADY_IN_SNG:
					return "You are already in tournament";

				case SngJoinFailReason.AT_TABLE:
					return "You are already at a table";

				case SngJoinFailReason.INVALID_TEMPLATE_ID:
					return "This tournament configuration is invalid, please try another one";

				case SngJoinFailReason.IN_MATCHING:
					return "Can't join tournament while in matching.";

				case SngJoinFailReason.NOT_ENOUGH_CHIPS:
					return "You have not enough chips to join this tournament.";

				case SngJoinFailReason.NOT_ENOUGH_GOLD:
					return "You have not enough gold coins to join this tournament.";

				case SngJoinFailReason.SNG_DISABLED:
					return "Tournaments are disabled.";

				case SngJoinFailReason.SERVER_RESTART:
					return "Can't join tournaments while server is being restarted.";

				default:
					// Reasons without a case return the bare enum name, so a newly added reason
					// shows that identifier until a sentence is written for it.
					return type.ToString();
			}
		}
	}
}
