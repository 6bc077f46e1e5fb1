/*
 * Reasons a connection was closed, with explicit codes 0 to 8.
 */
namespace BranoVex.Network
{
  public enum ConnectionCloseReason
  {
    NOT_AUTHED = 0,
    END_OF_HANDLING = 1,
    ERROR = 2,
    ENCRIPTION_ERROR = 3,
    SOMEBODY_LOGGED_IN_ON_ACC = 4,
    SERVER_RESTART = 5,
    INCOMPATIBLE = 6,
    KICK = 7,
    BAN = 8
  }
}
