/*
 * Hands out Socket instances, so connection code never depends on a concrete socket type.
 */
namespace BranoVex.Network
{
  public interface SocketProvider {
    Socket GetSocket();
  }
}
