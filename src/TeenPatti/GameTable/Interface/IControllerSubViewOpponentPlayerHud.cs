namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// Adds only HideCards to the common player hud controller.
	/// </summary>
	public interface IControllerSubViewOpponentPlayerHud : IControllerSubViewPlayerHud {

		//------------------------
		// METHODS
		//------------------------
		
		/// <summary>
		/// Hides the cards.
		/// </summary>
		void HideCards();
		
	}
}
