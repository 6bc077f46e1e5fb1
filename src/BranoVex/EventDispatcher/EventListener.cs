/*
 * Declares an empty attribute that can only be placed on methods.
 */
using System;

namespace BranoVex.EventDispatcher
{
	[AttributeUsage(AttributeTargets.Method)]
	public class EventListener : Attribute
	{
	}
}
