/*
 * Shows the popup where a player picks settings for a new private table and sends the create
 * request. When the popup is enabled, it shows the chip balance and keeps only the server
 * templates whose PotLimit that balance covers. It then turns the boot slider into a 1-based
 * picker over that filtered list, and the labels show the template at selectedIndex. Option
 * toggles are shown or hidden from config flags. On Create, the toggle states and the chosen
 * template's Id go to the private table service, and then the popup closes. The tables list and
 * selectedIndex are shared by the slider handler, the labels and the create handler.
 */
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Player;
using BranoVex.Util.Extension;
using Teenpatti.Interface.Views;
using TeenPatti.Config;
using TeenPatti.Interface;
using TeenPatti.Network.Packets;
using TeenPatti.Table;
using UnityEngine;

namespace TeenPatti.PrivateTables
{
    [Singleton]
    public class ControllerPopupCreatePrivateTable : GuiPopupController
    {
        private readonly IServicePrivateTable privateTableService;

        private readonly IPlayerService playerService;

        private readonly IServiceConfig configService;

        /// <summary>
        /// Holds the templates the player can afford, rebuilt on every enable in the service's
        /// order; slider value v refers to entry v - 1.
        /// </summary>
        private List<PrivateTablePacketData> tables = new List<PrivateTablePacketData>();

        /// <summary>
        /// Zero-based index into tables, used by the labels and by the create request; only a
        /// slider value that falls inside the list changes it.
        /// </summary>
        private int selectedIndex = 1;

        [Inject]
        public ControllerPopupCreatePrivateTable(IGuiService guiService, IServiceConfig configService, IPlayerService playerService, IServicePrivateTable privateTableService) : base(guiService)
        {
            this.configService = configService;
            this.playerService = playerService;
            this.privateTableService = privateTableService;
        }

