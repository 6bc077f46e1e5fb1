/*
 * Marker attribute with no data, allowed only on fields and constructors.
 */
using System;

namespace CmnTools.Suice
{

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Constructor)]
    public class Inject : Attribute
    {
    }

}
