using BranoVex.CardGame.Model;
using BranoVex.Data;
using TeenPatti.Game.Gamer;

namespace TeenPatti.GameTable
{
	/// <summary>
	/// Interface optionally used for populating playing card data on the table.
	/// </summary>
	/// <seealso cref="BranoVex.Data.IDataContainer" />
	public interface ISeatData : IDataContainer
	{
		/// <summary>
		/// Gets or sets the seat number.
		/// </summary>
		/// <value>The seat number.</value>
		byte SeatNumber{ get; set; }

		/// <summary>
		/// Gets the card.
		/// </summary>
		/// <returns>The card.</returns>
		/// <param name="cardNumber">Card number.</param>
		ICard GetCard ( int cardNumber );

		/// <summary>
		/// Gets all cards.
		/// </summary>
		/// <value>All cards.</value>
		ICard[] AllCards{ get; }
		
		/// <summary>
		/// Gets the player status.
		/// </summary>
		/// <value>The player status.</value>
		GamerStatus PlayerStatus{ get; set; }
	}
}
