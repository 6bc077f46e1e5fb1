/*
 * Translates a gamer's game status into the player status type used by the table view, one case
 * per value. A value with no case throws ExceptionStatusNotMapped holding that value, so any new
 * GamerStatus member needs its own case here.
 */
using System;
using CmnTools.Utils;
using TeenPatti.Game.Gamer;

namespace TeenPatti.GameTable
{
    public static class GamerStatusExtension
    {
        public static TypePlayerStatus ToTypePlayerStatus(this GamerStatus value)
        {
            switch (value)
            {
                // NONE is the only case whose name changes: a player with no status yet maps to
                // START_GAME.
                case GamerStatus.NONE:
                    return TypePlayerStatus.START_GAME;
                case GamerStatus.PACKED:
                    return TypePlayerStatus.PACKED;
                case GamerStatus.SEEN:
                    return TypePlayerStatus.SEEN;
                case GamerStatus.CHAAL:
                    return TypePlayerStatus.CHAAL;
                case GamerStatus.BLIND:
                    return TypePlayerStatus.BLIND;
                case GamerStatus.ALL_IN:
                    return TypePlayerStatus.ALL_IN;
                case GamerStatus.SIDESHOW:
                    return TypePlayerStatus.SIDESHOW;
                case GamerStatus.TIMED_OUT:
                    return TypePlayerStatus.TIMED_OUT;
                default:
                    throw new ExceptionStatusNotMapped { Status = value };
            }
        }
    }

    class ExceptionStatusNotMapped : Exception
    {
        public GamerStatus Status { get; set; }
    }
}
