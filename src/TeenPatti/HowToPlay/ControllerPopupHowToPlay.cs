/*
 * Shows the how-to-play panel as a side drawer: on enable it slides the background right from its
 * hidden x position, and the close button, the tint button and back all slide it left again, then
 * hide the tint and disable the popup.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupHowToPlay;
using BranoVex.Interface.Element;
using BranoVex.Interface.Slide;
using BranoVex.Util.TaskManager;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;
using UnityEngine;

namespace TeenPatti.HowToPlay
{
	[Singleton]
	public class ControllerPopupHowToPlay : ControllerCommonPopupHowToPlay
	{
		private const float HIDE_X = -680f;
		private const float SHOW_X = -160f;
		/// <summary>
		/// Equals the gap between the two positions: -680 + 520 = -160.
		/// </summary>
		private const float SLIDE_DISTANCE = 520.0f;

		private readonly IUnityTaskManager taskManager;
		private readonly SlideTool slide = new SlideTool();

		[Inject]
		public ControllerPopupHowToPlay(IGuiService guiService, IUnityTaskManager taskManager) : base(guiService)
		{
			this.taskManager = taskManager;
		}

		private IGuiElement Parent
		{
			get { return View.GetElement(ElementsViewPopupHowToPlay.ElementBackground); }
		}

		protected override void SetupInterface()
		{
			base.SetupInterface();

			ScrollView = View.GetElement<IElementScroll>(ElementsViewPopupHowToPlay.ScrollParent);
			BackButton = View.GetElement<IElementButton>(ElementsViewPopupHowToPlay.ElementButtonClose);
			TintButton = View.GetElement<IElementButton>(ElementsViewPopupHowToPlay.ElementButtonTint);
			TintButton.SetActive(false);

			// Starts the panel off screen, so the first slide-in begins from the hidden position.
			Parent.SetLocalPositionX(HIDE_X);
			slide.UpdateSettings(Parent, SLIDE_DISTANCE, .5f);
		}

		protected override void RegisterClickHandler()
		{
			// Both buttons slide the panel out instead of closing it at once; the popup is
			// disabled only when the slide finishes, in Hide.
			BackButton.Register(ele => SlideOut(), false);
			TintButton.Register(ele => SlideOut(), false);
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();
			SlideIn();
		}

		public override void OnBack()
		{
			base.OnBack();
			SlideOut();
		}

		private void SlideIn()
		{
			// The tint is shown while the panel is open so that tapping outside it closes the
			// drawer.
			TintButton.SetActive(true);
			slide.Move(HIDE_X, SlideTool.Direction.RIGHT);
		}

		private void SlideOut()
		{
			slide.Move(SHOW_X, SlideTool.Direction.LEFT, Hide);
		}

		private void Hide()
		{
			TintButton.SetActive(false);
			Disable();
		}

		public override Enum GetViewName()
		{
			return SceneNames.ViewPopupHowToPlay;
		}
	}
}
