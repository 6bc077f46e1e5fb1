/*
 * Checks that the client's receive path rebuilds packets from a stream cut into tiny pieces. The
 * server's PacketCodec encodes three server messages into one byte array. PieceBySocket copies
 * slices of it into its ReadStateObject buffer and calls the inherited ReadByteBuffer. After one
 * Engine.Step the decoded packets must reach the recorder's listeners. The codec is built with the
 * PacketIdType from settings.json so both sides use the same id width.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BranoVex.Auth;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.State;
using GameServer;
using GameServer.Handlers;
using MilaDex.BranoVex.Network;
using TeenPatti.Network.Packets;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Network
{
    /// <summary>Hands bytes to the receive path the way the socket's receive callback does.</summary>
    public class PieceBySocket : DotNetSocketWrapper
    {
        /// <summary>
        /// One read state for the whole test, so bytes of a frame that is still incomplete carry
        /// over to the next Receive.
        /// </summary>
        private readonly ReadStateObject state = new ReadStateObject();

        public PieceBySocket(PacketReceivedService packetReceivedService) : base(null, packetReceivedService)
        {
        }

        public void Receive(byte[] bytes, int offset, int count)
        {
            var buffer = state.ReadBuffer;
            // Appends after the buffer's current Limit, behind any bytes left from earlier pieces;
            // ReadByteBuffer is then told how many new bytes came in.
            Array.Copy(bytes, offset, buffer.array(), buffer.Limit, count);
            ReadByteBuffer(count, buffer, state);
        }
    }

    public class ReceivePathTests
    {
        [Fact]
        public void FramesCutIntoSmallPiecesStillDecode()
        {
            var client = NetworkTestInjector.Start();
            var codec = new PacketCodec(ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json")).PacketIdType);
            var stream = new List<byte>();
            stream.AddRange(codec.Encode(Login.Init(new ServerSettings())));
            stream.AddRange(codec.Encode(Login.PlayerInfo(new GameServer.Player { Id = 77, Name = "Asha", Chips = 5000 })));
            stream.AddRange(codec.Encode(new SM_AUTH_RESPONSE { authResponse = AuthResponse.SUCCESS, gameState = GameState.LOBBY }));
            var bytes = stream.ToArray();

            // Pieces of 1 to 5 bytes end inside length prefixes, ids, nested lengths and strings.
            var socket = new PieceBySocket(client.ReceivedService);
            // Piece sizes cycle 1, 2, 3, 4, 5, 1, … because piece % 5 + 1 turns 5 into 1. The
            // offsets run 0, 1, 3, 6, 10, 15, 16, ….
            for (int offset = 0, piece = 1; offset < bytes.Length; offset += piece, piece = piece % 5 + 1)
            {
                // Math.Min trims the last piece so it never reads past the end of the array.
                socket.Receive(bytes, offset, Math.Min(piece, bytes.Length - offset));
            }
            // Delivery to the listeners is checked only after an engine step, not straight after
            // Receive.
            Engine.Step();

            // The packets must arrive in the order they were encoded.
            Assert.Equal(new[] { typeof(SM_INIT), typeof(SM_PLAYER_INFO), typeof(SM_AUTH_RESPONSE) }, client.Received.Select(p => p.GetType()));
            var init = (SM_INIT) client.Received[0];
            // SM_INIT carries one version entry per ClientSource value, and entry 1 must be
            // GOOGLE_PLAY.
            Assert.Equal(Enum.GetValues(typeof(ClientSource)).Length, init.versions.Length);
            Assert.Equal(ClientSource.GOOGLE_PLAY, init.versions[1].clientSource);
            var info = (SM_PLAYER_INFO) client.Received[1];
            Assert.Equal(77, info.info.uniqueId);
            Assert.Equal("Asha", info.info.userName);
            Assert.Equal(5000, info.info.chips);
            // The three-card biggest hand and the gold of 10 were not set by the test; they come
            // from the server's Login.PlayerInfo.
            Assert.Equal(3, info.stats.biggestHand.cards.Length);
            Assert.Equal(10, info.gold);
            Assert.Equal(GameState.LOBBY, ((SM_AUTH_RESPONSE) client.Received[2]).gameState);
        }
    }
}
