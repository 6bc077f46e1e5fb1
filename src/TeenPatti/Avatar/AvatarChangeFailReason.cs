/*
 * Reasons an avatar change can fail, numbered explicitly from 0 through 3.
 */
namespace TeenPatti.Avatar{
	public enum AvatarChangeFailReason{
		INVALID_AVATAR_ID = 0,
		TOO_LOW_LEVEL = 1,
		NOT_ENOUGH_CHIPS = 2,
		NOT_ENOUGH_GOLD = 3
	}
}
