/*
 * Long helpers for converting between seconds and milliseconds, producing a coarse human-readable
 * duration, and writing balances in the Indian style, switching to crore and lakh suffixes for
 * large values.
 */
using System.Globalization;
using UnityEngine;

namespace BranoVex.Util.Extension
{
	public static class ExtLong
	{
		private static CultureInfo inr = new CultureInfo("hi-IN");
		private static int[] inrNumberGrouping = new int[] {3, 2};
		private static int[] shortInrNumberGrouping = new int[] {3, 1};

		public static long ConvertSecondsToMs(this long seconds)
		{
			return seconds * 1000;
		}

		public static string ConvertToBestTime(this long timeDuration)
		{
			string timeDetails = string.Empty;
			// Each step uses integer division and a strict greater-than, so remainders are
			// dropped: 60 gives "60 sec", 3599 gives "59 mins", 3700 gives "1 hrs" and 90000 gives
			// "1 days".
			if (timeDuration > 60)
			{
				timeDuration = timeDuration / 60;
				if (timeDuration > 60)
				{
					timeDuration = timeDuration / 60;
					if (timeDuration > 24)
					{
						timeDuration = timeDuration / 24;
						return timeDuration + " days";
					}
					return timeDuration + " hrs";
				}
				return timeDuration + " mins";
			}
			return timeDuration + " sec";
		}

		public static long ConvertMsToSeconds(this long millliseconds)
		{
			// Rounded to the nearest second in double precision, so 1999 ms gives 2.
			return (long) System.Math.Round(millliseconds / 1000d);
		}

		public static string Balancify(this long currentBal)
		{
			var suffix = string.Empty;

			double displayBal = currentBal;
			// 10,000,000 is one crore and 100,000 is one lakh: 12,345,678 becomes "1.23 Cr",
			// 250,000 becomes "2.5 L", and smaller values get comma grouping instead.
			if (displayBal >= 10000000) {
				suffix = " Cr";
				displayBal = displayBal / 10000000;
			} else if (displayBal >= 100000) {
				suffix = " L";
				displayBal = displayBal / 100000;
			} else {
				return IndianCommaFormat(currentBal);
			}

			// #.## drops trailing zeros, so exactly 100,000 prints "1 L". No culture is passed
			// here, so the decimal separator follows the current culture.
			return string.Format("{0:#.##}", displayBal) + suffix;
		}

		public static string IndianCommaFormat(this long currentBal)
		{
			// Works like ExtInt.IndianCommaFormat but changes this class's own CultureInfo
			// instance.
			if (currentBal >= 1000 && currentBal < 10000) {
				inr.NumberFormat.CurrencyGroupSizes = shortInrNumberGrouping;
			} else {
				inr.NumberFormat.CurrencyGroupSizes = inrNumberGrouping;
			}
			inr.NumberFormat.CurrencySymbol = string.Empty;
			inr.NumberFormat.CurrencyDecimalDigits = 0;

			var formattedText = string.Format(inr, "{0:C}", currentBal);

			return formattedText;
		}
	}
}
