/*
 * Stores the last SM_INIT config, the SM_CONFIG packet and the daily reward's Facebook bonus as
 * they arrive; nothing is requested, so each keeps its start value until its packet comes.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace TeenPatti.Config
{
    /// <summary>
    /// Keeps the config the server sends: SM_INIT's InitConfig, SM_CONFIG (passed on as
    /// ConfigSettings) and the Facebook connect bonus of the daily reward config.
    /// </summary>
    [Singleton]
    public class ServiceConfig : IServiceConfig
    {
        private readonly GlobalEventDispatcher ged;
        private SM_CONFIG config;

        [Inject]
        public ServiceConfig(GlobalEventDispatcher ged)
        {
            this.ged = ged;
            // The bonus reads 0 until an SM_DAILY_REWARD arrives.
            FBConnectBonus = new DataContainer<Int32>(0);
        }

        public InitConfig initConfig { get; private set; }
        public DataContainer<Int32> FBConnectBonus { get; private set; }

        public SM_CONFIG GetConfig()
        {
            return config;
        }

        [PacketListener]
        public void OnInit(SM_INIT packet)
        {
            initConfig = packet.config;
        }

        [PacketListener]
        public void OnConfig(SM_CONFIG packet)
        {
            // Stored before broadcasting, so ConfigSettings listeners that call GetConfig see this
            // packet.
            config = packet;
            ged.BroadcastEvent(new ConfigSettings(packet));
        }

        [PacketListener]
        public void OnDailyReward(SM_DAILY_REWARD packet)
        {
            // Setting Data on the container, rather than replacing it, keeps anyone holding
            // FBConnectBonus pointed at the current value.
            FBConnectBonus.Data = packet.config.fbConnectBonus;
        }
    }
}
