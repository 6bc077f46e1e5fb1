using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity;
using BranoVex.Network.Event;
using BranoVex.Network.Packets;
using BranoVex.Util.TaskManager;

namespace BranoVex.Network
{
    /// <summary>
    /// NetworkModule is a suice module which abstracts individual game
    /// networking configurations. Subclasses provide the packet factory
    /// implementation through the type parameter, as there is currently no
    /// default packet factory, or packet implementations. Extend a new
    /// module with this class.
    /// </summary>
    /// <typeparam name="PacketFactoryType"> </typeparam>
    public abstract class NetworkModule<PacketFactoryType> : AbstractModule
        where PacketFactoryType : IPacketFactory
    {
        private readonly CmnTools.Suice.Injector injector;

        protected NetworkModule(CmnTools.Suice.Injector injector)
        {
            this.injector = injector;
        }

        public override void Configure()
        {
            // All bindings are singletons, so every consumer shares one connection, socket
            // provider and packet factory.
            Bind<IPacketFactory>().To<PacketFactoryType>().In(Scope.SINGLETON);
            Bind<Connection>().To<ConnectionImpl>().In(Scope.SINGLETON);
            Bind<SocketProvider>().To<UnitySocketProvider>().In(Scope.SINGLETON);
            Bind<PingPongService>().To<PingPongService>().In(Scope.SINGLETON);
        }

        [Provides(Scope.SINGLETON)]
        public IProtocol ProvideProtocol(BranoVexConfig config)
        {
            // The packet id width comes from config. Client and server must read and write ids
            // with the same width.
            return new DefaultProtocol(config.NetworkConfig.PacketIdType);
        }

        [Provides(Scope.SINGLETON)]
        public IConnection ProvideConnection(Connection connection)
        {
            // Returns the bound Connection singleton, so IConnection and Connection resolve to the
            // same instance.
            return connection;
        }

        [Provides(Scope.SINGLETON)]
        public PacketReceivedService ProvidePacketReceiveService(IPacketFactory packetFactory,
            BranoVexConfig config, IUnityTaskManager taskManager)
        {
            var packetReceivedService = new DefaultPacketReceivedService(packetFactory, config, taskManager);
            // Every object the injector reports through OnInitializeDependency has its
            // PacketListener methods registered.
            injector.OnInitializeDependency += packetReceivedService.RegisterPacketListeners;
            return packetReceivedService;
        }
    }
}
