/*
 * Parses strings into ExDateTime values and formats ExDateTime values as strings for a calendar,
 * using .NET-style format specifiers. Parsing starts in TryParseExact, which fills a mutable
 * DateTimeDataset by walking the format. A one-character format selects a whole standard pattern
 * from the single-character parser table. Longer formats are split into greedy specifier tokens,
 * each handled by a field parser that returns the unconsumed text, or null on failure. The filled
 * dataset then gets defaults for missing fields, takes a kind and an offset from the
 * DateTimeStyles, and is converted through the calendar's ToExDateTime. Formatting runs the mirror
 * path in GetDateTimeString, where each token maps to a method that returns its text, and all
 * names, separators and patterns come from an ExDateTimeFormatInfo: either the calendar's shared
 * DateTimeFormat or one built from an IFormatProvider for a single call.
 */
using System;
using System.Globalization;
using System.Collections.Specialized;

namespace PelneNor.Globalization
{
    public abstract partial class ExCalendar
    {
        /// <summary>
        /// Mutable holder of date and time fields that the parser methods write into one at a time
        /// while a string is parsed. Each Init constant is a sentinel that TryParseExact compares
        /// against, to tell a field that was never parsed from one that was.
        /// </summary>
        protected class DateTimeDataset
        {
            /// <summary>
            /// Year sentinel far outside the years a calendar works with. After parsing,
            /// TryParseExact replaces it with the current year, or with 1 under
            /// NoCurrentDateDefault.
            /// </summary>
            public const long InitYear = 1000000000000000;
            /// <summary>
            /// Month and day use 0 as unset, because parsed months and days start at 1.
            /// FormatEncoderMonth also relies on Month still being 0 to detect that no month name
            /// matched.
            /// </summary>
            public const int InitMonth = 0;
            public const int InitDay = 0;
            /// <summary>
            /// The time sentinels are used only by the parameterless constructor. TryParseExact
            /// builds its dataset with zeros for hour through millisecond, so the hour parser can
            /// add onto Hour.
            /// </summary>
            public const int InitHour = -1;
            public const int InitMinute = -1;
            public const int InitSecond = -1;
            public const int InitMillisecond = -1;
            /// <summary>
            /// Era -1 means no era was read from the text. TryParseExact turns it into 0, the value
            /// the overloads without an era argument pass.
            /// </summary>
            public const int InitEra = -1;
            /// <summary>
            /// Offset sentinel in hours. TryParseExact treats any other value in TimeZoneOffset as
            /// an offset that was read from the text.
            /// </summary>
            public const double InitOffset = 99.9;

            public long Year;
            public int Month;
            public int Day;
            public int Hour;
            public int Minute;
            public int Second;
            /// <summary>
            /// Milliseconds are a double, so digits beyond the third survive. For example, "12345"
            /// under "fffff" is stored as 123.45.
            /// </summary>
            public double Millisecond;
            /// <summary>
            /// Signed offset in hours. For example, +05:30 is stored as 5.5 and -05:30 as -5.5.
            /// </summary>
            public double TimeZoneOffset;
            public int Era;

            /// <summary>
            /// Stores every field as given, with no range checks, so a value such as month 13
            /// reaches the calendar's ToExDateTime unchanged.
            /// </summary>
            public DateTimeDataset(
                long year,
                int month,
                int day,
                int hour,
                int minute,
                int second,
                double millisecond,
                double offset,
                int era)
            {
                Year = year;
                Month = month;
                Day = day;
                Hour = hour;
                Minute = minute;
                Second = second;
                Millisecond = millisecond;
                TimeZoneOffset = offset;
                Era = era;
            }

            /// <summary>
            /// Leaves offset and era at their sentinels, so the data counts as having no parsed
            /// offset and no parsed era.
            /// </summary>
            public DateTimeDataset(long year,int month,int day,int hour,int minute,int second,double millisecond)
                :
                this(year,month,day,hour,minute,second,millisecond,InitOffset,InitEra)
            { }
            public DateTimeDataset()
                :
                this(InitYear,InitMonth,InitDay,InitHour,InitMinute,InitSecond,InitMillisecond,InitOffset,InitEra)
            { }

            /// <summary>
            /// Overwrites every field of the target with this instance's values. The target must
            /// not be null.
            /// </summary>
            public void CopyTo(DateTimeDataset date)
            {
                date.Year = Year;
                date.Month = Month;
                date.Day = Day;
                date.Hour = Hour;
                date.Minute = Minute;
                date.Second = Second;
                date.Millisecond = Millisecond;
                date.TimeZoneOffset = TimeZoneOffset;
                date.Era = Era;
            }

            /// <summary>
            /// Diagnostic text of the raw fields: year 987, month 3, day 7, 09:05:02 and 500 ms
            /// give 987-03-07T09:05:02.500. Sentinels print as their raw numbers.
            /// </summary>
            public override string ToString()
            {
                string exp = "";
                exp += Year.ToString() + "-" + Month.ToString("00") + "-" + Day.ToString("00");
                exp += "T" + Hour.ToString("00") + ":" + Minute.ToString("00") + ":" + Second.ToString("00") + ".";
                exp += Millisecond.ToString("000");
                return exp;
            }
        }

        /// <summary>
        /// Writable set of the names, separators and patterns that the parser and formatter read.
        /// It is filled from a DateTimeFormatInfo and can be copied back into one. It accepts name
        /// arrays of any length; the seven-day and thirteen-month lengths are checked only when
        /// CopyDayNamesTo or CopyMonthNamesTo writes them into a DateTimeFormatInfo.
        /// </summary>
        protected class ExDateTimeFormatInfo
        {
            private string[] _dayNames;
            private string[] _abbreviatedDayNames;
            private string[] _shortestDayNames;

            private string[] _monthNames;
            private string[] _abbreviatedMonthNames;
            private string[] _monthGenitiveNames;
            private string[] _abbreviatedMonthGenitiveNames;

            private string _dateSeparator;
            private string _timeSeparator;
            /// <summary>
            /// Only this field has an initializer. Every private field is overwritten anyway by the
            /// copy calls both constructors run.
            /// </summary>
            private string _aMDesignator = "";
            private string _pMDesignator;

            public string _longDatePattern;
            public string _shortDatePattern;
            public string _longTimePattern;
            public string _shortTimePattern;
            public string _fullDateTimePattern;
            public string _yearMonthPattern;
            public string _monthDayPattern;

            /// <summary>
            /// Pattern lists that GetDateTimePatternForParse combines into the candidates tried by
            /// TryParse without a provider. They start empty, so that method yields no candidates
            /// until they are filled.
            /// </summary>
            public string[] AvaiableLongDatePattern = new string[0];
            public string[] AvaiableShortDatePattern = new string[0];
            public string[] AvaiableLongTimePattern = new string[0];
            public string[] AvaiableShortTimePattern = new string[0];
            /// <summary>
            /// Whole extra patterns, placed before every generated combination in the candidate
            /// list.
            /// </summary>
            public string[] OptionalDateTimePattern = new string[0];

            /// <summary>
            /// Takes the DateTimeFormatInfo from the provider and copies all four groups of
            /// settings. If the provider returns null for that type, the first copy call throws
            /// ArgumentNullException.
            /// </summary>
            public ExDateTimeFormatInfo(IFormatProvider provider)
            {
                DateTimeFormatInfo info = (DateTimeFormatInfo)provider.GetFormat(typeof(DateTimeFormatInfo));
                CopyDayNamesFrom(info);
                CopyMonthNamesFrom(info);
                CopyDateTimeSeparatorsFrom(info);
                CopyDateTimePatternsFrom(info);
            }

            /// <summary>
            /// Copies DateTimeFormatInfo.CurrentInfo, so the settings follow the current culture at
            /// construction time and do not track later culture changes.
            /// </summary>
            public ExDateTimeFormatInfo()
                : this(DateTimeFormatInfo.CurrentInfo)
            { }

