/*
 * Finds avatars by id, along with the selected avatar, neighbouring ids and the scroll set around
 * an id.
 */
namespace BranoVex.Avatar
{
    public interface ICommonServiceAvatar
    {
        long GetNextAvatarId();
        long GetPreviousAvatarId();
        IAvatarData GetSelectedAvatar();
        IAvatarData GetAvatar(long id);
        IAvatarData[] GetScrollAvatars(long id);
    }
}
