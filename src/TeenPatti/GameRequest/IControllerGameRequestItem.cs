using BranoVex.Interface;
using BranoVex.Request;

namespace TeenPatti.GameRequest
{
	/// <summary>
	/// An item controller for a game request pool item.
	/// </summary>
	/// <seealso cref="BranoVex.Interface.IGuiPoolItemController" />
	/// <seealso cref="BranoVex.Interface.IGuiViewController" />
	public interface IControllerGameRequestItem : IGuiPoolItemController, IGuiViewController
	{
		/// <summary>
		/// Updates the pool item and associated data from the game request data.
		/// </summary>
		/// <param name="request">Request.</param>
		void UpdateGameRequest( IGameRequest request );
	}
}
