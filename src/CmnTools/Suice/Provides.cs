using System;

namespace CmnTools.Suice
{
    /// <summary>
    /// Marks a module method whose return value is bound to its return type. Its parameters are
    /// injected.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class Provides : Attribute
    {
        internal readonly Scope Scope;

        public Provides(Scope scope)
        {
            this.Scope = scope;
        }
    }
}
