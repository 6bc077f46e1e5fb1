/*
 * Private table variants normal, fair deal and royal, fixed at 0, 1 and 2.
 */
using System;

namespace TeenPatti.Table
{
	[Serializable]
	public enum PrivateTableType
	{
		NORMAL = 0,
		FAIR_DEAL = 1,
		ROYAL = 2
	}
}
