/*
 * Splits the received byte stream into length-prefixed frames, turns each frame into a packet
 * through the factory, and routes packets to listener methods keyed by parameter type.
 * HandleReceivedPacket takes a ReadStateObject whose buffer limit marks the end of received data.
 * It consumes whole frames, passes each packet to the subclass's HandleIncomingPacket, and cleans
 * up the buffer so later bytes append behind any leftover. Delivery to listeners happens
 * separately through ExecutePacket, which the subclass reaches from ExecuteReceivedPacketTask on
 * each Unity update event.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity;
using BranoVex.Network.Buffer;
using UnityEngine;

namespace BranoVex.Network.Packets
{
    public abstract class APacketReceivedService : PacketReceivedService
    {
        /// <summary>
        /// Maps a parameter type to every method registered for it, in registration order.
        /// </summary>
        protected readonly Dictionary<Type, List<PacketListenerMethod>> packetListeners =
            new Dictionary<Type, List<PacketListenerMethod>>();

        [Inject]
        protected Connection connection;

        protected IPacketFactory packetFactory;

        protected int methodHandlersCount;

        protected APacketReceivedService(IPacketFactory packetFactory)
        {
            this.packetFactory = packetFactory;
        }

        [EventListener]
        protected void OnUpdate(BranoVex.EventDispatcher.Unity.UnityEventListeners.UnityUpdateEvent updateEvent)
        {
            ExecuteReceivedPacketTask();
        }

        /// <summary>
        /// Each frame starts with a signed 16-bit size that counts its own two bytes. A size of 10
        /// gives ReadingPacketSize 8. If only 5 body bytes are buffered, the state becomes Continue
        /// and the call returns; the next call skips the header and waits until all 8 are there.
        /// </summary>
        public void HandleReceivedPacket(ReadStateObject readStateObject)
        {
            var readBuffer = readStateObject.ReadBuffer;

            if (readStateObject.ReadState == ReadState.Start)
            {
                // With fewer than two bytes the state stays Start, so the header is read again
                // once more data arrives.
                if (readBuffer.remaining() < 2)
                {
                    return;
                }

                var packetSize = readBuffer.getShort();
                // A frame must at least hold its header and must fit in the buffer, or it could
                // never be completed.
                if (packetSize < 2 || packetSize > readBuffer.Capacity)
                {
                    throw new InvalidOperationException(string.Format(
                        "Packet size {0} is outside the range 2..{1}", packetSize, readBuffer.Capacity));
                }

                readStateObject.ReadingPacketSize = packetSize - 2;
            }

            if (readBuffer.remaining() < readStateObject.ReadingPacketSize)
            {
                readStateObject.ReadState = ReadState.Continue;
                return;
            }

            // The frame is complete: parse it, release the consumed bytes, then reset for the next
            // header.
            ParsePacket(readBuffer, readStateObject.ReadingPacketSize);
            CleanupBuffer(readBuffer);

            readStateObject.ReadState = ReadState.Start;

            // One receive can carry several frames, so the rest is handled recursively, one frame
            // per call.
            if (readBuffer.hasRemaining())
            {
                HandleReceivedPacket(readStateObject);
            }
        }

        /// <summary>
        /// Only methods with exactly one parameter are kept, and that parameter's type is the
        /// routing key. A method taking a base packet type therefore hears all its subclasses
        /// through ExecutePacket's base-type walk.
        /// </summary>
        protected void RegisterPacketListenerMethod(object packetHandlerInstance, MethodInfo method, Type type)
        {
            var parametersInfo = method.GetParameters();

            if (parametersInfo.Length == 1)
            {
                var packetType = parametersInfo[0].ParameterType;
                List<PacketListenerMethod> packetListenerMethods;

                if (!packetListeners.ContainsKey(packetType))
                {
                    packetListenerMethods = new List<PacketListenerMethod>();
                    packetListeners[packetType] = packetListenerMethods;
                }
                else
                {
                    packetListenerMethods = packetListeners[packetType];
                }

                packetListenerMethods.Add(new PacketListenerMethod(packetHandlerInstance, method));
                methodHandlersCount++;
            }
            else
            {
                Debug.LogError(string.Format("PacketListener Method: {0}#{1} Does not have 1 parameter!",
                    type.FullName, method.Name));
            }
        }

        /// <summary>
        /// Removes, from every packet type, each method registered for that exact instance by
        /// reference. The type keys stay in the map, possibly with empty lists.
        /// </summary>
        public void UnregisterPacketListeners(object objectInstance)
        {
            foreach (var packetListenerMethodArray in packetListeners.Values)
            {
                packetListenerMethodArray.RemoveAll(p => p.PacketListenerInstance == objectInstance);
            }
        }

        protected void ExecutePacket(Packet packet)
        {
            if (packet == null) return;
            var clazz = packet.GetType();

            // Handlers for the concrete type run first, then those for each ancestor in turn,
            // ending after object.
            while (clazz != null)
            {
                if (packetListeners.ContainsKey(clazz))
                {
                    var packetListenerMethods = packetListeners[clazz];

                    foreach (var handlerMethod in packetListenerMethods)
                    {
                        // A throwing listener is logged, and the remaining listeners still run.
                        try
                        {
                            handlerMethod.Invoke(packet);
                        }
                        catch (Exception error)
                        {
                            Debug.LogError("An error occured executing packet: " + clazz.FullName + " exception : " +
                                           error);
                        }
                    }

                    Debug.Log(string.Format("Executed packet: {0} to {1} packet listeners. Listening for type {2}",
                        packet.GetType().FullName, packetListenerMethods.Count, clazz.FullName));
                }
                else if (clazz == packet.GetType())
                {
                    // Only the concrete type is checked, so this is logged even when handlers for
                    // a base type will still run.
                    Debug.Log(string.Format("====WARNING==== Recieved Packet {0} which has no packet handlers?!",
                        packet.GetType().FullName));
                }

                // Also deliver the packet to handlers of its base classes
                clazz = clazz.BaseType;
            }
        }

        private void ParsePacket(ByteBuffer readBuffer, int packetSize)
        {
            // Works on a view limited to this frame's body, so decryption and parsing cannot reach
            // into the next frame.
            var packetBodyBuffer = (ByteBuffer) readBuffer.slice().limit(packetSize);
            // The whole body goes through the connection's crypt context before the factory reads
            // the id.
            connection.CryptContext.decrypt(packetBodyBuffer);
            var packet = packetFactory.CreatePacket(packetBodyBuffer, connection.CryptContext);

            if (packet != null)
            {
                if (packetBodyBuffer.hasRemaining())
                {
                    Debug.LogError("Packet not fully read!: " + packetBodyBuffer);
                }

                HandleIncomingPacket(packet);
            }

            // The outer position moves past the body whatever the parse did, even for an unknown
            // id, which keeps the stream aligned on frame boundaries.
            readBuffer.position(readBuffer.Position + packetSize);
        }

        /// <summary>
        /// With bytes left, compactForReading keeps them for the next receive. With none, the
        /// buffer returns to the empty state with limit 0, like a new ReadStateObject.
        /// </summary>
        private void CleanupBuffer(ByteBuffer readBuffer)
        {
            if (readBuffer.hasRemaining())
            {
                readBuffer.compactForReading();
            }
            else
            {
                readBuffer.clear();
                readBuffer.limit(0);
            }
        }

        protected abstract void HandleIncomingPacket(Packet packet);
        public abstract void ExecuteReceivedPacketTask();
        public abstract void RegisterPacketListeners(object objectInstance);

        /// <summary>
        /// Pairs a listener method with the object it is invoked on; UnregisterPacketListeners
        /// matches on that object.
        /// </summary>
        protected class PacketListenerMethod
        {
            private readonly MethodInfo packetListenerMethod;
            internal readonly object PacketListenerInstance;

            public PacketListenerMethod(object packetListenerInstance, MethodInfo packetListenerMethod)
            {
                PacketListenerInstance = packetListenerInstance;
                this.packetListenerMethod = packetListenerMethod;
            }

            internal void Invoke(params object[] parameters)
            {
                packetListenerMethod.Invoke(PacketListenerInstance, parameters);
            }
        }
    }
}
