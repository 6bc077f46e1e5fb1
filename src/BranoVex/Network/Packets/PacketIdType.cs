namespace BranoVex.Network.Packets
{
  //! Packet id type
  public enum PacketIdType {
    /// <summary>
    /// Sets the width of the id field: 1, 2 or 4 bytes.
    /// </summary>
    BYTE  = 0, ///< 8 - bits    - byte
    SHORT = 1, ///< 16 - bits   - short
    INT   = 2, ///< 32 - bits   - int
  }
}
