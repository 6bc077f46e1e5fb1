/*
 * Runs a real guest login against the in-process game server over loopback TCP.
 * NetworkTestInjector.Start resets the engine and creates a fresh PacketRecorder. It then adds the
 * injector component, whose RegisterModules passes that recorder to TestNetworkModule to be bound
 * as a singleton. The injector fills the recorder's Connection and ReceivedService, and its
 * private listener methods append the incoming packets to Received. The test drives the recorder's
 * Connection, and LogInAsGuest polls Received to move from step to step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using BranoVex.Auth;
using BranoVex.Config;
using BranoVex.Injector;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.State;
using CmnTools.Suice;
using GameServer;
using TeenPatti.Network;
using TeenPatti.Network.Packets;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Network
{
    /// <summary>
    /// The network module as TeenPattiNetworkModule binds it, with the config that UnityCommonsModule loads.
    /// </summary>
    public class TestNetworkModule : NetworkModule<TeenPattiPacketFactory>
    {
        private readonly PacketRecorder recorder;

        public TestNetworkModule(CmnTools.Suice.Injector injector, PacketRecorder recorder) : base(injector)
        {
            this.recorder = recorder;
        }

        /// <summary>
        /// Keeps the base bindings and adds the config asset and the test's recorder, both as
        /// singletons, so every injection of PacketRecorder gets the one whose Received list the
        /// test reads.
        /// </summary>
        public override void Configure()
        {
            base.Configure();
            Bind<BranoVexConfig>().ToInstance((BranoVexConfig) Resources.Load("Config/BranoVexConfig", typeof(BranoVexConfig))).In(Scope.SINGLETON);
            Bind<PacketRecorder>().ToInstance(recorder).In(Scope.SINGLETON);
        }
    }

    public class NetworkTestInjector : UnityInjector
    {
        /// <summary>
        /// Carries the recorder from Start to RegisterModules; each Start replaces it, so only the
        /// newest run's recorder is kept here.
        /// </summary>
        public static PacketRecorder Recorder;

        protected override void RegisterModules()
        {
            Injector.RegisterModule(new TestNetworkModule(Injector, Recorder));
        }

        public static PacketRecorder Start()
        {
            Engine.Reset();
            Recorder = new PacketRecorder();
            new GameObject("Injector").AddComponent<NetworkTestInjector>();
            return Recorder;
        }
    }

    /// <summary>Private listeners, as most of the game's are.</summary>
    public class PacketRecorder
    {
        [Inject] public Connection Connection;
        [Inject] public PacketReceivedService ReceivedService;
        /// <summary>
        /// Filled in arrival order by the four listeners below; tests clear it and then poll it
        /// through Engine.RunUntil.
        /// </summary>
        public readonly List<Packet> Received = new List<Packet>();

        /// <summary>
        /// Only these four packet types are recorded; any other packet that arrives is not kept.
        /// </summary>
        [PacketListener] private void OnInit(SM_INIT packet) { Received.Add(packet); }
        [PacketListener] private void OnPlayerInfo(SM_PLAYER_INFO packet) { Received.Add(packet); }
        [PacketListener] private void OnAuthResponse(SM_AUTH_RESPONSE packet) { Received.Add(packet); }
        [PacketListener] private void OnGameState(SM_GAME_STATE_UPDATE packet) { Received.Add(packet); }
    }

    public class LoginOverTheWireTests
    {
        private static Server StartServer()
        {
            // The stand-in's own settings (the id width must match the client's config), on a free port.
            var settings = ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
            // Port 0 lets the operating system pick a free port; server.Port reports the one
            // chosen.
            settings.Port = 0;
            settings.Pushes.ContentPort = 0;
            var server = new Server(settings);
            server.Start();
            return server;
        }

        /// <summary>
        /// Clears old packets and connects. It waits up to 5 s for SM_INIT, sends a device login
        /// and waits up to 5 s for the state update. It then requires exactly one auth response,
        /// state update and player info, and returns the player's unique id, so an equal id means
        /// the server matched the device.
        /// </summary>
        private static long LogInAsGuest(PacketRecorder client, Action connect, string deviceId)
        {
            // Without this, the Single calls below would also see the previous login's packets and
            // throw.
            client.Received.Clear();
            connect();
            Assert.True(Engine.RunUntil(() => client.Received.OfType<SM_INIT>().Any(), 5));
            // Sent only after SM_INIT has arrived, once the server has greeted the connection.
            client.Connection.SendPacket(new CM_DEVICE_AUTH { deviceId = deviceId, clientVersion = 1400, source = ClientSource.GOOGLE_PLAY });
            Assert.True(Engine.RunUntil(() => client.Received.OfType<SM_GAME_STATE_UPDATE>().Any(), 5));

            // Single fails the test if this connection got a second auth response.
            var auth = client.Received.OfType<SM_AUTH_RESPONSE>().Single();
            Assert.Equal(AuthResponse.SUCCESS, auth.authResponse);
            Assert.Equal(GameState.LOBBY, auth.gameState);
            Assert.Equal(GameState.LOBBY, client.Received.OfType<SM_GAME_STATE_UPDATE>().Single().gameState);
            return client.Received.OfType<SM_PLAYER_INFO>().Single().info.uniqueId;
        }

        [Fact]
        public void AGuestLogsInAndTheSameDeviceComesBackToTheSamePlayer()
        {
            using (var server = StartServer())
            {
                var client = NetworkTestInjector.Start();
                var first = LogInAsGuest(client, () => client.Connection.Connect(IPAddress.Loopback, server.Port), "device-1");

                client.Connection.Disconnect();
                // ConnectToLastEndPoint reuses the loopback address and port of the first Connect.
                var again = LogInAsGuest(client, client.Connection.ConnectToLastEndPoint, "device-1");
                client.Connection.Disconnect();
                var other = LogInAsGuest(client, client.Connection.ConnectToLastEndPoint, "device-2");

                // The same device id must lead back to the same player, and a different one must
                // get a new player.
                Assert.Equal(first, again);
                Assert.NotEqual(first, other);
                // Also fails if anything threw during the three logins.
                Assert.Empty(Engine.Exceptions);
            }
        }
    }
}