            // DayNames
            public string[] DayNames
            {
                get
                {
                    return _dayNames;
                }
                // Rejects a null array or any null element but accepts any length. The array is
                // stored by reference, so later edits to it by the caller show through here.
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DayNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("DayNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _dayNames = value;
                }
            }
            public string[] AbbreviatedDayNames
            {
                get
                {
                    return _abbreviatedDayNames;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("AbbreviatedDayNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("AbbreviatedDayNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _abbreviatedDayNames = value;
                }
            }
            public string[] ShortestDayNames
            {
                get
                {
                    return _shortestDayNames;
                }
                set
                {
                    // Same checks as DayNames; the parameter name in the exceptions is the
                    // singular form.
                    if(value == null)
                        throw new ArgumentNullException("ShortestDayName",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("ShortestDayName[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _shortestDayNames = value;
                }
            }

            /// <summary>
            /// Assigns through the validating properties, so a null array or null entry in info
            /// throws before any later group is copied.
            /// </summary>
            public void CopyDayNamesFrom(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                DayNames = info.DayNames;
                AbbreviatedDayNames = info.AbbreviatedDayNames;
                ShortestDayNames = info.ShortestDayNames;
            }
            /// <summary>
            /// Writes the day-name arrays into a writable DateTimeFormatInfo. Each length check
            /// runs just before its own assignment. If the abbreviated or shortest names are not
            /// seven long, the arrays before them have already been written when the
            /// ArgumentException is thrown.
            /// </summary>
            public void CopyDayNamesTo(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                if(info.IsReadOnly)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_ReadOnly"), "info");
                if(_dayNames.Length != 7)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadDayOfWeekLength"));
                info.DayNames = _dayNames;
                if(_abbreviatedDayNames.Length != 7)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadDayOfWeekLength"));
                info.AbbreviatedDayNames = _abbreviatedDayNames;
                if(_shortestDayNames.Length != 7)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadDayOfWeekLength"));
                info.ShortestDayNames = _shortestDayNames;
            }

            // MonthNames
            public string[] MonthNames
            {
                get
                {
                    return _monthNames;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("MonthNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("MonthNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    // Month arrays follow the DateTimeFormatInfo layout, where index 0 is month 1
                    // and a thirteenth slot exists for a possible extra month.
                    _monthNames = value;
                }
            }
            public string[] AbbreviatedMonthNames
            {
                get
                {
                    return _abbreviatedMonthNames;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("AbbreviatedMonthNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("AbbreviatedMonthNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _abbreviatedMonthNames = value;
                }
            }
            public string[] MonthGenitiveNames
            {
                get
                {
                    return _monthGenitiveNames;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("MonthGenitiveNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("MonthGenitiveNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _monthGenitiveNames = value;
                }
            }
            public string[] AbbreviatedMonthGenitiveNames
            {
                get
                {
                    return _abbreviatedMonthGenitiveNames;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("AbbreviatedMonthGenitiveNames",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    for(int i = 0; i < value.Length; i++)
                    {
                        if(value[i] == null)
                            throw new ArgumentNullException("AbbreviatedMonthGenitiveNames[" + i.ToString() + "]",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    }
                    _abbreviatedMonthGenitiveNames = value;
                }
            }

            /// <summary>
            /// Copies all four month-name arrays from info through the validating setters.
            /// </summary>
            public void CopyMonthNamesFrom(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                MonthNames = info.MonthNames;
                AbbreviatedMonthNames = info.AbbreviatedMonthNames;
                MonthGenitiveNames = info.MonthGenitiveNames;
                AbbreviatedMonthGenitiveNames = info.AbbreviatedMonthGenitiveNames;
            }
            /// <summary>
            /// Requires thirteen entries per array, the length DateTimeFormatInfo uses. As with day
            /// names, arrays that passed their own check are already written when a later check
            /// throws.
            /// </summary>
            public void CopyMonthNamesTo(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                if(info.IsReadOnly)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_ReadOnly"),"info");
                if(_monthNames.Length != 13)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadMonthsLength"));
                info.MonthNames = _monthNames;
                if(_abbreviatedMonthNames.Length != 13)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadMonthsLength"));
                info.AbbreviatedMonthNames = _abbreviatedMonthNames;
                if(_monthGenitiveNames.Length != 13)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadMonthsLength"));
                info.MonthGenitiveNames = _monthGenitiveNames;
                if(_abbreviatedMonthGenitiveNames.Length != 13)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_BadMonthsLength"));
                info.AbbreviatedMonthGenitiveNames = _abbreviatedMonthGenitiveNames;
            }

            // containing DateSeparator, TimeSeparator, AMDesignator, PMDesignator
            public string DateSeparator
            {
                get
                {
                    return _dateSeparator;
                }
                // Separators and designators reject only null. An empty string is accepted:
                // FormatEncoderAMPM treats an empty designator as a failed match, and an empty
                // separator matches without consuming any text.
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _dateSeparator = value;
                }
            }
            public string TimeSeparator
            {
                get
                {
                    return _timeSeparator;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _timeSeparator = value;
                }
            }
            public string AMDesignator
            {
                get
                {
                    return _aMDesignator;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _aMDesignator = value;
                }
            }
            public string PMDesignator
            {
                get
                {
                    return _pMDesignator;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _pMDesignator = value;
                }
            }

            /// <summary>
            /// Copies the date and time separators and the two designators from info, each through
            /// the null-checking setters.
            /// </summary>
            public void CopyDateTimeSeparatorsFrom(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                DateSeparator = info.DateSeparator;
                TimeSeparator = info.TimeSeparator;
                AMDesignator = info.AMDesignator;
                PMDesignator = info.PMDesignator;
            }
            /// <summary>
            /// Writes the four strings back into info, which must not be read-only.
            /// </summary>
            public void CopyDateTimeSeparatorsTo(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                if(info.IsReadOnly)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_ReadOnly"),"info");
                info.DateSeparator = DateSeparator;
                info.TimeSeparator = TimeSeparator;
                info.AMDesignator = AMDesignator;
                info.PMDesignator = PMDesignator;
            }

            // containing LongDatePattern, ShortDatePattern, LongTimePattern, ShortTimePattern, FullDateTimePattern, YearMonthPattern, MonthDayPattern
            public string LongDatePattern
            {
                get
                {
                    return _longDatePattern;
                }
                // Pattern setters reject only null. The patterns are not checked for valid
                // specifiers until a parse or format call walks them.
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _longDatePattern = value;
                }
            }
            public string ShortDatePattern
            {
                get
                {
                    return _shortDatePattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _shortDatePattern = value;
                }
            }
            public string LongTimePattern
            {
                get
                {
                    return _longTimePattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _longTimePattern = value;
                }
            }
            public string ShortTimePattern
            {
                get
                {
                    return _shortTimePattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _shortTimePattern = value;
                }
            }
            public string FullDateTimePattern
            {
                get
                {
                    return _fullDateTimePattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _fullDateTimePattern = value;
                }
            }
            public string YearMonthPattern
            {
                get
                {
                    return _yearMonthPattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _yearMonthPattern = value;
                }
            }
            public string MonthDayPattern
            {
                get
                {
                    return _monthDayPattern;
                }
                set
                {
                    if(value == null)
                        throw new ArgumentNullException("DateSeparator",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                    _monthDayPattern = value;
                }
            }
            /// <summary>
            /// Fixed patterns that do not depend on the copied culture. The "s" and "u" specifiers
            /// use the second and third. The "r" specifier reads the en-US RFC1123 pattern instead
            /// of this one.
            /// </summary>
            public string RFC1123Pattern
            {
                get
                {
                    return "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
                }
            }
            public string SortableDateTimePattern
            {
                get
                {
                    return "yyyy'-'MM'-'dd'T'HH':'mm':'ss";
                }
            }
            public string UniversalSortableDateTimePattern
            {
                get
                {
                    return "yyyy'-'MM'-'dd HH':'mm':'ss'Z'";
                }
            }

            /// <summary>
            /// Virtual, so a subclass can copy or adjust more patterns. The constructor calls it,
            /// so an override runs before the subclass's own constructor body.
            /// </summary>
            public virtual void CopyDateTimePatternsFrom(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                LongDatePattern = info.LongDatePattern;
                ShortDatePattern = info.ShortDatePattern;
                LongTimePattern = info.LongTimePattern;
                ShortTimePattern = info.ShortTimePattern;
                FullDateTimePattern = info.FullDateTimePattern;
                YearMonthPattern = info.YearMonthPattern;
                MonthDayPattern = info.MonthDayPattern;
            }
            /// <summary>
            /// Counterpart of CopyDateTimePatternsFrom. It requires a writable info and does no
            /// validation of its own beyond null and read-only.
            /// </summary>
            public virtual void CopyDateTimePatternsTo(DateTimeFormatInfo info)
            {
                if(info == null)
                    throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
                if(info.IsReadOnly)
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_ReadOnly"),"info");
                info.LongDatePattern = LongDatePattern;
                info.ShortDatePattern = ShortDatePattern;
                info.LongTimePattern = LongTimePattern;
                info.ShortTimePattern = ShortTimePattern;
                info.FullDateTimePattern = FullDateTimePattern;
                info.YearMonthPattern = YearMonthPattern;
                info.MonthDayPattern = MonthDayPattern;
            }

            /// <summary>
            /// Builds every candidate pattern that TryParse without a provider tries, in this
            /// order: the optional patterns, each long date, each short date, each date joined to
            /// each time, then each long time and each short time. The size formula counts these
            /// groups. With L long and S short dates and T long and U short times, (L+S+1)*(T+U+1)
            /// expands to the (L+S)(T+U) pairs, plus L+S dates, plus T+U times, plus 1; the -1
            /// drops that lone 1. Example: L=2, S=1, T=1, U=1 gives 4*3-1 = 11 generated entries.
            /// </summary>
            public string[] GetDateTimePatternForParse()
            {
                int count = OptionalDateTimePattern.Length +
                    (AvaiableLongDatePattern.Length + AvaiableShortDatePattern.Length + 1)
                    *
                    (AvaiableLongTimePattern.Length + AvaiableShortTimePattern.Length + 1) - 1;
                string[] format = new string[count];
                // The optional patterns go first, so they win when they and a generated pattern
                // could both match.
                OptionalDateTimePattern.CopyTo(format,0);

                // prior is the next free slot. It ends exactly at count because the loops below
                // fill the groups counted in the size formula.
                int prior = OptionalDateTimePattern.Length;
                for(int i = 0; i < AvaiableLongDatePattern.Length; i++)
                {
                    format[prior] = AvaiableLongDatePattern[i];
                    prior++;
                }
                for(int i = 0; i < AvaiableShortDatePattern.Length; i++)
                {
                    format[prior] = AvaiableShortDatePattern[i];
                    prior++;
                }

                // Date and time are joined by '?', which TryDateTimeDatasetMultiChar reads as any
                // single character. "yyyy/MM/dd?HH:mm" therefore accepts a space, a 'T' or any
                // other one-character separator.
                for(int i = 0; i < AvaiableLongDatePattern.Length; i++)
                {
                    for(int j = 0; j < AvaiableLongTimePattern.Length; j++)
                    {
                        format[prior] = AvaiableLongDatePattern[i] + "?" + AvaiableLongTimePattern[j];
                        prior++;
                    }
                    for(int j = 0; j < AvaiableShortTimePattern.Length; j++)
                    {
                        format[prior] = AvaiableLongDatePattern[i] + "?" + AvaiableShortTimePattern[j];
                        prior++;
                    }
                }
                for(int i = 0; i < AvaiableShortDatePattern.Length; i++)
                {
                    for(int j = 0; j < AvaiableLongTimePattern.Length; j++)
                    {
                        format[prior] = AvaiableShortDatePattern[i] + "?" + AvaiableLongTimePattern[j];
                        prior++;
                    }
                    for(int j = 0; j < AvaiableShortTimePattern.Length; j++)
                    {
                        format[prior] = AvaiableShortDatePattern[i] + "?" + AvaiableShortTimePattern[j];
                        prior++;
                    }
                }
                // Time-only candidates come last, so a string holding both a date and a time is
                // tried against the combined forms first.
                for(int j = 0; j < AvaiableLongTimePattern.Length; j++)
                {
                    format[prior] = AvaiableLongTimePattern[j];
                    prior++;
                }
                for(int j = 0; j < AvaiableShortTimePattern.Length; j++)
                {
                    format[prior] = AvaiableShortTimePattern[j];
                    prior++;
                }
                return format;
            }
            /// <summary>
            /// Starts from a new writable DateTimeFormatInfo and overwrites its settings. The
            /// length checks in CopyDayNamesTo and CopyMonthNamesTo make this throw when the name
            /// arrays are not seven and thirteen long.
            /// </summary>
            public DateTimeFormatInfo GetDateTimeFormatInfo()
            {
                DateTimeFormatInfo info = new DateTimeFormatInfo();
                CopyDayNamesTo(info);
                CopyMonthNamesTo(info);
                CopyDateTimeSeparatorsTo(info);
                CopyDateTimePatternsTo(info);
                return info;
            }
        }

        /// <summary>
        /// One era of the calendar: its number, the half-open tick range [MinExDateTimeTicks,
        /// MaxExDateTimeTicks) that GetEra tests, and the full and abbreviated names matched by the
        /// "gg" and "g" specifiers.
        /// </summary>
        protected class ExEraInfo
        {
            public int Era;
            public double MinExDateTimeTicks;
            public double MaxExDateTimeTicks;
            public string EraName;
            public string AbbreviatedEraName;
            public ExEraInfo()
            {
            }
        }

        /// <summary>
        /// Name-keyed table of parser delegates. Keys compare case-sensitively under an
        /// English-culture comparer, so "d" and "D", or "m" and "M", are separate entries. Looking
        /// up an absent name returns null, and TryDateTimeDatasetMultiChar relies on that to find
        /// where a specifier token ends.
        /// </summary>
        protected class DateTimeFormatEncoders : NameObjectCollectionBase
        {
            public DateTimeFormatEncoders()
                : base(StringComparer.Create(new CultureInfo("en"),false))
            { }

            public void Add(string name,DateTimeFormatEncoder formatter)
            {
                BaseAdd(name,formatter);
            }
            public void Remove(string name)
            {
                BaseRemove(name);
            }
            public void RemoveAt(int index)
            {
                BaseRemoveAt(index);
            }
            public DateTimeFormatEncoder Get(string name)
            {
                return (DateTimeFormatEncoder)BaseGet(name);
            }
            public DateTimeFormatEncoder this[string name]
            {
                get { return (DateTimeFormatEncoder)BaseGet(name); }
            }
            /// <summary>
            /// Access by position follows insertion order. TryDateTimeDatasetSingleChar walks the
            /// table this way, comparing Keys with plain string equality.
            /// </summary>
            public DateTimeFormatEncoder this[int index]
            {
                get { return (DateTimeFormatEncoder)BaseGet(index); }
            }
        }

        /// <summary>
        /// Same structure as DateTimeFormatEncoders, holding formatter delegates.
        /// GetStringMultiChar relies on null from an absent name in the same way.
        /// </summary>
        protected class DateTimeFormatDecoders : NameObjectCollectionBase
        {
            public DateTimeFormatDecoders()
                : base(StringComparer.Create(new CultureInfo("en"),false))
            { }

            public void Add(string name,DateTimeFormatDecoder formatter)
            {
                BaseAdd(name,formatter);
            }
            public void Remove(string name)
            {
                BaseRemove(name);
            }
            public void RemoveAt(int index)
            {
                BaseRemoveAt(index);
            }
            public DateTimeFormatDecoder Get(string name)
            {
                return (DateTimeFormatDecoder)BaseGet(name);
            }
            public DateTimeFormatDecoder this[string name]
            {
                get { return (DateTimeFormatDecoder)BaseGet(name); }
            }
            public DateTimeFormatDecoder this[int index]
            {
                get { return (DateTimeFormatDecoder)BaseGet(index); }
            }
        }

        /// <summary>
        /// Parser delegate. It reads the field named by specifier from the front of text into date
        /// and returns the text left after it, or null when the text does not fit. Whole-pattern
        /// parsers return an empty string when they consumed everything.
        /// </summary>
        protected delegate string DateTimeFormatEncoder(string specifier,ExDateTimeFormatInfo info,
                                                        string text,DateTimeStyles styles,DateTimeDataset date);
        /// <summary>
        /// Formatter delegate: returns the text for one specifier of time.
        /// </summary>
        protected delegate string DateTimeFormatDecoder(string specifier,ExDateTimeFormatInfo info,ExDateTime time);

        #region DateTimeString

        // get-set //
        public virtual string DateSeparator
        {
            // The calendar-level separator and pattern properties forward to the shared
            // DateTimeFormat. A change made here affects every later parse and format call on this
            // calendar that does not pass its own provider.
            get
            {
                return DateTimeFormat.DateSeparator;
            }
            set
            {
                DateTimeFormat.DateSeparator = value;
            }
        }
        public virtual string TimeSeparator
        {
            get
            {
                return DateTimeFormat.TimeSeparator;
            }
            set
            {
                DateTimeFormat.TimeSeparator = value;
            }
        }
        public virtual string AMDesignator
        {
            get
            {
                return DateTimeFormat.AMDesignator;
            }
            set
            {
                DateTimeFormat.AMDesignator = value;
            }
        }
        public virtual string PMDesignator
        {
            get
            {
                return DateTimeFormat.PMDesignator;
            }
            set
            {
                DateTimeFormat.PMDesignator = value;
            }
        }

        public virtual string LongDatePattern
        {
            get
            {
                return DateTimeFormat.LongDatePattern;
            }
            set
            {
                DateTimeFormat.LongDatePattern = value;
            }
        }
        public virtual string ShortDatePattern
        {
            get
            {
                return DateTimeFormat.ShortDatePattern;
            }
            set
            {
                DateTimeFormat.ShortDatePattern = value;
            }
        }
        public virtual string LongTimePattern
        {
            get
            {
                return DateTimeFormat.LongTimePattern;
            }
            set
            {
                DateTimeFormat.LongTimePattern = value;
            }
        }
        public virtual string ShortTimePattern
        {
            get
            {
                return DateTimeFormat.ShortTimePattern;
            }
            set
            {
                DateTimeFormat.ShortTimePattern = value;
            }
        }
        public virtual string FullDateTimePattern
        {
            get
            {
                return DateTimeFormat.FullDateTimePattern;
            }
            set
            {
                DateTimeFormat.FullDateTimePattern = value;
            }
        }
        public virtual string YearMonthPattern
        {
            get
            {
                return DateTimeFormat.YearMonthPattern;
            }
            set
            {
                DateTimeFormat.YearMonthPattern = value;
            }
        }
        public virtual string MonthDayPattern
        {
            get
            {
                return DateTimeFormat.MonthDayPattern;
            }
            set
            {
                DateTimeFormat.MonthDayPattern = value;
            }
        }
        /// <summary>
        /// Read-only, because ExDateTimeFormatInfo returns fixed pattern strings for these three.
        /// </summary>
        public virtual string RFC1123Pattern
        {
            get
            {
                return DateTimeFormat.RFC1123Pattern;
            }
        }
        public virtual string SortableDateTimePattern
        {
            get
            {
                return DateTimeFormat.SortableDateTimePattern;
            }
        }
        public virtual string UniversalSortableDateTimePattern
        {
            get
            {
                return DateTimeFormat.UniversalSortableDateTimePattern;
            }
        }

        // method //
        public virtual void CopyDateTimeSeparatorsFrom(DateTimeFormatInfo info)
        {
            // Forwarding methods; the null and read-only checks happen in ExDateTimeFormatInfo.
            DateTimeFormat.CopyDateTimeSeparatorsFrom(info);
        }
        public virtual void CopyDateTimeSeparatorsTo(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyDateTimeSeparatorsTo(info);
        }
        public virtual void CopyDateTimePatternsFrom(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyDateTimePatternsFrom(info);
        }
        public virtual void CopyDateTimePatternsTo(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyDateTimePatternsTo(info);
        }

        // parse //

        protected virtual DateTimeDataset InitDateTimeDataset(DateTimeDataset date)
        {
            // Hook called on the fresh dataset before parsing. A subclass can preset fields here.
            // Any field set to a non-sentinel value is no longer replaced by the defaults in
            // TryParseExact, and a parsed value can still overwrite it.
            return date;
        }
        /// <summary>
        /// Core parser that all other TryParseExact, ParseExact, TryParse and Parse overloads end
        /// in. It fills a dataset from the text and completes the missing fields. It then chooses a
        /// kind and an offset from styles, converts through ToExDateTime, and checks the supported
        /// range. Text that does not fit gives false. ArgumentException is thrown for invalid style
        /// combinations and for a multi-character format that starts with '*' or '?'.
        /// </summary>
        protected virtual bool TryParseExact(string s,string format,ExDateTimeFormatInfo info,DateTimeStyles styles,out ExDateTime result)
        {
            result = new ExDateTime();
            // Date and era fields start at sentinels, but hour through millisecond start at 0
            // rather than -1. The hour parser adds to Hour and the AM/PM parser adds 12 to it, so
            // when no time is read the result is midnight.
            DateTimeDataset date = InitDateTimeDataset(new DateTimeDataset(
                DateTimeDataset.InitYear,DateTimeDataset.InitMonth,DateTimeDataset.InitDay,0,0,0,0,
                DateTimeDataset.InitOffset,DateTimeDataset.InitEra));
            // A one-character format names a standard pattern such as "d" or "G". Anything longer,
            // and the empty string, is handled as a custom pattern.
            if(format.Length == 1)
            {
                if(!TryDateTimeDatasetSingleChar(s,format,info,styles,date))
                    return false;
            }
            else if(!TryDateTimeDatasetMultiChar(s,format,info,styles,date))
                return false;

            if(date.Era == DateTimeDataset.InitEra)
                date.Era = 0;
            // Today in this calendar, read through GetYear, GetMonth and GetDayOfMonth rather than
            // the Gregorian fields of DateTime.
            ExDateTime now = (ExDateTime)DateTime.Now;
            // The whole date defaults only when the text supplied none of year, month and day.
            // NoCurrentDateDefault gives year 1, month 1, day 1; otherwise today's date is used. A
            // time-only string such as "14:30" therefore lands on today.
            if(date.Year == DateTimeDataset.InitYear && date.Month == DateTimeDataset.InitMonth && date.Day == DateTimeDataset.InitDay)
            {
                if((styles & DateTimeStyles.NoCurrentDateDefault) == DateTimeStyles.NoCurrentDateDefault)
                {
                    date.Year = 1;
                    date.Month = 1;
                    date.Day = 1;
                }
                else
                {
                    date.Year = GetYear(now);
                    date.Month = GetMonth(now);
                    date.Day = GetDayOfMonth(now);
                }
            }
            // A partial date fills in the rest field by field: a missing year is the current year,
            // and a missing month or day is 1. Example: "March" under "MMMM" gives day 1 of March
            // in the current year.
            if(date.Year == DateTimeDataset.InitYear)
                date.Year = GetYear(now);
            if(date.Month == DateTimeDataset.InitMonth)
                date.Month = 1;
            if(date.Day == DateTimeDataset.InitDay)
                date.Day = 1;

            // The style checks come after parsing, so text that fails to parse returns false
            // before an invalid style combination can throw.
            if((styles & DateTimeStyles.RoundtripKind) == DateTimeStyles.RoundtripKind)
                throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_RoundtripKind"),"styles");
            if((styles & (DateTimeStyles.AssumeLocal | DateTimeStyles.AssumeUniversal)) == (DateTimeStyles.AssumeLocal | DateTimeStyles.AssumeUniversal))
                throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_AssumeKind"),"styles");

            // offset is an amount subtracted from the parsed wall time, and kind labels the
            // result. Ticks are days, so the subtraction uses TotalDays. Example with a local
            // offset of +1 h: "12:00+09:00" without AdjustToUniversal becomes Local, with offset 9
            // - 1 = 8 h, giving 04:00. With AdjustToUniversal it becomes Utc 03:00.
            DateTimeKind kind;
            ExTimeSpan offset;
            if(date.TimeZoneOffset != DateTimeDataset.InitOffset)
            {
                if((styles & DateTimeStyles.AdjustToUniversal) == DateTimeStyles.AdjustToUniversal)
                {
                    kind = DateTimeKind.Utc;
                    offset = ExTimeSpan.FromHours(date.TimeZoneOffset);
                }
                else
                {
                    kind = DateTimeKind.Local;
                    // The local offset is taken for the parsed calendar date, so the
                    // daylight-saving state of that date applies when the date lies in the
                    // DateTime range.
                    offset = GetTimeZoneOffset(date.Year,date.Month,date.Day,date.Era);
                    offset = ExTimeSpan.FromHours(date.TimeZoneOffset) - offset;
                }
            }
            else if((styles & DateTimeStyles.AssumeUniversal) == DateTimeStyles.AssumeUniversal)
            {
                // With no offset in the text, AssumeUniversal reads the wall time as UTC.
                // AdjustToUniversal keeps it as is; otherwise the negated local offset is
                // subtracted, which adds the local offset and gives local time.
                if((styles & DateTimeStyles.AdjustToUniversal) == DateTimeStyles.AdjustToUniversal)
                {
                    kind = DateTimeKind.Utc;
                    offset = ExTimeSpan.FromHours(0);
                }
                else
                {
                    kind = DateTimeKind.Local;
                    offset = -1d * GetTimeZoneOffset(date.Year,date.Month,date.Day,date.Era);
                }
            }
            else if((styles & DateTimeStyles.AssumeLocal) == DateTimeStyles.AssumeLocal)
            {
                // AssumeLocal reads the wall time as local. AdjustToUniversal converts it to UTC
                // by subtracting the local offset; otherwise it is kept and marked Local.
                if((styles & DateTimeStyles.AdjustToUniversal) == DateTimeStyles.AdjustToUniversal)
                {
                    kind = DateTimeKind.Utc;
                    offset = GetTimeZoneOffset(date.Year,date.Month,date.Day,date.Era);
                }
                else
                {
                    kind = DateTimeKind.Local;
                    offset = ExTimeSpan.FromHours(0);
                }
            }
            else
            {
                // Without an offset in the text or an Assume flag, the wall time is kept unchanged
                // and marked Unspecified. AdjustToUniversal alone changes nothing here.
                kind = DateTimeKind.Unspecified;
                offset = ExTimeSpan.FromHours(0);
            }

            // Any exception from the conversion or from building the result, for example for a
            // field value the calendar rejects, becomes a false result.
            try
            {
                double ticks = ToExDateTime(date).Ticks - offset.TotalDays;
                // The range check uses the ticks after the offset shift, so a wall time just
                // inside the supported range can fail once the offset moves it outside.
                if(ticks < MinSupportedExDateTime.Ticks || ticks > MaxSupportedExDateTime.Ticks)
                    return false;
                result = new ExDateTime(ticks,kind);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Builds a fresh ExDateTimeFormatInfo from the provider on every call and leaves the
        /// calendar's own DateTimeFormat untouched.
        /// </summary>
        public virtual bool TryParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result)
        {
            return TryParseExact(s,format,new ExDateTimeFormatInfo(provider),styles,out result);
        }
        /// <summary>
        /// Parses with the calendar's shared DateTimeFormat.
        /// </summary>
        public virtual bool TryParseExact(string s,string format,DateTimeStyles styles,out ExDateTime result)
        {
            return TryParseExact(s,format,DateTimeFormat,styles,out result);
        }
        /// <summary>
        /// Tries each format in array order and returns the first success, so the order decides
        /// between formats that match the same text. Each attempt rebuilds the format info from the
        /// provider.
        /// </summary>
        public bool TryParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result)
        {
            for(int i = 0; i < formats.Length; i++)
            {
                if(TryParseExact(s,formats[i],provider,styles,out result))
                    return true;
            }
            // Reached only when no format matched; the result is reset to the default ExDateTime.
            result = new ExDateTime();
            return false;
        }
        public bool TryParseExact(string s,string[] formats,DateTimeStyles styles,out ExDateTime result)
        {
            for(int i = 0; i < formats.Length; i++)
            {
                if(TryParseExact(s,formats[i],styles,out result))
                    return true;
            }
            result = new ExDateTime();
            return false;
        }
        /// <summary>
        /// Throws ArgumentException naming s when no format fits. ArgumentExceptions from the style
        /// checks or from a leading wildcard pass through unchanged.
        /// </summary>
        public ExDateTime ParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParseExact(s,formats,provider,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        public ExDateTime ParseExact(string s,string[] formats,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParseExact(s,formats,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        public ExDateTime ParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParseExact(s,format,provider,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        public ExDateTime ParseExact(string s,string format,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParseExact(s,format,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        /// <summary>
        /// Defaults to DateTimeStyles.None, so unlike Parse, no surrounding or inner whitespace is
        /// skipped.
        /// </summary>
        public ExDateTime ParseExact(string s,string format,IFormatProvider provider)
        {
            return ParseExact(
                s,
                format,
                provider,
                DateTimeStyles.None);
        }
        public ExDateTime ParseExact(string s,string format)
        {
            return ParseExact(
                s,
                format,
                DateTimeStyles.None);
        }

        /// <summary>
        /// Tries every pattern the provider's DateTimeFormatInfo lists through
        /// GetAllDateTimePatterns, not the calendar's own candidate list, and formats are read with
        /// names from that provider.
        /// </summary>
        public virtual bool TryParse(string s,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result)
        {
            DateTimeFormatInfo info = (DateTimeFormatInfo)provider.GetFormat(typeof(DateTimeFormatInfo));
            return TryParseExact(s,info.GetAllDateTimePatterns(),provider,styles,out result);
        }
        /// <summary>
        /// Uses the candidates from GetDateTimePatternForParse. With the Avaiable and Optional
        /// lists all empty, that list is empty and this returns false for any text.
        /// </summary>
        public virtual bool TryParse(string s,DateTimeStyles styles,out ExDateTime result)
        {
            return TryParseExact(s,DateTimeFormat.GetDateTimePatternForParse(),styles,out result);
        }
        /// <summary>
        /// Parse and TryParse without explicit styles use AllowWhiteSpaces, so leading, inner and
        /// trailing spaces are skipped.
        /// </summary>
        public bool TryParse(string s,out ExDateTime result)
        {
            return TryParse(s,DateTimeStyles.AllowWhiteSpaces,out result);
        }
        public ExDateTime Parse(string s,IFormatProvider provider,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParse(s,provider,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        public ExDateTime Parse(string s,DateTimeStyles styles)
        {
            ExDateTime time;
            if(TryParse(s,styles,out time))
                return time;
            throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
        }
        public ExDateTime Parse(string s,IFormatProvider provider)
        {
            return Parse(s,provider,DateTimeStyles.AllowWhiteSpaces);
        }
        public ExDateTime Parse(string s)
        {
            return Parse(s,DateTimeStyles.AllowWhiteSpaces);
        }
        /// <summary>
        /// Gets or replaces the extra patterns that GetDateTimePatternForParse puts first. The
        /// array is shared with DateTimeFormat, not copied.
        /// </summary>
        public string[] OptionalParsePattern
        {
            get
            {
                return DateTimeFormat.OptionalDateTimePattern;
            }
            set
            {
                DateTimeFormat.OptionalDateTimePattern = value;
            }
        }

        /// <summary>
        /// Finds the one-character standard pattern by a case-sensitive scan of the table keys and
        /// runs its parser. Success requires the parser to return an empty string, meaning all of
        /// the text was consumed. An unknown character, a parser failure or leftover text gives
        /// false. Example: "d" runs the short date pattern over the whole string.
        /// </summary>
        protected virtual bool TryDateTimeDatasetSingleChar(string text,string format,ExDateTimeFormatInfo info,DateTimeStyles styles,DateTimeDataset date)
        {
            string specifier = format.Substring(0,1);
            for(int i = 0; i < singleChrEncoders.Count; i++)
            {
                if(singleChrEncoders.Keys[i] == specifier)
                {
                    string exp = singleChrEncoders[i](specifier,info,text,styles,date);
                    if(exp == null || exp != "")
                        return false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Walks format and text together. Each format step is one of four kinds: a greedy
        /// specifier token passed to a parser; a quoted, escaped or plain literal that must match
        /// exactly; '?', which skips one text character; or '*', which lets the next step search
        /// forward in the text. Parsers write into date as they go, so a failure part way through
        /// leaves earlier fields set. The result is true only when the format is used up and the
        /// text is consumed, apart from trailing spaces when allowed or anything after a final '*'.
        /// </summary>
        protected virtual bool TryDateTimeDatasetMultiChar(string s,string format,ExDateTimeFormatInfo info,DateTimeStyles styles,DateTimeDataset date)
        {
            string specifier = "", exp;
            int index = 0;
            bool wildcard = false;
            // A wildcard with nothing before it is treated as a usage error, so it throws instead
            // of returning false.
            if(format.Length > 0)
            {
                if(format[index] == '*' || format[index] == '?')
                    throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExCalendar_ParseWildcard"),"format");
            }
            // Empty text cannot match a non-empty format.
            if(s.Length == 0 && index < format.Length)
                return false;
            // Spaces at the start of the text are first paired off against leading spaces, or a
            // later '?', in the format, before any trimming by style.
            while(index < format.Length && s.Length > 0 && s[0] == ' ')
            {
                if(s.Length < 1)
                    return false;
                if(format[index] == ' ' || format[index] == '?')
                {
                    s = s.Substring(1);
                    index++;
                    continue;
                }
                break;
            }

            // With leading whitespace allowed, the remaining leading spaces are dropped. Without
            // it, a leading space fails the parse unless it is the only character left.
            if((styles & DateTimeStyles.AllowWhiteSpaces) == DateTimeStyles.AllowWhiteSpaces
                 || (styles & DateTimeStyles.AllowLeadingWhite) == DateTimeStyles.AllowLeadingWhite)
                s = s.TrimStart(new char[]{' '});
            if(s.Length > 1 && s[0] == ' ')
                return false;

            while(index < format.Length)
            {
                // specifier is empty between steps. A quote or backslash step replaces it with
                // literal text before the matching code below uses it.
                if(specifier.Length == 0)
                    specifier = format[index].ToString();

                // '*' consumes no text itself; it marks the next step as allowed to skip ahead to
                // a match.
                if(specifier == "*")
                {
                    wildcard = true;
                    specifier = "";
                    index++;
                }
                else if(specifier == "?")
                {
                    // '?' matches exactly one character, of any kind.
                    if(s.Length < 1)
                        return false;
                    s = s.Substring(1);
                    specifier = "";
                    index++;
                }
                else
                {
                    // With inner whitespace allowed, spaces before each step are skipped, except
                    // when the step is itself a literal space that has to match one.
                    if(((styles & DateTimeStyles.AllowWhiteSpaces) == DateTimeStyles.AllowWhiteSpaces
                         || (styles & DateTimeStyles.AllowInnerWhite) == DateTimeStyles.AllowInnerWhite)
                         && specifier != " ")
                        s = s.TrimStart(new char[]{' '});
                    // Each remaining step needs at least one character of text, so a format that
                    // runs past the end of the text fails here.
                    if(s.Length == 0)
                        return false;

                    // Greedy tokenising: the token grows one format character at a time while the
                    // longer string is still a table key. Example: "yyyy-MM" grows "y", "yy",
                    // "yyy", "yyyy" and stops because "yyyy-" is no key, so "yyyy" is parsed and
                    // "-" becomes the next step. Five y's give "yyyy" and then a separate "y".
                    // "%d" becomes one token because both "%" and "%d" are keys.
                    if(multiChrEncoders[specifier] != null)
                    {
                        while(index + 1 < format.Length)
                        {
                            if(multiChrEncoders[specifier + format[index + 1]] == null)
                                break;
                            index++;
                            specifier += format[index];
                        }
                        // The parser returns the rest of the text, or null on a mismatch.
                        exp = multiChrEncoders[specifier](specifier,info,s,styles,date);
                        // After '*', the parser is retried with one more leading character dropped
                        // each time until it succeeds, and running out of text fails. Example:
                        // "*yyyy" on "ab2024" fails on "ab20" and "b202", then reads 2024.
                        if(wildcard && s.Length > 0)
                        {
                            while(s.Length > 0)
                            {
                                if(exp != null)
                                    break;
                                s = s.Substring(1);
                                if(s.Length == 0)
                                    return false;
                                exp = multiChrEncoders[specifier](specifier,info,s,styles,date);
                            }
                        }
                        if(exp == null)
                            return false;
                        // The remaining text replaces s, so the next step starts right after the
                        // parsed field.
                        s = exp;
                    }
                    else
                    {
                        // Quoted literal: the characters up to the matching quote are collected, a
                        // backslash takes the next character as is, and a missing closing quote
                        // fails. The index is left on the closing quote, which the index++ after
                        // the step skips. Example: "'at' HH" matches the text "at 14".
                        if(specifier == "'" || specifier == "\"")
                        {
                            char quote = specifier[0];
                            index++;
                            specifier = "";

                            while(index < format.Length)
                            {
                                if(format[index] == quote)
                                    break;
                                if(format[index] == '\\')
                                {
                                    index++;
                                    if(index >= format.Length)
                                        return false;
                                }
                                specifier += format[index];
                                index++;
                                if(index >= format.Length)
                                    return false;
                            }
                        }
                        else if(specifier == "\\")
                        {
                            // A backslash makes the next format character a one-character literal;
                            // a backslash at the very end of the format fails.
                            index++;
                            if(index >= format.Length)
                                return false;
                            specifier = format[index].ToString();
                        }
                        // After '*', leading text is dropped until it starts with the literal. If
                        // it never does, the comparison below fails.
                        if(wildcard)
                        {
                            while(s.Length >= specifier.Length)
                            {
                                if(s.Substring(0,specifier.Length) == specifier)
                                    break;
                                s = s.Substring(1);
                            }
                        }
                        // Literals compare exactly and case-sensitively. Any character that is not
                        // a table key, such as '-', 'T' or ',', is matched this way as itself.
                        if(s.Length < specifier.Length || s.Substring(0,specifier.Length) != specifier)
                            return false;
                        s = s.Substring(specifier.Length);
                    }
                    // The step is done: the wildcard flag applies only to the single step after
                    // '*'.
                    wildcard = false;
                    specifier = "";
                    index++;
                    continue;
                }
            }
            // A trailing '*' accepts whatever text remains.
            if(wildcard)
                return true;

            // Everything before the leftover text has been consumed, so TrimStart here removes
            // trailing whitespace. Any other leftover character fails the parse.
            if(((styles & DateTimeStyles.AllowWhiteSpaces) == DateTimeStyles.AllowWhiteSpaces
                 || (styles & DateTimeStyles.AllowTrailingWhite) == DateTimeStyles.AllowTrailingWhite))
                s = s.TrimStart(new char[]{' '});
            if(s.Length > 0)
                return false;
            return true;
        }

        #region DateTimeStringEncoder

        /// <summary>
        /// Whole-pattern parsers: each runs the entire text through one pattern and returns "" when
        /// it was fully consumed, or null otherwise. That is the contract
        /// TryDateTimeDatasetSingleChar checks for.
        /// </summary>
        protected virtual string FormatEncoderLongDatePattern(string specifier,ExDateTimeFormatInfo info,
                                                              string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.LongDatePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderShortDatePattern(string specifier,ExDateTimeFormatInfo info,
                                                               string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.ShortDatePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderLongTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                              string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.LongTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderShortTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                               string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.ShortTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderFullDateTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                  string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.FullDateTimePattern,info,styles,date))
                return "";
            return null;
        }
        /// <summary>
        /// Used for "f": the long date and short time patterns joined by one literal space, which
        /// the text must contain at that point.
        /// </summary>
        protected virtual string FormatEncoderLongDateShortTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                       string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.LongDatePattern + " " + info.ShortTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderShortDateLongTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                       string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.ShortDatePattern + " " + info.LongTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderShortDateShortTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                        string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.ShortDatePattern + " " + info.ShortTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderYearMonthPattern(string specifier,ExDateTimeFormatInfo info,
                                                               string text,DateTimeStyles styles,DateTimeDataset date)
        {
            // A year-and-month pattern carries no day, so Day is set to 1 explicitly.
            if(TryDateTimeDatasetMultiChar(text,info.YearMonthPattern,info,styles,date))
            {
                date.Day = 1;
                return "";
            }
            return null;
        }
        protected virtual string FormatEncoderMonthDayPattern(string specifier,ExDateTimeFormatInfo info,
                                                              string text,DateTimeStyles styles,DateTimeDataset date)
        {
            // A month-and-day pattern carries no year, so Year becomes the current year in this
            // calendar, read through GetYear(DateTime).
            if(TryDateTimeDatasetMultiChar(text,info.MonthDayPattern,info,styles,date))
            {
                date.Year = GetYear(DateTime.Now);
                return "";
            }
            return null;
        }
        protected virtual string FormatEncoderRFC1123Pattern(string specifier,ExDateTimeFormatInfo info,
                                                             string text,DateTimeStyles styles,DateTimeDataset date)
        {
            // Parses against the en-US RFC1123 pattern rather than a pattern from info, but the
            // day and month names it contains are still matched against info's name arrays.
            if(TryDateTimeDatasetMultiChar(text,new CultureInfo("en-US").DateTimeFormat.RFC1123Pattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderISO8601Pattern(string specifier,ExDateTimeFormatInfo info,
                                                             string text,DateTimeStyles styles,DateTimeDataset date)
        {
            // Used for "s", with the fixed sortable pattern, so the 'T' between date and time must
            // appear literally.
            if(TryDateTimeDatasetMultiChar(text,info.SortableDateTimePattern,info,styles,date))
                return "";
            return null;
        }
        protected virtual string FormatEncoderUniversalSortableDateTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                               string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.UniversalSortableDateTimePattern,info,styles,date))
                return "";
            return null;
        }
        /// <summary>
        /// Used for "U": the long date and long time patterns joined by a space. No UTC conversion
        /// is applied while parsing.
        /// </summary>
        protected virtual string FormatEncoderUTCUniversalSortableDateTimePattern(string specifier,ExDateTimeFormatInfo info,
                                                                                   string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(TryDateTimeDatasetMultiChar(text,info.LongDatePattern + " " + info.LongTimePattern,info,styles,date))
                return "";
            return null;
        }
        /// <summary>
        /// Checks the names in index order and takes the first one the text starts with. The
        /// weekday is only matched and skipped; it is neither stored nor compared with the parsed
        /// date.
        /// </summary>
        protected virtual string FormatEncoderWeekDay(string specifier,ExDateTimeFormatInfo info,
                                                      string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            switch(specifier)
            {
                case "dddd":
                    for(int i = 0; i < info.DayNames.Length; i++)
                    {
                        exp = info.DayNames[i];
                        if(text.Length >= exp.Length && text.Substring(0,exp.Length) == exp)
                            return text.Substring(exp.Length);
                    }
                    return null;
                case "ddd":
                    for(int j = 0; j < info.AbbreviatedDayNames.Length; j++)
                    {
                        exp = info.AbbreviatedDayNames[j];
                        if(text.Length >= exp.Length && text.Substring(0,exp.Length) == exp)
                            return text.Substring(exp.Length);
                    }
                    return null;
            }
            return null;
        }
        /// <summary>
        /// "dd" takes exactly two characters. "d" and "%d" take one digit, or two when the second
        /// is also a digit, so "7/" gives 7 and "17/" gives 17. No check against the length of the
        /// month happens here.
        /// </summary>
        protected virtual string FormatEncoderDay(string specifier,ExDateTimeFormatInfo info,
                                                  string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            switch(specifier)
            {
                case "dd":
                    if(text.Length < 2)
                        return null;
                    exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Day))
                        return null;
                    return text.Substring(2);
                case "d":
                case "%d":
                    if(text.Length == 0 || !Char.IsDigit(text[0]))
                        return null;
                    if(text.Length < 2 || !Char.IsDigit(text[1]))
                        exp = text.Substring(0,1);
                    else
                        exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Day))
                        return null;
                    return text.Substring(exp.Length);
                case "da":
                    return FormatEncoderDay("d",info,text,styles,date);
            }
            return null;
        }
        protected virtual string FormatEncoderMonth(string specifier,ExDateTimeFormatInfo info,
                                                    string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            string result = "";
            int i;
            string rest;
            switch(specifier)
            {
                // Among the names that begin the text, the longest wins, so when one name is a
                // prefix of another, the longer one is taken. Empty entries, such as an unused
                // thirteenth name, never match, because result.Length < 0 is false. Month is the
                // array index plus one.
                case "MMMM":
                    for(i = 0; i < info.MonthNames.Length; i++)
                    {
                        exp = info.MonthNames[i];
                        if(text.Length >= exp.Length && text.Substring(0,exp.Length) == exp &&
                                                            result.Length < exp.Length)
                        {
                            result = exp;
                            date.Month = i + 1;
                        }
                    }
                    // A miss is detected by Month still holding its unset value 0.
                    if(date.Month == DateTimeDataset.InitMonth)
                        return null;
                    return text.Substring(result.Length);
                case "MMM":
                    for(i = 0; i < info.AbbreviatedMonthNames.Length; i++)
                    {
                        exp = info.AbbreviatedMonthNames[i];
                        if(text.Length >= exp.Length && text.Substring(0,exp.Length) == exp &&
                                                            result.Length < exp.Length)
                        {
                            result = exp;
                            date.Month = i + 1;
                        }
                    }
                    if(date.Month == DateTimeDataset.InitMonth)
                        return null;
                    return text.Substring(result.Length);
                // Two characters, read as an int with no range check.
                case "MM":
                    if(text.Length < 2)
                        return null;
                    exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Month))
                        return null;
                    return text.Substring(2);
                case "M":
                case "%M":
                    if(text.Length == 0 || !Char.IsDigit(text[0]))
                        return null;
                    if(text.Length < 2 || !Char.IsDigit(text[1]))
                        exp = text.Substring(0,1);
                    else
                        exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Month))
                        return null;
                    return text.Substring(exp.Length);
                // "Ma" tries the full name, then the abbreviated name, then one or two digits, and
                // returns the first that fits.
                case "Ma":
                    rest = FormatEncoderMonth("MMMM",info,text,styles,date);
                    if(rest != null)
                        return rest;
                    rest = FormatEncoderMonth("MMM",info,text,styles,date);
                    if(rest != null)
                        return rest;
                    rest = FormatEncoderMonth("M",info,text,styles,date);
                    if(rest != null)
                        return rest;
                    return null;
            }
            return null;
        }
        protected virtual string FormatEncoderYear(string specifier,ExDateTimeFormatInfo info,
                                                   string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            string mark = "";
            int i = 0;
            // "%y" behaves as "y" once the percent sign is removed.
            specifier = specifier.Replace("%","");
            char c;
            switch(specifier)
            {
                case "yyyy":
                case "yyy":
                case "y":
                    // "y", "yyy" and "yyyy" take an optional sign, then at least as many
                    // characters as the specifier has, then any further digits. Example: "y" on
                    // "2024-01" reads 2024 and leaves "-01"; "yyyy" on "-0044/" reads -44 and
                    // leaves "/". The text is not empty here, because TryDateTimeDatasetMultiChar
                    // checks that before each step.
                    if(text[0] == '-' || text[0] == '+')
                    {
                        mark = text[0].ToString();
                        text = text.Substring(mark.Length);
                    }
                    if(text.Length < specifier.Length)
                        return null;
                    exp += text.Substring(i,specifier.Length);
                    i += specifier.Length;
                    for(; i < text.Length; i++)
                    {
                        c = text[i];
                        if(!Char.IsDigit(c))
                            break;
                        exp += c.ToString();
                    }
                    if(!long.TryParse(mark + exp,out date.Year))
                        return null;
                    return text.Substring(exp.Length);
                // "yy" reads two characters starting with a digit. When TwoDigitYearMax is
                // positive, it places them in the hundred-year window ending at TwoDigitYearMax.
                // Example with 2029: "35" becomes 2035, which exceeds 2029, so 1935; "15" becomes
                // 2015.
                case "yy":
                    if(text.Length < 2)
                        return null;
                    if(!Char.IsDigit(text[i]))
                        return null;
                    exp = text.Substring(i,2);
                    if(!long.TryParse(exp,out date.Year))
                        return null;
                    if(date.Year < 0 || date.Year > 99)
                        return null;
                    if(TwoDigitYearMax > 0)
                    {
                        date.Year += (TwoDigitYearMax - TwoDigitYearMax % 100);
                        if(date.Year > TwoDigitYearMax)
                            date.Year -= 100;
                    }
                    return text.Substring(2);
                case "ya":
                    return FormatEncoderYear("y",info,text,styles,date);
            }
            return null;
        }
        /// <summary>
        /// "gg" matches full era names and "g" or "%g" abbreviated ones, taking the first match in
        /// ExEraInfos order. Empty names are skipped, so they cannot match every text. "ga" tries
        /// the full names first, then the abbreviated ones. The loop runs over the length of Eras,
        /// which the constructor sets to one entry per ExEraInfos entry.
        /// </summary>
        protected virtual string FormatEncoderEra(string specifier,ExDateTimeFormatInfo info,
                                                  string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            switch(specifier)
            {
                case "gg":
                    for(int i = 0; i < Eras.Length; i++)
                    {
                        exp = ExEraInfos[i].EraName;
                        if(exp.Length > 0 && text.Length >= exp.Length && text.Substring(0,exp.Length) == exp)
                        {
                            date.Era = ExEraInfos[i].Era;
                            return text.Substring(exp.Length);
                        }
                    }
                    return null;
                case "g":
                case "%g":
                    for(int i = 0; i < Eras.Length; i++)
                    {
                        exp = ExEraInfos[i].AbbreviatedEraName;
                        if(exp.Length > 0 && text.Length >= exp.Length && text.Substring(0,exp.Length) == exp)
                        {
                            date.Era = ExEraInfos[i].Era;
                            return text.Substring(exp.Length);
                        }
                    }
                    return null;
                case "ga":
                    exp = FormatEncoderEra("gg",info,text,styles,date);
                    if(exp != null)
                        return exp;
                    exp = FormatEncoderEra("g",info,text,styles,date);
                    if(exp != null)
                        return exp;
                    return null;
            }
            return null;
        }
        /// <summary>
        /// The hour is added to date.Hour rather than assigned, so it combines with the 12 that a
        /// PM designator may already have added. Example: "05 PM" with "hh tt" gives 0 + 5 = 5,
        /// then 17; "PM 05" with "tt hh" gives 12, then 17. "hh" rejects values of 12 and above,
        /// and any total of 24 or more fails.
        /// </summary>
        protected virtual string FormatEncoderHour(string specifier,ExDateTimeFormatInfo info,
                                                   string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            int result;
            switch(specifier)
            {
                case "hh":
                case "HH":
                    if(text.Length < 2)
                        return null;
                    exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out result))
                        return null;
                    if(specifier == "hh" && result >= 12)
                        return null;
                    date.Hour += result;
                    if(date.Hour >= 24)
                        return null;
                    return text.Substring(2);
                case "h":
                case "H":
                case "%h":
                case "%H":
                    // "h", "H" and their %-forms take one or two digits, like "d". Only a total of
                    // 24 or more is rejected for them.
                    if(text.Length == 0 || !Char.IsDigit(text[0]))
                        return null;
                    if(text.Length < 2 || !Char.IsDigit(text[1]))
                        exp = text.Substring(0,1);
                    else
                        exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out result))
                        return null;
                    if(specifier == "hh" && result >= 12)
                        return null;
                    date.Hour += result;
                    if(date.Hour >= 24)
                        return null;
                    return text.Substring(exp.Length);
                case "ha":
                    return FormatEncoderHour("h",info,text,styles,date);
                case "Ha":
                    return FormatEncoderHour("H",info,text,styles,date);
            }
            return null;
        }
        /// <summary>
        /// Minutes use the same digit rules as the day parser, with no range check here.
        /// </summary>
        protected virtual string FormatEncoderMinute(string specifier,ExDateTimeFormatInfo info,
                                                     string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            switch(specifier)
            {
                case "mm":
                    if(text.Length < 2)
                        return null;
                    exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Minute))
                        return null;
                    return text.Substring(2);
                case "m":
                case "%m":
                    if(text.Length == 0 || !Char.IsDigit(text[0]))
                        return null;
                    if(text.Length < 2 || !Char.IsDigit(text[1]))
                        exp = text.Substring(0,1);
                    else
                        exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Minute))
                        return null;
                    return text.Substring(exp.Length);
                case "ma":
                    return FormatEncoderMinute("m",info,text,styles,date);
            }
            return null;
        }
        /// <summary>
        /// Seconds use the same digit rules as the day parser, with no range check here.
        /// </summary>
        protected virtual string FormatEncoderSecond(string specifier,ExDateTimeFormatInfo info,
                                                     string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            switch(specifier)
            {
                case "ss":
                    if(text.Length < 2)
                        return null;
                    exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Second))
                        return null;
                    return text.Substring(2);
                case "s":
                case "%s":
                    if(text.Length == 0 || !Char.IsDigit(text[0]))
                        return null;
                    if(text.Length < 2 || !Char.IsDigit(text[1]))
                        exp = text.Substring(0,1);
                    else
                        exp = text.Substring(0,2);
                    if(!int.TryParse(exp,out date.Second))
                        return null;
                    return text.Substring(exp.Length);
                case "sa":
                    return FormatEncoderSecond("s",info,text,styles,date);
            }
            return null;
        }
        protected virtual string FormatEncoderMillisecond(string specifier,ExDateTimeFormatInfo info,
                                                          string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            int result;
            int i;
            char c;
            switch(specifier)
            {
                case "fffffff":
                case "ffffff":
                case "fffff":
                case "ffff":
                case "fff":
                case "ff":
                case "%f":
                case "f":
                    // The "f" forms need exactly as many characters as the specifier has letters.
                    // They are read as a fraction of a second and scaled to milliseconds by
                    // dividing by 10^n / 1000. Examples: "5" under "f" is 5 / 0.01 = 500; "12345"
                    // under "fffff" is 12345 / 100 = 123.45.
                    if(specifier == "%f")
                        specifier = "f";
                    if(text.Length < specifier.Length)
                        return null;
                    exp = text.Substring(0,specifier.Length);
                    if(!int.TryParse(exp,out result))
                        return null;
                    date.Millisecond = result / (Math.Pow(10,specifier.Length) / 1000);
                    return text.Substring(specifier.Length);
                case "FFFFFFF":
                case "FFFFFF":
                case "FFFFF":
                case "FFFF":
                case "FFF":
                case "FF":
                case "%F":
                case "F":
                    if(specifier == "%F")
                        specifier = "F";
                    // The "F" forms read from one up to n digits and scale by the number actually
                    // read. With zero digits, exp stays empty and int.TryParse rejects it, so at
                    // least one digit is required. "25" under "FFF" is 25 / 0.1 = 250 ms.
                    for(i = 0; i < text.Length && i < specifier.Length; i++)
                    {
                        c = text[i];
                        if(!Char.IsDigit(c))
                            break;
                        exp += c.ToString();
                    }
                    if(!int.TryParse(exp,out result))
                        return null;
                    date.Millisecond = result / (Math.Pow(10,exp.Length) / 1000);
                    return text.Substring(exp.Length);
                // "fa" and "Fa" both read up to seven digits the "F" way.
                case "fa":
                    return FormatEncoderMillisecond("FFFFFFF",info,text,styles,date);
                case "Fa":
                    return FormatEncoderMillisecond("FFFFFFF",info,text,styles,date);
            }
            return null;
        }
        /// <summary>
        /// Tries the AM designator first and leaves the hour alone on a match. On the PM designator
        /// it adds 12 when Hour is below 12. An empty AM designator fails the parse before PM is
        /// tried, and with "t" only the first character of each designator is compared.
        /// </summary>
        protected virtual string FormatEncoderAMPM(string specifier,ExDateTimeFormatInfo info,
                                                   string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string result = "";
            switch(specifier)
            {
                case "tt":
                    if((result = info.AMDesignator) == "")
                        return null;
                    if(text.Length >= result.Length && text.Substring(0,result.Length) == result)
                        return text.Substring(result.Length);
                    if((result = info.PMDesignator) == "")
                        return null;
                    if(text.Length < result.Length || text.Substring(0,result.Length) != result)
                        return null;
                    if(date.Hour < 12)
                        date.Hour += 12;
                    return text.Substring(result.Length);
                case "t":
                case "%t":
                    if((result = info.AMDesignator) == "")
                        return null;
                    result = result.Substring(0,1);
                    if(text.Length >= result.Length && text.Substring(0,result.Length) == result)
                        return text.Substring(result.Length);
                    if((result = info.PMDesignator) == "")
                        return null;
                    result = result.Substring(0,1);
                    if(text.Length < result.Length || text.Substring(0,result.Length) != result)
                        return null;
                    if(date.Hour < 12)
                        date.Hour += 12;
                    return text.Substring(result.Length);
            }
            return null;
        }
        /// <summary>
        /// Requires a leading '+' or '-'. "zzz" reads [+-]hh:mm as hours plus minutes / 60, with
        /// the sign applied to both parts, so "-05:30" gives -5.5. "zz" reads two hour digits, and
        /// "z" or "%z" reads one or two. The value goes into TimeZoneOffset in hours, for
        /// TryParseExact to apply.
        /// </summary>
        protected virtual string FormatEncoderTimeZone(string specifier,ExDateTimeFormatInfo info,
                                                       string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string exp = "";
            specifier = specifier.Replace("%","");
            if(text == "")
                return null;
            double result, mark;
            if(text[0] == '+')
                mark = 1;
            else if(text[0] == '-')
                mark = -1;
            else
                return null;
            int temp;

            switch(specifier)
            {
                case "zzz":
                    // "+hh:mm" needs six characters, with the colon at position 3.
                    if(text.Length < 6)
                        return null;
                    if(!int.TryParse(text.Substring(1,2),out temp))
                        return null;
                    result = mark * temp;
                    if(text[3] != ':')
                        return null;
                    if(!int.TryParse(text.Substring(4,2),out temp))
                        return null;
                    result += mark * temp / 60.0;
                    date.TimeZoneOffset = result;
                    return text.Substring(6);
                case "zz":
                    if(text.Length < 3)
                        return null;
                    exp = text.Substring(1,2);
                    if(!int.TryParse(exp,out temp))
                        return null;
                    date.TimeZoneOffset = mark * temp;
                    return text.Substring(3);
                case "z":
                    if(text.Length < 2)
                        return null;
                    if(!Char.IsDigit(text[1]))
                        return null;
                    if(text.Length < 3 || !Char.IsDigit(text[2]))
                        exp = text.Substring(1,1);
                    else
                        exp = text.Substring(1,2);
                    if(!int.TryParse(exp,out temp))
                        return null;
                    date.TimeZoneOffset = mark * temp;
                    return text.Substring(1 + exp.Length);
            }
            return null;
        }
        /// <summary>
        /// ':' and '/' stand for the culture's time and date separators. These may be longer than
        /// one character, and the whole separator is consumed.
        /// </summary>
        protected virtual string FormatEncoderSeparator(string specifier,ExDateTimeFormatInfo info,
                                                        string text,DateTimeStyles styles,DateTimeDataset date)
        {
            string result = "";
            switch(specifier)
            {
                case ":":
                    result = info.TimeSeparator;
                    if(text.Substring(0,result.Length) != result)
                        return null;
                    return text.Substring(result.Length);
                case "/":
                    result = info.DateSeparator;
                    if(text.Substring(0,result.Length) != result)
                        return null;
                    return text.Substring(result.Length);
            }
            return null;
        }
        /// <summary>
        /// A lone '%' token consumes one character of text without checking what it is.
        /// </summary>
        protected virtual string FormatEncoderPercent(string specifier,ExDateTimeFormatInfo info,
                                                      string text,DateTimeStyles styles,DateTimeDataset date)
        {
            if(specifier == "%")
                return text.Substring(1);
            return null;
        }

