/*
 * A table invitation: Boot, table, requester and a settable pending-since value.
 */
namespace BranoVex.Request
{
  public interface IGameRequest
  {
    int Boot { get; }
    long TableId { get; }
    long RequesterId { get; }
    long PendingSince {get; set; }

  }
}
