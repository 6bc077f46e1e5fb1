/*
 * Receives packets from a read state, runs the pending received-packet work, and registers
 * listeners per object instance.
 */
namespace BranoVex.Network.Packets
{
  public interface PacketReceivedService
  {
    void HandleReceivedPacket(ReadStateObject readStateObject);

    void ExecuteReceivedPacketTask();

    void RegisterPacketListeners(object objectInstance);
    void UnregisterPacketListeners(object objectInstance);
  }
}
