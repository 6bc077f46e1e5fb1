/*
 * Registers the subclass's packets when initialized, then logs how many ids the factory holds.
 * Subclasses call RegisterPacket from RegisterPackets, and duplicates rejected there are not
 * counted.
 */
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.Network.Packets
{
    public abstract class PacketFactoryImpl : APacketFactory, InitializeDependency
    {
        protected PacketFactoryImpl()
        {
        }

        public void Initialize()
        {
            RegisterPackets();
            Debug.Log(string.Format("PacketFactory Initialized with {0} packets", packetsTypeMap.Count));
        }

        /// <summary>
        /// Register a Packet id to its packet impl
        /// </summary>
        protected abstract void RegisterPackets();
    }
}
