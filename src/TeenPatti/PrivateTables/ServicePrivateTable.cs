/*
 * Keeps the private table templates last sent by the server and sends create-table requests over
 * the injected connection. Templates starts as an empty array and is replaced whole each time an
 * SM_PRIVATE_TABLES_TEMPLATES packet arrives, which is the data the create popup filters by chip
 * balance.
 */
using CmnTools.Suice;
using BranoVex.Network;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;
using TeenPatti.Table;
using UnityEngine;

namespace TeenPatti.PrivateTables
{
    [Singleton]
    public class ServicePrivateTable : IServicePrivateTable
    {
        private readonly Connection connection;

        private PrivateTablePacketData[] templates = new PrivateTablePacketData[0];

        public PrivateTablePacketData[] Templates
        {
            get
            {
                return templates;
            }
            private set
            {
                templates = value;
            }
        }

        [Inject]
        public ServicePrivateTable(Connection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Marked as a packet listener so that incoming template packets reach it; the previous
        /// array is discarded rather than merged.
        /// </summary>
        [PacketListener]
        private void onPrivateTableTemplatesReceived(SM_PRIVATE_TABLES_TEMPLATES packet)
        {
            Templates = packet.tables;
        }

        public void CreatePrivateTable(bool isLimitedTable, bool isFastTable, PrivateTableType tableType, int tableConfigTemplate)
        {
            // The template id is narrowed to a byte, so it must lie between 0 and 255; in an
            // unchecked context a larger value keeps only its low 8 bits, so 300 would be sent as
            // 44.
            connection.SendPacket(new CM_CREATE_PRIVATE_TABLE
            {
                isLimitedTable = isLimitedTable,
                isFastTable = isFastTable,
                privateTableType = tableType,
                tableConfigTemplate = (byte)tableConfigTemplate
            });
        }
    }
}
