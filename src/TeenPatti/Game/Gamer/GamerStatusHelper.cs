/*
 * Converts a gamer's status into the matching table player status, mostly one-to-one by name, with
 * NONE becoming waiting for the next round.
 */
using System;
using TeenPatti.GameTable;

namespace TeenPatti.Game.Gamer
{
	public static class GamerStatusHelper
	{
		public static TypePlayerStatus ToTypePlayerStatus(this GamerStatus status)
		{
			switch (status)
			{
				case GamerStatus.NONE:
					return TypePlayerStatus.WAITING_FOR_NEXT_ROUND;

				case GamerStatus.PACKED:
					return TypePlayerStatus.PACKED;

				case GamerStatus.SIDESHOW:
					return TypePlayerStatus.SIDESHOW;

				case GamerStatus.CHAAL:
					return TypePlayerStatus.CHAAL;

				case GamerStatus.BLIND:
					return TypePlayerStatus.BLIND;

				case GamerStatus.SEEN:
					return TypePlayerStatus.SEEN;

				case GamerStatus.TIMED_OUT:
					return TypePlayerStatus.TIMED_OUT;

				case GamerStatus.ALL_IN:
					return TypePlayerStatus.ALL_IN;

				default:
					// Any other value throws, so a status added to GamerStatus needs a case here
					// before it is converted.
					throw new Exception("Not supported status " + status);

			}
		}
	}
}
