/*
 * Adapts the shared avatar-editing popup controller to this game. The constructor hands the
 * injected services to the base class. A chosen avatar is sent to the server as a CM_CHANGE_AVATAR
 * packet with its id, and the popup's view is named.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Network;
using BranoVex.Image;
using TeenPatti.Network.Packets;
using TeenPatti.Avatar;
using TeenPatti.Player;
using TeenPatti.Interface;
using System;
using BranoVex.Player;
using BranoVex.Interface.Common.PopupEditAvatar;

namespace TeenPatti.PopupEditAvatar.Interface
{
	[Singleton]
	public class ControllerPopupEditAvatar
		: CommonControllerPopupEditAvatar, IControllerPopupEditAvatar
	{

		[Inject]
		public ControllerPopupEditAvatar(IGuiService guiService, IConnection connection, IServiceImage serviceImage, IServiceAvatar serviceAvatar, IPlayerService playerService)
			: base(guiService, connection, serviceImage, serviceAvatar, playerService)
		{
		}

		protected override void ChangeAvatar(int id)
		{
			// The request is only sent here; nothing in this method changes local player state or
			// waits for a reply.
			connection.SendPacket(new CM_CHANGE_AVATAR()
				{
					avatarId = id
				});
		}
			
		/// <summary>
		/// Returns this popup's entry from the game's scene names.
		/// </summary>
		public override Enum GetViewName()
		{
			return SceneNames.ViewPopupEditAvatar;
		}

	}

}
