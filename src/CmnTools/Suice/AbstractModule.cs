using System.Collections.Generic;

namespace CmnTools.Suice
{
    /// <summary>
    /// A module used to program the Injector.
    /// 
    /// At its simplest derived Modules override Configure to set the Injector up to recieve root-level injections.
    /// </summary>
    public abstract class AbstractModule
    {
        /// <summary>
        /// Each Bind call adds a new binding object, so bindings are never merged by type here.
        /// </summary>
        internal HashSet<IBinding> Bindings = new HashSet<IBinding>();

        private Injector injector;

        protected AbstractModule(){}

        /// <summary>
        /// Returns the binding so the caller can keep configuring it after registration.
        /// </summary>
        protected Binding<T> Bind<T>()
        {
            var binding = new Binding<T>();
            this.Bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// Derived modules declare their bindings here through Bind.
        /// </summary>
        public abstract void Configure();

    }
}
