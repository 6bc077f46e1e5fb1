/*
 * Socket abstraction with Begin-prefixed and plain variants of connect and send. Connect results
 * come through a bool callback, and send takes a start and end index into an array.
 */
using System.Net;
namespace BranoVex.Network
{
  public interface Socket {

    bool Connected {
      get;
    }

    void BeginConnect( IPEndPoint ipEndPoint, System.Action<bool> OnConnectedResult );
    void Connect( IPEndPoint ipEndPoint, System.Action<bool> OnConnectedResult );

    void Shutdown();
    void Disconnect( bool reuse = false );
    void Close();

    void BeginSend( byte[] byteArray, int startIndex, int endIndex );
    void Send( byte[] byteArray, int startIndex, int endIndex );

  }
}
