/*
 * Game requests between friends. It lists and counts pending requests, sends requests and
 * invitations, and answers them. TeenPattiGameRequest is the named implementing type.
 */
using CmnTools.Suice;
using System.Collections.Generic;
using TeenPatti.PopupGameRequest;

namespace BranoVex.Request
{
  [ImplementedBy( typeof( TeenPattiGameRequest ))]
  public interface IServiceGameRequest
  {
    List<IGameRequest> GetPendingRequests();
    int GetPendingRequestsCount();
    void SendRequest( long friendId );
    void SendRequest( long tableId, long friendId );
    void SendRequestResponse( IGameRequest gameRequest, bool accepted );

    int Count { get; }
    /// <summary>
    /// These lookups move relative to a current position that RespondToCurrentRequest also acts on,
    /// so each result depends on earlier calls.
    /// </summary>
    IGameRequest GetNextRequest();
    IGameRequest GetFirstRequest();
    IGameRequest GetPreviousRequest();
    IGameRequest GetCurrentOrNextRequest();
    void RespondToCurrentRequest( bool accept );

    void SendGameInvitation( params IGameRequest[] gameRequests );
    void SendGameInvitationResponse( long friendId, bool accepted );
  }
}
