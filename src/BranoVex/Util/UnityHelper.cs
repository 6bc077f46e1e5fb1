using UnityEngine;

namespace BranoVex.Util
{
    public static class UnityHelper
    {
        /// <summary>
        /// Instantiates the prefab as an object that outlives scene loads.
        /// </summary>
        public static GameObject InstantateDoNotDestroyObj(GameObject prefab)
        {
            var instance = (GameObject)Object.Instantiate(prefab);
            Object.DontDestroyOnLoad(instance);
            return instance;
        }
    }
}
