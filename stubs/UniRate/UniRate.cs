// Stand-in for the UniRate plugin (rate-the-app prompts), which the game keeps as BranoVex.Unirate.UniRate. Rating is
// due until the player has opened the rate page, and again remindPeriod days after lastReminded. The store page is
// opened with Application.OpenURL, so Engine.OpenedURLs records it. Both states are kept in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

namespace BranoVex.Unirate
{
    public class UniRate : MonoBehaviour
    {
        private const string RATED_KEY = "UniRate.rated";
        private const string REMINDED_KEY = "UniRate.lastReminded";

        public delegate void OnPromptedForRatingDelegate();

        /// <summary>Never raised: the game shows its own popup instead of the plugin's prompt.</summary>
        public event OnPromptedForRatingDelegate OnPromptedForRating;

        /// <summary>The store page of the game.</summary>
        public string ratePageUrl = "market://details?id=com.example.teenpatti";
        /// <summary>Days between reminders.</summary>
        public float remindPeriod = 1;

        private static UniRate instance;

        public static UniRate Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<UniRate>();
                }
                if (instance == null)
                {
                    var go = new GameObject("UniRate");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<UniRate>();
                }
                return instance;
            }
        }

        public DateTime lastReminded
        {
            get
            {
                var ticks = PlayerPrefs.GetString(REMINDED_KEY, "0");
                return new DateTime(long.Parse(ticks, CultureInfo.InvariantCulture));
            }
            set { PlayerPrefs.SetString(REMINDED_KEY, value.Ticks.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ShouldPromptForRating()
        {
            return PlayerPrefs.GetInt(RATED_KEY, 0) == 0 && DateTime.Now >= lastReminded.AddDays(remindPeriod);
        }

        public void OpenRatePage()
        {
            PlayerPrefs.SetInt(RATED_KEY, 1);
            Application.OpenURL(ratePageUrl);
        }
    }
}
