/*
 * Serialized switch that turns the social service on or off.
 */
using System;

namespace BranoVex.Config
{
    [Serializable]
    public class SocialServiceConfig
    {
        public bool Enabled;
    }
}
