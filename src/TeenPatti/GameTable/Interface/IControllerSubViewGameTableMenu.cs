using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.GameTable.Interface
{
	/// <summary>
	/// Bound through the container. SlideIn and SlideOut only move the menu and do not create it.
	/// </summary>
	[ImplementedBy(typeof(ControllerSubViewGameTableMenu))]
	public interface IControllerSubViewGameTableMenu : IGuiSubViewController
	{
		/// <summary>
		/// Transitions the menu element out of sight.
		/// </summary>
		void SlideOut();

		/// <summary>
		/// Transitions the menu element into sight.
		/// </summary>
		void SlideIn();
	}
}
