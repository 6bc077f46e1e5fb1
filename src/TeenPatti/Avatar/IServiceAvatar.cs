using CmnTools.Suice;
using BranoVex.Avatar;

namespace TeenPatti.Avatar
{
    /// <summary>
    /// This game's avatars, as the server configures them.
    /// </summary>
    [ImplementedBy(typeof(ServiceAvatar))]
    public interface IServiceAvatar : ICommonServiceAvatar
    {
    }
}
