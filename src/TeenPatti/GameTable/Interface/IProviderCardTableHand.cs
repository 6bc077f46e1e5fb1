/*
 * Factory, bound through ImplementedBy, that builds a card-table hand subview inside a view.
 */
using CmnTools.Suice;

namespace TeenPatti.GameTable.Interface
{
	[ImplementedBy(typeof(ProviderCardTableHand))]
	public interface IProviderCardTableHand
	{
		ISubViewCardTableHand CreateHand(IGuiView guiView);
	}
}
