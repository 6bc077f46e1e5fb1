/*
 * Records, for each bound type, what the injector builds: an implementation type, a fixed instance
 * and a scope. Binding<T> sets these through chained calls, and IBinding exposes them without the
 * type parameter.
 */
using System;

namespace CmnTools.Suice
{
    public interface IBinding
    {
        Type BoundType { get; }
        Type ImplementedType { get; }
        object Instance { get; }
        Scope Scope { get; }
    }

    /// <summary>
    /// Binds T to an implementation type or to an instance. Without To or ToInstance, T itself is
    /// built.
    /// </summary>
    public class Binding<T> : IBinding
    {
        public Type BoundType { get { return typeof(T); } }
        public Type ImplementedType { get; private set; }
        public object Instance { get; private set; }
        public Scope Scope { get; private set; }

        /// <summary>
        /// Without To, ImplementedType stays T itself, and Scope keeps its default value until In
        /// sets it.
        /// </summary>
        public Binding()
        {
            ImplementedType = typeof(T);
        }

        public Binding<T> To<TImpl>() where TImpl : T
        {
            ImplementedType = typeof(TImpl);
            return this;
        }

        /// <summary>
        /// The injector uses a set Instance ahead of ImplementedType and counts the binding among
        /// the singletons it builds.
        /// </summary>
        public Binding<T> ToInstance(T instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance", "Suice: " + typeof(T).FullName + " bound to a null instance");
            }
            Instance = instance;
            return this;
        }

        public Binding<T> In(Scope scope)
        {
            Scope = scope;
            return this;
        }
    }
}
