using System;
using BRIRETO.Localization;

namespace GF.Common.Utils
{
	/// <summary>
	/// Period bounds: the start functions give midnight, the end functions the last moment (23:59:59.999) of the day.
	/// </summary>
	public static class DateUtils
	{
		private static readonly string[] months = { "january", "february", "march", "april", "may", "june",
			"july", "august", "september", "october", "november", "december" };

		public static DateTime GetFirstDayOfMonth(DateTime date)
		{
			return new DateTime(date.Year, date.Month, 1);
		}

		public static DateTime GetLastDayOfMonth(DateTime date)
		{
			return GetFirstDayOfMonth(date).AddMonths(1).AddMilliseconds(-1);
		}

		/// <summary>The Monday on or before the date.</summary>
		public static DateTime GetLastMonday(DateTime date)
		{
			return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
		}

		/// <summary>The end of the Sunday on or after the date.</summary>
		public static DateTime GetNextSunday(DateTime date)
		{
			return date.Date.AddDays((7 - (int)date.DayOfWeek) % 7 + 1).AddMilliseconds(-1);
		}

		public static DateTime GetQuarterStart(DateTime date)
		{
			return new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1);
		}

		public static DateTime GetQuarterEnd(DateTime date)
		{
			return GetQuarterStart(date).AddMonths(3).AddMilliseconds(-1);
		}

		public static DateTime GetHalfYearStart(DateTime date)
		{
			return new DateTime(date.Year, date.Month <= 6 ? 1 : 7, 1);
		}

		public static DateTime GetHalfYearEnd(DateTime date)
		{
			return GetHalfYearStart(date).AddMonths(6).AddMilliseconds(-1);
		}

		/// <summary>The month's name from Res (january…, or january_short… when shortName).</summary>
		public static string GetMonthName(int month, bool shortName)
		{
			string key = months[month - 1] + (shortName ? "_short" : String.Empty);
			return Res.ResourceManager.GetString(key, Res.Culture);
		}

		/// <summary>The short day name from Res (monday_short…).</summary>
		public static string GetWeekDay(DateTime date)
		{
			return Res.ResourceManager.GetString(date.DayOfWeek.ToString().ToLowerInvariant() + "_short", Res.Culture);
		}
	}
}
