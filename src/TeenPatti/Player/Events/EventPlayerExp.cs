/*
 * Events for experience gained and level-ups, raised by PlayerService.
 */
using BranoVex.EventDispatcher;
using BranoVex.Player;

namespace TeenPatti.Player.Events
{
    public class EventGainedExp : DispatchedEvent
    {
        public long GainedExp;
    }
    
    public class EventLeveledUp : DispatchedEvent
    {
	    public IPlayerLevel LevelInfo;
    }
}
