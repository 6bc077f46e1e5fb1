/*
 * Attribute placed on an interface that names the concrete type implementing it, stored for
 * internal use.
 */
using System;

namespace CmnTools.Suice
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class ImplementedBy : Attribute
    {
        internal readonly Type ImplementedType;

        public ImplementedBy(Type implementedType)
        {
            this.ImplementedType = implementedType;
        }
    }
}
