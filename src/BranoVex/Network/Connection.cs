/*
 * Decides when outgoing packets may leave and leaves the transport to subclasses. SendPacket hands
 * a packet to StartSendPacket at once only while connected and either the client is fully loaded
 * or the packet is a PreloadingPacket; any other packet waits in a shared pending list. A
 * successful connect sends queued preloading packets through SendPacket again, and
 * OnClientFullyLoaded sends the rest. Disconnect clears the loaded flag, so packets sent
 * afterwards queue again.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using BranoVex.Network.Buffer;
using BranoVex.Network.Crypto;
using BranoVex.Network.Packets;

namespace BranoVex.Network
{
	public abstract class Connection : IConnection
	{
		protected Action OnDisconnected;
		protected Action<bool> OnConnected;
		
		protected Action<Packet> onPacketSent;
		
		public abstract void Connect(IPAddress ipAddress, int port);
		
		public abstract void ConnectToLastEndPoint();
		
		public abstract bool Connected
		{
			get;
		}
		
		public abstract bool Connecting
		{
			get;
		}
		
		public CryptContext CryptContext = new CryptContext();
		
		protected Connection()
		{
			// Registered at construction, so every successful connect, reconnects included, sends
			// the waiting preloading packets; a false result leaves the queue untouched.
			OnConnectedEvent += delegate(bool connected) {
				if (connected)
				{
					SendPendingPreloadingPackets();
				}
			};
		}
		
		public event Action OnDisconnectedEvent 
		{
			add { OnDisconnected += value; }
			remove { OnDisconnected -= value; }
		}
		
		public event Action<bool> OnConnectedEvent
		{
			add { OnConnected += value; }
			remove { OnConnected -= value; }
		}
		
		public event Action<Packet> OnPacketSentEvent
		{
			add { onPacketSent += value; }
			remove { onPacketSent -= value; }
		}
		
		/// <summary>
		/// True if server agrees that client has been loaded properly
		/// </summary>
		public bool IsClientFullyLoaded { get; private set; }
		
		/// <summary>
		/// Sends queued packets straight through StartSendPacket, so they skip the connected check
		/// and do not raise onPacketSent.
		/// </summary>
		public void OnClientFullyLoaded()
		{
			IsClientFullyLoaded = true;
			foreach (Packet packet in PendingClientPackets)
			{
				StartSendPacket(packet);
			}
			PendingClientPackets.Clear();
		}
		
		public virtual void Disconnect()
		{
			IsClientFullyLoaded = false;
		}
		
		public void SendPacket(Packet packet)
		{
			bool isPreloadingPacket = packet is PreloadingPacket;
			if (Connected && (IsClientFullyLoaded || isPreloadingPacket))
			{
				// The sent event fires only for immediate sends, not for packets sent later from
				// the queue.
				if (onPacketSent != null)
				{
					onPacketSent(packet);
				}
				StartSendPacket(packet);
			}
			else
			{
				Debug.Log("Client packet: " + packet.GetType().FullName + " is queued due to ClientNotFullyLoaded state.");
				PendingClientPackets.Add(packet);
			}
		}
		
		private List<Packet> PendingClientPackets = new List<Packet>();
		
		private void SendPendingPreloadingPackets()
		{
			foreach (PreloadingPacket result in PendingClientPackets.OfType<PreloadingPacket>())
			{
				Debug.Log("Sending preloading packet: " + result.GetType().FullName);
				SendPacket((Packet) result);
			}
			PendingClientPackets.RemoveAll(p => p is PreloadingPacket);
		}
		
		protected abstract void StartSendPacket(Packet packet);
	}
}
