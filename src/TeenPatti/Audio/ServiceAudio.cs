using System;
using CmnTools.Suice;
using UnityEngine;

namespace TeenPatti.Audio
{
    /// <summary>
    /// The sound setting, kept in PlayerPrefs. The game ships no sound clips, so nothing plays and
    /// the stop calls have nothing to stop.
    /// </summary>
    [Singleton]
    public class ServiceAudio : IServiceAudio
    {
        private const string SOUND_ENABLED_KEY = "SoundEnabled";

        public Boolean SoundEnabled
        {
            get { return PlayerPrefs.GetInt(SOUND_ENABLED_KEY, 1) == 1; }
            set { PlayerPrefs.SetInt(SOUND_ENABLED_KEY, value ? 1 : 0); }
        }

        public void StopLobbyMusic()
        {
        }

        public void PlayDealCardSound()
        {
        }

        public void StopTurnTimerSound()
        {
        }
    }
}
