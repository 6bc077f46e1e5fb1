using System;
using CmnTools.Suice;

namespace BranoVex.Time
{
	/// <summary>
	/// Takes a server time value and converts it to the device's local clock.
	/// </summary>
	[ImplementedBy(typeof(ServiceTime))]
	public interface IServiceTime
	{
		/// <summary>
		/// Gets the local date time.
		/// </summary>
		/// <returns>The local date time.</returns>
		DateTime GetLocalDateTime(long serverTime);
	}
}
