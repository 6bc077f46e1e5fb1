/*
 * Rotating card subview: configured with a delay and direction, started with an optional
 * completion callback, then stopped or reset.
 */
using System;
using BranoVex.Interface;

namespace TeenPatti.Loading
{
	public interface IControllerSubViewRotatingCard: 
		IGuiSubViewController,
		IGuiViewController
	{
		void Reset();

		void StartAnimation(Action onComplete = null);

        void SetupConfiguration(
            float delay,
            int dir);

		void StopAnimation();
	}
}
