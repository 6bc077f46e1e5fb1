/*
 * Starts and restarts the connection to the game server and turns the connection's own callbacks
 * into global events. On the Unity start event it hooks handlers onto the connection and makes the
 * first attempt. That first attempt runs as a scheduled task: it resolves the configured hostname
 * and connects. Later calls reconnect to the last endpoint. A success, a failed connect or a
 * failed lookup become EventConnectedToServer or EventDisconnectedFromServer, which
 * ReconnectionService listens for.
 */
using System;
using System.Net;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Network.Event;
using BranoVex.Util.TaskManager;
using UnityEngine;

namespace BranoVex.Network
{
    [Singleton]
    public class ServiceConnection
    {
        private readonly BranoVexConfig config;
        private readonly Connection connection;
        private readonly IUnityTaskManager taskManager;
        private readonly GlobalEventDispatcher eventDispatcher;
        /// <summary>
        /// Set only after Connect is called without an exception; until then, every ConnectToServer
        /// call repeats the DNS lookup.
        /// </summary>
        private bool hasAttemptedToConnect = false;
        private bool isConnecting = false;
        [Inject]
        public ServiceConnection(BranoVexConfig config, Connection connection, IUnityTaskManager taskManager, 
                                 GlobalEventDispatcher eventDispatcher)
        {
            this.config = config;
            this.connection = connection;
            this.taskManager = taskManager;
            this.eventDispatcher = eventDispatcher;
        }
        
        [EventListener]
        private void OnStartEvent(UnityStartEvent startEvent)
        {
            // Handlers are attached before the first attempt, so the outcome of that attempt is
            // reported.
            RegisterConnectionListener();
            ConnectToServer();
        }
        
        private void RegisterConnectionListener()
        {
            // The connected flag passed to OnConnectedEvent may be false, meaning the attempt
            // failed; that case becomes a queued disconnect event.
            connection.OnConnectedEvent += connected => { UpdateConnectionStatus(connected, true); };
            connection.OnDisconnectedEvent += () => { UpdateConnectionStatus(false, false); };
        }

        /// <summary>
        /// Connect results are broadcast through a queued task, while a drop after connecting is
        /// broadcast directly in the calling context.
        /// </summary>
        private void UpdateConnectionStatus(bool connected, bool disconnectedDuringConnection)
        {
            if (connected)
            {
                taskManager.AddTask(() => { eventDispatcher.BroadcastEvent(new EventConnectedToServer()); });
            }
            else if(disconnectedDuringConnection)
            {
                taskManager.AddTask(() => {eventDispatcher.BroadcastEvent(new EventDisconnectedFromServer());});
            }
            else
            {
                eventDispatcher.BroadcastEvent(new EventDisconnectedFromServer());
            }
        }
        
        public void ConnectToServer()
        {
            if (hasAttemptedToConnect)
            {
                connection.ConnectToLastEndPoint();
            } 
            else 
            {
                taskManager.AddTask(
                    () => {
                        try
                        {
                            var serverInfo = config.NetworkConfig.GetServerInfo();
                            // Only the first resolved address is used; an empty list throws and
                            // lands in the catch below.
                            var ipAddress = System.Net.Dns.GetHostEntry(serverInfo.Hostname).AddressList[0];
                            Debug.Log("Debug network setting: "+ config.NetworkConfig.Dev.Hostname+"@"+config.NetworkConfig.Dev.Port);
                            Debug.Log("Prod network setting: "+ config.NetworkConfig.Production.Hostname+"@"+config.NetworkConfig.Production.Port);
                            connection.Connect(ipAddress, serverInfo.Port);
                            // Set after Connect returns, so a first attempt that throws is retried
                            // later with a fresh lookup.
                            hasAttemptedToConnect = true;
                        }
                        catch (Exception ex)
                        {
                            Debug.LogError("Invalid server information in network config: "+ex.Message);
                            // A bad config or failed lookup is reported like a failed connect,
                            // which keeps ReconnectionService's loop retrying.
                            UpdateConnectionStatus(false, true);
                        }
                    });
            }
        }
    }
}
