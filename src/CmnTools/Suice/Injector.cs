using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace CmnTools.Suice
{
    /// <summary>
    /// Builds objects from the registered modules. A type is resolved through its binding or
    /// [Provides] method, else its [ImplementedBy] class, else built as a concrete class; [Singleton]
    /// classes and SINGLETON bindings give one shared object.
    /// Each new object is cached (when single) before its [Inject] fields are filled, so field
    /// cycles resolve; then Initialize() runs and OnInitializeDependency is raised.
    /// </summary>
    public class Injector
    {
        readonly List<IBinding> bindings = new List<IBinding>();
        readonly Dictionary<Type, ScopedProvider> providers = new Dictionary<Type, ScopedProvider>();
        readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();
        readonly HashSet<object> injectedObjects = new HashSet<object>(ReferenceEqualityComparer.Instance);
        readonly List<object> initializedObjects = new List<object>();
        readonly List<Type> resolving = new List<Type>();
        readonly List<Type> singletonKeys = new List<Type>();
        Action<object> onInitializeDependency;

        /// <summary>
        /// Raised for every object the injector creates, once it is initialized. A handler added
        /// later is first called with every object created so far.
        /// </summary>
        public event Action<object> OnInitializeDependency
        {
            add
            {
                onInitializeDependency += value;
                foreach (var initializedObject in initializedObjects.ToArray())
                {
                    value(initializedObject);
                }
            }
            remove { onInitializeDependency -= value; }
        }

        /// <summary>
        /// Configures the module and takes its bindings and [Provides] methods. Nothing is built
        /// until BuildSingletons, so a module may depend on what a later one binds.
        /// </summary>
        public void RegisterModule(AbstractModule module)
        {
            module.Configure();
            bindings.AddRange(module.Bindings);
            singletonKeys.AddRange(module.Bindings.Where(b => b.Scope == Scope.SINGLETON || b.Instance != null).Select(b => b.BoundType));
            foreach (var method in module.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var provides = (Provides)Attribute.GetCustomAttribute(method, typeof(Provides), true);
                if (provides != null)
                {
                    if (providers.ContainsKey(method.ReturnType))
                    {
                        throw new InvalidOperationException("Suice: " + method.ReturnType.FullName + " is provided twice");
                    }
                    providers[method.ReturnType] = new MethodProvider(module, method, provides.Scope);
                    if (provides.Scope == Scope.SINGLETON)
                    {
                        singletonKeys.Add(method.ReturnType);
                    }
                }
            }
        }

        /// <summary>
        /// Builds every SINGLETON or instance binding and SINGLETON [Provides] method in module
        /// order, then every concrete [Singleton] class among the given types. So what the modules
        /// bind, and what it depends on, is initialized before the other singletons.
        /// </summary>
        public void BuildSingletons(IEnumerable<Type> types)
        {
            foreach (var type in singletonKeys)
            {
                Resolve(type);
            }
            foreach (var type in types.Where(t => t.IsDefined(typeof(Singleton), false) && !t.IsAbstract && !t.ContainsGenericParameters))
            {
                Resolve(type);
            }
        }

        ScopedProvider GetProvider(Type type)
        {
            ScopedProvider provider;
            if (providers.TryGetValue(type, out provider))
            {
                return provider;
            }
            var binding = bindings.LastOrDefault(b => b.BoundType == type);
            if (binding != null && binding.Instance != null)
            {
                provider = new InstanceProvider(type, binding.Instance);
            }
            else if (binding != null && binding.ImplementedType != type && IsBuiltOnItsOwn(binding.ImplementedType))
            {
                provider = new LinkedProvider(type, binding.ImplementedType, binding.Scope);
            }
            else if (binding != null)
            {
                provider = NewConstructorProvider(type, binding.ImplementedType, binding.Scope);
            }
            else if (type.IsInterface && type.IsDefined(typeof(ImplementedBy), false))
            {
                var implementedBy = (ImplementedBy)Attribute.GetCustomAttribute(type, typeof(ImplementedBy));
                provider = new LinkedProvider(type, implementedBy.ImplementedType, Scope.NO_SCOPE);
            }
            else if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string))
            {
                provider = NewConstructorProvider(type, type, type.IsDefined(typeof(Singleton), false) ? Scope.SINGLETON : Scope.NO_SCOPE);
            }
            else
            {
                throw new InvalidOperationException("Suice: nothing provides " + type.FullName + ": it has no binding, [Provides] method or [ImplementedBy]" + ResolvingPath());
            }
            providers[type] = provider;
            return provider;
        }

        ScopedProvider NewConstructorProvider(Type type, Type implementedType, Scope scope)
        {
            var constructor = ConstructorProvider.FindConstructor(implementedType);
            if (constructor == null)
            {
                throw new InvalidOperationException("Suice: " + implementedType.FullName + " has neither an [Inject] nor a parameterless constructor" + ResolvingPath());
            }
            return new ConstructorProvider(type, implementedType, constructor, scope);
        }

        /// <summary>
        /// A bound implementation that has its own binding or is a [Singleton] keeps one object for
        /// both keys; any other is built under the bound key.
        /// </summary>
        bool IsBuiltOnItsOwn(Type type)
        {
            return providers.ContainsKey(type) || bindings.Any(b => b.BoundType == type) || type.IsDefined(typeof(Singleton), false);
        }

        object Resolve(Type type)
        {
            object instance;
            if (singletons.TryGetValue(type, out instance))
            {
                return instance;
            }
            var provider = GetProvider(type);
            if (!(provider is LinkedProvider) && resolving.Contains(type))
            {
                throw new InvalidOperationException("Suice: circular dependency" + ResolvingPath() + " -> " + type.FullName);
            }
            resolving.Add(type);
            try
            {
                var dependencies = provider.Dependencies.Select(Resolve).ToArray();
                provider.SetConstructorDependencies(dependencies);
                instance = provider.Provide();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            finally
            {
                resolving.RemoveAt(resolving.Count - 1);
            }
            if (instance == null)
            {
                throw new InvalidOperationException("Suice: null provided for " + type.FullName + ResolvingPath());
            }
            if (provider.Scope == Scope.SINGLETON)
            {
                singletons[type] = instance;
            }
            if (injectedObjects.Add(instance))
            {
                resolving.Add(type);
                InjectFields(instance);
                resolving.RemoveAt(resolving.Count - 1);
                var initializeDependency = instance as InitializeDependency;
                if (initializeDependency != null)
                {
                    initializeDependency.Initialize();
                }
                initializedObjects.Add(instance);
                if (onInitializeDependency != null)
                {
                    onInitializeDependency(instance);
                }
            }
            return instance;
        }

        /// <summary>
        /// Fills [Inject] fields of any visibility, those of base classes too.
        /// </summary>
        void InjectFields(object instance)
        {
            for (var type = instance.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(Inject), false))
                    {
                        var fieldDependency = new FieldDependency(field, Resolve(field.FieldType));
                        fieldDependency.FieldInfo.SetValue(instance, fieldDependency.DependencyInstance);
                    }
                }
            }
        }

        string ResolvingPath()
        {
            return resolving.Count == 0 ? string.Empty : " (resolving " + string.Join(" -> ", resolving.Select(t => t.FullName)) + ")";
        }
    }
}
