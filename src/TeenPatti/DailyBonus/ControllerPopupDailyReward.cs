/*
 * Drives the daily bonus popup: it supplies the base daily-reward controller with this view's
 * labels and buttons, builds a calendar-day controller for each of six day groups, and spins a
 * sparkle effect while the popup is enabled. The base class calls the overridden properties and
 * CreateCalendarDayRewards. This class only maps them to ElementsViewPopupDailyBonus entries.
 */
using System;
using CmnTools.Suice;
using BranoVex.Friend;
using BranoVex.Interface;
using BranoVex.Interface.Common.DailyReward;
using BranoVex.Interface.Element;
using BranoVex.Purchase;
using BranoVex.Animation.Tween;
using Teenpatti.Interface.Views;
using TeenPatti.GameTable.Interface;
using TeenPatti.Interface;
using UnityEngine;

namespace TeenPatti.DailyBonus
{
	[Singleton]
	public class ControllerPopupDailyReward : ControllerCommonPopupDailyReward
	{
		[Inject]
		public ControllerPopupDailyReward(IGuiService guiService) : base(guiService)
		{
		}

		public override Enum GetViewName()
		{
			return SceneNames.ViewPopupDailyBonus;
		}

		/// <summary>
		/// Looked up from the view on each access rather than cached.
		/// </summary>
		private IGuiElement SparkleEffect
		{
			get { return View.GetElement(ElementsViewPopupDailyBonus.SparkleEffect); }
		}

		private IGuiElement GlowEffect
		{
			get { return View.GetElement(ElementsViewPopupDailyBonus.GlowEffect); }
		}

		protected override IElementLabel ConsecutiveLoginDayLabel
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupDailyBonus.ElementDayNumber); }
		}

		protected override IElementLabel ChipsRewardedLabel
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupDailyBonus.ElementBonusChips); }
		}

		protected override IElementLabel NextRewardLabel
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupDailyBonus.ElementNextReward); }
		}

		protected override IElementButton CloseButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupDailyBonus.CloseButton); }
		}

		protected override IElementButton CloseButtonTint
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupDailyBonus.BackgroundTint); }
		}

		protected override ControllerCommonCalendarDay[] CreateCalendarDayRewards()
		{
			// Array order follows GroupBonusDay0 through GroupBonusDay5, so index i holds the
			// controller for GroupBonusDay i.
			return new ControllerCommonCalendarDay[]
			{
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay0),
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay1),
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay2),
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay3),
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay4),
				CreateCalendarDayController(ElementsViewPopupDailyBonus.GroupBonusDay5)
			};
		}

		private ControllerCommonCalendarDay CreateCalendarDayController(ElementsViewPopupDailyBonus element)
		{
			// Each day controller wraps the named sub-view and is initialized before it is
			// returned, so callers receive a ready controller.
			ControllerCommonCalendarDay controller = new ControllerCalendarDay(GuiService, View.GetSubView(element));
			controller.Initialize();
			return controller;
		}

		/// <summary>
		/// Left empty, so finishing the text animation triggers nothing extra here.
		/// </summary>
		protected override void OnCompletedTextAnimation()
		{
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();
			IActiveTween tween = SparkleEffect.Tween(3).TweenLocalRotation(new Vector3(0, 0, 1)).SetLoopPingLong().SetLoopCount(1000000).Start();
			// Destroying the tween on disable keeps repeated enable and disable cycles from
			// stacking several rotation tweens on the same element.
			RegisterDisabledEvent(tween.Destroy, true);
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();
		}
	}
}
