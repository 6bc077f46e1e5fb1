/*
 * Shares one EventDispatcher across the app. GlobalEventDispatcher forwards broadcasts and
 * listener changes to it, and the module binds that single instance for injection.
 */
using CmnTools.Suice;

namespace BranoVex.EventDispatcher
{
    public class GlobalEventDispatcher : IGlobalEventDispatcher
    {
        readonly EventDispatcher eventDispatcher = new EventDispatcher();

        public void BroadcastEvent(DispatchedEvent ev)
        {
            eventDispatcher.BroadcastEvent(ev);
        }

        public void AddListener(object listener)
        {
            eventDispatcher.AddEventListener(listener);
        }

        public void RemoveListener(object listener)
        {
            eventDispatcher.RemoveEventListener(listener);
        }
    }

    public class GlobalEventDispatcherModule : AbstractModule
    {
        internal readonly GlobalEventDispatcher GlobalEventDispatcher = new GlobalEventDispatcher();

        public override void Configure()
        {
            this.Bind<IGlobalEventDispatcher>().ToInstance(GlobalEventDispatcher);
            // Both the interface and the concrete type resolve to this one instance, so listeners
            // added through either one hear broadcasts sent through the other.
            this.Bind<GlobalEventDispatcher>().ToInstance(GlobalEventDispatcher).In(Scope.SINGLETON);
        }
    }
}
