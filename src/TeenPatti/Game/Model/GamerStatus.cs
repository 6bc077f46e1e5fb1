namespace TeenPatti.Game.Model
{
	/// <summary>
	/// Statuses a full game state reports beside the gamer ones.
	/// </summary>
	public static class GamerStatus
	{
		/// <summary>
		/// In the game without having acted yet, so only watching.
		/// </summary>
		public const Gamer.GamerStatus WATCHING = Gamer.GamerStatus.NONE;
	}
}
