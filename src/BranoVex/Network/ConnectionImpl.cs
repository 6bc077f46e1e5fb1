/*
 * Socket-based connection that frames, encrypts and sends packets. Connect stores the endpoint so
 * ConnectToLastEndPoint can reuse it, then connects synchronously on the OSX web player and
 * asynchronously elsewhere, with OnConnectedResult as the callback on both paths. StartSendPacket
 * builds each frame as a two-byte length, the packet id and the body before writing it to the
 * socket.
 */
using System;
using System.Net;
using UnityEngine;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using Toolbox.Util;
using Debug = UnityEngine.Debug;
using CmnTools.Suice;

namespace BranoVex.Network
{
	public class ConnectionImpl : Connection
	{
		[Inject]
		private SocketProvider socketProvider;
		
		private IProtocol protocol;
		private IPacketFactory packetFactory;
		private Socket socket;
		
		private bool connecting;
		
		private IPEndPoint endPoint;
		
		[Inject]
		public ConnectionImpl(IProtocol protocol, IPacketFactory packetFactory)
		{
			this.protocol = protocol;
			this.packetFactory = packetFactory;
		}
		
		public override void Connect(IPAddress ipAddress, int port)
		{
			this.endPoint = new IPEndPoint(ipAddress, port);
			Debug.Log("Attempting to connect to: " + endPoint);
			Connect(endPoint, OnConnectedResult);
		}
		
		public override void ConnectToLastEndPoint()
		{
			if (endPoint == null)
			{
				Debug.LogError("IPEndPoint is not defined but reconnection was requested");
			}
			else
			{
				Debug.Log("Trying to reconnect to " + endPoint);
				Connect(endPoint, OnConnectedResult);
			}
		}
		
		private void Connect(IPEndPoint endPoint, Action<bool> OnConnected)
		{
			if (!Connected)
			{
				connecting  = true;
				try {
					socket = socketProvider.GetSocket();
					if (PlatformHelper.IsOSXWebPlayer())
					{
						socket.Connect(endPoint, OnConnected);
						if (OnConnected != null) 
						{
							// On the synchronous path the result is read straight from the socket
							// and reported at once.
							OnConnected(socket.Connected);
						}
					}
					else
					{
						socket.BeginConnect (endPoint, OnConnected);
					}
				} catch (Exception e) {
					Debug.LogWarning ("ConnectionImpl Connect Error: " + e);
					connecting = false;
					if (socket != null)
					{
						socket.Close();
						socket = null;
					}
					if (OnConnected != null)
					{
						OnConnected(false);
					}
				}
			}
			else
			{
				Debug.LogWarning("Attempting to connect to server when already connected!");
			}
		}
		
		
		/// <summary>
		/// Clears connecting before raising the event, so handlers see the attempt as finished; the
		/// base constructor's handler on this event sends the preloading packets.
		/// </summary>
		private void OnConnectedResult(bool success)
		{
			connecting = false;
			if (OnConnected != null) {
				OnConnected(success);
			}
		}
		
		public override bool Connected
		{
			get { return socket != null && socket.Connected; }
		}
		
		public override bool Connecting
		{
			get { return connecting; }
		}
		
		public override void Disconnect()
		{
			base.Disconnect();
			
				// A socket that the server closed is no longer Connected, but its drop is reported too.
				bool changed = socket != null;
				if (Connected)
				{
					Debug.Log("Disconnecting Socket");
					try
					{
						socket.Shutdown();
						socket.Disconnect(false);
					}
					catch (Exception e)
					{
						Debug.LogWarning("Exception occured while shutting down socket: " + e);
					}
				}
				else if (connecting)
				{
					Debug.Log("Closing Socket that was connecting");
					socket.Close();
				}
				socket = null;
				
				connecting = false;
				
				if (changed && OnDisconnected != null)
					OnDisconnected();
		}
		
		protected override void StartSendPacket(Packet packet)
		{
			ByteBuffer dataToWrite = ByteBuffer.allocate(32768);
			
			// Assigns the id looked up from the factory, which is then written just after the
			// length slot.
			packet.SetPacketId(packetFactory.GetPacketId(packet));
			
			// empty place for packet size
			protocol.WriteShort(dataToWrite, 0);
			
			protocol.WritePacketId(dataToWrite, packet.PacketId.Id);
			
			packet.WritePacket(protocol, dataToWrite, packetFactory);
			
			// From here Limit marks the end of the frame built so far, and it is the byte count
			// later sent.
			dataToWrite.flip();
			
			// Only the payload after the length slot and the id is RSA-encrypted; the RSA output
			// size follows the key rather than the input, so Limit changes, which is why the
			// length is written only afterwards.
			if (packet is EncryptedPacket)
			{
				dataToWrite.position(2 + protocol.GetPacketIdLenght()); // skip the length and the packet id
				Debug.LogError("Encrypting: " + packet.GetType().FullName);
				CryptContext.encryptPacket(dataToWrite);
				dataToWrite.position(0);
			}
			protocol.WriteShort(dataToWrite, dataToWrite.Limit); // write the packet length at the beginning
			
			// The stream cipher, when set, then covers the whole frame, length and id included.
			CryptContext.encrypt(dataToWrite);
			dataToWrite.position(0);
			
			byte[] bytes = dataToWrite.array();
			
			// A frame built while disconnected is dropped with a warning, not queued.
			if (!Connected)
			{
				Debug.LogWarning("Trying to send " + packet + " with not connected Socket");
			}
			else 
			{
				if (PlatformHelper.IsOSXWebPlayer())
				{
					// Only the first Limit bytes of the backing array are sent, not its full
					// capacity.
					socket.Send(bytes, 0, dataToWrite.Limit);
				}
				else
				{
					socket.BeginSend(bytes, 0, dataToWrite.Limit);
				}
				
			}			
		}
		
	}
}
