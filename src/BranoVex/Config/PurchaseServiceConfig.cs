/*
 * Serialized holder for the key string the purchase service is configured with.
 */
using System;

namespace BranoVex.Config
{
    [Serializable]
    public class PurchaseServiceConfig
    {
        public string GooglePlayPrivateKey;
    }
}
