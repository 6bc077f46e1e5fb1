/*
 * Shutdown check that reports whether a generic message is shown, bound to ServiceShutdown.
 */
using CmnTools.Suice;

namespace BranoVex.Shutdown
{
	[ImplementedBy(typeof(ServiceShutdown))]
	public interface IServiceShutdown
	{
		bool ShowGenericMessageIfShutdown();
	}
}
