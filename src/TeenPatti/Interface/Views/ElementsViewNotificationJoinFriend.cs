/*
 * Four constants for the join-friend notification, valued 0 through 3 in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewNotificationJoinFriend
	{
		ElementButtonJoin,
		ElementSpriteCircle,
		ElementTextureImage,
		Panel
	}
}
