/*
 * SNG result popup set up with a finishing position and a prize amount.
 */
using BranoVex.Interface;

namespace TeenPatti.SNG
{
	public interface IControllerPopupResultSng: IGuiPopupController, IGuiViewController
	{
		void SetupResults(int position, long prize);
	}
}
