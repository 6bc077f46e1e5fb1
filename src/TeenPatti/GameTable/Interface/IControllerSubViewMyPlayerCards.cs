using BranoVex.Interface;
using TeenPatti.GameTable.PlayingCard;
using CmnTools.Suice;
using BranoVex.CardGame.Model;

namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// Controller for controlling my player cards.
	/// </summary>
	[ImplementedBy( typeof(ControllerSubViewMyPlayerCards) )]
	public interface IControllerSubViewMyPlayerCards : IGuiSubViewController{

		//------------------------
		// GETTER AND SETTERS
		//------------------------

		/// <summary>
		/// Gets the current state, called when switching to mobile version
		/// </summary>
		/// <value>The state.</value>
		StateMyPlayerCards CurrentState{ get; }
		
		//------------------------
		// METHODS
		//------------------------
		
		/// <summary>
		/// Sets the cards.
		/// </summary>
		/// <param name="cards">Cards.</param>
		void SetCards( ICard[] cards );
		
		/// <summary>
		/// Shows the cards for seconds.
		/// </summary>
		/// <param name="seconds">Seconds.</param>
		void ShowCardsForSeconds( float seconds );
		
		/// <summary>
		/// Updates the state.
		/// </summary>
		/// <param name="status">Status.</param>
		void UpdateState( TypePlayerStatus status );
	}
}
