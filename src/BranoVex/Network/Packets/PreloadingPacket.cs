namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Marks a packet that may be sent before the server has confirmed that the client is fully
    /// loaded (the auth packets).
    /// </summary>
    public interface PreloadingPacket
    {
    }
}
