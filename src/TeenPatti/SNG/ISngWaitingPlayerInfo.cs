namespace TeenPatti.SNG
{
	/// <summary>
	/// Player information for a player on the SNG waiting queue.
	/// </summary>
	public interface ISngWaitingPlayerInfo
	{
		/// <summary>
		/// These fields match SetupPlayer's parameters: a long id, a string name and an int avatar.
		/// </summary>
		long PlayerId { get; }
		string UserName { get; }
		int AvatarId { get; }

	}
}
