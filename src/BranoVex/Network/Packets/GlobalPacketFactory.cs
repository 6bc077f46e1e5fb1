namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Currently there is no packet impl found so there is nothing pub in
    /// this packet factory.  This packet factory implementation should be
    /// extended by a module.
    /// </summary>
    public class GlobalPacketFactory : APacketFactory
    {
    }
}
