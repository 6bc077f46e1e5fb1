/*
 * Exercises the Suice Injector through Build, which records every object reported via
 * OnInitializeDependency, registers the modules and then builds the given [Singleton] types. Each
 * group of nested classes is a small graph shaped for one test. Together they cover non-public and
 * inherited field injection, [Provides] methods on base modules and [ImplementedBy] interfaces.
 * They also cover field cycles that must resolve, constructor cycles and unbound interfaces that
 * must throw, Initialize order, and module bindings initialized before singleton classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BranoVex.EventDispatcher;
using CmnTools.Suice;
using Xunit;

namespace TeenPatti.Tests.Core
{
    using Injector = CmnTools.Suice.Injector;

    public class InjectorTests
    {
        /// <summary>
        /// The first test expects this to be built and to be the same instance as
        /// FieldInjected.Other.
        /// </summary>
        [Singleton] public class NeverInjected { }
        /// <summary>
        /// Lacks [Singleton], so passing its type to BuildSingletons must not create it.
        /// </summary>
        public class NotSingleton { }
        /// <summary>
        /// A protected field of interface type on the abstract base; the first test expects it to
        /// hold the same GlobalEventDispatcher instance as the concrete-typed field below.
        /// </summary>
        public abstract class ListenerBase { [Inject] protected IGlobalEventDispatcher dispatcher; public IGlobalEventDispatcher Dispatcher { get { return dispatcher; } } }
        [Singleton] public class FieldInjected : ListenerBase
        {
            [Inject] private GlobalEventDispatcher concrete;
            [Inject] NeverInjected other;
            public GlobalEventDispatcher Concrete { get { return concrete; } }
            public NeverInjected Other { get { return other; } }
        }

        /// <summary>
        /// IName resolves through this attribute to the Name singleton, so the Greeting provider
        /// and GreetingUser must share one Name.
        /// </summary>
        [ImplementedBy(typeof(Name))] public interface IName { }
        [Singleton] public class Name : IName { }
        public class Greeting { public IName Name; public GlobalEventDispatcher Dispatcher; }
        public abstract class GreetingModuleBase : AbstractModule
        {
            public int Calls;
            /// <summary>
            /// Declared on the abstract base of the registered module; its parameters are injected,
            /// and its singleton scope means Calls must end at 1.
            /// </summary>
            [Provides(Scope.SINGLETON)]
            public Greeting ProvideGreeting(IName name, GlobalEventDispatcher dispatcher) { Calls++; return new Greeting { Name = name, Dispatcher = dispatcher }; }
        }
        public class GreetingModule : GreetingModuleBase
        {
            public override void Configure() { Bind<GreetingUser>().In(Scope.SINGLETON); }
        }
        public class GreetingUser { [Inject] public Greeting Greeting; [Inject] public Name Name; }

        // Mirrors PacketReceivedService -(field)-> Connection -(field)-> SocketProvider -(ctor)-> PacketReceivedService.
        public interface IConn { }
        public interface ISock { }
        /// <summary>
        /// Comes from CycleModule.ProvideReceiver; Initialize records whether conn was already
        /// injected, and the cycle test requires true.
        /// </summary>
        public class Receiver : InitializeDependency
        {
            [Inject] protected IConn conn;
            public IConn Conn { get { return conn; } }
            public bool ConnSetOnInitialize;
            public void Initialize() { ConnSetOnInitialize = conn != null; }
        }
        public class Conn : IConn { [Inject] public ISock Sock; }
        /// <summary>
        /// This constructor dependency closes the cycle back to Receiver, so it can only be met if
        /// the Receiver instance is cached before its conn field is filled.
        /// </summary>
        public class Sock : ISock { public readonly Receiver Receiver; [Inject] public Sock(Receiver receiver) { Receiver = receiver; } }
        public class CycleModule : AbstractModule
        {
            public override void Configure()
            {
                Bind<IConn>().To<Conn>().In(Scope.SINGLETON);
                Bind<ISock>().To<Sock>().In(Scope.SINGLETON);
            }
            [Provides(Scope.SINGLETON)]
            public Receiver ProvideReceiver() { return new Receiver(); }
        }

        /// <summary>
        /// Each constructor needs the other, so neither can be created first and the injector must
        /// throw.
        /// </summary>
        public class CtorA { [Inject] public CtorA(CtorB b) { } }
        public class CtorB { [Inject] public CtorB(CtorA a) { } }
        public interface INothing { }
        /// <summary>
        /// No binding or attribute leads to an implementation of INothing, so building NeedsNothing
        /// must fail.
        /// </summary>
        public class NeedsNothing { [Inject] INothing nothing; }
        /// <summary>
        /// Binds one type as a singleton so a test can build a class through the module path alone.
        /// </summary>
        public class BindModule<T> : AbstractModule { public override void Configure() { Bind<T>().In(Scope.SINGLETON); } }

        /// <summary>
        /// Static and so shared by every test in the class; the Initialize-order test clears it
        /// first.
        /// </summary>
        static readonly List<string> order = new List<string>();
        public class Child : InitializeDependency { public void Initialize() { order.Add("Child"); } }
        public class Sibling : InitializeDependency { public void Initialize() { order.Add("Sibling"); } }
        /// <summary>
        /// Child arrives through the constructor and Sibling through a field; Initialize logs True
        /// only if both are set when it runs.
        /// </summary>
        public class Parent : InitializeDependency
        {
            readonly Child child;
            [Inject] Sibling sibling;
            [Inject] public Parent(Child child) { this.child = child; }
            public void Initialize() { order.Add("Parent:" + (child != null && sibling != null)); }
        }
        public class Subscriber { public readonly List<object> Seen = new List<object>(); }
        /// <summary>
        /// Keeps the injector so its provider can subscribe to OnInitializeDependency mid-build,
        /// after Parent and its dependencies were already reported.
        /// </summary>
        public class LateSubscriberModule : AbstractModule
        {
            readonly Injector injector;
            public LateSubscriberModule(Injector injector) { this.injector = injector; }
            public override void Configure() { Bind<Parent>().In(Scope.SINGLETON); }
            [Provides(Scope.SINGLETON)]
            public Subscriber ProvideSubscriber(Parent parent)
            {
                var subscriber = new Subscriber();
                injector.OnInitializeDependency += subscriber.Seen.Add;
                return subscriber;
            }
        }

        // ServicePDM reads in Initialize the texts LocalizationManager registers; only the module
        // bindings lead to the writer.
        [Singleton] public class TextRegistry { public readonly List<string> Texts = new List<string>(); }
        [Singleton] public class TextReader : InitializeDependency
        {
            readonly TextRegistry registry;
            public List<string> Seen;
            [Inject] public TextReader(TextRegistry registry) { this.registry = registry; }
            public void Initialize() { Seen = registry.Texts.ToList(); }
        }
        public class TextWriter : InitializeDependency
        {
            readonly TextRegistry registry;
            [Inject] public TextWriter(TextRegistry registry) { this.registry = registry; }
            public void Initialize() { registry.Texts.Add("PDM_HELLO"); }
        }

        /// <summary>
        /// Subscribes before registering modules so that objects from module bindings are recorded
        /// too, in the order they are reported.
        /// </summary>
        static List<object> Build(Injector injector, Type[] types, params AbstractModule[] modules)
        {
            var created = new List<object>();
            injector.OnInitializeDependency += created.Add;
            foreach (var module in modules)
            {
                injector.RegisterModule(module);
            }
            injector.BuildSingletons(types);
            return created;
        }

        /// <summary>
        /// Single throws unless exactly one T was recorded, so each lookup also asserts there are
        /// no duplicates.
        /// </summary>
        static T Single<T>(List<object> created)
        {
            return created.OfType<T>().Single();
        }

        [Fact]
        public void BuildsSingletonsEagerlyAndFillsNonPublicAndInheritedFields()
        {
            // NeverInjected is listed directly and also needed by FieldInjected; Single below
            // fails if that yields two instances.
            var created = Build(new Injector(), new[] { typeof(FieldInjected), typeof(NeverInjected), typeof(NotSingleton) }, new GlobalEventDispatcherModule());

            var injected = Single<FieldInjected>(created);
            Assert.Same(Single<NeverInjected>(created), injected.Other);
            Assert.Same(Single<GlobalEventDispatcher>(created), injected.Dispatcher);
            Assert.Same(injected.Dispatcher, injected.Concrete);
            Assert.Empty(created.OfType<NotSingleton>());
        }

        [Fact]
        public void ProvidesMethodsOfBaseModulesGetTheirParametersInjectedOnce()
        {
            var module = new GreetingModule();
            var created = Build(new Injector(), new[] { typeof(Name) }, new GlobalEventDispatcherModule(), module);

            var user = Single<GreetingUser>(created);
            Assert.Same(Single<Greeting>(created), user.Greeting);
            Assert.Same(Single<Name>(created), user.Greeting.Name);
            Assert.Same(user.Name, user.Greeting.Name);
            Assert.NotNull(user.Greeting.Dispatcher);
            // The singleton-scoped provider must have run exactly once.
            Assert.Equal(1, module.Calls);
        }

        [Fact]
        public void SingletonsAreCachedBeforeTheirFieldsSoFieldCyclesResolve()
        {
            // No singleton types are passed, so every object here comes from CycleModule's
            // bindings and provider.
            var created = Build(new Injector(), new Type[0], new CycleModule());

            var receiver = Single<Receiver>(created);
            // Follows Receiver to Conn to Sock and back, and expects the same Receiver, so the
            // cycle must close on the cached instance.
            Assert.Same(receiver, ((Sock)((Conn)receiver.Conn).Sock).Receiver);
            Assert.True(receiver.ConnSetOnInitialize);
            Assert.Single(created.OfType<Conn>());
            Assert.Single(created.OfType<Sock>());
        }

        [Fact]
        public void ConstructorCyclesAndUnboundInterfacesThrowNamingTheTypes()
        {
            // CtorA's constructor needs CtorB and CtorB's needs CtorA; the message must say
            // "circular" and name CtorB.
            var cycle = Assert.Throws<InvalidOperationException>(() => Build(new Injector(), new Type[0], new BindModule<CtorA>()));
            Assert.Contains("circular", cycle.Message);
            Assert.Contains(typeof(CtorB).FullName, cycle.Message);

            var missing = Assert.Throws<InvalidOperationException>(() => Build(new Injector(), new Type[0], new BindModule<NeedsNothing>()));
            Assert.Contains(typeof(INothing).FullName, missing.Message);
            Assert.Contains(typeof(NeedsNothing).FullName, missing.Message);
        }

        [Fact]
        public void InitializeFollowsInjectionAndLateSubscribersSeeEarlierObjects()
        {
            order.Clear();
            var injector = new Injector();
            var created = Build(injector, new Type[0], new LateSubscriberModule(injector));

            // Child and Sibling must initialize before Parent, whose Initialize must see both
            // already set.
            Assert.Equal(new[] { "Child", "Sibling", "Parent:True" }, order);
            var subscriber = Single<Subscriber>(created);
            // The subscriber joined mid-build yet must hold every recorded object in the same
            // order, so the injector has to pass earlier objects on to late subscribers.
            Assert.Equal(created, subscriber.Seen);
        }

        [Fact]
        public void ModuleBindingsAreBuiltBeforeSingletonClasses()
        {
            // TextReader's Initialize copies the registry, and the copy holds the writer's text
            // only if the module-bound TextWriter was initialized first.
            var created = Build(new Injector(), new[] { typeof(TextReader), typeof(TextRegistry) }, new BindModule<TextWriter>());

            Assert.Equal(new[] { "PDM_HELLO" }, Single<TextReader>(created).Seen);
        }
    }
}