        #endregion

        /// <summary>
        /// Maps each one-character standard format to its whole-pattern parser. "m"/"M", "r"/"R"
        /// and "y"/"Y" share a parser. It is virtual so a calendar can add or replace entries, and
        /// it is called once from the constructor.
        /// </summary>
        protected virtual DateTimeFormatEncoders GetSingleDateTimeFormatEncoders()
        {
            DateTimeFormatEncoders encoders = new DateTimeFormatEncoders();

            encoders.Add("d",FormatEncoderShortDatePattern);
            encoders.Add("D",FormatEncoderLongDatePattern);
            encoders.Add("f",FormatEncoderLongDateShortTimePattern);
            encoders.Add("F",FormatEncoderFullDateTimePattern);
            encoders.Add("g",FormatEncoderShortDateShortTimePattern);
            encoders.Add("G",FormatEncoderShortDateLongTimePattern);
            encoders.Add("m",FormatEncoderMonthDayPattern);
            encoders.Add("M",FormatEncoderMonthDayPattern);
            encoders.Add("r",FormatEncoderRFC1123Pattern);
            encoders.Add("R",FormatEncoderRFC1123Pattern);
            encoders.Add("s",FormatEncoderISO8601Pattern);
            encoders.Add("t",FormatEncoderShortTimePattern);
            encoders.Add("T",FormatEncoderLongTimePattern);
            encoders.Add("u",FormatEncoderUniversalSortableDateTimePattern);
            encoders.Add("U",FormatEncoderUTCUniversalSortableDateTimePattern);
            encoders.Add("y",FormatEncoderYearMonthPattern);
            encoders.Add("Y",FormatEncoderYearMonthPattern);

            return encoders;
        }
        /// <summary>
        /// Lists every key a custom format may contain. Every prefix of a longer key must also be a
        /// key, because the greedy tokeniser extends a token only while each intermediate string is
        /// found: "ffff" is reachable only through "f", "ff" and "fff". The keys with an 'a'
        /// suffix, such as "da" and "Ma", are parse-only forms with looser matching.
        /// </summary>
        protected virtual DateTimeFormatEncoders GetMultiDateTimeFormatEncoders()
        {
            DateTimeFormatEncoders encoders = new DateTimeFormatEncoders();

            encoders.Add("dddd",FormatEncoderWeekDay);
            encoders.Add("ddd",FormatEncoderWeekDay);
            encoders.Add("dd",FormatEncoderDay);
            encoders.Add("%d",FormatEncoderDay);
            encoders.Add("d",FormatEncoderDay);
            encoders.Add("da",FormatEncoderDay);
            encoders.Add("MMMM",FormatEncoderMonth);
            encoders.Add("MMM",FormatEncoderMonth);
            encoders.Add("MM",FormatEncoderMonth);
            encoders.Add("%M",FormatEncoderMonth);
            encoders.Add("M",FormatEncoderMonth);
            encoders.Add("Ma",FormatEncoderMonth);
            encoders.Add("yyyy",FormatEncoderYear);
            encoders.Add("yyy",FormatEncoderYear);
            encoders.Add("yy",FormatEncoderYear);
            encoders.Add("%y",FormatEncoderYear);
            encoders.Add("y",FormatEncoderYear);
            encoders.Add("ya",FormatEncoderYear);
            encoders.Add("gg",FormatEncoderEra);
            encoders.Add("%g",FormatEncoderEra);
            encoders.Add("g",FormatEncoderEra);
            encoders.Add("ga",FormatEncoderEra);
            encoders.Add("hh",FormatEncoderHour);
            encoders.Add("%h",FormatEncoderHour);
            encoders.Add("h",FormatEncoderHour);
            encoders.Add("ha",FormatEncoderHour);
            encoders.Add("HH",FormatEncoderHour);
            encoders.Add("%H",FormatEncoderHour);
            encoders.Add("H",FormatEncoderHour);
            encoders.Add("Ha",FormatEncoderHour);
            encoders.Add("mm",FormatEncoderMinute);
            encoders.Add("%m",FormatEncoderMinute);
            encoders.Add("m",FormatEncoderMinute);
            encoders.Add("ma",FormatEncoderMinute);
            encoders.Add("ss",FormatEncoderSecond);
            encoders.Add("%s",FormatEncoderSecond);
            encoders.Add("s",FormatEncoderSecond);
            encoders.Add("sa",FormatEncoderSecond);
            encoders.Add("fffffff",FormatEncoderMillisecond);
            encoders.Add("ffffff",FormatEncoderMillisecond);
            encoders.Add("fffff",FormatEncoderMillisecond);
            encoders.Add("ffff",FormatEncoderMillisecond);
            encoders.Add("fff",FormatEncoderMillisecond);
            encoders.Add("ff",FormatEncoderMillisecond);
            encoders.Add("%f",FormatEncoderMillisecond);
            encoders.Add("f",FormatEncoderMillisecond);
            encoders.Add("fa",FormatEncoderMillisecond);
            encoders.Add("FFFFFFF",FormatEncoderMillisecond);
            encoders.Add("FFFFFF",FormatEncoderMillisecond);
            encoders.Add("FFFFF",FormatEncoderMillisecond);
            encoders.Add("FFFF",FormatEncoderMillisecond);
            encoders.Add("FFF",FormatEncoderMillisecond);
            encoders.Add("FF",FormatEncoderMillisecond);
            encoders.Add("%F",FormatEncoderMillisecond);
            encoders.Add("F",FormatEncoderMillisecond);
            encoders.Add("Fa",FormatEncoderMillisecond);
            encoders.Add("tt",FormatEncoderAMPM);
            encoders.Add("%t",FormatEncoderAMPM);
            encoders.Add("t",FormatEncoderAMPM);
            encoders.Add("zzz",FormatEncoderTimeZone);
            encoders.Add("zz",FormatEncoderTimeZone);
            encoders.Add("%z",FormatEncoderTimeZone);
            encoders.Add("z",FormatEncoderTimeZone);
            encoders.Add(":",FormatEncoderSeparator);
            encoders.Add("/",FormatEncoderSeparator);
            encoders.Add("%",FormatEncoderPercent);

            return encoders;
        }

