/*
 * Returns purchase analytics as a dictionary of string keys to string values; bound to
 * ServicePurchaseAnalytics.
 */
using CmnTools.Suice;
using System.Collections.Generic;
using TeenPatti.Network.Packets;

namespace TeenPatti.Scripts.Store
{
	[ImplementedBy(typeof(ServicePurchaseAnalytics))]
	public interface IServicePurchaseAnalytics
	{
        Dictionary<string, string> GetPurchaseAnalytics();
	}
}
