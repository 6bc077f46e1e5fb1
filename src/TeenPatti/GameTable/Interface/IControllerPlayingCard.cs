using System;
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.CardGame.Interface;
using BranoVex.Interface;
using UnityEngine;

namespace TeenPatti.GameTable.Interface
{
	/// <summary>
	/// Interface for a controller used for displaying the state of a playing card and tweening into various states.
	/// </summary>
	/// <seealso cref="BranoVex.CardGame.Interface.IControllerCommonPlayingCard" />
	/// <seealso cref="BranoVex.Interface.IGuiPoolItemController" />
	/// <seealso cref="BranoVex.Interface.IGuiViewController" />
	public interface IControllerPlayingCard : IControllerCommonPlayingCard, IGuiPoolItemController, IGuiViewController
	{
		/// <summary>
		/// Sets the glow effect on or off.
		/// </summary>
		/// <param name="status">Status.</param>
		void SetGlowEffect(Boolean status);

		/// <summary>
		/// Tweens the color of the playing card.
		/// </summary>
		/// <param name="color">Color.</param>
		void TweenSetColor(Color color);

		/// <summary>
		/// Sets the color of the playing card.
		/// </summary>
		/// <param name="color">Color.</param>
		void SetColor(Color color);

		/// <summary>
		/// Gets the color of the playing card.
		/// </summary>
		/// <returns>The color.</returns>
		Color GetColor();

		/// <summary>
		/// Gets the color of the playing card label.
		/// </summary>
		/// <returns>The color.</returns>
		Color GetLabelColor();

		/// <summary>
		/// Sets the color of the playing card label.
		/// </summary>
		/// <param name="color">Color.</param>
		void SetLabelColor(Color color);

		/// <summary>
		/// Performs the deal playing card animation.
		/// </summary>
		/// <param name="destination">Destination.</param>
		/// <param name="OnComplete">On complete.</param>
		ITween DealCardAnimation(IGuiElement destination, Action OnComplete = null );
	}
}
