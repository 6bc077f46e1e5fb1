/*
 * Each provider pairs a scope with the types it needs, listed by Dependencies, and builds its
 * object in ProvideObject from ConstructorDependencies, which holds those types resolved in the
 * same order. ConstructorProvider invokes a chosen constructor, MethodProvider calls a module
 * method, InstanceProvider returns an object it was given, and LinkedProvider returns whatever was
 * resolved for another type. Dependencies has to be resolved before ProvideObject runs, because
 * each ProvideObject except InstanceProvider's reads ConstructorDependencies.
 */
using System;
using System.Linq;
using System.Reflection;

namespace CmnTools.Suice
{
    /// <summary>
    /// A provider with its scope and the types it needs resolved before Provide.
    /// </summary>
    abstract class ScopedProvider : AbstractProvider
    {
        internal readonly Scope Scope;

        protected ScopedProvider(Type providedType, Type implementedType, Scope scope) : base(providedType, implementedType)
        {
            Scope = scope;
        }

        /// <summary>
        /// Read to learn what to resolve first; an empty array means the provider needs nothing.
        /// </summary>
        internal abstract Type[] Dependencies { get; }
    }

    /// <summary>
    /// Builds ImplementedType through its [Inject] constructor, else its parameterless one.
    /// </summary>
    class ConstructorProvider : ScopedProvider
    {
        readonly ConstructorInfo constructor;

        internal ConstructorProvider(Type providedType, Type implementedType, ConstructorInfo constructor, Scope scope) : base(providedType, implementedType, scope)
        {
            this.constructor = constructor;
        }

        /// <summary>
        /// Searches public and non-public instance constructors, takes the first marked [Inject],
        /// else the first with no parameters, and returns null when neither exists.
        /// </summary>
        internal static ConstructorInfo FindConstructor(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return constructors.FirstOrDefault(c => c.IsDefined(typeof(Inject), false))
                ?? constructors.FirstOrDefault(c => c.GetParameters().Length == 0);
        }

        internal override Type[] Dependencies
        {
            // Parameter types in declaration order, so the resolved values line up with the
            // argument array that Invoke expects.
            get { return constructor.GetParameters().Select(p => p.ParameterType).ToArray(); }
        }

        protected override object ProvideObject()
        {
            return constructor.Invoke(ConstructorDependencies);
        }
    }

    class InstanceProvider : ScopedProvider
    {
        readonly object instance;

        /// <summary>
        /// The implemented type is the instance's runtime type, and the scope is fixed at SINGLETON
        /// because the same object is returned each time; a null instance throws at GetType before
        /// the base constructor runs.
        /// </summary>
        internal InstanceProvider(Type providedType, object instance) : base(providedType, instance.GetType(), Scope.SINGLETON)
        {
            this.instance = instance;
        }

        internal override Type[] Dependencies
        {
            get { return Type.EmptyTypes; }
        }

        protected override object ProvideObject()
        {
            return instance;
        }
    }

    /// <summary>
    /// Calls a [Provides] method of a module with its parameters resolved.
    /// </summary>
    class MethodProvider : ScopedProvider
    {
        readonly AbstractModule module;
        readonly MethodInfo method;

        /// <summary>
        /// The method's return type serves as both the provided and the implemented type, and the
        /// method is invoked on this module instance.
        /// </summary>
        internal MethodProvider(AbstractModule module, MethodInfo method, Scope scope) : base(method.ReturnType, method.ReturnType, scope)
        {
            this.module = module;
            this.method = method;
        }

        internal override Type[] Dependencies
        {
            get { return method.GetParameters().Select(p => p.ParameterType).ToArray(); }
        }

        protected override object ProvideObject()
        {
            return method.Invoke(module, ConstructorDependencies);
        }
    }

    /// <summary>
    /// Hands out what the injector resolves for ImplementedType, so a binding or [ImplementedBy]
    /// shares the object built for that type.
    /// </summary>
    class LinkedProvider : ScopedProvider
    {
        internal LinkedProvider(Type providedType, Type implementedType, Scope scope) : base(providedType, implementedType, scope)
        {
        }

        internal override Type[] Dependencies
        {
            // The one dependency is the target type itself, so ProvideObject returns the first
            // resolved value.
            get { return new[] { ImplementedType }; }
        }

        protected override object ProvideObject()
        {
            return ConstructorDependencies[0];
        }
    }
}
