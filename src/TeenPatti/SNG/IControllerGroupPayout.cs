/*
 * Pooled payout controller that is given a rank and its amount.
 */
using BranoVex.Interface;

namespace TeenPatti.SNG
{
	public interface IControllerGroupPayout: IGuiPoolItemController, IGuiViewController
	{
		void SetPayout(int rank, long amount);
	}

}
