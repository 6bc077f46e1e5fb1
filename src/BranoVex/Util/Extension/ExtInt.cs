/*
 * Formats ints: ToRankName scales the value by 0.001, Balancify widens to long and delegates to
 * ExtLong, and IndianCommaFormat groups digits in the Indian style.
 */
using System.Globalization;
using UnityEngine;

namespace BranoVex.Util.Extension
{
	public static class ExtInt
	{
		private static CultureInfo inr = new CultureInfo("hi-IN");
		private static int[] inrNumberGrouping = new int[] {3, 2};
		private static int[] shortInrNumberGrouping = new int[] {3, 1};

		public static string ToRankName(this int order)
		{
			// For example, 1500 becomes 1.5, subject to float precision.
			var orderFactor = 0.001f;
			return (order * orderFactor).ToString();
		}

		public static string Balancify(this int currentBal)
		{
			return ((long)currentBal).Balancify();
		}

		public static string IndianCommaFormat(this int currentBal)
		{
			// Four-digit values use group sizes 3 then 1, and all others use 3 then 2, which turns
			// 1234567 into 12,34,567. The shared culture object is changed on every call.
			if (currentBal >= 1000 && currentBal < 10000) {
				inr.NumberFormat.CurrencyGroupSizes = shortInrNumberGrouping;
			} else {
				inr.NumberFormat.CurrencyGroupSizes = inrNumberGrouping;
			}
			inr.NumberFormat.CurrencyDecimalDigits = 0;
			inr.NumberFormat.CurrencySymbol = string.Empty;
			// The currency format supplies the grouping; with an empty symbol and zero decimals, a
			// non-negative value shows only the grouped digits.
			return string.Format(inr, "{0:c}", currentBal);
		}
	}
}
