/*
 * Dealer sub-view controller contract that handles a received tip's sender and amount.
 */
using System;
using BranoVex.Interface;

namespace TeenPatti.GameTable.Dealer{

	public interface IControllerSubViewDealer: IGuiSubViewController, IGuiViewController{

		void OnTipReceived (String tipFrom, int tipAmount);
	}
}
