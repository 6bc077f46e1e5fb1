/*
 * Keeps three on/off player flags in PlayerPrefs as the integers 1 or 0, and a missing key reads
 * as false. The paying-user flag is set when a purchase succeeds. The avatar flag is written
 * through SetAvatarMode, which also notifies AvatarModeEvent subscribers, and on game start the
 * stored avatar mode is announced again once the game table view is enabled.
 */
using System;
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Interface;
using BranoVex.Purchase;
using TeenPatti.GameTable.Interface;
using UnityEngine;

namespace TeenPatti.Data
{
	[Singleton]
	public class ServiceSave : IServiceSave
	{
		private const string PP_IS_PAYING_USER = "IsPayingUser";
		private const string PP_IS_AVATAR_ON = "IsAvatarOn"; 
		/// <summary>
		/// The stored key text must stay exactly as written, or previously saved values will no
		/// longer be read.
		/// </summary>
		private const string PP_IS_PERSONALIZATION_ON = "IsPersonalizatinOn";
	
		private readonly IGuiService guiService;

		[Inject]
		public ServiceSave(IGuiService guiService)
		{
			this.guiService = guiService;
		}

		public event Action<bool> AvatarModeEvent;

		public bool IsPayingUser 
		{ 
			get{return PlayerPrefs.GetInt(PP_IS_PAYING_USER, 0) == 1;}
			private set {PlayerPrefs.SetInt(PP_IS_PAYING_USER, value ? 1 : 0);}
		}
			
		public bool IsAvatarOn
		{ 
			get{return PlayerPrefs.GetInt(PP_IS_AVATAR_ON, 0) == 1;}
			private set {PlayerPrefs.SetInt (PP_IS_AVATAR_ON, value ? 1 : 0);}
		}

		public bool IsPersonalizationOn
		{
			get{return PlayerPrefs.GetInt(PP_IS_PERSONALIZATION_ON, 0) == 1;}
			set{PlayerPrefs.SetInt(PP_IS_PERSONALIZATION_ON, value ? 1 : 0);}
		}
			

		public void SetAvatarMode(bool isAvatarOn)
		{
			IsAvatarOn = isAvatarOn;
			if (AvatarModeEvent != null)
			{
				AvatarModeEvent.Invoke(IsAvatarOn);
			}
		}

		[EventListener]
		public void OnPurchaseSuccessful(EventPurchaseSuccessfull evt)
		{
			IsPayingUser = true;
		}

		[EventListener]
		public void OnGameStartEvent(UnityStartEvent evt)
		{
			guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(() => {
				SetAvatarMode(IsAvatarOn);
			});
		}
	
	}
}
