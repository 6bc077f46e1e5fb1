using BranoVex.Network.Buffer;
using BranoVex.Network.Crypto;

namespace BranoVex.Network.Packets
{
  /// <summary>
  /// Turns raw buffers into packets and maps packets back to their ids.
  /// </summary>
  public interface IPacketFactory
  {
    //! Create packet instance from read buffer
    /*!
      \param readBuffer buffer from network
    */
    Packet CreatePacket(ByteBuffer readBuffer, CryptContext cryptContext = null);

    //! Get packet id from specific packet instance
    /*!
      \param packet packet with assigned id
    */
    PacketId GetPacketId(Packet packet);

  }
}
