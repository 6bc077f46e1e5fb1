/*
 * Base class for player-data managers. It keeps the latest IPlayerData for each player's unique id
 * and refreshes that player's images. UpdatePlayer first stores the entry, then requests the
 * texture for facebookId and sets the avatar from the avatar service; both updates look the entry
 * up by id. Subclasses create entries through Instantiate.
 */
using System.Collections.Generic;
using BranoVex.Avatar;
using BranoVex.EventDispatcher;
using BranoVex.Image;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.Player
{
    public abstract class CommonManagerPlayerData : ICommonManagerPlayerData
    {
        private readonly IServiceImage serviceImage;
        private readonly ICommonServiceAvatar serviceAvatar;

        public CommonManagerPlayerData(IServiceImage serviceImage, ICommonServiceAvatar serviceAvatar)
        {
            this.serviceImage = serviceImage;
            this.serviceAvatar = serviceAvatar;
        }

        /// <summary>
        /// Keyed by PlayerInfo.UniqueId; storing a repeated id replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<long, IPlayerData> players = new Dictionary<long, IPlayerData>();

        protected void UpdatePlayer(IPlayerData playerData, IPlayerInfoPacketData playerInfo, string facebookId)
        {
            long uniqueId = playerData.PlayerInfo.UniqueId;
            // Must be stored before the two updates, because they index players by id and would
            // throw KeyNotFoundException otherwise.
            players[uniqueId] = playerData;
            UpdateFacebook(facebookId, uniqueId);
            UpdateAvatar(playerInfo.AvatarId, uniqueId);
        }
        
        protected void UpdateAvatar(int avatarId, long uniqueId)
        {
            var avatarItem = serviceAvatar.GetAvatar(System.Convert.ToInt64(avatarId));
            players[uniqueId].PlayerImage.UpdateAvatarImage(System.Convert.ToInt32(avatarItem.Id), avatarItem.Image);
        }
        
        protected void UpdateFacebook(string facebookId, long uniqueId)
        {
            System.Action<Texture> onTextureLoaded = texture =>
                players[uniqueId].PlayerImage.UpdateFacebookImage(facebookId, texture);

            serviceImage.GetFacebook(facebookId, (texture, fbId) =>
            {
                // The callback reports which id the texture belongs to; a texture for a different
                // id is ignored.
                if (facebookId == fbId)
                {
                    
                    onTextureLoaded(texture);
                }
            });
        }

        public abstract IPlayerData Instantiate(IPlayerInfoPacketData playerInfo, IPlayerStatsPacketData playerStats, string facebookId);
    }
}
