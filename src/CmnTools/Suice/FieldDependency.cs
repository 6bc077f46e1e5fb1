/*
 * Pairs a reflected field with the instance meant to be assigned to it, as an immutable internal
 * value.
 */
using System.Reflection;


namespace CmnTools.Suice
{
    struct FieldDependency
    {
        internal readonly FieldInfo FieldInfo;
        internal readonly object DependencyInstance;

        internal FieldDependency(FieldInfo fieldInfo, object dependencyInstance)
        {
            this.FieldInfo = fieldInfo;
            this.DependencyInstance = dependencyInstance;
        }
    }
}
