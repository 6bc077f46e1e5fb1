// Stand-in for the game's server: changing the avatar (notes/network.md §3.2). One the player does not own yet is
// bought at its price from the avatars config; the player gets the config again with it owned.
using System;
using TeenPatti.Avatar;
using TeenPatti.Network.Packets;
using TeenPatti.Store;

namespace GameServer.Handlers
{
    public class ChangeAvatarHandler : PacketHandler<CM_CHANGE_AVATAR>
    {
        protected override void Handle(Session session, CM_CHANGE_AVATAR packet)
        {
            var player = session.Player;
            var avatar = Array.Find(Catalog.Avatars(player).avatars, a => a.id == packet.avatarId);
            var gold = avatar != null && avatar.costType == CostType.GOLD;
            AvatarChangeFailReason? fail = avatar == null ? AvatarChangeFailReason.INVALID_AVATAR_ID
                : PlayerLevel.Of(player) < avatar.requiredLevel ? AvatarChangeFailReason.TOO_LOW_LEVEL
                : avatar.purchased ? (AvatarChangeFailReason?) null
                : gold ? (avatar.cost > player.Gold ? AvatarChangeFailReason.NOT_ENOUGH_GOLD : (AvatarChangeFailReason?) null)
                : avatar.cost > player.Chips ? AvatarChangeFailReason.NOT_ENOUGH_CHIPS : (AvatarChangeFailReason?) null;
            if (fail != null)
            {
                session.Send(new SM_AVATAR_CHANGE_FAIL { reason = fail.Value });
                return;
            }
            var table = session.Server.Tables.Find(session);
            if (!avatar.purchased)
            {
                player.BoughtAvatars.Add(avatar.id);
                if (!gold && table != null)
                {
                    table.Charge(table.SeatOf(session), avatar.cost, false);
                }
                else
                {
                    Store.Credit(session, avatar.costType, -avatar.cost);
                }
                session.Send(Catalog.Avatars(player));
            }
            player.AvatarId = avatar.id;
            var changed = new SM_CHANGED_AVATAR { playerId = player.Id, avatarId = avatar.id };
            if (table != null)
            {
                table.SendAll(changed);
            }
            else
            {
                session.Send(changed);
            }
            session.Server.Write(player.Name + " changes avatar to " + avatar.id);
        }
    }
}