        /// <summary>
        /// Formatting counterpart of TryParseExact. A null format means "G" and an empty one gives
        /// an empty string. One character selects a standard pattern; anything longer is a custom
        /// pattern.
        /// </summary>
        protected virtual string GetDateTimeString(string format,ExDateTimeFormatInfo info,ExDateTime time)
        {
            if(format == null)
                format = "G";
            if(format == "")
                return "";


            if(format.Length == 1)
                return GetStringSingleChar(format,info,time);
            return GetStringMultiChar(format,info,time);
        }
        /// <summary>
        /// Builds the format info from the provider's DateTimeFormatInfo for this call only.
        /// </summary>
        public virtual string GetDateTimeString(string format,IFormatProvider provider,ExDateTime time)
        {
            return GetDateTimeString(format,new ExDateTimeFormatInfo(
                (DateTimeFormatInfo)provider.GetFormat(typeof(DateTimeFormatInfo))),time);
        }
        /// <summary>
        /// Formats with the calendar's shared DateTimeFormat.
        /// </summary>
        public virtual string GetDateTimeString(string format,ExDateTime time)
        {
            return GetDateTimeString(format,DateTimeFormat,time);
        }
        public virtual string GetDateTimeString(IFormatProvider provider,ExDateTime time)
        {
            return GetDateTimeString("G",provider,time);
        }
        public virtual string GetDateTimeString(ExDateTime time)
        {
            return GetDateTimeString("G",DateTimeFormat,time);
        }

