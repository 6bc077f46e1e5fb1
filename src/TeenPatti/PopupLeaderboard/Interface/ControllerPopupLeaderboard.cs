/*
 * Drives the leaderboard popup: a panel that slides in when the popup is enabled and slides out on
 * the close button or a tap on the tint. Three tabs pick the leaderboard type, and a friends-only
 * checkbox filters the list. Each tab handler records the type, disables its own tab and enables
 * the other two, shows the matching title label, and asks the leaderboard service to load that
 * type with the checkbox state. Toggling the checkbox re-runs the handler for the current type, so
 * the list reloads with the new filter. SetupInterface must run before OnEnabled, because SlideIn
 * uses buttonTint.
 */
using TeenPatti.Interface;

namespace TeenPatti.PopupLeaderboard.Interface
{
	using System;
	using CmnTools.Suice;
	using Leaderboard;
	using BranoVex.Interface;
	using BranoVex.Interface.Element;
	using BranoVex.Interface.Slide;
	using Teenpatti.Interface.Views;

	[Singleton]
	public class ControllerPopupLeaderboard : GuiPopupController, IControllerPopupLeaderboard
	{
		/// <summary>
		/// These are local X positions of the panel; their gap, -183 - (-650) = 467, equals
		/// SLIDE_DISTANCE.
		/// </summary>
		private const float SHOW_X = -183f;
		private const float HIDE_X = -650f;
		private const float SLIDE_DISTANCE = 467f;

		private readonly IServiceLeaderboard serviceLeaderboard;
		private readonly SlideTool slide = new SlideTool();

		private IGuiElement background;
		private IElementButton buttonTint;
		private IElementButton tabHandsWon;
		private IElementButton tabMostChips;
		private IElementButton tabBiggestPot;
		private IElementLabel labelHandsWon;
		private IElementLabel labelMostChips;
		private IElementLabel labelBiggestPot;
		private IElementCheckbox toggleIsFriend;
		/// <summary>
		/// Holds the enum's zero value until a tab handler sets it; the checkbox handler reads it
		/// to know which tab to reload.
		/// </summary>
		private LeaderboardType currentType;

		[Inject]
		public ControllerPopupLeaderboard(IGuiService guiService, IServiceLeaderboard serviceLeaderboard) : base(guiService)
		{
			this.serviceLeaderboard = serviceLeaderboard;
		}

		protected override void SetupInterface()
		{
			this.buttonTint = View.GetElement<IElementButton>(ElementsViewPopupLeaderboard.ButtonTint);
			// Tapping the tint behind the panel closes it the same way the close button does.
			this.buttonTint.Register(obj => SlideOut());
			this.background = View.GetElement(ElementsViewPopupLeaderboard.Background);
			// The slide tool gets its target and distance here, before any SlideIn or SlideOut can
			// call Move.
			this.slide.UpdateSettings(this.background, SLIDE_DISTANCE, 0.5f);

			View.GetElement<IElementButton>(ElementsViewPopupLeaderboard.ButtonClose).Register(obj => SlideOut());

			this.tabHandsWon = View.GetElement<IElementButton>(ElementsViewPopupLeaderboard.TabHandsWon);
			this.tabHandsWon.Register(obj => OnClickHandsWon());

			this.tabBiggestPot = View.GetElement<IElementButton>(ElementsViewPopupLeaderboard.TabBiggestPot);
			this.tabBiggestPot.Register(obj => OnClickBiggestPot());

			this.tabMostChips = View.GetElement<IElementButton>(ElementsViewPopupLeaderboard.TabMostChips);
			this.tabMostChips.Register(obj => OnClickMostChips());

			this.labelHandsWon = View.GetElement<IElementLabel>(ElementsViewPopupLeaderboard.LabelHandsWon);
			this.labelBiggestPot = View.GetElement<IElementLabel>(ElementsViewPopupLeaderboard.LabelBiggestPot);
			this.labelMostChips = View.GetElement<IElementLabel>(ElementsViewPopupLeaderboard.LabelMostChips);

			this.toggleIsFriend = View.GetElement<IElementCheckbox>(ElementsViewPopupLeaderboard.CheckboxFriendsOnly);
			this.toggleIsFriend.Register(obj => {
				// The handler flips IsSelected itself before reloading, so the tab handler below
				// reads the new value when it calls the service.
				this.toggleIsFriend.IsSelected = !this.toggleIsFriend.IsSelected;

				// Only these three types trigger a reload; any other currentType leaves the list
				// unchanged after a toggle.
				switch (currentType)
				{
					case LeaderboardType.BIGGEST_POT_WON: 
						OnClickBiggestPot();
						break;
					
					case LeaderboardType.POTS_WON: 
						OnClickHandsWon();
						break;
					
					case LeaderboardType.TOTAL_POINTS:
						OnClickMostChips();
						break;
				}
			});
			// Starts unchecked, so the first load shows the global list.
			this.toggleIsFriend.IsSelected = false;

			// Every time the popup is enabled, the hands-won tab is selected and loaded again,
			// resetting the popup to that tab.
			GuiService.RegisterPopupOnEnabledEvent<ControllerPopupLeaderboard>(OnClickHandsWon);
		}

