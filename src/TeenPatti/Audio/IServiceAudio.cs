using System;
using CmnTools.Suice;

namespace TeenPatti.Audio
{
	/// <summary>
	/// An service which exposes methods for playing and stopping audio.
	/// </summary>
	[ImplementedBy(typeof(ServiceAudio))]
	public interface IServiceAudio
	{
		/// <summary>
		/// Gets or sets a value indicating whether sound is enabled.
		/// </summary>
		Boolean SoundEnabled{ get; set; }

		/// <summary>
		/// Stops the lobby music.
		/// </summary>
		void StopLobbyMusic();

		/// <summary>
		/// Plays the animated dealt card sound.
		/// </summary>
		void PlayDealCardSound();

		/// <summary>
		/// Stops the turn timer audio.
		/// </summary>
		void StopTurnTimerSound ();
	}
}
