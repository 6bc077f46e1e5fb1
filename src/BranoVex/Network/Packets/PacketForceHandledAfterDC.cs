namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Marks a received packet that stays queued, and is still handled, after a disconnect.
    /// </summary>
    public interface PacketForceHandledAfterDC
    {
    }
}
