/*
 * Shared network constants: a 32768-byte buffer size and a connection timeout of 5000.
 */
namespace BranoVex.Network
{
  public static class ConnectionSettings
  {
    public const int BUFFER_SIZE = 32768;
    public const int CONNECTION_TIMEOUT = 5000;
  }
}