        /// <summary>
        /// The DateTime overloads convert to ExDateTime through its explicit conversion and format
        /// the same way.
        /// </summary>
        public virtual string GetDateTimeString(string format,IFormatProvider provider,DateTime time)
        {
            return GetDateTimeString(format,provider,(ExDateTime)time);
        }
        public virtual string GetDateTimeString(string format,DateTime time)
        {
            return GetDateTimeString(format,(ExDateTime)time);
        }
        public virtual string GetDateTimeString(IFormatProvider provider,DateTime time)
        {
            return GetDateTimeString(provider,(ExDateTime)time);
        }
        public virtual string GetDateTimeString(DateTime time)
        {
            return GetDateTimeString((ExDateTime)time);
        }

        /// <summary>
        /// An unknown standard letter gives an empty string rather than an exception.
        /// </summary>
        protected string GetStringSingleChar(string format,ExDateTimeFormatInfo info,ExDateTime time)
        {
            string specifier = format.Substring(0,1);
            for(int i = 0; i < singleChrDecoders.Count; i++)
            {
                if(singleChrDecoders.Keys[i] == specifier)
                    return singleChrDecoders[i](specifier,info,time);
            }
            return "";
        }
        /// <summary>
        /// Uses the same greedy tokeniser as the parser: a token grows while the longer string is a
        /// formatter key, and that formatter's text is appended. Characters that are not keys are
        /// copied through, quoted text is copied without its quotes, and a backslash copies the
        /// next character. Example: "dd.MM.yyyy" for day 7, month 3, year 987 gives "07.03.0987",
        /// and "%d" gives "7". An unclosed quote makes the whole result empty, and a trailing
        /// backslash makes it null.
        /// </summary>
        protected string GetStringMultiChar(string format,ExDateTimeFormatInfo info,ExDateTime time)
        {
            string chr = "", result = "";
            char splitChr;
            for(int i = 0; i < format.Length; i++)
            {
                if(chr.Length == 0)
                    chr = format[i].ToString();
                // A lookup of an absent key returns null, which ends the token.
                if(multiChrDecoders[chr] != null)
                {
                    while(i + 1 < format.Length)
                    {
                        if(multiChrDecoders[chr + format[i + 1]] == null)
                            break;
                        i++;
                        chr += format[i];
                    }
                    result += multiChrDecoders[chr](chr,info,time);
                }
                else
                {
                    // The quoted text collects in chr and is appended after the branch. i stops on
                    // the closing quote, so the loop's i++ moves past it.
                    if(chr == "'" || chr == "\"")
                    {
                        splitChr = chr[0];
                        i++;
                        chr = "";
                        while(i < format.Length)
                        {
                            if(format[i] == splitChr)
                                break;
                            if(format[i] == '\\')
                            {
                                i++;
                                if(i >= format.Length)
                                    return "";
                            }
                            chr += format[i];
                            i++;
                            if(i >= format.Length)
                                return "";
                        }
                    }
                    else if(format[i] == '\\')
                    {
                        i++;
                        if(i >= format.Length)
                            return null;
                        chr = format[i].ToString();
                    }
                    result += chr;
                }
                // chr is cleared so the next character starts a new token.
                chr = "";
            }
            return result;
        }