        /// <summary>
        /// Each of these view properties looks its element up again on every access rather than
        /// caching it.
        /// </summary>
        private IElementLabel LabelChips
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupCreatePrivateTable.LabelChips); }
        }

        private IElementLabel LabelBoot
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupCreatePrivateTable.LabelBootAmountValue); }
        }

        private IElementLabel LabelBlindLimit
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupCreatePrivateTable.LabelBlindLimitValue); }
        }

        private IElementLabel LabelMaxBet
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupCreatePrivateTable.LabelMaxBetValue); }
        }

        private IElementLabel LabelPotLimit
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupCreatePrivateTable.LabelPotLimitValue); }
        }

        private IElementToggleButton ToggleNormalTeenPatti
        {
            get { return View.GetElement<IElementToggleButton>(ElementsViewPopupCreatePrivateTable.ToggleNormal); }
        }

        private IElementToggleButton ToggleFairDeal
        {
            get { return View.GetElement<IElementToggleButton>(ElementsViewPopupCreatePrivateTable.ToggleFairDeal); }
        }

        private IElementToggleButton ToggleRoyalTeenPatti
        {
            get { return View.GetElement<IElementToggleButton>(ElementsViewPopupCreatePrivateTable.ToggleRoyal); }
        }

        private IElementToggleButton ToggleNoLimitTable
        {
            get { return View.GetElement<IElementToggleButton>(ElementsViewPopupCreatePrivateTable.ToggleNoLimitTable); }
        }

        private IElementToggleButton ToggleFastTable
        {
            get { return View.GetElement<IElementToggleButton>(ElementsViewPopupCreatePrivateTable.ToggleFastTable); }
        }

        private IElementSlider ToggleBootSlider
        {
            get { return View.GetElement<IElementSlider>(ElementsViewPopupCreatePrivateTable.SliderBoot); }
        }

        public override System.Enum GetViewName()
        {
            return SceneNames.ViewPopupCreatePrivateTable;
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // The slider handler is registered once here, while the slider's range is set again
            // each time the popup opens.
            ToggleBootSlider.RegisterOnValueChange(OnSliderValueChanged);
        }

        protected override void RegisterClickHandler()
        {
            View.GetElement<IElementButton>(ElementsViewPopupCreatePrivateTable.ButtonClose).Register(delegate
            {
                Disable();
            });
            View.GetElement<IElementButton>(ElementsViewPopupCreatePrivateTable.ButtonCreate).Register(OnCreateTableClicked);
        }

        protected override void OnEnabled()
        {
            // The balance is written before SetupSlider runs, so the label and the affordable list
            // come from the same chip value.
            LabelChips.SetText(playerService.MyPlayerData.PlayerInfo.Chips.Data.Balancify());
            SetupSlider();
            ShowHideOptions();
        }

        private void ShowHideOptions()
        {
            // The fair deal, royal and no-limit options each follow their own config flag, which
            // is read again on every enable; the normal and fast toggles are not changed here.
            ToggleFairDeal.SetActive(configService.GetConfig().fairDealTables);
            ToggleRoyalTeenPatti.SetActive(configService.GetConfig().royalPrivateTables);
            ToggleNoLimitTable.SetActive(configService.GetConfig().nonLimitPrivateTables);
        }

        private void SetupSlider()
        {
            tables = new List<PrivateTablePacketData>();
            long chips = playerService.MyPlayerData.PlayerInfo.Chips.Data;
            foreach (PrivateTablePacketData template in privateTableService.Templates)
            {
                // A template is kept only when the balance is at least its PotLimit: with 5,000
                // chips, a template with PotLimit 5,000 stays and one with 10,000 is left out.
                if (chips >= template.PotLimit)
                {
                    tables.Add(template);
                }
            }
            ToggleBootSlider.SetMinValue(1f);
            ToggleBootSlider.SetMaxValue(tables.Count);
            // The slider starts at the middle of the range, rounded up: 5 affordable templates
            // give min 1, max 5 and value 3, which maps to index 2, while 4 templates give value
            // 2.
            ToggleBootSlider.SetValue(Mathf.Ceil((float)tables.Count / 2f));
            UpdateSelectedElement();
        }

        private void OnCreateTableClicked(IGuiElement obj)
        {
            PrivateTableType tableType = GetTableType();
            PrivateTablePacketData privateTablePacketData = tables[selectedIndex];
            // The no-limit toggle is inverted into the limited flag, so with that toggle off the
            // table is created as limited; only the template Id is sent, not its values.
            privateTableService.CreatePrivateTable(!ToggleNoLimitTable.IsOn, ToggleFastTable.IsOn, tableType, privateTablePacketData.Id);
            Disable();
        }

        private PrivateTableType GetTableType()
        {
            // Royal wins over fair deal when both toggles are on, and normal is the result when
            // neither is on.
            if (ToggleRoyalTeenPatti.IsOn)
            {
                return PrivateTableType.ROYAL;
            }
            if (ToggleFairDeal.IsOn)
            {
                return PrivateTableType.FAIR_DEAL;
            }
            return PrivateTableType.NORMAL;
        }

        private void OnSliderValueChanged(float val)
        {
            // Converts the 1-based slider value to a list index, so value 3 selects tables[2]; the
            // int cast drops any fraction.
            int tableIndex = (int)val - 1;
            if (tableIndex >= 0 && tableIndex < tables.Count)
            {
                selectedIndex = tableIndex;
                UpdateSelectedElement();
            }
            else
            {
                // A value outside the list leaves selectedIndex unchanged and pushes that number
                // back to the slider.
                ToggleBootSlider.SetValue(selectedIndex);
            }
        }

        private void UpdateSelectedElement()
        {
            // Reads tables[selectedIndex] without a bounds check; the lobby's tile opens this popup
            // only when the chips cover at least one template, so the list is never empty.
            PrivateTablePacketData privateTablePacketData = tables[selectedIndex];
            LabelBoot.SetText(privateTablePacketData.Boot.Balancify());
            LabelBlindLimit.SetText(privateTablePacketData.BlindRounds);
            LabelMaxBet.SetText(privateTablePacketData.MaxBet.Balancify());
            LabelPotLimit.SetText(privateTablePacketData.PotLimit.Balancify());
        }
    }
}
