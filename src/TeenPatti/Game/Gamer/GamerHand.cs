namespace TeenPatti.Game.Gamer
{
	/// <summary>
	/// A gamer's hand, named by ControllerCardTable; the table reads hands from the packets' seat
	/// hands, so nothing reads a member of this type.
	/// </summary>
	public class GamerHand
	{
	}
}
