/*
 * Drives the popup for joining a sit-and-go tournament. It filters the stored templates by the
 * player count chosen in a dropdown, lets a 1-based slider step through the matches ordered by
 * buy-in, and shows the chosen template's buy-in and payouts. Show resets the dropdown and
 * payouts, rebuilds the filter and picks the cheapest match, while SaveSNGTemplateData replaces
 * the template list and refreshes an open popup. templates, possibleTemplates and currentTemplate
 * are shared by all handlers, and OnUpdate redraws everything from currentTemplate, so the filter
 * must be rebuilt before a template is picked from it.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Network;
using BranoVex.Player;
using BranoVex.Util.Extension;
using System.Linq;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;
using TeenPatti.Network.Packets;
using TeenPatti.Table;
using UnityEngine;

namespace TeenPatti.SNG
{
    [Singleton]
    public class ControllerPopupJoinSNG : GuiPopupController, IControllerPopupJoinSNG
    {
        /// <summary>
        /// Dropdown text that means no player-count filter; any other text is parsed as a count.
        /// </summary>
        private const string ANY_PLAYERS = "Any";

        /// <summary>
        /// Payout rows taken from the pool for the current template; each row is destroyed and the
        /// list emptied before new rows are drawn.
        /// </summary>
        private List<IControllerGroupPayout> payouts;

        private List<ISNGTemplateData> templates;

        private readonly IPoolManagerPayoutItem poolManagerPayoutItem;

        private readonly Connection connection;

        private int anyPlayers = -1;

        private int currentPlayers;

        /// <summary>
        /// Player counts whose dropdown entries are switched on or off; count n maps to entry n -
        /// 1, so counts 2 to 5 cover entries 1 to 4.
        /// </summary>
        private int[] possiblePlayerCounts = new int[4] { 2, 3, 4, 5 };

        private List<ISNGTemplateData> possibleTemplates;

        private ISNGTemplateData currentTemplate;

        [Inject]
        public ControllerPopupJoinSNG(IGuiService guiService, IPoolManagerPayoutItem poolManagerPayoutItem, Connection connection)
            : base(guiService)
        {
            this.poolManagerPayoutItem = poolManagerPayoutItem;
            this.connection = connection;
        }

        private IElementButton CloseButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupJoinSNG.ButtonClose); }
        }

        private IElementButton PopupBackground
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupJoinSNG.PopupBackground); }
        }

        private IGuiElement PayoutParent
        {
            get { return View.GetElement(ElementsViewPopupJoinSNG.ElementPayoutLayout); }
        }

        private IElementLabel CurrentBuyIn
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupJoinSNG.ElementBuyInAmount); }
        }

        private IElementSlider BuyInSlider
        {
            get { return View.GetElement<IElementSlider>(ElementsViewPopupJoinSNG.ElementBuyInSlider); }
        }

        private IElementButton JoinTourney
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupJoinSNG.ButtonJoinTournament); }
        }

        private IElementDropDown DropDownParent
        {
            get { return View.GetElement<IElementDropDown>(ElementsViewPopupJoinSNG.DropDownList); }
        }

        /// <summary>
        /// Both lists are created here, so the filters and ClearPayouts have lists to work on
        /// before any template data arrives.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            payouts = new List<IControllerGroupPayout>();
            templates = new List<ISNGTemplateData>();
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // A click on the backdrop only closes an open dropdown list; it does not close the
            // popup.
            PopupBackground.Register(delegate
            {
                DropDownParent.HideDropDownList();
            });
            CloseButton.Register(OnClickCancel);
            JoinTourney.Register(OnJoinTourney);
            DropDownParent.OnValueChanged(OnPlayersFilterChanged);
            BuyInSlider.RegisterOnValueChange(SelectionUpdated);
        }

        public void Show()
        {
            // Clear sets the dropdown to entry 0 before filtering, so each Show starts from that
            // entry's filter.
            Clear();
            SetupJoinSngData();
            OnUpdate();
        }

        public void Hide()
        {
            Disable();
        }

        public void SaveSNGTemplateData(ISNGTemplateData[] templatesData)
        {
            // The list update is not run directly but handed to
            // GuiService.ExecuteWhenPopupIsEnabled as a delegate.
            GuiService.ExecuteWhenPopupIsEnabled<ControllerPopupJoinSNG>(delegate
            {
                // Copies the array into a new list and sorts it by player count, so later filters
                // start from that order.
                templates = Enumerable.ToList((IEnumerable<ISNGTemplateData>)templatesData);
                templates.Sort((ISNGTemplateData obj1, ISNGTemplateData obj2) => obj1.PlayerCount.CompareTo(obj2.PlayerCount));
                FilterPossiblePlayers();
                if (View.IsActive)
                {
                    SetupPlayersRequired();
                    FilterPossiblePlayers();
                    // The current choice is kept while its Id is still among the filtered
                    // templates; otherwise the cheapest match is picked.
                    if (currentTemplate == null || !possibleTemplates.Exists((ISNGTemplateData t) => t.Id == currentTemplate.Id))
                    {
                        SetupDefaultTemplate();
                    }
                    OnUpdate();
                }
            });
        }

        private void SetupJoinSngData()
        {
            FilterPossiblePlayers();
            SetupPlayersRequired();
            SetupDefaultTemplate();
        }

        private void SetupDefaultTemplate()
        {
            // possibleTemplates is sorted by buy-in, so index 0 is the lowest buy-in among the
            // matches.
            currentTemplate = possibleTemplates[0];
        }

        private void SetupPlayersRequired()
        {
            currentPlayers = anyPlayers;
            foreach (int playerCount in possiblePlayerCounts)
            {
                // An entry is enabled only when at least one template has that player count: with
                // templates for 2 and 4 players, entries 1 and 3 are enabled and entries 2 and 4
                // are disabled.
                if (!templates.Exists((ISNGTemplateData template) => template.PlayerCount == playerCount))
                {
                    Debug.Log("#sng disabling: " + (playerCount - 1));
                    DropDownParent.SetElementStatus(playerCount - 1, false);
                }
                else
                {
                    Debug.Log("#sng enabling: " + (playerCount - 1));
                    DropDownParent.SetElementStatus(playerCount - 1, true);
                }
            }
        }

        private void OnPlayersFilterChanged()
        {
            FilterPossiblePlayers();
            // A new filter always resets the choice to the cheapest matching template instead of
            // keeping the old one.
            currentTemplate = possibleTemplates[0];
            OnUpdate();
        }

        private void FilterPossiblePlayers()
        {
            int players;
            if (DropDownParent.CurrentValue == ANY_PLAYERS)
            {
                // With no filter, the same list object is used, so the buy-in sort below also
                // reorders templates itself.
                possibleTemplates = templates;
            }
            else if (int.TryParse(DropDownParent.CurrentValue, out players))
            {
                possibleTemplates = templates.FindAll((ISNGTemplateData template) => template.PlayerCount == players);
            }
            possibleTemplates.Sort((ISNGTemplateData obj1, ISNGTemplateData obj2) => obj1.BuyInValue.CompareTo(obj2.BuyInValue));
        }

        private void OnUpdate()
        {
            UpdateBuyIn(currentTemplate);
            UpdateBuyInSlider(currentTemplate, possibleTemplates);
            UpdatePayouts(currentTemplate);
        }

        private void UpdateBuyInSlider(ISNGTemplateData template, List<ISNGTemplateData> templates)
        {
            // Slider positions are 1-based: a template at index 2 of the filtered list puts the
            // slider at 3, and the maximum equals the list size.
            int templateIndex = templates.FindIndex((ISNGTemplateData t) => t.Id == template.Id);
            BuyInSlider.SetMinValue(1f);
            BuyInSlider.SetMaxValue(templates.Count);
            BuyInSlider.SetValue(templateIndex + 1);
        }

        private void UpdatePayouts(ISNGTemplateData template)
        {
            ClearPayouts();
            for (int i = 0; i < Enumerable.Count<byte>(template.WinnerRewards); i++)
            {
                // The loop index is copied so that each Enable callback reads its own rank and
                // reward.
                int index = i;
                IControllerGroupPayout controller = poolManagerPayoutItem.GetControllerGroupPayout(PayoutParent);
                // A row joins payouts only once its Enable callback runs, and only rows in payouts
                // are destroyed by ClearPayouts.
                controller.Enable(delegate
                {
                    // Each WinnerRewards byte is a percentage of the total prize, applied with
                    // integer division: 50 of a total of 1,000 gives 500, and 33 of 1,000 gives
                    // 330.
                    controller.SetPayout(index + 1, template.WinnerRewards[index] * template.GetTotalWinningAmount() / 100L);
                    payouts.Add(controller);
                });
            }
        }

        private void UpdateBuyIn(ISNGTemplateData template)
        {
            CurrentBuyIn.SetText(template.GetTotalPlayerCost().Balancify());
        }

        private void SelectionUpdated(float updatedIndex)
        {
            // Slider value 3 selects possibleTemplates[2]; a value that already points at
            // currentTemplate changes nothing, so no redraw happens.
            int templateIndex = (int)updatedIndex - 1;
            if (possibleTemplates != null && possibleTemplates.Count > 0)
            {
                int currentIndex = possibleTemplates.FindIndex((ISNGTemplateData template) => template.Id == currentTemplate.Id);
                if (templateIndex != currentIndex)
                {
                    currentTemplate = possibleTemplates[templateIndex];
                    OnUpdate();
                }
            }
        }

        private void OnJoinTourney(IGuiElement el)
        {
            // Nothing is sent while no template has been chosen.
            if (currentTemplate != null)
            {
                Debug.Log("#sng Requesting to join: " + currentTemplate.Id);
                connection.SendPacket(new CM_JOIN_SNG { sngTemplateId = currentTemplate.Id });
                Hide();
            }
        }

        public void Clear()
        {
            // Resetting the dropdown index here changes the filter used by the next
            // FilterPossiblePlayers call.
            DropDownParent.CurrentIndex = 0;
            ClearPayouts();
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();
            // Any open dropdown list is hidden when the popup closes.
            DropDownParent.HideDropDownList();
        }

        private void ClearPayouts()
        {
            if (payouts != null)
            {
                payouts.ForEach(delegate (IControllerGroupPayout controller)
                {
                    controller.Destroy();
                });
                payouts.Clear();
            }
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupJoinSNG;
        }
    }
}
