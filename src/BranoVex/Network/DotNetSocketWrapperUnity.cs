/*
 * Gives the socket wrapper a blocking connect and a read path polled from Unity's update event
 * instead of asynchronous callbacks. Connect reports its result through the base OnConnected. Each
 * update pulls the waiting bytes into one ReadStateObject kept across frames and passes them to
 * the shared ReadByteBuffer for framing.
 */
using System;
using System.Net;
using System.Net.Sockets;
using MilaDex.BranoVex.Network;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity;
using BranoVex.Network.Packets;
using UnityEngine;

namespace BranoVex.Network
{
    public class DotNetSocketWrapperUnity : DotNetSocketWrapper
    {
        private bool initializedSyncronousSockets;
        private ReadStateObject readStateObject;

        public DotNetSocketWrapperUnity(System.Net.Sockets.Socket socket, PacketReceivedService packetReceivedService) :
            base(socket, packetReceivedService)
        {
        }

        /// <summary>
        /// Connection errors are only logged. The callback still runs and receives
        /// socket.Connected, which is false after a failure.
        /// </summary>
        public override void Connect(IPEndPoint ipEndPoint, Action<bool> OnConnectedResult)
        {
            try
            {
                socket.Connect(ipEndPoint);
                if (!initializedSyncronousSockets)
                {
                    Debug.Log("Socket: Initialized Syncronous Socket Processor...");
                    initializedSyncronousSockets = true;
                }
            }
            catch (Exception error)
            {
                Debug.LogError("Socket: Failed to start syncronous socket connection: " + error);
            }

            OnConnected(OnConnectedResult);
        }

        [EventListener]
        private void OnUpdate(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityUpdateEvent updateEvent)
        {
            ProcessSyncronousSocketRead();
        }

        private void ProcessSyncronousSocketRead()
        {
            if (socket != null && socket.Connected)
            {
                var available = socket.Available;
                if (available == 0) return;

                // Created once and reused, so a frame split across updates keeps its partial bytes
                // and its read state.
                if (readStateObject == null) readStateObject = new ReadStateObject();
                var buffer = readStateObject.ReadBuffer;
                // Appends after the bytes already buffered, filling at most the free space up to
                // Capacity.
                var bytesRead = socket.Receive(buffer.array(), buffer.Limit, buffer.Capacity - buffer.Limit, SocketFlags.None);

                ReadByteBuffer(bytesRead, buffer, readStateObject);
            }
        }
    }
}
