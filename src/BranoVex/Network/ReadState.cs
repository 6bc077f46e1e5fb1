/*
 * Read progress: Start begins a new read, Continue resumes a partial one.
 */
namespace BranoVex.Network
{
  public enum ReadState
  {
    Start,
    Continue,
  }
}
