// Stand-in for the game's server: frames and encodes packets the way the client reads them (notes/network.md §2).
using System;
using System.Collections.Generic;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Crypto;
using BranoVex.Network.Packets;
using TeenPatti.Network;
using TeenPatti.Network.Packets;

namespace GameServer
{
    /// <summary>
    /// Reuses the client's packet classes and DefaultProtocol. A frame is [i16 total length][id][body].
    /// The packets' own writers leave every nested length at 0; passed to them as their factory, this
    /// codec fills each one in: every writer puts the 0 slot right before asking for the nested
    /// packet's id, so GetPacketId measures the nested packet and patches the two bytes before.
    /// </summary>
    public class PacketCodec : IPacketFactory
    {
        /// <summary>Packets whose own writer does not produce what their reader reads.</summary>
        private static readonly Dictionary<Type, Action<IProtocol, ByteBuffer, Packet>> Writers =
            new Dictionary<Type, Action<IProtocol, ByteBuffer, Packet>>
            {
                // GameState goes on the wire as its ordinal, the writers cast its value (1000) to a byte.
                { typeof(SM_AUTH_RESPONSE), (pr, b, p) =>
                    {
                        pr.WriteByte(b, (int) ((SM_AUTH_RESPONSE) p).authResponse);
                        pr.WriteByte(b, Ordinal(((SM_AUTH_RESPONSE) p).gameState));
                    } },
                { typeof(SM_GAME_STATE_UPDATE), (pr, b, p) => pr.WriteByte(b, Ordinal(((SM_GAME_STATE_UPDATE) p).gameState)) },
            };

        public readonly IProtocol Protocol;
        private readonly Factory factory;
        private ByteBuffer target;

        public PacketCodec(PacketIdType idType)
        {
            Protocol = new DefaultProtocol(idType);
            factory = new Factory(Protocol);
        }

        public static int Ordinal(Enum value)
        {
            return Array.IndexOf(Enum.GetValues(value.GetType()), value);
        }

        public byte[] Encode(Packet packet)
        {
            lock (factory)
            {
                return Frame(packet);
            }
        }

        private byte[] Frame(Packet packet)
        {
            var buffer = ByteBuffer.allocate(32768);
            buffer.putShort(0);
            var id = factory.GetPacketId(packet);
            Action<IProtocol, ByteBuffer, Packet> writer;
            if (Writers.TryGetValue(packet.GetType(), out writer))
            {
                Protocol.WritePacketId(buffer, id.Id);
                writer(Protocol, buffer, packet);
            }
            else
            {
                target = buffer;
                packet.SetPacketId(id);
                packet.WritePacketBody(Protocol, buffer, this);
            }
            var length = buffer.Position;
            buffer.position(0);
            buffer.putShort((short) length);
            var frame = new byte[length];
            Array.Copy(buffer.array(), frame, length);
            return frame;
        }

        /// <summary>Decodes one frame's [id][body]; null for an unknown id.</summary>
        public Packet Decode(byte[] body)
        {
            var buffer = ByteBuffer.allocate(body.Length);
            buffer.put(body).flip();
            var packet = factory.CreatePacket(buffer);
            var response = packet as CM_GAME_REQUEST_RESPONSE;
            if (response != null)
            {
                // The client leaves the nested request's length at 0, so its reader takes the flag from the request's id:
                // the flag is the last byte.
                response.accept = body[body.Length - 1] != 0;
            }
            return packet;
        }

        public Packet CreatePacket(ByteBuffer readBuffer, CryptContext cryptContext = null)
        {
            return factory.CreatePacket(readBuffer, cryptContext);
        }

        public PacketId GetPacketId(Packet packet)
        {
            var id = factory.GetPacketId(packet);
            var outer = target;
            target = ByteBuffer.allocate(outer.remaining());
            packet.SetPacketId(id);
            packet.WritePacketBody(Protocol, target, this);
            var length = target.Position;
            target = outer;
            outer.position(outer.Position - 2);
            outer.putShort((short) length);
            return id;
        }

        private class Factory : TeenPattiPacketFactory
        {
            public Factory(IProtocol protocol)
            {
                this.protocol = protocol;
                Initialize();
            }
        }
    }
}
