/*
 * Shows the player's name, level, level progress and picture in the lobby profile area, and opens
 * the lobby profile when its button is clicked. SetupInterface gives the picture element its own
 * material instance from the material provider. The picture is then applied as that material's
 * main texture rather than as the element's texture. The labels and picture are filled when the
 * player-info event arrives, which also subscribes to name, experience and picture updates so
 * later changes show without another event.
 */
using BranoVex.Interface;
using CmnTools.Suice;
using BranoVex.Interface.Element;
using UnityEngine;
using BranoVex.Player;
using TeenPatti.Player;
using BranoVex.Interface.Views;
using TeenPatti.ProflePopup;
using System;
using UnityEngine.UI;
using BranoVex.Profile;
using BranoVex.EventDispatcher;

namespace TeenPatti.Lobby.Interface {
    [Singleton]
    public sealed class ControllerSubViewLobbyProfile : GuiSubViewController<IControllerSubViewLobbyBottomHud, IControllerSubViewLobbyProfile>, IControllerSubViewLobbyProfile {
        readonly IPlayerService playerService;
        readonly IServiceProfile serviceProfile;
        readonly IProviderMaterial providerMaterial;
        
        /// <summary>
        /// Read through the player service on each access, so these follow whatever MyPlayerData
        /// currently holds.
        /// </summary>
        IPlayerInfo myPlayerInfo { get { return playerService.MyPlayerData.PlayerInfo; } }
        IPlayerStat myPlayerStats { get { return playerService.MyPlayerData.PlayerStat; } }
        IPlayerImage myPlayerImage { get { return playerService.MyPlayerData.PlayerImage; } }

        Slider progressBar;

        [Inject]
        public ControllerSubViewLobbyProfile(IGuiService guiService, IPlayerService playerService, IServiceProfile serviceProfile, IProviderMaterial providerMaterial) : base (guiService) {
            this.playerService = playerService;
            this.serviceProfile = serviceProfile;
            this.providerMaterial = providerMaterial;
        }

        IElementLabel level { get { return View.GetElement<IElementLabel>(ElementsLobbyProfile.LabelLevel); } }
        IElementLabel displayName { get { return View.GetElement<IElementLabel>(ElementsLobbyProfile.LabelDisplayName); } }
        IElementTexture playerImage { get { return View.GetElement<IElementTexture>(ElementsLobbyProfile.TextureImage); } }
        
        /// <summary>
        /// Reads and writes the RawImage material on the picture element on every access. After
        /// SetupInterface it is the provider's profile material instance.
        /// </summary>
        Material playerMaterial {
            get { return View.GetElement(ElementsLobbyProfile.TextureImage).GetComponent<RawImage>().material; }
            set { View.GetElement(ElementsLobbyProfile.TextureImage).GetComponent<RawImage>().material = value; }
        }

        protected override void SetupInterface() {
            View.GetElement<IElementButton>(ElementsLobbyProfile.ButtonProfile).Register(OnClickProfile);
            progressBar = View.GetElement(ElementsLobbyProfile.ProgressBar).GetComponent<Slider>();
            playerMaterial = providerMaterial.ProfileMatInstance();
        }

        [EventListener]
        void OnPlayerInfo(EventPlayerInfo evt){
            Debug.Log("ControllerSubviewLobbyProfile: OnPlayerInfo");
            displayName.SetText(myPlayerInfo.DisplayName.Data);
            myPlayerInfo.DisplayName.OnUpdatedEvent += displayName.SetText;
            SetLevelText();
            myPlayerInfo.Exp.AddUpdateListener(SetLevelText);

            playerMaterial.mainTexture = myPlayerImage.FacebookImage.Data;
            myPlayerImage.FacebookImage.OnUpdatedEvent += (Texture obj) => {
                playerMaterial.mainTexture = obj;
            };
        }

        /// <summary>
        /// progressBar is set in SetupInterface, which must run before the first call. The label
        /// reads "Level " plus the number, for example "Level 7", and the slider takes Progress
        /// unchanged.
        /// </summary>
        void SetLevelText() {
            IPlayerLevel playerLevel = playerService.GetMyLevel();
            level.SetText("Level " + playerLevel.Level);
            progressBar.value = playerLevel.Progress;
        }

        void OnClickProfile(IGuiElement el) {
            serviceProfile.OpenLobbyProfile();
        }

        public override Enum GetViewName() {
            return ElementsLobbyBottomHud.SubViewProfile;
        }
    }
}
