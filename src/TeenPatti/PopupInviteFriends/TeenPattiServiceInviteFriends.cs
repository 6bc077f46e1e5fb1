/*
 * Adapts the inherited invite-friends service to IServiceInviteFriend by forwarding each explicit
 * interface member to the base member of the same name. It also listens for table-info packets and
 * stores the received id in the inherited TableId. Callers holding only the interface therefore
 * get the base-class behavior, with the table id kept current from the network.
 */
using TeenPatti.Network.Packets;

namespace TeenPatti.PopupInviteFriends
{
    using System;
    using CmnTools.Suice;
    using BranoVex.Friend;
    using BranoVex.Interface;
    using BranoVex.Interface.Common.PopupInviteFriends;
    using BranoVex.InviteFriend;
    using BranoVex.Network.Packets;
    using BranoVex.Player;
    using BranoVex.Request;
    using BranoVex.SocialPlatforms.Facebook;

	[Singleton]
	public class TeenPattiServiceInviteFriends : ServiceInviteFriend, IServiceInviteFriend
	{
		[Inject]
		public TeenPattiServiceInviteFriends(IGuiService guiService, IServiceFriend serviceFriend, IServiceFacebook serviceFacebook, IServiceGameRequest serviceGameRequest, IControllerSubViewInfinityInviteFriend scroll, BranoVex.Device.IDevicePlugin devicePlugin, IPlayerService servicePlayer) : base(guiService, serviceFriend, serviceFacebook, serviceGameRequest, scroll, devicePlugin, servicePlayer)
		{
		}

        /// <summary>
        /// Each SM_TABLE_INFO packet overwrites TableId, so the id from the most recent packet is
        /// the one kept.
        /// </summary>
        [PacketListener]
        public void OnTableInfo(SM_TABLE_INFO packet)
        {
            TableId = packet.id;
        }

	    /// <summary>
	    /// Explicit implementations expose the inherited members through the interface without
	    /// adding logic; a change here changes only the interface path.
	    /// </summary>
	    void IServiceInviteFriend.InviteWhatsapp()
	    {
	        InviteWhatsapp();
	    }

	    void IServiceInviteFriend.LoadFacebook()
	    {
	        LoadFacebook();
	    }

	    void IServiceInviteFriend.LoadPlayGame()
	    {
	        LoadPlayGame();
	    }

	    void IServiceInviteFriend.LoadPlayLobby()
	    {
	        LoadPlayLobby();
	    }

	    bool IServiceInviteFriend.IsFriendsSelected()
	    {
	        return IsFriendsSelected();
	    }

	    void IServiceInviteFriend.InviteSelectedToTable()
	    {
	        InviteSelectedToTable();
	    }

	    void IServiceInviteFriend.InviteAll(TypeInviteFriend type)
	    {
	        InviteAll(type);
	    }

	    void IServiceInviteFriend.Search(string input, TypeInviteFriend type)
	    {
	        Search(input, type);
	    }

	    /// <summary>
	    /// Subscriptions pass straight through, so handlers added via the interface land on the
	    /// inherited OnChangeFriendSelected event itself.
	    /// </summary>
	    event Action<bool> IServiceInviteFriend.OnChangeFriendSelected
	    {
	        add { OnChangeFriendSelected += value; }
	        remove { OnChangeFriendSelected -= value; }
	    }
	}
}