        #region DateTimeStringDecoder

        /// <summary>
        /// Standard-pattern formatters expand to the culture's pattern and format it as a custom
        /// pattern, so a pattern that is itself one character long is read as a custom specifier.
        /// </summary>
        protected virtual string FormatDecoderLongDatePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.LongDatePattern,info,time);
        }
        protected virtual string FormatDecoderShortDatePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.ShortDatePattern,info,time);
        }
        protected virtual string FormatDecoderLongTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.LongTimePattern,info,time);
        }
        protected virtual string FormatDecoderShortTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.ShortTimePattern,info,time);
        }
        protected virtual string FormatDecoderFullDateTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.FullDateTimePattern,info,time);
        }
        protected virtual string FormatDecoderLongDateShortTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.LongDatePattern + " " + info.ShortTimePattern,info,time);
        }
        protected virtual string FormatDecoderShortDateLongTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.ShortDatePattern + " " + info.LongTimePattern,info,time);
        }
        protected virtual string FormatDecoderShortDateShortTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.ShortDatePattern + " " + info.ShortTimePattern,info,time);
        }
        protected virtual string FormatDecoderYearMonthPattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.YearMonthPattern,info,time);
        }
        protected virtual string FormatDecoderMonthDayPattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.MonthDayPattern,info,time);
        }
        protected virtual string FormatDecoderRFC1123Pattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            // Always formats with the en-US RFC1123 pattern, but the day and month names still
            // come from info.
            return GetStringMultiChar(new CultureInfo("en-US").DateTimeFormat.RFC1123Pattern,info,time);
        }
        protected virtual string FormatDecoderISO8601Pattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.SortableDateTimePattern,info,time);
        }
        protected virtual string FormatDecoderUniversalSortableDateTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            return GetStringMultiChar(info.UniversalSortableDateTimePattern,info,time);
        }
        /// <summary>
        /// For a time that is not already Utc, subtracts the machine's current-zone UTC offset.
        /// Outside the DateTime year range, that offset is taken for the same month and day in
        /// DateTime's first or last year. The shifted time is then formatted with the long date and
        /// long time patterns joined by a space.
        /// </summary>
        protected virtual string FormatDecoderUTCUniversalSortableDateTimePattern(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            TimeSpan span;
            if(time.Kind != DateTimeKind.Utc)
            {
                if(time.Year < DateTime.MinValue.Year)
                    span = TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,time.Month,time.Day));
                else if(time.Year > DateTime.MaxValue.Year)
                    span = TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,time.Month,time.Day));
                else
                    span = TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)time);
            }
            else
                span = new TimeSpan(0);
            time -= (ExTimeSpan)span;
            return GetStringMultiChar(info.LongDatePattern + " " + info.LongTimePattern,info,time);
        }
        /// <summary>
        /// Looks the name up by the DayOfWeek number from GetDayOfWeek, with Sunday = 0.
        /// </summary>
        protected virtual string FormatDecoderWeekDay(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            DayOfWeek weekday = GetDayOfWeek(time);
            switch(specifier)
            {
                case "dddd":
                    return GetDayName(weekday,info);
                case "ddd":
                    return GetAbbreviatedDayName(weekday,info);
            }
            return "";
        }
        protected virtual string FormatDecoderDay(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            int day = GetDayOfMonth(time);
            switch(specifier)
            {
                case "dd":
                    return day.ToString("00");
                case "%d":
                    return day.ToString("0");
                case "d":
                    return day.ToString("0");
            }
            return "";
        }
        protected virtual string FormatDecoderMonth(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            int month = GetMonth(time);
            switch(specifier)
            {
                case "MMMM":
                    return GetMonthName(month,info);
                case "MMM":
                    return GetAbbreviatedMonthName(month,info);
                case "MM":
                    return month.ToString("00");
                case "%M":
                    return month.ToString("0");
                case "M":
                    return month.ToString("0");
            }
            return "";
        }
        /// <summary>
        /// "yy" prints the year modulo 100 with two digits. "yyyy" and "yyy" pad to at least four
        /// or three digits, and longer years print in full. "y" and "%y" print the whole year.
        /// </summary>
        protected virtual string FormatDecoderYear(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            long year = GetYear(time);
            switch(specifier)
            {
                case "yyyy":
                    return year.ToString("0000");
                case "yyy":
                    return year.ToString("000");
                case "yy":
                    return (year % 100).ToString("00");
                case "%y":
                    return year.ToString();
                case "y":
                    return year.ToString();
            }
            return "";
        }
        /// <summary>
        /// GetEraName and GetAbbreviatedEraName throw for an era number that is not in ExEraInfos.
        /// </summary>
        protected virtual string FormatDecoderEra(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            int era = GetEra(time);
            switch(specifier)
            {
                case "gg":
                    return GetEraName(era);
                case "g":
                    return GetAbbreviatedEraName(era);
            }
            return "";
        }
        /// <summary>
        /// "hh", "h" and "%h" use the hour modulo 12, so 00:xx and 12:xx both print 0 (or 00) and
        /// 15:xx prints 3.
        /// </summary>
        protected virtual string FormatDecoderHour(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            switch(specifier)
            {
                case "hh":
                    return (GetHour(time) % 12).ToString("00");
                case "%h":
                    return (GetHour(time) % 12).ToString("0");
                case "h":
                    return (GetHour(time) % 12).ToString("0");
                case "HH":
                    return GetHour(time).ToString("00");
                case "%H":
                    return GetHour(time).ToString("0");
                case "H":
                    return GetHour(time).ToString("0");
            }
            return "";
        }
        protected virtual string FormatDecoderMinute(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            switch(specifier)
            {
                case "mm":
                    return GetMinute(time).ToString("00");
                case "%m":
                    return GetMinute(time).ToString("0");
                case "m":
                    return GetMinute(time).ToString("0");
            }
            return "";
        }
        protected virtual string FormatDecoderSecond(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            switch(specifier)
            {
                case "ss":
                    return GetSecond(time).ToString("00");
                case "%s":
                    return GetSecond(time).ToString("0");
                case "s":
                    return GetSecond(time).ToString("0");
            }
            return "";
        }
        /// <summary>
        /// The "F" forms print up to three digits of the millisecond value padded to three, then
        /// drop trailing zeros. So 120 ms under "FF" gives "12", 50 ms under "FF" gives "05", 100
        /// ms under "FFF" gives "1", and 0 ms gives an empty string. Forms with more than three
        /// letters print at most three digits.
        /// </summary>
        protected virtual string FormatDecoderMillisecond(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            string exp;
            if(specifier.Substring(specifier.Length - 1) == "F")
            {
                specifier = specifier.Replace("%","");
                double millisecond = GetMilliseconds(time);
                exp = millisecond.ToString("000").Substring(0,(specifier.Length < 3 ? specifier.Length : 3));
                while(exp.Length > 0)
                {
                    if(exp[exp.Length - 1] != '0')
                        break;
                    exp = exp.Substring(0,exp.Length - 1);
                }
                return exp;
            }
            // The longer "f" forms scale milliseconds up: 123.4567 ms under "fffffff" is 1234567.
            // Forms under three letters cut the three-digit text, so 987 ms gives "98" for "ff"
            // and "9" for "f".
            switch(specifier)
            {
                case "fffffff":
                    return (GetMilliseconds(time) * 10000).ToString("0000000");
                case "ffffff":
                    return (GetMilliseconds(time) * 1000).ToString("000000");
                case "fffff":
                    return (GetMilliseconds(time) * 100).ToString("00000");
                case "ffff":
                    return (GetMilliseconds(time) * 10).ToString("0000");
                case "fff":
                    return GetMilliseconds(time).ToString("000");
                case "ff":
                    return GetMilliseconds(time).ToString("000").Substring(0,2);
                case "%f":
                    return GetMilliseconds(time).ToString("000").Substring(0,1);
                case "f":
                    return GetMilliseconds(time).ToString("000").Substring(0,1);
            }
            return "";
        }
        /// <summary>
        /// Hours 0 to 11 take the AM designator and 12 to 23 the PM one. "t" and "%t" keep only the
        /// first character, and an empty designator stays empty.
        /// </summary>
        protected virtual string FormatDecoderAMPM(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            string result = (GetHour(time) < 12) ? info.AMDesignator : info.PMDesignator;
            switch(specifier)
            {
                case "tt":
                    return result;
                case "t":
                    if(result.Length > 0)
                        return result.Substring(0,1);
                    else
                        return result;
                case "%t":
                    if(result.Length > 0)
                        return result.Substring(0,1);
                    else
                        return result;
            }
            return "";
        }
        /// <summary>
        /// Prints the machine's current-zone offset for that moment, not an offset stored in time.
        /// Outside the DateTime year range, the same month and day in DateTime's first or last year
        /// are used. Example: +05:30 prints "+05:30" for "zzz", "+05" for "zz" and "+5" for "z".
        /// The sign comes from the whole span, so -00:30 prints "-00:30".
        /// </summary>
        protected virtual string FormatDecoderTimeZone(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            TimeSpan span;
            if(time.Year < DateTime.MinValue.Year)
                span = TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,time.Month,time.Day,0,0,0,time.Kind));
            else if(time.Year > DateTime.MaxValue.Year)
                span = TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,time.Month,time.Day,0,0,0,time.Kind));
            else
                span = TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)time);
            switch(specifier)
            {
                case "zzz":
                    return ((span.Ticks < 0) ? "-" : "+") + Math.Abs(span.Hours).ToString("00") + ":" + Math.Abs(span.Minutes).ToString("00");
                case "zz":
                    return ((span.Ticks < 0) ? "-" : "+") + Math.Abs(span.Hours).ToString("00");
                case "%z":
                    return ((span.Ticks < 0) ? "-" : "+") + Math.Abs(span.Hours).ToString("0");
                case "z":
                    return ((span.Ticks < 0) ? "-" : "+") + Math.Abs(span.Hours).ToString("0");
            }
            return "";
        }
        /// <summary>
        /// ':' and '/' print the culture's time and date separators, whatever their length.
        /// </summary>
        protected virtual string FormatDecoderSeparator(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            switch(specifier)
            {
                case ":":
                    return info.TimeSeparator;
                case "/":
                    return info.DateSeparator;
            }
            return "";
        }
        /// <summary>
        /// A lone '%' prints a percent sign; the parser instead skips one character for it.
        /// </summary>
        protected virtual string FormatDecoderPercent(string specifier,ExDateTimeFormatInfo info,ExDateTime time)
        {
            if(specifier == "%")
                return "%";
            return "";
        }

        #endregion

        /// <summary>
        /// Formatter counterpart of GetSingleDateTimeFormatEncoders, with the same letters mapped
        /// to the same patterns.
        /// </summary>
        protected virtual DateTimeFormatDecoders GetSingleDateTimeFormatDecoders()
        {
            DateTimeFormatDecoders decoders = new DateTimeFormatDecoders();
            decoders.Add("d",FormatDecoderShortDatePattern);
            decoders.Add("D",FormatDecoderLongDatePattern);
            decoders.Add("f",FormatDecoderLongDateShortTimePattern);
            decoders.Add("F",FormatDecoderFullDateTimePattern);
            decoders.Add("g",FormatDecoderShortDateShortTimePattern);
            decoders.Add("G",FormatDecoderShortDateLongTimePattern);
            decoders.Add("m",FormatDecoderMonthDayPattern);
            decoders.Add("M",FormatDecoderMonthDayPattern);
            decoders.Add("r",FormatDecoderRFC1123Pattern);
            decoders.Add("R",FormatDecoderRFC1123Pattern);
            decoders.Add("s",FormatDecoderISO8601Pattern);
            decoders.Add("t",FormatDecoderShortTimePattern);
            decoders.Add("T",FormatDecoderLongTimePattern);
            decoders.Add("u",FormatDecoderUniversalSortableDateTimePattern);
            decoders.Add("U",FormatDecoderUTCUniversalSortableDateTimePattern);
            decoders.Add("y",FormatDecoderYearMonthPattern);
            decoders.Add("Y",FormatDecoderYearMonthPattern);
            return decoders;
        }
        /// <summary>
        /// Same keys as the parser table without the 'a' forms, so those forms are parse-only. In a
        /// format to be printed, "da" is tokenised as "d" followed by a literal 'a'.
        /// </summary>
        protected virtual DateTimeFormatDecoders GetMultiDateTimeFormatDecoders()
        {
            DateTimeFormatDecoders decoders = new DateTimeFormatDecoders();
            decoders.Add("dddd",FormatDecoderWeekDay);
            decoders.Add("ddd",FormatDecoderWeekDay);
            decoders.Add("dd",FormatDecoderDay);
            decoders.Add("%d",FormatDecoderDay);
            decoders.Add("d",FormatDecoderDay);
            decoders.Add("MMMM",FormatDecoderMonth);
            decoders.Add("MMM",FormatDecoderMonth);
            decoders.Add("MM",FormatDecoderMonth);
            decoders.Add("%M",FormatDecoderMonth);
            decoders.Add("M",FormatDecoderMonth);
            decoders.Add("yyyy",FormatDecoderYear);
            decoders.Add("yyy",FormatDecoderYear);
            decoders.Add("yy",FormatDecoderYear);
            decoders.Add("%y",FormatDecoderYear);
            decoders.Add("y",FormatDecoderYear);
            decoders.Add("gg",FormatDecoderEra);
            decoders.Add("g",FormatDecoderEra);
            decoders.Add("hh",FormatDecoderHour);
            decoders.Add("%h",FormatDecoderHour);
            decoders.Add("h",FormatDecoderHour);
            decoders.Add("HH",FormatDecoderHour);
            decoders.Add("%H",FormatDecoderHour);
            decoders.Add("H",FormatDecoderHour);
            decoders.Add("mm",FormatDecoderMinute);
            decoders.Add("%m",FormatDecoderMinute);
            decoders.Add("m",FormatDecoderMinute);
            decoders.Add("ss",FormatDecoderSecond);
            decoders.Add("%s",FormatDecoderSecond);
            decoders.Add("s",FormatDecoderSecond);
            decoders.Add("fffffff",FormatDecoderMillisecond);
            decoders.Add("ffffff",FormatDecoderMillisecond);
            decoders.Add("fffff",FormatDecoderMillisecond);
            decoders.Add("ffff",FormatDecoderMillisecond);
            decoders.Add("fff",FormatDecoderMillisecond);
            decoders.Add("ff",FormatDecoderMillisecond);
            decoders.Add("%f",FormatDecoderMillisecond);
            decoders.Add("f",FormatDecoderMillisecond);
            decoders.Add("FFFFFFF",FormatDecoderMillisecond);
            decoders.Add("FFFFFF",FormatDecoderMillisecond);
            decoders.Add("FFFFF",FormatDecoderMillisecond);
            decoders.Add("FFFF",FormatDecoderMillisecond);
            decoders.Add("FFF",FormatDecoderMillisecond);
            decoders.Add("FF",FormatDecoderMillisecond);
            decoders.Add("%F",FormatDecoderMillisecond);
            decoders.Add("F",FormatDecoderMillisecond);
            decoders.Add("tt",FormatDecoderAMPM);
            decoders.Add("%t",FormatDecoderAMPM);
            decoders.Add("t",FormatDecoderAMPM);
            decoders.Add("zzz",FormatDecoderTimeZone);
            decoders.Add("zz",FormatDecoderTimeZone);
            decoders.Add("%z",FormatDecoderTimeZone);
            decoders.Add("z",FormatDecoderTimeZone);
            decoders.Add(":",FormatDecoderSeparator);
            decoders.Add("/",FormatDecoderSeparator);
            decoders.Add("%",FormatDecoderPercent);

            return decoders;
        }

        #endregion
    }
}
