/*
 * Network module for the TeenPatti packet factory that also binds IAuthProtocol to
 * TeenpattiAuthProtocol as a singleton.
 */
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Network;
using TeenPatti.Auth;

namespace TeenPatti.Network
{
    public class TeenPattiNetworkModule : NetworkModule<TeenPattiPacketFactory>
    {
        public TeenPattiNetworkModule(CmnTools.Suice.Injector injector) : base (injector)
        {
            Bind<IAuthProtocol>().To<TeenpattiAuthProtocol>().In(Scope.SINGLETON);
        }
    }
}
