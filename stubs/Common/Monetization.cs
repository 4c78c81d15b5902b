// Stand-in for the maker's common library: the sale holidays, computed from today's date on each read.
using System;

namespace Common.Monetization {
	public class HolidayCalendar {
		public static HolidayCalendar Instance { get; } = new HolidayCalendar();

		/// <summary>The day after the fourth Thursday of November.</summary>
		public bool IsBlackFriday => Today == BlackFriday(Today.Year);

		/// <summary>The Monday after Black Friday.</summary>
		public bool IsCyberMonday => Today == BlackFriday(Today.Year).AddDays(3);

		/// <summary>The Christmas season: December 15 to 31.</summary>
		public bool IsChristmas => Today.Month == 12 && Today.Day >= 15;

		public bool IsHoliday => IsBlackFriday || IsCyberMonday || IsChristmas;

		private static DateTime Today => DateTime.Today;

		private static DateTime BlackFriday(int year) {
			var first = new DateTime(year, 11, 1);
			// Days to the first Thursday, then three weeks and a day more.
			return first.AddDays((11 - (int)first.DayOfWeek) % 7 + 22);
		}
	}
}
