/*
 * Carries out the button actions of server-driven generic popups. Each OnClick handler gets the
 * action's string arguments and then opens a URL, opens another popup, starts a purchase or joins
 * a new game. The game state from SM_GAME_STATE_UPDATE, reset to LOBBY on Initialize, and the
 * table id from SM_TABLE_INFO decide how a new game is joined: from the lobby by a broadcast
 * event, or from a table by leaving first. The URL, purchase, sale and new-game handlers close
 * this popup. The avatar, store and invite handlers open another popup without calling Disable.
 */
using System;
using System.Collections.Generic;
using BranoVex.Data;
using BranoVex.InAppPurchase;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupGeneric;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Purchase;
using BranoVex.State;
using BranoVex.EventDispatcher;
using CmnTools.Suice;
using TeenPatti.Game;
using TeenPatti.Interface;
using TeenPatti.IAP;
using TeenPatti.Lobby.Events;
using TeenPatti.Network.Packets;
using TeenPatti.PopupEditAvatar.Interface;
using TeenPatti.PopupInviteFriends.Interface;
using TeenPatti.PopupSale;
using UnityEngine;
using BranoVex.CommonInterface;
using BranoVex.Util;

namespace TeenPatti.PopupGeneric.Interface
{
    [Singleton]
    public class ControllerPopupGeneric : CommonControllerPopupGeneric, IControllerPopupGeneric
    {
        private readonly IGuiService guiService;
        private readonly IMobilePurchaseService purchaseService;
        private readonly IServiceIAP serviceIAP;
        private readonly IGlobalEventDispatcher ged;
        private readonly BranoVex.Network.Connection connection;
        /// <summary>
        /// Set to LOBBY in Initialize, then overwritten by every state update packet.
        /// </summary>
        private GameState gameState;
        private long tableId;

        [Inject]
        public ControllerPopupGeneric(
          IGuiService guiService,
          ICommonServiceGeneric serviceGeneric,
          IServiceIAP serviceIap,
          IGlobalEventDispatcher ged,
          BranoVex.Network.Connection connection,
          IMobilePurchaseService purchaseService)
          : base(guiService, serviceGeneric)
        {
            this.guiService = guiService;
            this.serviceIAP = serviceIap;
            this.connection = connection;
            this.purchaseService = purchaseService;
            this.ged = ged;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.gameState = GameState.LOBBY;
        }

        public override Enum GetViewName()
        {
            return (Enum)SceneNames.ViewCommonPopupGeneric;
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();
            Debug.Log("#Generic popup disabled");
        }

        [PacketListener]
        private void OnGameStateUpdated(SM_GAME_STATE_UPDATE packet)
        {
            this.gameState = packet.gameState;
        }

        [PacketListener]
        private void OnJoinedTable(SM_TABLE_INFO packet)
        {
            this.tableId = packet.id;
        }

        protected override void OnClickOpenUrl(string[] args)
        {
            Debug.Log("#Generic handler for Open Url");
            // The arguments must hold the URL at index 0; an empty array throws before Disable
            // runs.
            Application.OpenURL(args[0]);
            this.Disable();
        }

        protected override void OnClickAvatarSelect(string[] args)
        {
            Debug.Log("#Generic handler for Avatar Popup");
            this.guiService.OpenPopup<ControllerPopupEditAvatar>(null, true, false);
        }

        protected override void OnClickBuyIAPPack(string[] args)
        {
            Debug.Log("#Generic handler for Buy IAP Pack: " + args[0]);
            // args[0] is taken as the product id, and an empty dictionary is passed as extra
            // purchase data.
            this.purchaseService.PurchaseProduct(args[0], new Dictionary<string, string>());
            this.Disable();
        }

        protected override void OnClickOpenStore(string[] args)
        {
            Debug.Log("#Generic handler for open IAP store TAb: " + args[0]);
            this.guiService.OpenPopup<ControllerPopupIAP>((Action<ControllerPopupIAP>)(controller =>
            {
                // Case-insensitive substring checks: "Chips" opens the chips tab and "gold_pack"
                // opens the coins tab. Any other value leaves the store on whatever tab it opens
                // with. "chip" is tested first, so "goldchip" opens chips.
                if (args[0].ToLower().Contains("chip"))
                    controller.OpenChipsTab();
                else
                {
                    if (!args[0].ToLower().Contains("gold"))
                        return;
                    controller.OpenCoinsTab();
                }
            }), true, false);
        }

        protected override void OnClickSalePopup(string[] args)
        {
            Debug.Log("#Generic handler for Sale popup id: " + args[0]);
            // long.Parse throws on a non-numeric id. When no sale product matches, the popup just
            // closes.
            DataContainer<AppProduct> saleIap = this.serviceIAP.GetAppProdctOnSale(long.Parse(args[0]));
            if (saleIap != null)
            {
                this.guiService.OpenPopup<ControllerPopupSale>((Action<ControllerPopupSale>)(controller => controller.SetupSaleData(saleIap.Data.SaleInfo)), true, false);
            }
            else
            {
                this.Disable();
            }
        }

        protected override void OnClickInviteFriends(string[] args)
        {
            Debug.Log("#Generic handler for invite FB friends");
            this.guiService.OpenPopup<ControllerPopupInviteFriends>((Action<ControllerPopupInviteFriends>)(controller => controller.SetTabInviteFriends()), true, false);
        }

        protected override void OnClickNewGame(string[] args)
        {
            // Example: the arguments ["MUFLIS", "false"] give type MUFLIS and limitedTable false,
            // which in the lobby becomes NoLimitTable true. Enum.Parse and bool.Parse throw on
            // unknown text, and args[1] must exist.
            var type = (TeenPattiGameType)Enum.Parse(typeof(TeenPattiGameType), args[0]);
            bool limitedTable = bool.Parse(args[1]);
            Debug.Log("#Generic handler for joining a new game: " + args[0] + ", " + args[1]);
            Debug.Log("#Generic handler for joining a new game: " + type + ", " + limitedTable);
            // In any state other than TABLE or LOBBY no join is attempted; the popup only closes.
            if (this.gameState == GameState.TABLE)
            {
                Debug.Log("#Generic already on table, leave first before starting new game");
                this.LeaveAndJoinTable(type, limitedTable);
            }
            else if (this.gameState == GameState.LOBBY)
            {
                Debug.Log("#Generic handler for new game EventLobbyRequestJoinGame");
                this.ged.BroadcastEvent(new EventLobbyRequestJoinGame()
                {
                    GameType = type,
                    NoLimitTable = !limitedTable
                });
            }

            this.Disable();
        }

        /// <summary>
        /// Sends the leave packet, shows the loading view and sends the join request straight away,
        /// without waiting for a reply to the leave. The server sees leave and join in that order.
        /// </summary>
        private void LeaveAndJoinTable(TeenPattiGameType type, bool limitedTable)
        {
            this.connection.SendPacket(new CM_LEAVE_TABLE()
            {
                tableId = this.tableId
            });
            this.guiService.OpenView<ControllerCommonLoading>((Action<ControllerCommonLoading>) (loadingInterface =>
            {
                loadingInterface.LoadingBar = true;
                loadingInterface.SetLoadingStatus(new LoadingStatus("Jumping Tables Loading Screen"));
            }), true);
            
            this.connection.SendPacket(new CM_REQUEST_JOIN_GAME()
            {
                gameType = type,
                limitTable = limitedTable
            });
        }
    }
}
