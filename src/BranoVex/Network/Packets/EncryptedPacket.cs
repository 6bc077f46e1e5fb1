namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Marks a packet whose body is ciphered with the CryptContext's RSA ciphers.
    /// </summary>
    public interface EncryptedPacket
    {
    }
}
