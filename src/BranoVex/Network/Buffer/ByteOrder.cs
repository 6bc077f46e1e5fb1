namespace BranoVex.Network.Buffer
{
  //! Type of byte ordering
  public enum ByteOrder
  {
      /// <summary>
      /// Big endian is network byte order; both ends of a connection must use the same order.
      /// </summary>
      BIG_ENDIAN    = 0,  ///< Big endian (default && network)
      LITTLE_ENDIAN = 1,  ///< Little endian ( C# & clients)
  }
}
