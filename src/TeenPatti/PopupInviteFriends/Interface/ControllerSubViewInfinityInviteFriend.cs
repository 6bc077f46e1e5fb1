/*
 * Connects the invite-friends scroll list sub-view to the shared base controller. It is registered
 * as a singleton built through constructor injection and reports which view element it controls.
 * Each interface load call for game, lobby or Facebook friend arrays is passed unchanged to the
 * base class method of the same name.
 */
using BranoVex.Interface.Common.PopupInviteFriends;
using CmnTools.Suice;
using BranoVex.Interface;
using Teenpatti.Interface.Views;
using System;
using BranoVex.InviteFriend;
using BranoVex.Image;

namespace TeenPatti.PopupInviteFriends.Interface
{
	[Singleton]
	public class ControllerSubViewInfinityInviteFriend : CommonControllerSubViewInfinityInviteFriend<ControllerPopupInviteFriends, IControllerSubViewInfinityInviteFriend>,
	IControllerSubViewInfinityInviteFriend
	{
		[Inject]
		public ControllerSubViewInfinityInviteFriend(IGuiService guiService, IPoolManagerInviteFriend poolInviteFriend, IServiceImage serviceImage) 
			:base(guiService, poolInviteFriend, serviceImage)
		{ 
		}

		public override Enum GetViewName()
		{
			return ElementsInviteFriends.SubViewScrollList;
		}

		/// <summary>
		/// These explicit implementations are reachable only through the interface, and each one
		/// passes its array straight through with no null or empty check here.
		/// </summary>
		void IControllerSubViewInfinityInviteFriend.LoadPlayGame(InviteFriendData[] friendsData)
		{
			LoadPlayGame(friendsData);
		}

		void IControllerSubViewInfinityInviteFriend.LoadPlayLobby(InviteFriendData[] friendsData)
		{
			LoadPlayLobby(friendsData);
		}

		void IControllerSubViewInfinityInviteFriend.LoadFacebook(InviteFriendFBDData[] fbFriendsData)
		{
			LoadFacebook(fbFriendsData);
		}
	}
}
