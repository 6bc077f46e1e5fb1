namespace TeenPatti.GameTable.Model
{
	/// <summary>
	/// The card of the table model that ControllerPlayingCard names; it reads its card through the
	/// ICard it was given, so nothing reads a member of this type.
	/// </summary>
	public class Card
	{
	}
}