		protected override void OnEnabled()
		{
			SlideIn();
		}

		private void OnClickHandsWon()
		{
			this.currentType = LeaderboardType.POTS_WON;

			this.tabMostChips.SetEnabled(true);
			// The active tab is the one set disabled; the other two stay clickable.
			this.tabHandsWon.SetEnabled(false);
			this.tabBiggestPot.SetEnabled(true);

			this.labelHandsWon.SetActive(true);
			this.labelBiggestPot.SetActive(false);
			this.labelMostChips.SetActive(false);

			// The service decides whether to use the cache, send a new request, or serve the
			// friends list, based on the type and the flag.
			serviceLeaderboard.LoadLeaderboard(LeaderboardType.POTS_WON, this.toggleIsFriend.IsSelected);
		}

		private void OnClickBiggestPot()
		{
			this.currentType = LeaderboardType.BIGGEST_POT_WON;

			this.tabHandsWon.SetEnabled(true);
			this.tabMostChips.SetEnabled(true);
			this.tabBiggestPot.SetEnabled(false);

			this.labelHandsWon.SetActive(false);
			this.labelBiggestPot.SetActive(true);
			this.labelMostChips.SetActive(false);

			serviceLeaderboard.LoadLeaderboard(LeaderboardType.BIGGEST_POT_WON, this.toggleIsFriend.IsSelected);
		}

		private void OnClickMostChips()
		{
			this.currentType = LeaderboardType.TOTAL_POINTS;

			this.tabHandsWon.SetEnabled(true);
			this.tabMostChips.SetEnabled(false);
			this.tabBiggestPot.SetEnabled(true);

			this.labelHandsWon.SetActive(false);
			this.labelBiggestPot.SetActive(false);
			this.labelMostChips.SetActive(true);

			serviceLeaderboard.LoadLeaderboard(LeaderboardType.TOTAL_POINTS, this.toggleIsFriend.IsSelected);
		}

		private void SlideIn()
		{
			// The tint is shown before the slide starts, so a tap outside the panel can close it
			// during the animation.
			this.buttonTint.SetActive(true);
			// SlideIn passes HIDE_X with RIGHT, and SlideOut passes SHOW_X with LEFT.
			this.slide.Move(HIDE_X, SlideTool.Direction.RIGHT);
		}

		private void SlideOut()
		{
			// The callback hides the tint and puts the background back at HIDE_X, so the next
			// SlideIn starts from the hidden spot. Disable then closes the popup.
			this.slide.Move(SHOW_X, SlideTool.Direction.LEFT, () =>
			{
				this.buttonTint.SetActive(false);
				this.background.SetLocalPositionX(HIDE_X);

				Disable();
			});
		}

		public override Enum GetViewName()
		{
			return SceneNames.ViewPopupLeaderboard;
		}
	}
}
