using UnityEngine;

namespace BranoVex.Util
{
    /// <summary>
    /// Counts occasions in PlayerPrefs under the given key; every interval-th occasion is one to
    /// show something on.
    /// </summary>
    public class ShowInterval
    {
        private readonly string key;
        private readonly int interval;

        public ShowInterval(string key, int interval)
        {
            this.key = key;
            this.interval = interval;
        }

        public bool ShouldShow()
        {
            return (PlayerPrefs.GetInt(key, 0) + 1) % interval == 0;
        }

        public void IncrementCount()
        {
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
        }
    }
}
