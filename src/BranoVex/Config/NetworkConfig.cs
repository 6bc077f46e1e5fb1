/*
 * Holds the server endpoints and connection options; GetServerInfo picks which endpoint to use
 * based on whether the code runs in the editor or in a player build.
 */
using System;
using BranoVex.Network.Packets;
using UnityEngine;

namespace BranoVex.Config
{
    [Serializable]
    public class NetworkConfig
    {
        public ServerConnectionType ConnectionType;

        public ServerInfo Local;

        public ServerInfo Dev;

        public ServerInfo Production;

        public PacketIdType PacketIdType;

        public bool EmulateLag;

        public ServerInfo GetServerInfo()
        {
            // In the editor, ConnectionType decides; this is the only path that can return Local.
            if (Application.isEditor)
            {
                switch (ConnectionType)
                {
                    case ServerConnectionType.DEV:
                        return Dev;

                    case ServerConnectionType.PROD:
                        return Production;

                    case ServerConnectionType.LOCAL_TEST:
                        return Local;

                    default:
                        // Any other ConnectionType value ends in UnsupportedConnectionType.
                        throw new UnsupportedConnectionType();
                }
            }
            else
            {
                // Player builds ignore ConnectionType: debug builds use Dev and all others use
                // Production.
                return Debug.isDebugBuild ? Dev : Production;
            }
        }

        [Serializable]
        public class ServerInfo
        {
            public string Hostname;
            public int Port;
        }

        public class UnsupportedConnectionType : Exception
        {

        }
    }
}
