/*
 * Passes the client version list from the server's SM_INIT packet to UpdateService.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Network.Packets;
using BranoVex.Update;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace TeenPatti.Update
{
    [Singleton]
    public class TeenpattiUpdateProtocol
    {
        private readonly UpdateService updateService;

        [Inject]
        public TeenpattiUpdateProtocol(UpdateService updateService)
        {
            this.updateService = updateService;
        }

        /// <summary>
        /// Marked as a packet listener, so it runs for every SM_INIT received, not only the first.
        /// </summary>
        [PacketListener]
        public void OnReceivedInit(SM_INIT initPacket)
        {
            updateService.ProcessClientVersions(initPacket.versions);
        }
    }
}
