/*
 * Drives the dealer-tip popup. The player picks a chip amount by doubling or halving it from a
 * floor of 20, then sends it to the server as a tip. The packet listeners keep the dealer record
 * and boot value cached as table and config packets arrive, and the popup reads them only when it
 * is enabled and redrawn. Every change to the tip goes through OnUpdate, which rewrites the labels
 * and shows the plus and minus buttons only when another step is allowed. Sending the tip,
 * cancelling, closing or tapping the background all disable the popup.
 */
using System;
using CmnTools.Suice;
using UnityEngine;
using BranoVex.Network.Packets;
using TeenPatti.Interface;
using BranoVex.Interface.Views;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Network;
using BranoVex.Data;
using TeenPatti.Events;
using TeenPatti.Network.Packets;
using BranoVex.Interface.InterfaceApi;
using TeenPatti.Settings;
using BranoVex.Localization;
using TeenPatti.Network.Protocol;
using BranoVex.Imagetools.Avatar;
using TeenPatti.Main.Manager.AssetBundles;
using BranoVex.Player;
using BranoVex.Network.Meta;
using TeenPatti.Game;
using Teenpatti.Interface.Views;

namespace TeenPatti.GameTable.Dealer
{
    [Singleton]
    public class ControllerPopupDealerTip : GuiPopupController, IControllerPopupDealerTip
    {
        /// <summary>
        /// Floor for the tip: the popup resets to it on enable, and halving never goes below it.
        /// </summary>
        private const int MIN_TIP = 20;
        /// <summary>
        /// Factor for each step up or down, so the reachable tips are 20, 40, 80, 160 and so on,
        /// all of the form 20 times a power of two.
        /// </summary>
        private const int MULTIPLY_TIP = 2;

        private readonly IPlayerService servicePlayer;
        private readonly Connection connection;

        private DealerPacketData dealer;
        private int bootAmount;

        /// <summary>
        /// Selected tip, kept between clicks and reset to MIN_TIP each time the popup is enabled.
        /// </summary>
        private int currentTip = MIN_TIP;

        #region Constructors

        [Inject]
        public ControllerPopupDealerTip(IGuiService guiService, Connection connection, IPlayerService servicePlayer) :
            base(guiService)
        {
            this.connection = connection;
            this.servicePlayer = servicePlayer;
        }

        #endregion

        #region Reference
        /// <summary>
        /// Each reference property looks its element up in View on every access instead of caching
        /// it.
        /// </summary>
        private IElementTexture DealerAvatar
        {
            get
            {
                return View.GetElement<IElementTexture>(ElementsViewPopupTipDealer.ElementDealerAvatar);
            }
        }

        private IElementLabel DealerName
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsViewPopupTipDealer.ElementDealerName);
            }
        }

        private IElementLabel BootAmount
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsViewPopupTipDealer.ElementBootValue);
            }
        }

        private IElementLabel DealingSince
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsViewPopupTipDealer.ElementDealingSince);
            }
        }

        private IElementLabel TipAmount
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsViewPopupTipDealer.ElementTipAmount);
            }
        }

        private IElementButton ButtonTip
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.ButtonTip);
            }
        }

        private IElementButton ButtonCancel
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.ButtonCancel);
            }
        }

        private IElementButton ButtonClose
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.ButtonClose);
            }
        }

        private IElementButton ButtonTint
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.TextureBackground);
            }
        }

        private IElementButton IncreaseTip
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.ElementIncreaseBet);
            }
        }

        private IElementButton DecreaseTip
        {
            get
            {
                return View.GetElement<IElementButton>(ElementsViewPopupTipDealer.ElementDecreaseBet);
            }
        }

        #endregion


        protected override void RegisterClickHandler()
        {
            ButtonTip.Register((IGuiElement el) => RequestTipDealer(el));
            ButtonCancel.Register((IGuiElement el) => Disable());
            ButtonClose.Register((IGuiElement el) => Disable());
            // The background element, exposed here as ButtonTint, closes the popup like Cancel and
            // Close, without sending a tip.
            ButtonTint.Register((IGuiElement el) => Disable());
            IncreaseTip.Register((IGuiElement el) => OnClickIncreaseTip(el));
            DecreaseTip.Register((IGuiElement el) => OnClickDecreaseTip(el));
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();
            // Reset before the redraw so a reopened popup never shows the previous session's
            // choice.
            currentTip = MIN_TIP;
            OnUpdate();
        }

        /// <summary>
        /// Pushes the current state into the view; it must run after every change to currentTip so
        /// the labels and button visibility stay in step.
        /// </summary>
        private void OnUpdate()
        {
            TipAmount.SetText(currentTip);
            BootAmount.SetText(bootAmount);
            // Integer division by 3600 turns the dealer's seconds into whole hours, truncating, so
            // 7199 seconds shows as 1; reads the dealer cached by OnTableInfoPacket.
            DealingSince.SetGameDataText(GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewPopupDealerTip_DealingSince, dealer.dealingForSeconds / 3600));
            // Minus is hidden at the floor: at 20, halving would give 10, which OnClickDecreaseTip
            // would refuse anyway.
            DecreaseTip.SetActive(currentTip > MIN_TIP);
            // Plus is hidden when the next doubled amount would exceed the player's chips or the
            // fixed cap checked in isBelowMaxTip.
            IncreaseTip.SetActive(isBelowMaxTip());
        }

        private void RequestTipDealer(IGuiElement obj)
        {
            connection.SendPacket(new CM_TIP_DEALER() { amount = currentTip });
            Disable();
        }

        private void OnClickIncreaseTip(IGuiElement obj)
        {
            int increasedTip = currentTip * MULTIPLY_TIP;
            // Uses the same check as the button visibility, so a click at the limit leaves the tip
            // unchanged but still redraws.
            if (isBelowMaxTip())
            {
                currentTip = increasedTip;
            }
            OnUpdate();
        }

        /// <summary>
        /// True when doubling currentTip stays within both the player's chip count and the
        /// hard-coded cap; with 100 chips a tip of 40 passes (80), but a tip of 80 fails (160).
        /// </summary>
        private bool isBelowMaxTip()
        {
            int increasedTip = currentTip * MULTIPLY_TIP;
            return increasedTip <= servicePlayer.MyPlayerData.PlayerInfo.Chips.Data && increasedTip <= 335544320;
        }

        private void OnClickDecreaseTip(IGuiElement obj)
        {
            // Halves only when the result stays at or above MIN_TIP: 80 becomes 40, 40 becomes 20,
            // and 20 stays 20. Since reachable values are 20 times a power of two, the integer
            // division is exact.
            currentTip = currentTip / MULTIPLY_TIP < MIN_TIP ? currentTip : currentTip / MULTIPLY_TIP;
            OnUpdate();
        }

        /// <summary>
        /// Caches the dealer and boot from the table snapshot; they are shown the next time the
        /// popup is enabled, not refreshed while it is open.
        /// </summary>
        [PacketListener]
        private void OnTableInfoPacket(SM_TABLE_INFO packet)
        {
            dealer = packet.dealer;
            bootAmount = packet.config.Boot;
        }

        /// <summary>
        /// Updates only the boot, keeping the dealer from the last table info.
        /// </summary>
        [PacketListener]
        private void OnGameConfigPacket(SM_GAME_CONFIG_UPDATE packet)
        {
            bootAmount = packet.config.Boot;
        }
        #region Implementation of IGuiViewController
        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupTipDealer;
        }
        #endregion
    }
}
