/*
 * Base for providers that supply objects for one provided type and its implementing type.
 * Constructor dependencies are stored through SetConstructorDependencies, which subclasses may
 * override. Provide forwards to the subclass's ProvideObject.
 */
using System;


namespace CmnTools.Suice
{
    public abstract class AbstractProvider
    {
        
        public readonly Type ProvidedType;
        public readonly Type ImplementedType;
        internal bool IsInitialized;

        protected AbstractProvider(Type providedType, Type implementedType)
        {
            ProvidedType = providedType;
            ImplementedType = implementedType;
        }

        protected object[] ConstructorDependencies { get; private set; }

        internal virtual void SetConstructorDependencies(object[] constructorDependencies)
        {
            this.ConstructorDependencies = constructorDependencies;
        }

        internal object Provide()
        {
            return ProvideObject();
        }

        protected abstract object ProvideObject();
    }
}
