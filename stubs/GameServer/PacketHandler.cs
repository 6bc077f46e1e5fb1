// Stand-in for the game's server: the answer to one client packet type. Every non-abstract subclass in this
// assembly is found and registered by Server, so a feature adds its handlers as new files (see Handlers/).
using System;
using BranoVex.Network.Packets;

namespace GameServer
{
    public interface IPacketHandler
    {
        Type PacketType { get; }
        void Handle(Session session, Packet packet);
    }

    public abstract class PacketHandler<T> : IPacketHandler where T : Packet
    {
        public Type PacketType
        {
            get { return typeof(T); }
        }

        public void Handle(Session session, Packet packet)
        {
            Handle(session, (T) packet);
        }

        protected abstract void Handle(Session session, T packet);
    }
}
