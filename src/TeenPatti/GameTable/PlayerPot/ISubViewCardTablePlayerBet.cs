/*
 * Subview that shows a seat's bet or a boot bet heading to a Unity Transform, and a reward heading
 * to a GUI element. The callbacks default to null.
 */
using System;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using UnityEngine;


namespace TeenPatti.GameTable.PlayerPot
{
	public interface ISubViewCardTablePlayerBet :
		IGuiSubViewController,
		IGuiViewController
	{
		void Enable(bool enable);
		void ShowPlayerBet(
			int seatNumber,
			long betAmount,
			Transform destination,
			Action onCompleteCallback = null);
        void ShowPlayerBootBet(
            long betAmount,
            Transform transform,
            Action onCompleteCallback = null);
		/// <summary>
		/// Unlike the bet methods, this returns its tween and takes an extra start callback.
		/// </summary>
		ITween RewardPlayer(
			long winningAmount,
			long potAmount,
			IGuiElement destination,
            Action onStartCallback = null,
			Action onCompleteCallback = null);
	}
}
