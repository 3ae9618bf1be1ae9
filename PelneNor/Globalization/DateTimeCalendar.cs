/*
 * Adapts a System.Globalization.Calendar, borrowed from a caller's format provider, to the
 * ExCalendar model so that ExDateTime values can be parsed and formatted with that culture's
 * calendar, names and eras. Nearly every calendar, name and pattern member throws
 * InvalidOperationException; the real work happens only in the provider-taking TryParseExact and
 * GetDateTimeString overloads. Both wrap the provider's DateTimeFormatInfo in a
 * DateTimeCalendarExDateTimeFormatInfo. While parsing, that info is copied into a
 * DateTimeCalendarDateTimeDataset and later read by ToExDateTime. While formatting, each
 * FormatDecoder method reads it directly. The originalCalendar field is set only for the span of a
 * provider-based parse, which lets GetYear, GetMonth, GetDayOfMonth and the min/max properties
 * answer meanwhile.
 */
using System;
namespace PelneNor.Globalization
{
	/// <summary>
	/// Without a provider, the parse and format overloads throw ArgumentException. Direct calendar
	/// queries made outside a provider-based parse throw InvalidOperationException.
	/// </summary>
	public sealed class DateTimeCalendar : ExCalendar
	{
		/// <summary>
		/// Non-null only between the assignment and the finally block in the provider-taking
		/// TryParseExact. It is plain instance state, shared by every call made on the same object.
		/// </summary>
		private System.Globalization.Calendar originalCalendar;
		public DateTimeCalendar()
		{
		}
		public override string NativeCalendarName
		{
			get
			{
				return "DateTimeCalendar";
			}
		}
		public override System.Globalization.CalendarAlgorithmType AlgorithmType
		{
			get
			{
				// Uses the same message key as every other unsupported member of this class, so
				// callers see one error for any direct use.
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override ExDateTime MinSupportedExDateTime
		{
			get
			{
				// This guard is shared by each member that delegates to originalCalendar. Outside
				// a parse the field is null, and the call throws instead of dereferencing it.
				if (originalCalendar == null)
				{
					throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
				}
				// Converts the borrowed calendar's DateTime limit through ExDateTime's explicit
				// cast. For a culture on GregorianCalendar the limits are DateTime.MinValue and
				// DateTime.MaxValue.
				return (ExDateTime)originalCalendar.MinSupportedDateTime;
			}
		}
		public override ExDateTime MaxSupportedExDateTime
		{
			get
			{
				if (originalCalendar == null)
				{
					throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
				}
				return (ExDateTime)originalCalendar.MaxSupportedDateTime;
			}
		}
		/// <summary>
		/// Returns null, so the calendar has no format info of its own. The format info actually
		/// used is built from a provider in TryParseExact and GetDateTimeString.
		/// </summary>
		protected override ExDateTimeFormatInfo InitDateTimeFormat()
		{
			return null;
		}
		/// <summary>
		/// Throws even during a parse, unlike GetYear. Weekday text in output comes from
		/// FormatDecoderWeekDay, which asks the borrowed calendar itself.
		/// </summary>
		public override System.DayOfWeek GetDayOfWeek(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Works only while a provider-based TryParseExact is running. The ExDateTime is cast to
		/// DateTime, and the borrowed calendar's int year widens to long.
		/// </summary>
		public override long GetYear(ExDateTime time)
		{
			if (originalCalendar == null)
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			return originalCalendar.GetYear((System.DateTime)time);
		}
		/// <summary>
		/// Same guard and delegation as GetYear: valid only during a provider-based parse.
		/// </summary>
		public override int GetMonth(ExDateTime time)
		{
			if (originalCalendar == null)
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			return originalCalendar.GetMonth((System.DateTime)time);
		}
		/// <summary>
		/// Same guard and delegation as GetYear, returning the day number within the borrowed
		/// calendar's month.
		/// </summary>
		public override int GetDayOfMonth(ExDateTime time)
		{
			if (originalCalendar == null)
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			return originalCalendar.GetDayOfMonth((System.DateTime)time);
		}
		/// <summary>
		/// Time-of-day and era queries throw at all times, even during a parse. Only year, month
		/// and day of month are ever delegated to originalCalendar.
		/// </summary>
		public override int GetHour(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetMinute(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetSecond(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override double GetMilliseconds(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetEra(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Every name, separator and pattern property here throws on both get and set. Output names
		/// are read from the provider's DateTimeFormatInfo by the FormatDecoder methods further
		/// down.
		/// </summary>
		public override string[] DayNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string[] AbbreviatedDayNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string[] ShortestDayNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		/// <summary>
		/// The copy helpers throw in both directions, so no day names can be loaded into or read
		/// out of this calendar.
		/// </summary>
		public override void CopyDayNamesFrom(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override void CopyDayNamesTo(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetDayName(System.DayOfWeek dayofweek)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedDayName(System.DayOfWeek dayofweek)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetShortestDayName(System.DayOfWeek dayofweek)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string[] MonthNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string[] AbbreviatedMonthNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string[] MonthGenitiveNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string[] AbbreviatedMonthGenitiveNames
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override void CopyMonthNamesFrom(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override void CopyMonthNamesTo(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// All four GetMonthName overloads throw. Month names in output come from
		/// FormatDecoderMonth, which uses the provider's names.
		/// </summary>
		public override string GetMonthName(int month)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetMonthName(long year, int month, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetMonthName(long year, int month, string eraName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetMonthName(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedMonthName(int month)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedMonthName(long year, int month, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedMonthName(long year, int month, string eraName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedMonthName(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Looking up a month by its name throws too, whatever year, era or era name is given.
		/// </summary>
		public override int GetMonth(string monthName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetMonth(long year, int era, string monthName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetMonth(long year, string eraName, string monthName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Returns an empty array instead of throwing, so the calendar supplies zero eras of its
		/// own. Era matching during a parse is done in FormatEncoderEra against the borrowed
		/// calendar's eras.
		/// </summary>
		protected override ExEraInfo[] InitExEraInfos()
		{
			return new ExEraInfo[0];
		}
		/// <summary>
		/// The list of eras is unavailable directly, unlike InitExEraInfos, which returns an empty
		/// array.
		/// </summary>
		public override int[] Eras
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string GetEraName(int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override string GetAbbreviatedEraName(int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetEra(string eraName)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Calendar size and position queries throw. This class never counts days, weeks or months,
		/// and never tests for leap years itself.
		/// </summary>
		public override int GetDayOfYear(ExDateTime time)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetWeekOfYear(ExDateTime time, System.Globalization.CalendarWeekRule rule, System.DayOfWeek firstDayOfWeek)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetMonthsInYear(long year, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetDaysInYear(long year, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetDaysInMonth(long year, int month, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override bool IsLeapYear(long year, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override bool IsLeapMonth(long year, int month, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override bool IsLeapDay(long year, int month, int day, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override int GetLeapMonth(long year, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Date arithmetic is unsupported: every Add method throws regardless of the amount, zero
		/// included.
		/// </summary>
		public override ExDateTime AddYears(ExDateTime time, long years)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddMonths(ExDateTime time, int months)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddDays(ExDateTime time, int days)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddHours(ExDateTime time, int hours)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddMinutes(ExDateTime time, int minutes)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddSeconds(ExDateTime time, int seconds)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddMilliseconds(ExDateTime time, double milliseconds)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override ExDateTime AddWeeks(ExDateTime time, int weeks)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// The public field-based constructor throws. The protected overload below is the only path
		/// from fields to an ExDateTime, and it needs a dataset that carries a DateTimeFormatInfo.
		/// </summary>
		public override ExDateTime ToExDateTime(long year, int month, int day, int hour, int minute, int second, double millisecond, int era)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// The cast throws InvalidCastException unless the dataset came from InitDateTimeDataset.
		/// Year, month, day and era are read in the provider's own calendar. The (int) casts narrow
		/// the year and truncate milliseconds toward zero, so 12.9 becomes 12. Calendar.ToDateTime
		/// throws ArgumentOutOfRangeException for fields that calendar rejects.
		/// </summary>
		protected override ExDateTime ToExDateTime(DateTimeDataset date)
		{
			return (ExDateTime)((DateTimeCalendarDateTimeDataset)date).OriginalDateTimeFormat.Calendar.ToDateTime(
				(int)date.Year, 
				date.Month, 
				date.Day, 
				date.Hour, 
				date.Minute, 
				date.Second, 
				(int)date.Millisecond, 
				date.Era);
		}
		/// <summary>
		/// Separators and AM/PM designators throw on get and set, as the name properties do.
		/// </summary>
		public override string DateSeparator
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string TimeSeparator
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string AMDesignator
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string PMDesignator
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		/// <summary>
		/// Neither separator copy direction is supported.
		/// </summary>
		public override void CopyDateTimeSeparatorsFrom(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override void CopyDateTimeSeparatorsTo(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// The pattern properties throw on get and set, and the calendar holds no patterns of its
		/// own.
		/// </summary>
		public override string LongDatePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string ShortDatePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string LongTimePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string ShortTimePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string FullDateTimePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string YearMonthPattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string MonthDayPattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
			set
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		/// <summary>
		/// The three fixed patterns are read-only here and throw on read.
		/// </summary>
		public override string RFC1123Pattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string SortableDateTimePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		public override string UniversalSortableDateTimePattern
		{
			get
			{
				throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
			}
		}
		/// <summary>
		/// Pattern copying throws in both directions, like the name and separator copy helpers.
		/// </summary>
		public override void CopyDateTimePatternsFrom(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		public override void CopyDateTimePatternsTo(System.Globalization.DateTimeFormatInfo info)
		{
			throw new InvalidOperationException(Common.GetExceptionMessage("InvalidOperationException_DateTimeCalendar_DirectOperation"));
		}
		/// <summary>
		/// Replaces the dataset with the subclass that can carry the provider's DateTimeFormatInfo,
		/// copying in the fields already set. ToExDateTime and both TryDateTimeDataset overrides
		/// cast to this type, and the cast would fail on a plain DateTimeDataset.
		/// </summary>
		protected override DateTimeDataset InitDateTimeDataset(DateTimeDataset date)
		{
			DateTimeCalendarDateTimeDataset dtcDate = new DateTimeCalendarDateTimeDataset();
			date.CopyTo(dtcDate);
			return dtcDate;
		}
		/// <summary>
		/// Order matters here. The calendar is published before the inner parse, so GetYear,
		/// GetMonth, GetDayOfMonth and the min/max properties work during it, and it is cleared
		/// afterwards, even when the inner parse throws, so direct calls fail again. The provider
		/// must supply a DateTimeFormatInfo, because its Calendar is read straight away.
		/// </summary>
		public override bool TryParseExact(string s, string format, IFormatProvider provider, System.Globalization.DateTimeStyles styles, out ExDateTime result)
		{
			// A CultureInfo or a DateTimeFormatInfo both work as the provider, since each returns
			// a DateTimeFormatInfo for this request. The explicit cast throws InvalidCastException
			// if the provider returns some other type.
			System.Globalization.DateTimeFormatInfo dtf = (System.Globalization.DateTimeFormatInfo)provider.GetFormat(typeof(System.Globalization.DateTimeFormatInfo));
			originalCalendar = dtf.Calendar;
			try
			{
				// Hands the parse to the overload that takes the wrapping format info. That
				// wrapper's OriginalDateTimeFormat is what both TryDateTimeDataset overrides copy
				// into each dataset.
				return TryParseExact(s, format, new DateTimeCalendarExDateTimeFormatInfo(provider), styles, out result);
			}
			finally
			{
				originalCalendar = null;
			}
		}
		/// <summary>
		/// Without a provider there is no calendar to borrow. So this overload and TryParse below
		/// throw ArgumentException instead of returning false.
		/// </summary>
		public override bool TryParseExact(string s, string format, System.Globalization.DateTimeStyles styles, out ExDateTime result)
		{
			throw new ArgumentException(
				Common.GetExceptionMessage("ArgumentException_DateTimeCalendar_NoIFormatProvider"));
		}
		public override bool TryParse(string s, System.Globalization.DateTimeStyles styles, out ExDateTime result)
		{
			throw new ArgumentException(
				Common.GetExceptionMessage("ArgumentException_DateTimeCalendar_NoIFormatProvider"));
		}
		/// <summary>
		/// Copies the wrapper's DateTimeFormatInfo into the dataset before the base parse, so
		/// ToExDateTime later finds the calendar on the dataset itself. Both casts require the
		/// dataset to come from InitDateTimeDataset and the info from the provider-taking
		/// TryParseExact.
		/// </summary>
		protected override bool TryDateTimeDatasetSingleChar(string text, string format, ExDateTimeFormatInfo info, System.Globalization.DateTimeStyles styles, DateTimeDataset date)
		{
			((DateTimeCalendarDateTimeDataset)date).OriginalDateTimeFormat =
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat;
				
			return base.TryDateTimeDatasetSingleChar(text, format, info, styles, date);
		}
		/// <summary>
		/// Same copy as TryDateTimeDatasetSingleChar, done on the multi-character path before
		/// delegating to the base.
		/// </summary>
		protected override bool TryDateTimeDatasetMultiChar(string s, string format, ExDateTimeFormatInfo info, System.Globalization.DateTimeStyles styles, DateTimeDataset date)
		{
			((DateTimeCalendarDateTimeDataset)date).OriginalDateTimeFormat =
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat;
				
			return base.TryDateTimeDatasetMultiChar(s, format, info, styles, date);
		}
		/// <summary>
		/// Matches an era at the head of the remaining text. On a match it sets date.Era and
		/// returns the text after the era. It returns null when no era name matches or the
		/// specifier is anything but "gg".
		/// </summary>
		protected override string FormatEncoderEra(string specifier, ExDateTimeFormatInfo info, string text, System.Globalization.DateTimeStyles styles, DateTimeDataset date)
		{
			string cEra;
			// The borrowed calendar's eras; this calendar's own Eras property always throws.
			int[] Eras = ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.Eras;
			// Strips every '%', so "%gg" is treated as "gg" and "%g" as "g".
			specifier = specifier.Replace("%", "");

			switch(specifier)
			{
				case "gg":
				{
					// Full era names are tried before abbreviated ones, in the order the borrowed
					// calendar lists its eras, and the first prefix match wins. For example, if
					// the text is "A.D. 5" and an era is named "A.D.", that era is stored and " 5"
					// is returned.
					for (int i = 0; i < Eras.Length; i++)
					{
						cEra = ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetEraName(Eras[i]);
						// Empty names are skipped, because an empty prefix would match any text.
						// The length test keeps Substring in range. The == comparison is ordinal
						// and case-sensitive.
						if (cEra.Length > 0 && 
							text.Length >= cEra.Length && 
							text.Substring(0, cEra.Length) == cEra)
						{
							date.Era = Eras[i];
							return text.Substring(cEra.Length);
						}
					}
	
					// Second pass, used only when no full name matched: the same prefix test, this
					// time against abbreviated era names.
					for (int i = 0; i < Eras.Length; i++)
					{
						cEra = ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetAbbreviatedEraName(Eras[i]);
						if (cEra.Length > 0 && 
							text.Length >= cEra.Length && 
							text.Substring(0, cEra.Length) == cEra)
						{
							date.Era = Eras[i];
							return text.Substring(cEra.Length);
						}
					}
					
					return null;
				}
				
				// The single "g" specifier never consumes text when parsing, and neither does any
				// unlisted specifier.
				case "g":
				{
					return null;
				}
			}
			return null;
		}
		/// <summary>
		/// Starts from the base encoder set and removes nine two-letter keys, each a field letter
		/// followed by 'a'. With those entries gone, this calendar's multi-character parse has no
		/// encoder for them.
		/// </summary>
		protected override DateTimeFormatEncoders GetMultiDateTimeFormatEncoders()
		{
			DateTimeFormatEncoders dfe = base.GetMultiDateTimeFormatEncoders();
			dfe.Remove("da");
			dfe.Remove("Ma");
			dfe.Remove("ya");
			dfe.Remove("ha");
			dfe.Remove("Ha");
			dfe.Remove("ma");
			dfe.Remove("sa");
			dfe.Remove("fa");
			dfe.Remove("Fa");
			return dfe;
		}
		/// <summary>
		/// Rejects times outside IsInDateTimeRange with ArgumentOutOfRangeException naming "time".
		/// It then picks the formatter by format length: "G" takes the single-character path, while
		/// "yyyy-MM" and an empty format take the multi-character path.
		/// </summary>
		protected override string GetDateTimeString(string format, ExDateTimeFormatInfo info, ExDateTime time)
		{
			if (!IsInDateTimeRange(time))
			{
				throw new ArgumentOutOfRangeException(
					"time", 
					Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateTime"));
			}
			if (format.Length == 1)
				return GetStringSingleChar(format, info, time);
			else
				return GetStringMultiChar(format, info, time);
		}
		/// <summary>
		/// The DateTimeFormatInfo itself is passed as the provider. Asked for a DateTimeFormatInfo,
		/// it returns itself, so OriginalDateTimeFormat is that same object. Formatting never sets
		/// originalCalendar; the decoders read the calendar from the wrapper instead.
		/// </summary>
		public override string GetDateTimeString(string format, IFormatProvider provider, ExDateTime time)
		{
			DateTimeCalendarExDateTimeFormatInfo info = new DateTimeCalendarExDateTimeFormatInfo(
				(System.Globalization.DateTimeFormatInfo)provider.GetFormat(typeof(System.Globalization.DateTimeFormatInfo)));
			return GetDateTimeString(format, info, time);
		}
		/// <summary>
		/// Provider-less formatting throws ArgumentException, mirroring the provider-less parse
		/// overloads.
		/// </summary>
		public override string GetDateTimeString(string format, ExDateTime time)
		{
			throw new ArgumentException(
				Common.GetExceptionMessage("ArgumentException_DateTimeCalendar_NoIFormatProvider"));
		}
		/// <summary>
		/// Defaults to the "G" format, which is one character long and so takes the
		/// single-character path.
		/// </summary>
		public override string GetDateTimeString(IFormatProvider provider, ExDateTime time)
		{
			return GetDateTimeString("G", provider, time);
		}
		public override string GetDateTimeString(ExDateTime time)
		{
			throw new ArgumentException(
				Common.GetExceptionMessage("ArgumentException_DateTimeCalendar_NoIFormatProvider"));
		}
		/// <summary>
		/// Computes the weekday in the borrowed calendar and names it in the provider's culture.
		/// "dddd" gives the full name, "ddd" the abbreviation, and anything else an empty string.
		/// </summary>
		protected override string FormatDecoderWeekDay(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			System.DayOfWeek dow = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetDayOfWeek((System.DateTime)time);
			switch(specifier)
			{
				case "dddd":
					return ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetDayName(dow);
		
				case "ddd":
					return ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetAbbreviatedDayName(dow);
		
				default:
					return "";
			}
		}
		/// <summary>
		/// Reads the day of month from the borrowed calendar. "dd" pads to two digits, so day 7
		/// gives "07", while "d" and "%d" give "7". Other specifiers yield an empty string.
		/// </summary>
		protected override string FormatDecoderDay(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int day = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetDayOfMonth((System.DateTime)time);

			switch(specifier)
			{
				case "dd":
					return day.ToString("00");

				case "%d":
					return day.ToString("0");

				case "d":
					return day.ToString("0");

				default:
					return "";
			}
		}
		/// <summary>
		/// "MMMM" and "MMM" look up the provider's full or abbreviated name for the month number in
		/// the borrowed calendar. The numeric forms pad like days: month 3 gives "03" for "MM" and
		/// "3" for "M".
		/// </summary>
		protected override string FormatDecoderMonth(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int month = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetMonth((System.DateTime)time);
	
			switch(specifier)
			{
				case "MMMM":
					return ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetMonthName(month);
		
				case "MMM":
					return ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetAbbreviatedMonthName(month);
		
				case "MM":
					return month.ToString("00");
		
				case "%M":
					return month.ToString("0");
		
				case "M":
					return month.ToString("0");
		
				default:
					return "";
			}
		}
		/// <summary>
		/// The year is taken from the borrowed calendar, so the printed number belongs to that
		/// calendar, not to the Gregorian year.
		/// </summary>
		protected override string FormatDecoderYear(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			long year = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetYear((System.DateTime)time);
				
			switch(specifier)
			{
				case "yyyy":
					// Zero padding never truncates: year 812 gives "0812" and year 12345 stays
					// "12345". "yyy" pads to three digits the same way.
					return year.ToString("0000");
		
				case "yyy":
					return year.ToString("000");
		
				// Only the last two digits are kept. For example, 2023 gives "23", and 2005 with
				// "%y" or "y" gives "5".
				case "yy":
					return (year % 100).ToString("00");
		
				case "%y":
					return (year % 100).ToString("0");
		
				case "y":
					return (year % 100).ToString("0");
		
				default:
					return "";
			}
		}
		/// <summary>
		/// Both "g" and "gg" print the full era name for the era the borrowed calendar reports.
		/// Abbreviated era names are used only when parsing, in FormatEncoderEra.
		/// </summary>
		protected override string FormatDecoderEra(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int era = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetEra((System.DateTime)time);
	
			string eraName = ((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.GetEraName(era);
			switch(specifier)
			{
				case "gg":
					return eraName;
		
				case "g":
					return eraName;
		
				default:
					return "";
			}
		}
		protected override string FormatDecoderHour(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int hour = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetHour((System.DateTime)time);
			// Maps hours 0 to 23 onto a 12-hour clock: hour 0 gives 12, hour 12 stays 12, and hour
			// 13 gives 1.
			int hour12 = hour % 12 == 0 ? 12 : hour % 12;
				
			switch(specifier)
			{
				case "hh":
					// The "h" forms print the 12-hour value and the "H" forms print the 0 to 23
					// value. Only the doubled letters pad to two digits, so hour 5 gives "05" with
					// "hh".
					return hour12.ToString("00");
		
				case "%h":
					return hour12.ToString("0");
		
				case "h":
					return hour12.ToString("0");
		
				case "HH":
					return hour.ToString("00");
		
				case "%H":
					return hour.ToString("0");
		
				case "H":
					return hour.ToString("0");
		
				default:
					return "";
			}
		}
		/// <summary>
		/// Same padding rule as day: "mm" gives "04" for minute 4, while "m" and "%m" give "4".
		/// </summary>
		protected override string FormatDecoderMinute(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int minute = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetMinute((System.DateTime)time);
				
			switch(specifier)
			{
				case "mm":
					return minute.ToString("00");
		
				case "%m":
					return minute.ToString("0");
		
				case "m":
					return minute.ToString("0");
		
				default:
					return "";
			}
		}
		/// <summary>
		/// Same padding rule for seconds: "ss" pads to two digits, while "s" and "%s" do not.
		/// </summary>
		protected override string FormatDecoderSecond(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int second = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetSecond((System.DateTime)time);

			switch(specifier)
			{
				case "ss":
					return second.ToString("00");
		
				case "%s":
					return second.ToString("0");
		
				case "s":
					return second.ToString("0");
		
				default:
					return "";
			}
		}
		protected override string FormatDecoderMillisecond(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			double millisecond = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetMilliseconds((System.DateTime)time);
			// Specifiers ending in 'F' drop trailing zeros. The three-digit millisecond text is
			// cut to the specifier length, at most three, and zeros are then stripped from the
			// right. For example, 120 ms with "FF" gives "12", and 0 ms with "F" gives an empty
			// string.
			if (specifier.Substring(specifier.Length - 1) == "F")
			{
				// A '%' prefix is removed only here, so "%F" counts as length one when the text is
				// cut.
				specifier = specifier.Replace("%", "");
				string text = millisecond.ToString("000").Substring(0, specifier.Length < 3 ? specifier.Length : 3);
				for (; text.Length > 0; text = text.Substring(0, text.Length - 1))
				{
					if (text[text.Length - 1] != '0')
						break;
				}
				return text;
			}
			// "fff" prints all three digits, so 120 ms gives "120"; "ff" keeps "12" and "f" keeps
			// "1". The longer forms scale the value and pad it: 120 with "ffff" gives "1200".
			switch(specifier)
			{
				case "fffffff":
					return (millisecond * 10000).ToString("0000000");
					
				case "ffffff":
					return (millisecond * 1000).ToString("000000");
					
				case "fffff":
					return (millisecond * 100).ToString("00000");
					
				case "ffff":
					return (millisecond * 10).ToString("0000");
					
				case "fff":
					return millisecond.ToString("000");
					
				case "ff":
					return millisecond.ToString("000").Substring(0, 2);
		
				case "%f":
					return millisecond.ToString("000").Substring(0, 1);
					
				case "f":
					return millisecond.ToString("000").Substring(0, 1);
					
				default:
					return "";
			}
		}
		/// <summary>
		/// Hours 0 to 11 give the AM designator and 12 to 23 the PM designator, judged by the
		/// borrowed calendar's hour. "t" and "%t" keep only the first character, and an empty
		/// designator stays empty.
		/// </summary>
		protected override string FormatDecoderAMPM(string specifier, ExDateTimeFormatInfo info, ExDateTime time)
		{
			int hour = 
				((DateTimeCalendarExDateTimeFormatInfo)info).OriginalDateTimeFormat.Calendar.GetHour((System.DateTime)time);

			string text = hour<12 ? info.AMDesignator : info.PMDesignator;

			switch(specifier)
			{
				case "tt":
					return text;
		
				case "t":
					if (text.Length > 0)
						return text.Substring(0, 1);
					return text;
		
				case "%t":
					if (text.Length > 0)
						return text.Substring(0, 1);
					return text;
		
				default:
					return "";
			}
		}

		/// <summary>
		/// This dataset also carries the DateTimeFormatInfo of the current parse. It is set by both
		/// TryDateTimeDataset overrides and read by ToExDateTime.
		/// </summary>
		private class DateTimeCalendarDateTimeDataset : DateTimeDataset
		{
			public System.Globalization.DateTimeFormatInfo OriginalDateTimeFormat;
		}
		/// <summary>
		/// Format info that keeps the provider's DateTimeFormatInfo. All culture names and calendar
		/// lookups in this class go through OriginalDateTimeFormat.
		/// </summary>
		private class DateTimeCalendarExDateTimeFormatInfo : ExDateTimeFormatInfo
		{
			/// <summary>
			/// Set by both constructors and never reassigned anywhere in this class.
			/// </summary>
			public System.Globalization.DateTimeFormatInfo OriginalDateTimeFormat;
			/// <summary>
			/// Passes the provider to the base and also asks it for a DateTimeFormatInfo. With a
			/// CultureInfo, that is the culture's DateTimeFormat.
			/// </summary>
			public DateTimeCalendarExDateTimeFormatInfo(IFormatProvider provider)
				: base(provider)
			{
				OriginalDateTimeFormat = 
					(System.Globalization.DateTimeFormatInfo)provider.GetFormat(typeof(System.Globalization.DateTimeFormatInfo));
			}
			/// <summary>
			/// Falls back to DateTimeFormatInfo.CurrentInfo, the format info of the current
			/// culture.
			/// </summary>
			public DateTimeCalendarExDateTimeFormatInfo()
				: base()
			{
				OriginalDateTimeFormat = 
					System.Globalization.DateTimeFormatInfo.CurrentInfo;
			}
		}
	}
}
