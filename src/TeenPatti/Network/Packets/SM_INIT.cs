/*
 * Holds the server's opening message: two int version numbers, the server time, a list of
 * per-source version bounds and an InitConfig. ClientVersionHolder packets carry those bounds and
 * expose them through ClientVersionData. SM_INIT nests them, then the config, each as a framed
 * packet, so the reader can skip to the exact end of every one.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
    /// <summary>
    /// One version entry: a ClientSource byte, then the minVersion and latestVersion ints.
    /// </summary>
    public class ClientVersionHolder : BranoVex.Network.Packets.Packet, BranoVex.Update.ClientVersionData {
        public ClientSource clientSource;
        public int minVersion;
        public int latestVersion;
    
        public ClientVersionHolder()  {
        }
    
        protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            clientSource = (ClientSource) protocol.ReadEnum(buffer, typeof(ClientSource));
            minVersion = protocol.ReadInt(buffer);
            latestVersion = protocol.ReadInt(buffer);
        }
    
        protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            // clientSource is read with ReadEnum but written as one byte, so its values must fit
            // in 0 to 255.
            protocol.WriteByte(buffer, (byte) clientSource);
            protocol.WriteInt(buffer, minVersion);
            protocol.WriteInt(buffer, latestVersion);
        }
    
        #region ClientVersionData implementation
        /// <summary>
        /// The property is typed as BranoVex.Network.ClientSource; it returns the field read
        /// by ReadEnum above.
        /// </summary>
        public BranoVex.Network.ClientSource ClientSource {
            get {
                return clientSource;
            }
        }
        
        public int MinVersion {
            get {
                return minVersion;
            }
        }
        
        public int LatestVersion {
            get {
                return latestVersion;
            }
        }
        #endregion
    }

    public class SM_INIT : BranoVex.Network.Packets.Packet {
        /// <summary>
        /// removedminClientVersionNumber still fills the first int slot. Dropping it would shift
        /// latestClientVersionNumber and everything after it.
        /// </summary>
        public int removedminClientVersionNumber;
        public int latestClientVersionNumber;
        public long serverTime;
        public ClientVersionHolder[] versions;
        
        public InitConfig config;
        
        public SM_INIT()  {
        }
    
        protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            removedminClientVersionNumber = protocol.ReadInt(buffer);
            latestClientVersionNumber = protocol.ReadInt(buffer);
            serverTime = protocol.ReadLong(buffer);
            
            // Version
            versions = new ClientVersionHolder[(int) buffer.getShort()];
            for(int i = 0; i < versions.Length; i++) {
                int packetLength = protocol.ReadShort(buffer);
                int pos = buffer.Position;
                versions[i] = (ClientVersionHolder) pf.CreatePacket( buffer, null );
                buffer.position(pos + packetLength);
            }
        
            // The config frame is read unconditionally after the list, so the peer must always
            // send one. pos_config + packetLength_config lands on the config's end; for example, a
            // length of 4 read at position 30 ends at 34.
            int packetLength_config = protocol.ReadShort(buffer);
            int pos_config = buffer.Position;
            config = (InitConfig) pf.CreatePacket(buffer, null);
            buffer.position(pos_config + packetLength_config);
        }
    
        protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf
        ) {
            protocol.WriteInt(buffer, removedminClientVersionNumber);
            protocol.WriteInt(buffer, latestClientVersionNumber);
            protocol.WriteLong(buffer, serverTime);

            protocol.WriteShort(buffer, versions.Length);
            for(int i = 0; i < versions.Length; i++) {
                protocol.WriteShort(buffer, 0);
                versions[i].SetPacketId(pf.GetPacketId(versions[i]));
                versions[i].WritePacketBody(protocol, buffer, pf);
            }
            
            // config must be non-null when writing, because its frame is written unconditionally
            // after the version list.
            protocol.WriteShort(buffer, 0);
            config.SetPacketId(pf.GetPacketId(config));
            config.WritePacketBody(protocol, buffer, pf);
        }

    }
}
