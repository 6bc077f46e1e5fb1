namespace TeenPatti.GameTable.Interface
{
    /// <summary>
    /// The local player's HUD.
    /// </summary>
    public interface IControllerSubViewMyPlayerHud : IControllerSubViewPlayerHud
    {
    }
}
