/*
 * Exposes private table templates, and creates a private table from limit and speed flags, a table
 * type and a template number.
 */
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using TeenPatti.Table;

namespace TeenPatti.PrivateTables
{
	[ImplementedBy(typeof(ServicePrivateTable))]
	public interface IServicePrivateTable
	{
		PrivateTablePacketData[] Templates { get; }
		void CreatePrivateTable(
			bool isLimitedTable,
			bool isFastTable,
			PrivateTableType tableType,
			int tableConfigTemplate);
	}
}
