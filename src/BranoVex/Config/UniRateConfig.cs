/*
 * Serialized switch and prefab reference for the UniRateConfig integration.
 */
using System;
using UnityEngine;

namespace BranoVex.Config
{
    [Serializable]
    public class UniRateConfig
    {
        public bool Enabled;
        public GameObject UniRatePrefab;
    }
}
