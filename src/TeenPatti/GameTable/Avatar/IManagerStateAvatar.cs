/*
 * Looks up an avatar state object for a given player status.
 */
namespace TeenPatti.GameTable.Avatar{
	public interface IManagerStateAvatar
	{
		StateAvatar GetState (TypePlayerStatus status);
	}
}
