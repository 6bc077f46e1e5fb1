/*
 * Singleton provider that receives the table services through injection and builds player HUD
 * controllers on demand. RegisterMyPlayerHud maps the local player's HUD controller onto a view
 * element with the services it needs, such as device, Facebook and vibration.
 * RegisterOpponentPlayerHud maps an opponent HUD controller with a different set, including the
 * game request service and four newly cloned playing card controllers. Both pass the base class's
 * GuiService first and return the registered controller through its interface.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Device;
using BranoVex.EventDispatcher;
using BranoVex.Image;
using BranoVex.Interface;
using BranoVex.Interface.Provider;
using BranoVex.Player;
using BranoVex.Profile;
using BranoVex.Request;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.Util.TaskManager;
using TeenPatti.Data;
using TeenPatti.Game.Round;
using TeenPatti.GameTable.Dealer;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.PlayingCard;
using TeenPatti.Vibrate;
using UnityEngine;

namespace TeenPatti.GameTable.PlayerHud
{
	[Singleton]
	public class ProviderPlayerHud : ProviderMappedSubView, IProviderPlayerHud {
		readonly IServiceSave save;
		readonly IServiceProfile profile;
		readonly GlobalEventDispatcher ged;
		readonly IServiceImage imageService;
		readonly IDevicePlugin devicePlugin;
		readonly IServiceGameRequest serviceGameRequest;
		readonly IPlayerService playerService;
		readonly IUnityTaskManager taskManager;
		readonly IServiceFacebook serviceFacebook;
        readonly IPoolManagerPlayingCard poolCards;
        readonly IProviderMaterial providerMaterial;
        readonly IServiceVibrate serviceVibrate;

		/// <summary>
		/// Built by the injection container. Every dependency is only stored here, and nothing is
		/// registered until a Register method is called.
		/// </summary>
		[Inject]
		public ProviderPlayerHud (IGuiService guiService, IUnityTaskManager taskManager,
			IServiceSave save, IServiceProfile profile, IPoolManagerPlayingCard poolCards,
			IPlayerService playerService, IDevicePlugin devicePlugin, IServiceImage imageService,
			IServiceGameRequest serviceGameRequest, 
			GlobalEventDispatcher ged, IServiceFacebook serviceFacebook, IProviderMaterial providerMaterial,
            IServiceVibrate serviceVibrate) : base(guiService)
		{
			this.ged = ged;
			this.save = save;
			this.profile = profile;
			this.poolCards = poolCards;
			this.taskManager = taskManager;
			this.imageService = imageService;
			this.devicePlugin = devicePlugin;
			this.playerService = playerService;
            this.serviceVibrate = serviceVibrate;
			this.serviceFacebook = serviceFacebook;
            this.providerMaterial = providerMaterial;
            this.serviceGameRequest = serviceGameRequest;
		}

		public IControllerSubViewMyPlayerHud RegisterMyPlayerHud (IGuiView view, Enum elementId)
		{
			return RegisterMappedSubview<ControllerSubViewMyPlayerHud> (view, elementId, GuiService, 
				taskManager, profile, save, playerService, devicePlugin, ged, imageService, serviceFacebook,
                providerMaterial, serviceVibrate);
		}

		/// <summary>
		/// Each call clones a fresh set of card controllers from the pool, so several opponent HUDs
		/// each get their own cards rather than sharing one set.
		/// </summary>
		public IControllerSubViewOpponentPlayerHud RegisterOpponentPlayerHud (IGuiView view, Enum elementId)
		{
			return RegisterMappedSubview<ControllerSubViewOpponentPlayerHud> (view, elementId, GuiService, 
				taskManager, profile, save, imageService, serviceGameRequest ,InstantiatePlayingCards (), providerMaterial);
		}

		/// <summary>
		/// Always returns exactly four controllers, each a separate clone taken from the playing
		/// card pool.
		/// </summary>
		IControllerPlayingCard[] InstantiatePlayingCards ()
		{
			return new IControllerPlayingCard[] {
				poolCards.CloneController (), poolCards.CloneController (),
				poolCards.CloneController (), poolCards.CloneController ()
			};
		}
	}
}
