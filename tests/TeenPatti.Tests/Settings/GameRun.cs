using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BranoVex.Config;
using GameServer;
using GameServer.Handlers;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Settings
{
    /// <summary>
    /// The program as the host starts it (HostScene and its commands) against the game-server
    /// stand-in in this process on a free port, with no pushes, sale or daily reward unless a test sets them. The client's
    /// config is pointed at that port; PlayerPrefs live in a folder of their own.
    /// </summary>
    public class GameRun : IDisposable
    {
        public Server Server;
        public readonly List<string> ServerLog = new List<string>();

        public static GameRun Start(Action<PushSettings> pushes = null)
        {
            var run = new GameRun();
            Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "tp-run-" + Guid.NewGuid().ToString("N"));
            run.StartServer(0, pushes == null ? (Action<ServerSettings>) null : s => pushes(s.Pushes));
            run.Launch();
            return run;
        }

        /// <summary>The stand-in with settings.json, but no pushes, sale or daily reward unless configure sets them.</summary>
        public void StartServer(int port, Action<ServerSettings> configure = null)
        {
            var settings = ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
            settings.Port = port;
            settings.Pushes = new PushSettings();
            settings.Store.Sales = new TeenPatti.Network.Packets.SalePacketData[0];
            settings.Store.DailyBonus = new int[0];
            if (configure != null)
            {
                configure(settings);
            }
            Server = new Server(settings) { Log = line => { lock (ServerLog) ServerLog.Add(line); } };
            Server.Start();
        }

        /// <summary>Starts the program (again, after a restart) and waits for the lobby unless told not to.</summary>
        public void Launch(bool toLobby = true)
        {
            Engine.Reset();
            var network = ((BranoVexConfig)Resources.Load("Config/BranoVexConfig", typeof(BranoVexConfig))).NetworkConfig;
            network.Local.Port = network.Dev.Port = network.Production.Port = Server.Port;
            HostScene.Log = line => { };
            HostScene.Build();
            if (!toLobby)
            {
                return;
            }
            // The precached lobby is there from the start; it is the lobby once it shows the player's name.
            Assert.True(Engine.RunUntil(() => HostConsole.Find("ViewCommonLobby/LabelDisplayName", out _) != null
                && HostConsole.Find("ViewCommonLobby/LabelDisplayName", out _).GetComponent<UnityEngine.UI.Text>().text != "", 20),
                "the lobby did not open");
        }

        /// <summary>Quits the program as the player would, then starts it again.</summary>
        public void Restart()
        {
            Engine.Quit();
            Launch();
        }

        public bool WaitFor(string path, float seconds)
        {
            return Engine.RunUntil(() => HostConsole.Find(path, out _) != null, seconds);
        }

        public bool WaitGone(string path, float seconds)
        {
            return Engine.RunUntil(() => HostConsole.Find(path, out _) == null, seconds);
        }

        /// <summary>Clicks as the host's click command does; the element must be there within 5 s.</summary>
        public void Click(string path)
        {
            Assert.True(WaitFor(path, 5), "no " + path);
            Assert.Equal("", HostConsole.Click(path));
            Engine.Run(0.1f);
        }

        /// <summary>How many times the server logged this line (e.g. "&lt;- PONG").</summary>
        public int Logged(string line)
        {
            lock (ServerLog)
            {
                return ServerLog.Count(l => l == line);
            }
        }

        public string Show()
        {
            return HostConsole.Show();
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
