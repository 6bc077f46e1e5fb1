/*
 * Holds the avatar list sorted by displayOrder and the id last passed to GetScrollAvatars, from
 * which the next, previous and selected lookups start. Neighbours come from list positions and
 * stop at the ends instead of wrapping.
 */
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Avatar;
using BranoVex.Image;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace TeenPatti.Avatar
{
    /// <summary>
    /// Keeps the avatar list from SM_AVATARS_CONFIG in display order and the avatar last scrolled
    /// to. An id the list lacks still gets its picture, owned and free.
    /// </summary>
    [Singleton]
    public class ServiceAvatar : IServiceAvatar
    {
        private readonly IServiceImage serviceImage;
        private List<IAvatarData> avatars = new List<IAvatarData>();
        /// <summary>
        /// Starts at 0 and changes only through GetScrollAvatars.
        /// </summary>
        private long selectedId;

        [Inject]
        public ServiceAvatar(IServiceImage serviceImage)
        {
            this.serviceImage = serviceImage;
        }

        [PacketListener]
        public void OnAvatarsConfig(SM_AVATARS_CONFIG packet)
        {
            // Each config packet replaces the whole list, so avatars missing from it are dropped.
            avatars = packet.avatars.OrderBy(a => a.displayOrder).Select(a => (IAvatarData)new AvatarData(a.requiredLevel, a.cost,
                (CurrencyType)a.costType, a.purchased, a.displayOrder, a.id, a.nickName, serviceImage.GetAvatar(a.id))).ToList();
        }

        public long GetNextAvatarId()
        {
            return GetNeighbour(selectedId, 1).Id;
        }

        public long GetPreviousAvatarId()
        {
            return GetNeighbour(selectedId, -1).Id;
        }

        public IAvatarData GetSelectedAvatar()
        {
            return GetAvatar(selectedId);
        }

        public IAvatarData GetAvatar(long id)
        {
            return avatars.FirstOrDefault(a => a.Id == id)
                ?? new AvatarData(0, 0, CurrencyType.CHIPS, true, 0, id, string.Empty, serviceImage.GetAvatar(id));
        }

        public IAvatarData[] GetScrollAvatars(long id)
        {
            selectedId = id;
            return new[] { GetNeighbour(id, -1), GetAvatar(id), GetNeighbour(id, 1) };
        }

        private IAvatarData GetNeighbour(long id, int step)
        {
            int index = avatars.FindIndex(a => a.Id == id) + step;
            // index - step is the found position, so this also rejects ids not in the list; with
            // ids [5,7,9], id 7 and step 1 give 9, id 9 gives null, and a missing id gives null.
            return index >= 0 && index < avatars.Count && index - step >= 0 ? avatars[index] : null;
        }
    }
}
