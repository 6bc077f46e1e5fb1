using System;
using System.Text;

namespace BranoVex.Util.Extension
{
	public static class ExtTimeSpan
	{
		private static readonly EnumTimeSpan[] UNITS = { EnumTimeSpan.DAYS, EnumTimeSpan.HOURS, EnumTimeSpan.MINUTES, EnumTimeSpan.SECONDS };
		private static readonly long[] UNIT_SECONDS = { 86400, 3600, 60, 1 };

		/// <summary>
		/// Writes the units in the format, largest first, each followed by its separator; the first
		/// takes the whole rest, the others two digits. Days, hours, minutes and seconds with
		/// "d ", ":", ":", "" give "2d 03:04:05".
		/// </summary>
		public static string ToString(this TimeSpan timeSpan, EnumTimeSpan format, params string[] separators)
		{
			StringBuilder text = new StringBuilder();
			long rest = (long)timeSpan.TotalSeconds;
			int written = 0;
			for (int i = 0; i < UNITS.Length; i++)
			{
				if ((format & UNITS[i]) == UNITS[i])
				{
					long value = rest / UNIT_SECONDS[i];
					rest %= UNIT_SECONDS[i];
					text.Append(written == 0 ? value.ToString() : value.ToString("00"));
					text.Append(written < separators.Length ? separators[written] : string.Empty);
					written++;
				}
			}
			return text.ToString();
		}
	}
}
