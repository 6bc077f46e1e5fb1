using System;

namespace CmnTools.Suice
{
    /// <summary>
    /// The class is built once, when the injector starts, and shared by every consumer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class Singleton : Attribute
    {
    }
}
