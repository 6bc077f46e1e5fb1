/*
 * Queues parsed packets on the receive side and delivers them later from the Unity update loop;
 * the queue, guarded by a lock, is the handoff point. RegisterPacketListeners finds listener
 * methods by reflection on any object passed to it. Batch packets are unpacked so each inner
 * packet is delivered in order. On disconnect the queue is emptied except for packets marked to
 * run after a disconnect. In the editor, lag emulation can delay each packet.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Util.TaskManager;
using TeenPatti.Network.Packets;
using UnityEngine;

namespace BranoVex.Network.Packets
{
    public class DefaultPacketReceivedService : APacketReceivedService, InitializeDependency
    {
        private const int MIN_LAG_MS = 1000;
        private const int MAX_LAG_MS = 4000;

        private readonly BranoVexConfig config;
        private readonly Queue<Packet> receivedPacketsQueue = new Queue<Packet>();
        private readonly IUnityTaskManager taskManager;

        private bool isExecutionPaused;

        [Inject]
        public DefaultPacketReceivedService(IPacketFactory packetFactory, BranoVexConfig config,
            IUnityTaskManager taskManager) : base(packetFactory)
        {
            this.config = config;
            this.taskManager = taskManager;
        }

        /// <summary>
        /// Subscribes through the injected connection field, so it must run after injection has
        /// filled it.
        /// </summary>
        public void Initialize()
        {
            connection.OnDisconnectedEvent += ClearReceivedPacketsQueue;
        }

        public override void RegisterPacketListeners(object objectInstance)
        {
            var type = objectInstance.GetType();
            // Public and non-public instance methods marked with PacketListener are registered.
            var publicMethods = type.GetMethods(BindingFlags.FlattenHierarchy | BindingFlags.Instance |
                                                BindingFlags.Public | BindingFlags.NonPublic);

            foreach (var method in publicMethods)
            {
                // The lookup also finds the attribute when it is declared on a method this one
                // overrides.
                if (Attribute.GetCustomAttribute(method, typeof(PacketListener), true) != null)
                {
                    RegisterPacketListenerMethod(objectInstance, method, type);
                }
            }
        }

        protected override void HandleIncomingPacket(Packet packet)
        {
            lock (receivedPacketsQueue)
            {
                receivedPacketsQueue.Enqueue(packet);
            }
        }

        /// <summary>
        /// Keeps only PacketForceHandledAfterDC packets, in their original order. Every other
        /// packet received before the disconnect is dropped undelivered.
        /// </summary>
        private void ClearReceivedPacketsQueue()
        {
            lock (receivedPacketsQueue)
            {
                var temp = new List<Packet>();

                while (receivedPacketsQueue.Count > 0)
                {
                    var packet = receivedPacketsQueue.Dequeue();

                    // Some packets should be forced to be handled after d/c
                    if (packet is PacketForceHandledAfterDC)
                    {
                        temp.Add(packet);
                    }
                }

                // Re-add packets to be processed if needed
                foreach (var packet in temp)
                {
                    receivedPacketsQueue.Enqueue(packet);
                }
            }
        }

        public override void ExecuteReceivedPacketTask()
        {
            if (!isExecutionPaused)
            {
                ExecuteReceivedPackets();
            }
        }

        private void ExecuteReceivedPackets()
        {
            // Stops as soon as lag emulation pauses execution, so at most one delayed packet is
            // pending at a time.
            while (receivedPacketsQueue.Count > 0 && !isExecutionPaused)
            {
                Packet packet;

                lock (receivedPacketsQueue)
                {
                    packet = receivedPacketsQueue.Dequeue();
                }
                // Applies only in the editor. The packet runs after a random delay of at least
                // MIN_LAG_MS and below MAX_LAG_MS, since UnityEngine.Random.Range excludes the
                // integer maximum. Later packets wait behind it.
                if (Application.isEditor && config.NetworkConfig.EmulateLag)
                {
                    isExecutionPaused = true;
                    taskManager.AddTask(() =>
                    {
                        BeginPacketExecution(packet);
                        // Unpausing lets the next update's ExecuteReceivedPacketTask resume the
                        // queue.
                        isExecutionPaused = false;
                    }, UnityEngine.Random.Range(MIN_LAG_MS, MAX_LAG_MS));
                }
                else
                {
                    BeginPacketExecution(packet);
                }
            }
        }

        private void BeginPacketExecution(Packet packet)
        {
            // A batch never reaches listeners itself; only its inner packets are delivered, one
            // after another.
            var batchedPacket = packet as SM_BATCHED_PACKET;
            if (batchedPacket == null)
            {
                ExecutePacket(packet);
            }
            else
            {
                foreach (var innerPacket in batchedPacket.packets)
                {
                    ExecutePacket(innerPacket);
                }
            }
        }
    }
}
