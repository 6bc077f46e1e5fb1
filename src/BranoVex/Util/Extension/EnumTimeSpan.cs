/*
 * Time span units under the Flags attribute, each member's integer set explicitly.
 */
using System;

namespace BranoVex.Util.Extension
{
	[Flags]
	public enum EnumTimeSpan
	{
		SECONDS = 100,
		MINUTES = 1000,
		HOURS = 10000,
		DAYS = 1000000
	}
}
