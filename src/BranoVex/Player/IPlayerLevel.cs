/*
 * Level details for an experience amount: number, name, progress and chips bonus.
 */
namespace BranoVex.Player
{
  public interface IPlayerLevel
  {
    float Progress { get; }
    int Level { get; }
    string Name { get; }
    int ChipsBonus { get; }
    
  }
}
