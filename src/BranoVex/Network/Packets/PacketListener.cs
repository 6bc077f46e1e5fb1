using System;

namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Marks a listener method, which must be non-static and take exactly one packet parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PacketListener : Attribute
    {
    }
}
