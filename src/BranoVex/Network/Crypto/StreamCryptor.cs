using BranoVex.Network.Buffer;

namespace BranoVex.Network.Crypto
{
  //! Stream Cipher - Encryptor && Decryptor
  public interface StreamCryptor
  {
      //!Packet read buffer
    /*!
      \param buf buffer
    */
    void decrypt(ByteBuffer buf);

    //!Packet write buffer
    /*!
      \param buf buffer
    */
    void encrypt(ByteBuffer buf);
  }
}
