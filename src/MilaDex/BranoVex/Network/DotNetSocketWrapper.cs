/*
 * Wraps a .NET socket and feeds the bytes it receives into the packet receive service. On the
 * asynchronous path, BeginConnect leads to OnConnected, which waits up to 3000 ms, completes the
 * connect and starts a receive chain. Each ReceiveCallback appends to one ReadStateObject buffer
 * and starts the next receive while active. Subclasses share ReadByteBuffer, which grows the
 * buffer limit by the bytes received and lets the receive service parse whole frames, or
 * disconnects when a receive returns zero bytes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using UnityEngine;

namespace MilaDex.BranoVex.Network
{
    /// <summary>
    /// Socket class Wrapper around System.Net.Sockets.
    /// </summary>
    public class DotNetSocketWrapper : global::BranoVex.Network.Socket
    {
        protected readonly System.Net.Sockets.Socket socket;

        protected PacketReceivedService packetReceivedService;

        /// <summary>
        /// Whether the receive chain keeps going; cleared on timeout, receive errors, disconnect
        /// and close.
        /// </summary>
        private bool active;

        public DotNetSocketWrapper(System.Net.Sockets.Socket socket, PacketReceivedService packetReceivedService)
        {
            this.socket = socket;
            this.packetReceivedService = packetReceivedService;
        }

        public void BeginConnect(System.Net.IPEndPoint ipEndPoint, Action<bool> OnConnectedResult)
        {
            socket.BeginConnect(ipEndPoint, OnConnected, OnConnectedResult);
        }

        /// <summary>
        /// This class connects only asynchronously; a subclass overrides this to give a blocking
        /// connect.
        /// </summary>
        public virtual void Connect(System.Net.IPEndPoint ipEndPoint, Action<bool> OnConnectedResult)
        {
            throw new NotSupportedException();
        }

        public bool Connected
        {
            get { return socket.Connected; }
        }

        /// <summary>
        /// The third argument goes to the socket as the byte count to send, not as an end index.
        /// </summary>
        public void BeginSend(byte[] byteArray, int startIndex, int endIndex)
        {
            socket.BeginSend(byteArray, startIndex, endIndex, SocketFlags.None, SendCallback, null);
        }

        /// <summary>
        /// Blocks until the socket takes the data; the third argument is again a byte count.
        /// </summary>
        public void Send(byte[] byteArray, int startIndex, int endIndex)
        {
            socket.Send(byteArray, startIndex, endIndex, SocketFlags.None);
        }

        private void SendCallback(IAsyncResult result)
        {
            var bytesSent = socket.EndSend(result);
        }

        /// <summary>
        /// Completion handler for BeginConnect, whose state object is the caller's result callback.
        /// </summary>
        protected virtual void OnConnected(IAsyncResult result)
        {
            try
            {
                // A timed-out wait only clears active; the connected check below still decides the
                // outcome.
                if (!result.AsyncWaitHandle.WaitOne(3000))
                {
                    Debug.Log("Socket: TimeOut");
                    active = false;
                }

                if (socket.Connected)
                {
                    socket.EndConnect(result);

                    // The first receive writes at offset 0. The new buffer's limit is 0, so no
                    // bytes are readable until ReadByteBuffer extends it. Active is set first, as
                    // the first receive can complete before OnConnected runs.
                    active = true;
                    var readStateObject = new ReadStateObject();
                    var buffer = readStateObject.ReadBuffer;
                    socket.BeginReceive(buffer.array(), 0, buffer.Capacity, SocketFlags.None,
                        ReceiveCallback, readStateObject);
                }
                else
                {
                    Debug.Log("Socket: Not connected");
                }
            }
            catch (Exception err)
            {
                // The error is only logged, and the caller's callback still runs below.
                Debug.Log("Socket: Error connecting to server: " + socket.RemoteEndPoint + " error: " + err);
            }

            OnConnected((Action<bool>) result.AsyncState);
        }

        /// <summary>
        /// Fires when the socket connects to a remote host
        /// </summary>
        /// <param name="ConnectedCallbacked"></param>
        protected void OnConnected(Action<bool> ConnectedCallbacked)
        {
            Debug.Log("Socket: Connected " + socket.Connected + " hash: " + GetHashCode());
            // Both connect paths end here, so the callback receives socket.Connected as it is at
            // this point.
            active = socket.Connected;
            if (ConnectedCallbacked != null)
            {
                ConnectedCallbacked.Invoke(socket.Connected);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            var readStateObject = (ReadStateObject) ar.AsyncState;
            var readBuffer = readStateObject.ReadBuffer;
            int bytesRead;
            // An EndReceive failure ends the chain: active is cleared and no new receive is
            // started.
            try
            {
                bytesRead = socket.EndReceive(ar);
            }
            catch (Exception error)
            {
                Debug.LogError("Socket: Error while executing socket.EndReceive: " + error);
                active = false;
                return;
            }

            // The completed receive wrote at the old limit, so extending the limit by bytesRead
            // exposes exactly the new bytes.
            ReadByteBuffer(bytesRead, readBuffer, readStateObject);

            if (active)
            {
                // Keep on reading, until the server closes the socket.
                try
                {
                    SocketError socketError;
                    // Starts the next receive after the unread tail, using the space left up to
                    // Capacity.
                    socket.BeginReceive(readBuffer.array(), readBuffer.Limit,
                        readBuffer.Capacity - readBuffer.Limit, SocketFlags.None, out socketError,
                        ReceiveCallback, readStateObject);
                    // IOPending only means the receive is still in flight; any other error ends
                    // the chain.
                    if (socketError != SocketError.Success && socketError != SocketError.IOPending)
                    {
                        Debug.LogError("Socket: Error while executing socket.BeginReceive: " + socketError);
                        active = false;
                    }
                }
                catch (Exception error)
                {
                    Debug.LogError("Socket: Error while executing socket.BeginReceive: " + error);
                    return;
                }
            }
        }

        protected void ReadByteBuffer(int bytesRead, ByteBuffer readBuffer, ReadStateObject readStateObject)
        {
            // Zero bytes from a receive means the remote side closed the connection, so the socket
            // is disconnected.
            if (bytesRead > 0)
            {
                var newLimit = readBuffer.Limit + bytesRead;
                readBuffer.limit(newLimit);

                try
                {
                    // Exceptions from framing or parsing, including a bad frame size, are logged
                    // and not rethrown, so the receive chain carries on.
                    packetReceivedService.HandleReceivedPacket(readStateObject);
                }
                catch (Exception err)
                {
                    Debug.Log("Error handling packet: " + err);
                }
            }
            else
            {
                Debug.LogWarning("Socket: Received Disconnect Request from Server! Disconnecting...");
                Disconnect();
            }
        }

        public void Shutdown()
        {
            socket.Shutdown(SocketShutdown.Both);
        }

        public void Disconnect(bool reuse = false)
        {
            socket.Disconnect(reuse);
            active = false;
        }

        public void Close()
        {
            socket.Close();
            active = false;
        }

        /// <summary>
        /// The hash comes from the wrapped socket; the connect log prints it to tell sockets apart.
        /// </summary>
        public override int GetHashCode()
        {
            return socket.GetHashCode();
        }
    }
}
