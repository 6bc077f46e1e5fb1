/*
 * Turns a packet body into a typed packet object. It reads the id with the injected protocol,
 * looks up the registered type and creates it with Activator. When the type is an EncryptedPacket
 * and a crypt context is given, it decrypts the rest of the body, then lets the packet read its
 * own fields. RegisterPacket fills two maps together, one giving the type for an id and the other
 * the id for a type.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Network.Buffer;
using BranoVex.Network.Crypto;
using BranoVex.Network.Packets;
using UnityEngine;

namespace BranoVex.Network.Packets
{
    public class APacketFactory : IPacketFactory
    {
        protected readonly Dictionary<PacketId, Type> packetsTypeMap = new Dictionary<PacketId, Type>();
        private readonly Dictionary<Type, PacketId> packetIdsMap = new Dictionary<Type, PacketId>();

        [Inject]
        protected IProtocol protocol;

        public Packet CreatePacket(ByteBuffer readBuffer, CryptContext cryptContext = null)
        {
            var packetId = new PacketId(protocol.ReadPacketId(readBuffer));

            // Unknown ids are logged and yield null, so callers must handle a null packet.
            if (!packetsTypeMap.ContainsKey(packetId))
            {
                Debug.LogError("[PacketFactoryImpl] Packet " + packetId + " not found");
                return null;
            }

            var packetType = packetsTypeMap[packetId];
            // Each registered type needs a public parameterless constructor for this call.
            var packet = (Packet) Activator.CreateInstance(packetType);

            if (cryptContext != null && packet is EncryptedPacket)
            {
                cryptContext.decryptPacket(readBuffer);
            }

            packet.SetPacketId(packetId);
            packet.ReadPacket(protocol, readBuffer, this);

            return packet;
        }

        public PacketId GetPacketId(Packet packet)
        {
            return packetIdsMap[packet.GetType()];
        }

        protected internal void RegisterPacket<T>(int id) where T : Packet
        {
            var packetId = new PacketId(id);

            // A repeated id keeps its first type; the second registration only logs.
            if (packetsTypeMap.ContainsKey(packetId))
            {
                Debug.LogError("[PacketFactoryImpl] Registered Packet" + packetId + " twice!");
                return;
            }

            var registeredClass = typeof(T);
            packetsTypeMap[packetId] = registeredClass;
            packetIdsMap[registeredClass] = packetId;
        }
    }
}
