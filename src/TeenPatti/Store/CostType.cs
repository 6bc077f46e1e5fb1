/*
 * Cost currency, chips at 0 and gold at 1 by declaration order.
 */
using System;

namespace TeenPatti.Store
{
	[Serializable]
	public enum CostType
	{
		CHIPS,
		GOLD
	}
}
