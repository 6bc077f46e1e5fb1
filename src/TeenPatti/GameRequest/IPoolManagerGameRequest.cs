using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;

namespace TeenPatti.GameRequest
{
	/// <summary>
	/// A pool manager for calling game requests.
	/// </summary>
	[ImplementedBy(typeof(PoolManagerGameRequest))]
	public interface IPoolManagerGameRequest : IPoolManagerItem<IControllerGameRequestItem>
	{
		/// <summary>
		/// Gets the pool item controller.
		/// </summary>
		/// <returns>The game request.</returns>
		/// <param name="parent">Parent.</param>
		IControllerGameRequestItem GetControllerGameRequest( IGuiElement parent );
	}
}
