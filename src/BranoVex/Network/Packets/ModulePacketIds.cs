using CmnTools.Suice;

namespace BranoVex.Network.Packets
{
    /// <summary>
    /// Provides a mechanism where Packet ids are abbreviated through modules and then added to a packet factory.
    /// </summary>
    public abstract class ModulePacketIds : InitializeDependency
    {
        private readonly int moduleId;
        protected GlobalPacketFactory GlobalPacketFactory;

        protected ModulePacketIds(int moduleId)
        {
            this.moduleId = moduleId;
        }

        public void Initialize()
        {
            RegisterPackets();
        }

        protected abstract void RegisterPackets();

        protected void RegisterPacket<T>(int id) where T : Packet
        {
            // GlobalPacketFactory must be assigned before Initialize runs.
            GlobalPacketFactory.RegisterPacket<T>(EncodePacketId(id));
        }

        private int EncodePacketId(int id)
        {
            // Module 3 and id 5 give 0x30005 (196613). Bits of the id above 0xFFFF are dropped.
            return (moduleId << 16) | (id & 0xFFFF);
        }
    }
}
