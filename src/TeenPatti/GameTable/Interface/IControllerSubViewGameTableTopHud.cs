using CmnTools.Suice;

namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// Bound through the container. The side show loser's chat is turned off and on with this pair
	/// of methods.
	/// </summary>
	[ImplementedBy(typeof(ControllerSubViewGameTableTopHud))]
	public interface IControllerSubViewGameTableTopHud : BranoVex.Interface.IGuiSubViewController
	{
		/// <summary>
		/// Enables the chat for side show loser.
		/// </summary>
		void EnableChatForSideShowLoser ();

		/// <summary>
		/// Disables the chat for side show loser.
		/// </summary>
		void DisableChatForSideShowLoser ();
	}
}
