/*
 * Supplies a base for calendars whose ExDateTime values count days as fractional ticks, and maps
 * both ExDateTime and System.DateTime onto one set of calendar rules. A subclass provides the era
 * table, the format info and the year, month, day and conversion primitives through abstract
 * members. The constructor calls those first, then builds the parse and format tables. Time of
 * day, weekday, era lookup, week numbering and arithmetic are computed here from the tick value.
 * The DateTime overloads inherited from Calendar either convert to ExDateTime or work on DateTime
 * ticks directly, and name lookups read the shared DateTimeFormat and ExEraInfos.
 */
using System;
using System.Globalization;

namespace PelneNor.Globalization
{
    public abstract partial class ExCalendar : Calendar, IDisposable
    {
        /// <summary>
        /// One ExDateTime tick is one day. These constants count units per tick, so dividing by
        /// them turns hours, minutes, seconds or milliseconds into fractions of a tick: 6 hours is
        /// 6 / 24 = 0.25 tick.
        /// </summary>
        private const double DaysPerTick = 1;
        private const double HoursPerTick = 24;
        private const double MinutesPerTick = 1440;
        private const double SecondsPerTick = 86400;
        private const double MillisecondsPerTick = 86400000;

        /// <summary>
        /// Shared format info, read by every overload without a provider and changed by the
        /// forwarding name and pattern properties.
        /// </summary>
        protected ExDateTimeFormatInfo DateTimeFormat;

        /// <summary>
        /// Era numbers exposed by Eras, one per ExEraInfos entry after construction. SetEras can
        /// replace the array.
        /// </summary>
        private int[] _eras;

        protected ExEraInfo[] ExEraInfos = new ExEraInfo[0];

        /// <summary>
        /// Order matters: the eras come first, then the format info, then the four tables. The Init
        /// and Get methods are virtual or abstract and run inside this constructor, before any
        /// derived constructor body, so their overrides cannot rely on fields that a subclass sets
        /// in its own constructor.
        /// </summary>
        public ExCalendar()
        {
            ExEraInfos = InitExEraInfos();
            _eras = new int[ExEraInfos.Length];
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                _eras[i] = ExEraInfos[i].Era;
            }
            DateTimeFormat = InitDateTimeFormat();

            singleChrEncoders = GetSingleDateTimeFormatEncoders();
            multiChrEncoders = GetMultiDateTimeFormatEncoders();
            singleChrDecoders = GetSingleDateTimeFormatDecoders();
            multiChrDecoders = GetMultiDateTimeFormatDecoders();
        }

        protected abstract ExDateTimeFormatInfo InitDateTimeFormat();

        public virtual void Dispose()
        { }

        public abstract string NativeCalendarName
        {
            get;
        }

        private DateTimeFormatEncoders singleChrEncoders;
        private DateTimeFormatEncoders multiChrEncoders;
        private DateTimeFormatDecoders singleChrDecoders;
        private DateTimeFormatDecoders multiChrDecoders;

        /// <summary>
        /// Upper bound used by every IsInExCalendar check, by the parse range test and by GetEra. A
        /// subclass narrows it by overriding.
        /// </summary>
        public virtual ExDateTime MaxSupportedExDateTime
        {
            get
            {
                return ExDateTime.MaxValue;
            }
        }
        /// <summary>
        /// Calendar requires a DateTime. When the ExDateTime bound lies outside DateTime's range,
        /// DateTime.MaxValue is returned instead.
        /// </summary>
        public override DateTime MaxSupportedDateTime
        {
            get
            {
                if(!IsInDateTimeRange(MaxSupportedExDateTime))

                    return DateTime.MaxValue;
                return (DateTime)MaxSupportedExDateTime;
            }
        }
        public virtual ExDateTime MinSupportedExDateTime
        {
            get
            {
                return ExDateTime.MinValue;
            }
        }
        /// <summary>
        /// Mirror of MaxSupportedDateTime for the lower bound.
        /// </summary>
        public override DateTime MinSupportedDateTime
        {
            get
            {
                if(!IsInDateTimeRange(MinSupportedExDateTime))
                    return DateTime.MinValue;
                return (DateTime)MinSupportedExDateTime;
            }
        }

        /// <summary>
        /// Core calendar primitives that each subclass defines. The rest of the class is built on
        /// these plus ToExDateTime.
        /// </summary>
        public abstract long GetYear(ExDateTime time);
        public abstract int GetMonth(ExDateTime time);
        public abstract int GetDayOfMonth(ExDateTime time);

        /// <summary>
        /// Called once by the constructor to fill ExEraInfos.
        /// </summary>
        protected abstract ExEraInfo[] InitExEraInfos();

        public abstract int GetDayOfYear(ExDateTime time);

        public abstract int GetMonthsInYear(long year,int era);
        public abstract int GetDaysInYear(long year,int era);
        public abstract int GetDaysInMonth(long year,int month,int era);
        public abstract bool IsLeapYear(long year,int era);
        public abstract bool IsLeapMonth(long year,int month,int era);
        public abstract bool IsLeapDay(long year,int month,int day,int era);

        public abstract ExDateTime AddYears(ExDateTime time,long years);

        public abstract ExDateTime AddMonths(ExDateTime time,int months);

        /// <summary>
        /// Converts calendar fields to an ExDateTime. Both the parser and ToDateTime reach it, and
        /// TryParseExact treats any exception from it as a failed parse.
        /// </summary>
        public abstract ExDateTime ToExDateTime(long year,int month,int day,int hour,int minute,int second,double millisecond,int era);


        #region protected

        /// <summary>
        /// Time of day in milliseconds, rounded to the value's accuracy level. The +0.5 moves the
        /// day boundary, since whole ticks fall at noon: tick N.5 is midnight. Example: ticks 10.75
        /// gives (11.25 % 1) = 0.25 day = 21,600,000 ms = 06:00. A time that would round up to the
        /// next midnight is kept at the last unit of its own day, so the hour stays below 24.
        /// </summary>
        internal double RoundedMilliseconds(ExDateTime time)
        {
            // In C#, % keeps the sign of its left operand, so negative ticks give a negative
            // remainder, which the next step moves up by one whole day.
            double result = (time.Ticks + 0.5) % 1;
            if(result < 0)
            {
                result++;
            }
            result *= MillisecondsPerTick;
            switch(time.Accuracy)
            {
                case ExDateTime.AccuracyLevels.Millisecond:
                    return Math.Min(Math.Round(result), MillisecondsPerTick - 1);
                case ExDateTime.AccuracyLevels.Second:
                    return Math.Min(Math.Round(result / 1000) * 1000, MillisecondsPerTick - 1000);
                case ExDateTime.AccuracyLevels.Minute:
                    return Math.Min(Math.Round(result / 60000) * 60000, MillisecondsPerTick - 60000);
                case ExDateTime.AccuracyLevels.Hour:
                    return Math.Min(Math.Round(result / (1000 * 60 * 60)) * (1000 * 60 * 60), MillisecondsPerTick - (1000 * 60 * 60));
                // Any other accuracy level drops the time of day, so hour, minute, second and
                // millisecond all read 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Midnight at or before the time: floor(ticks - 0.5) + 0.5. Example: 10.75 gives
        /// floor(10.25) + 0.5 = 10.5, and 10.25 gives floor(9.75) + 0.5 = 9.5.
        /// </summary>
        internal ExDateTime GetDate(ExDateTime time)
        {
            return new ExDateTime(Math.Floor(time.Ticks - 0.5) + 0.5);
        }
        /// <summary>
        /// Drops the time of day by removing the remainder of TimeSpan.TicksPerDay. DateTime ticks
        /// are not negative, so truncation works as a floor here.
        /// </summary>
        internal DateTime GetDate(DateTime time)
        {
            return new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerDay);
        }

        /// <summary>
        /// Inclusive at both ends.
        /// </summary>
        internal bool IsInExCalendar(ExDateTime time)
        {
            return time >= MinSupportedExDateTime && time <= MaxSupportedExDateTime;
        }
        internal bool IsInExCalendar(DateTime time)
        {
            return time >= MinSupportedDateTime && time <= MaxSupportedDateTime;
        }
        /// <summary>
        /// True when the value lies within System.DateTime's range, the condition checked before
        /// converting to DateTime.
        /// </summary>
        internal bool IsInDateTimeRange(ExDateTime time)
        {
            return time >= (ExDateTime)DateTime.MinValue && time <= (ExDateTime)DateTime.MaxValue;
        }

        #endregion

        #region override

        /// <summary>
        /// Rejects times outside the supported range, as every ExDateTime time-part getter below
        /// does.
        /// </summary>
        public virtual DayOfWeek GetDayOfWeek(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            // Day of week from the midnight tick count: (ticks + 2) % 7 with Sunday = 0. Floor,
            // not truncation, drops the half day, and the result is corrected into 0 to 6 for
            // negative ticks.
            int dayOfWeek = (int)Math.Floor((GetDate(time).Ticks + 2) % 7);
            if(dayOfWeek < 0)
                dayOfWeek += 7;
            return (DayOfWeek)dayOfWeek;
        }

        /// <summary>
        /// Hour of the rounded time of day: 21,600,000 ms / 3,600,000 = 6. The cap in
        /// RoundedMilliseconds keeps this at 23 or below.
        /// </summary>
        public virtual int GetHour(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return (int)Math.Floor(RoundedMilliseconds(time) / (1000 * 60 * 60));
        }
        public virtual int GetMinute(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            // Whole minutes of the rounded time modulo 60: 06:45:30 at second accuracy gives 405 %
            // 60 = 45.
            return (int)Math.Floor(RoundedMilliseconds(time) / (1000 * 60)) % 60;
        }
        public virtual int GetSecond(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return (int)Math.Floor(RoundedMilliseconds(time) / 1000) % 60;
        }
        /// <summary>
        /// Part of the rounded time below one second; at second accuracy or coarser this is 0.
        /// </summary>
        public virtual double GetMilliseconds(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return RoundedMilliseconds(time) % 1000;
        }
        /// <summary>
        /// Returns the first era whose half-open range [Min, Max) holds the ticks. Because that
        /// test excludes the upper end, the MaxSupportedExDateTime value itself gets a second,
        /// inclusive pass. A time covered by no era throws.
        /// </summary>
        public virtual int GetEra(ExDateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(time.Ticks >= ExEraInfos[i].MinExDateTimeTicks && time.Ticks < ExEraInfos[i].MaxExDateTimeTicks)
                    return ExEraInfos[i].Era;
            }
            if(time == MaxSupportedExDateTime)
            {
                for(int i = 0; i < ExEraInfos.Length; i++)
                {
                    if(time.Ticks >= ExEraInfos[i].MinExDateTimeTicks && time.Ticks <= ExEraInfos[i].MaxExDateTimeTicks)
                        return ExEraInfos[i].Era;
                }
            }
            throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
        }

        /// <summary>
        /// The DateTime overloads convert to ExDateTime and reuse its logic. GetYear narrows the
        /// long year to int.
        /// </summary>
        public override System.DayOfWeek GetDayOfWeek(System.DateTime time)
        {
            return GetDayOfWeek((ExDateTime)time);
        }
        public override int GetYear(System.DateTime time)
        {
            return (int)GetYear((ExDateTime)time);
        }
        public override int GetMonth(System.DateTime time)
        {
            return GetMonth((ExDateTime)time);
        }
        public override int GetDayOfMonth(System.DateTime time)
        {
            return GetDayOfMonth((ExDateTime)time);
        }
        /// <summary>
        /// The time-of-day parts of a DateTime come straight from its 100 ns ticks instead, so they
        /// are exact and do not pass through RoundedMilliseconds.
        /// </summary>
        public override int GetHour(System.DateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return (int)(time.Ticks / TimeSpan.TicksPerHour % 24);
        }
        public override int GetMinute(System.DateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return (int)(time.Ticks / TimeSpan.TicksPerMinute % 60);
        }
        public override int GetSecond(System.DateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            return (int)(time.Ticks / TimeSpan.TicksPerSecond % 60);
        }
        public override double GetMilliseconds(System.DateTime time)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            // Sub-second ticks divided by 10,000 ticks per millisecond, keeping the fraction:
            // 1,234,567 ticks past the second give 123.4567 ms.
            return (time.Ticks % TimeSpan.TicksPerSecond) / 10000d;
        }
        public override int GetEra(System.DateTime time)
        {
            return GetEra((ExDateTime)time);
        }

        #endregion

        #region DayNames
        #region get-set

        /// <summary>
        /// The day- and month-name properties forward to DateTimeFormat and inherit its null
        /// checks.
        /// </summary>
        public virtual string[] DayNames
        {
            get
            {
                return DateTimeFormat.DayNames;
            }
            set
            {
                DateTimeFormat.DayNames = value;
            }
        }
        public virtual string[] AbbreviatedDayNames
        {
            get
            {
                return DateTimeFormat.AbbreviatedDayNames;
            }
            set
            {
                DateTimeFormat.AbbreviatedDayNames = value;
            }
        }
        public virtual string[] ShortestDayNames
        {
            get
            {
                return DateTimeFormat.ShortestDayNames;
            }
            set
            {
                DateTimeFormat.ShortestDayNames = value;
            }
        }

        public virtual void CopyDayNamesFrom(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyDayNamesFrom(info);
        }
        public virtual void CopyDayNamesTo(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyDayNamesTo(info);
        }
        #endregion

        /// <summary>
        /// The index is the DayOfWeek number, with Sunday = 0. A name array shorter than seven
        /// throws ArgumentOutOfRangeException for the days it lacks.
        /// </summary>
        protected virtual string GetDayName(DayOfWeek dayofweek,ExDateTimeFormatInfo info)
        {
            if(info == null)
                throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if((int)dayofweek > info.DayNames.Length - 1)
                throw new ArgumentOutOfRangeException("dayofweek",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return info.DayNames[(int)dayofweek];
        }
        public virtual string GetDayName(DayOfWeek dayofweek)
        {
            return GetDayName(dayofweek,DateTimeFormat);
        }
        protected virtual string GetAbbreviatedDayName(DayOfWeek dayofweek,ExDateTimeFormatInfo info)
        {
            if(info == null)
                throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if((int)dayofweek > info.AbbreviatedDayNames.Length - 1)
                throw new ArgumentOutOfRangeException("dayofweek",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return info.AbbreviatedDayNames[(int)dayofweek];
        }
        /// <summary>
        /// Same lookup and bound check against the shared DateTimeFormat.
        /// </summary>
        public virtual string GetAbbreviatedDayName(DayOfWeek dayofweek)
        {
            if((int)dayofweek > DateTimeFormat.AbbreviatedDayNames.Length - 1)
                throw new ArgumentOutOfRangeException("dayofweek",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return DateTimeFormat.AbbreviatedDayNames[(int)dayofweek];
        }
        protected virtual string GetShortestDayName(DayOfWeek dayofweek,ExDateTimeFormatInfo info)
        {
            if(info == null)
                throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if((int)dayofweek > info.ShortestDayNames.Length - 1)
                throw new ArgumentOutOfRangeException("dayofweek",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return info.ShortestDayNames[(int)dayofweek];
        }
        public virtual string GetShortestDayName(DayOfWeek dayofweek)
        {
            if((int)dayofweek > DateTimeFormat.ShortestDayNames.Length - 1)
                throw new ArgumentOutOfRangeException("dayofweek",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return DateTimeFormat.ShortestDayNames[(int)dayofweek];
        }
        #endregion

        #region MonthNames
        #region get-set

        public virtual string[] MonthNames
        {
            get
            {
                return DateTimeFormat.MonthNames;
            }
            set
            {
                DateTimeFormat.MonthNames = value;
            }
        }
        public virtual string[] AbbreviatedMonthNames
        {
            get
            {
                return DateTimeFormat.AbbreviatedMonthNames;
            }
            set
            {
                DateTimeFormat.AbbreviatedMonthNames = value;
            }
        }
        public virtual string[] MonthGenitiveNames
        {
            get
            {
                return DateTimeFormat.MonthGenitiveNames;
            }
            set
            {
                DateTimeFormat.MonthGenitiveNames = value;
            }
        }
        public virtual string[] AbbreviatedMonthGenitiveNames
        {
            get
            {
                return DateTimeFormat.AbbreviatedMonthGenitiveNames;
            }
            set
            {
                DateTimeFormat.AbbreviatedMonthGenitiveNames = value;
            }
        }

        public virtual void CopyMonthNamesFrom(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyMonthNamesFrom(info);
        }

        public virtual void CopyMonthNamesTo(DateTimeFormatInfo info)
        {
            DateTimeFormat.CopyMonthNamesTo(info);
        }
        #endregion

        /// <summary>
        /// Month 1 maps to index 0. The bound is the array length, so month 13 is accepted when the
        /// array has thirteen entries.
        /// </summary>
        protected virtual string GetMonthName(int month,ExDateTimeFormatInfo info)
        {
            if(info == null)
                throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if((month < 1) || (month > info.MonthNames.Length))
                throw new ArgumentOutOfRangeException("month",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return info.MonthNames[month - 1];
        }
        public virtual string GetMonthName(int month)
        {
            if((month < 1) || (month > DateTimeFormat.MonthNames.Length))
                throw new ArgumentOutOfRangeException("month",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return DateTimeFormat.MonthNames[month - 1];
        }

        /// <summary>
        /// Year and era are only validated; the name comes from the same array for every year and
        /// era.
        /// </summary>
        public virtual string GetMonthName(long year,int month,int era)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(!ExistEra(era))
                throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetMonthName(month);
        }
        /// <summary>
        /// eraName may be a full or an abbreviated era name.
        /// </summary>
        public virtual string GetMonthName(long year,int month,string eraName)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(eraName == null)
                throw new ArgumentNullException("monthName",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if(!ExistEra(eraName))
                throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetMonthName(month);
        }

        /// <summary>
        /// Validates the range, then goes through the year/month/era overload, so GetEra can still
        /// throw for a time that no era covers.
        /// </summary>
        public virtual string GetMonthName(ExDateTime time)
        {
            if(time > MaxSupportedExDateTime || time < MinSupportedExDateTime)
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetMonthName(GetYear(time),GetMonth(time),GetEra(time));
        }
        public virtual string GetMonthName(System.DateTime time)
        {
            return GetMonthName((ExDateTime)time);
        }

        protected virtual string GetAbbreviatedMonthName(int month,ExDateTimeFormatInfo info)
        {
            if(info == null)
                throw new ArgumentNullException("info",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if((month < 1) || (month > info.AbbreviatedMonthNames.Length))
                throw new ArgumentOutOfRangeException("month",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return info.AbbreviatedMonthNames[month - 1];
        }
        public virtual string GetAbbreviatedMonthName(int month)
        {
            if((month < 1) || (month > DateTimeFormat.AbbreviatedMonthNames.Length))
                throw new ArgumentOutOfRangeException("month",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return DateTimeFormat.AbbreviatedMonthNames[month - 1];
        }
        public virtual string GetAbbreviatedMonthName(long year,int month,int era)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(!ExistEra(era))
                throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetAbbreviatedMonthName(month);
        }
        public virtual string GetAbbreviatedMonthName(long year,int month,string eraName)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(eraName == null)
                throw new ArgumentNullException("monthName",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            if(!ExistEra(eraName))
                throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetAbbreviatedMonthName(month);
        }

        public virtual string GetAbbreviatedMonthName(ExDateTime time)
        {
            if(time > MaxSupportedExDateTime || time < MinSupportedExDateTime)
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetAbbreviatedMonthName(GetYear(time),GetMonth(time),GetEra(time));
        }
        public virtual string GetAbbreviatedMonthName(System.DateTime time)
        {
            return GetAbbreviatedMonthName((ExDateTime)time);
        }

        /// <summary>
        /// Matches a full or an abbreviated name exactly and case-sensitively, and returns the
        /// first hit in month order. AbbreviatedMonthNames is indexed with the MonthNames index, so
        /// it must be at least as long as MonthNames.
        /// </summary>
        public virtual int GetMonth(string monthName)
        {
            if(monthName == null)
                throw new ArgumentNullException("monthName",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            for(int i = 0; i < DateTimeFormat.MonthNames.Length; i++)
            {
                if(monthName == DateTimeFormat.MonthNames[i] || monthName == DateTimeFormat.AbbreviatedMonthNames[i])
                    return i + 1;
            }
            throw new ArgumentOutOfRangeException("monthName",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
        }

        public virtual int GetMonth(long year,int era,string monthName)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(!ExistEra(era))
                throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetMonth(monthName);
        }
        public virtual int GetMonth(long year,string eraName,string monthName)
        {
            if(year > GetYear(MaxSupportedExDateTime) || year < GetYear(MinSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            if(!ExistEra(eraName))
                throw new ArgumentOutOfRangeException("eraName",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            return GetMonth(monthName);
        }
        #endregion

        #region EraNames

        /// <summary>
        /// True when any era in ExEraInfos has this number.
        /// </summary>
        protected bool ExistEra(int era)
        {
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].Era == era)
                    return true;
            }
            return false;
        }
        protected bool ExistEra(string eraName)
        {
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].EraName == eraName || ExEraInfos[i].AbbreviatedEraName == eraName)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Era 0 means the era GetEra reports for the current moment. An unknown era returns null
        /// rather than throwing.
        /// </summary>
        protected ExEraInfo GetExEraInfo(int era)
        {
            if(era == 0)
                era = GetEra(DateTime.Now);
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].Era == era)
                    return ExEraInfos[i];
            }
            return null;
        }
        protected ExEraInfo GetExEraInfo(string eraName)
        {
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].EraName == eraName || ExEraInfos[i].AbbreviatedEraName == eraName)
                    return ExEraInfos[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the internal array itself, so changing its elements changes what Eras reports.
        /// </summary>
        public override int[] Eras
        {
            get
            {
                return _eras;
            }
        }
        protected void SetEras(int[] eras)
        {
            _eras = eras;
        }

        /// <summary>
        /// Era 0 resolves to the current era; an unknown era throws.
        /// </summary>
        public virtual string GetEraName(int era)
        {
            if(era == 0)
                era = GetEra(DateTime.Now);
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].Era == era)
                    return ExEraInfos[i].EraName;
            }
            throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
        }
        public virtual string GetEraName(ExDateTime time)
        {
            return GetEraName(GetEra(time));
        }
        public virtual string GetEraName(System.DateTime time)
        {
            return GetEraName(GetEra(time));
        }

        public virtual string GetAbbreviatedEraName(int era)
        {
            if(era == 0)
                era = GetEra(DateTime.Now);
            for(int i = 0; i < ExEraInfos.Length; i++)
            {
                if(ExEraInfos[i].Era == era)
                    return ExEraInfos[i].AbbreviatedEraName;
            }
            throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
        }
        public virtual string GetAbbreviatedEraName(ExDateTime time)
        {
            return GetAbbreviatedEraName(GetEra(time));
        }
        public virtual string GetAbbreviatedEraName(System.DateTime time)
        {
            return GetAbbreviatedEraName(GetEra(time));
        }

        /// <summary>
        /// Accepts full or abbreviated names and returns the first matching era.
        /// </summary>
        public virtual int GetEra(string eraName)
        {
            if(eraName == null)
                throw new ArgumentNullException("eraName",Common.GetExceptionMessage("ArgumentNullException_ExCalendar_Null"));
            ExEraInfo info = GetExEraInfo(eraName);
            if(info != null)
                return info.Era;
            throw new ArgumentOutOfRangeException("eraName",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
        }

        #endregion

        #region Week

        public override int GetDayOfYear(System.DateTime time)
        {
            return GetDayOfYear((ExDateTime)time);
        }
        /// <summary>
        /// DiffFirstDayOfWeek is the number of days from the first day of the year to the first
        /// firstDayOfWeek on or after it, found from this day's weekday and its day number. Each
        /// rule then shifts DayOfYear so that week 1 begins at 1, and the week number is the
        /// ceiling of DayOfYear / 7.
        /// </summary>
        public virtual int GetWeekOfYear(ExDateTime time,CalendarWeekRule rule,DayOfWeek firstDayOfWeek)
        {
            if(time < MinSupportedExDateTime || time > MaxSupportedExDateTime)
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            int DayOfYear = GetDayOfYear(time);
            // Example: a year starting on a Wednesday (3), with weeks starting Sunday (0), gives
            // (0 - 3 + 0) % 7 = -3 for day 1, corrected to 4; the first Sunday is 4 days later.
            int DiffFirstDayOfWeek = ((int)firstDayOfWeek - (int)GetDayOfWeek(time) + DayOfYear - 1) % 7;
            if(DiffFirstDayOfWeek < 0)
                DiffFirstDayOfWeek += 7;

            switch(rule)
            {
                // FirstDay: the partial first week counts as week 1, so dates move forward by its
                // missing days. With the example above, day 1 becomes 4 (week 1) and the first
                // Sunday, day 5, becomes 8 (week 2).
                case CalendarWeekRule.FirstDay:
                    if(DiffFirstDayOfWeek != 0)
                        DayOfYear = DayOfYear + (7 - DiffFirstDayOfWeek);
                    break;
                // FirstFourDayWeek: a first partial week of four or more days (Diff > 3) is week 1
                // and is shifted forward as for FirstDay. A shorter one belongs to the previous
                // year, so its days are cut off.
                case CalendarWeekRule.FirstFourDayWeek:
                    if(DiffFirstDayOfWeek > 3)
                        DayOfYear = DayOfYear + (7 - DiffFirstDayOfWeek);
                    else
                        DayOfYear = DayOfYear - DiffFirstDayOfWeek;
                    // Days before week 1 are renumbered as days of the previous year: its length
                    // (read for era 0) is added, and the subtracted Diff is put back. The previous
                    // year's Diff is then recomputed from that number, and the same rule gives the
                    // last week of that year.
                    if(DayOfYear < 1)
                    {
                        DayOfYear = DayOfYear + GetDaysInYear(GetYear(time) - 1) + DiffFirstDayOfWeek;
                        DiffFirstDayOfWeek = ((int)firstDayOfWeek - (int)GetDayOfWeek(time) + DayOfYear - 1) % 7;
                        if(DiffFirstDayOfWeek < 0)
                            DiffFirstDayOfWeek += 7;
                        if(DiffFirstDayOfWeek > 3)
                            DayOfYear = DayOfYear + (7 - DiffFirstDayOfWeek);
                        else
                            DayOfYear = DayOfYear - DiffFirstDayOfWeek;
                    }
                    break;
                // FirstFullWeek: days before the first full week belong to the previous year.
                case CalendarWeekRule.FirstFullWeek:
                    DayOfYear = DayOfYear - DiffFirstDayOfWeek;
                    // Example: with Diff 4 and a 365-day previous year, day 1 becomes -3 + 365 + 4
                    // = 366, the new Diff is 5, and 366 - 5 = 361 gives week 52.
                    if(DayOfYear < 1)
                    {
                        DayOfYear = DayOfYear + GetDaysInYear(GetYear(time) - 1) + DiffFirstDayOfWeek;
                        DiffFirstDayOfWeek = ((int)firstDayOfWeek - (int)GetDayOfWeek(time) + DayOfYear - 1) % 7;
                        if(DiffFirstDayOfWeek < 0)
                            DiffFirstDayOfWeek += 7;
                        DayOfYear = DayOfYear - DiffFirstDayOfWeek;
                    }
                    break;
            }

            return (int)Math.Ceiling(DayOfYear / 7.0);
        }
        public override int GetWeekOfYear(System.DateTime time,CalendarWeekRule rule,DayOfWeek firstDayOfWeek)
        {
            return GetWeekOfYear((ExDateTime)time,rule,firstDayOfWeek);
        }

        #endregion

        #region DaysAndMonthes

        /// <summary>
        /// Overloads without an era pass 0.
        /// </summary>
        public virtual int GetMonthsInYear(long year)
        {
            return GetMonthsInYear(year,0);
        }
        /// <summary>
        /// This call binds to the abstract long overload, not to this method. C# prefers an
        /// applicable method declared in the more derived class, here GetMonthsInYear(long, int),
        /// over an override of a base-class method, and int converts to long. The same binding
        /// holds for each int-to-long forwarding override below.
        /// </summary>
        public override int GetMonthsInYear(int year,int era)
        {
            return GetMonthsInYear(year,era);
        }
        public override int GetMonthsInYear(int year)
        {
            return GetMonthsInYear(year,0);
        }

        public virtual int GetDaysInYear(long year)
        {
            return GetDaysInYear(year,0);
        }
        public override int GetDaysInYear(int year,int era)
        {
            return GetDaysInYear(year,era);
        }
        public override int GetDaysInYear(int year)
        {
            return GetDaysInYear(year,0);
        }

        public virtual int GetDaysInMonth(long year,int month)
        {
            return GetDaysInMonth(year,month,0);
        }
        public override int GetDaysInMonth(int year,int month,int era)
        {
            return GetDaysInMonth(year,month,era);
        }
        public override int GetDaysInMonth(int year,int month)
        {
            return GetDaysInMonth(year,month,0);
        }

        /// <summary>
        /// Local UTC offset for a calendar date: the date at midnight is converted and given to the
        /// machine's current time zone. Dates outside the DateTime range use the offset at one
        /// fixed UTC instant instead, so the daylight-saving state of that instant applies to all
        /// of them.
        /// </summary>
        protected virtual ExTimeSpan GetTimeZoneOffset(long year,int month,int day,int era)
        {
            ExDateTime time = new ExDateTime(ToExDateTime(year,month,day,0,0,0,0,era).Ticks,DateTimeKind.Local);
            if(!IsInDateTimeRange(time))
                return (ExTimeSpan)TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(2010,3,20,17,32,00,DateTimeKind.Utc));
            return (ExTimeSpan)TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)time);
        }

        public virtual bool IsLeapYear(long year)
        {
            return IsLeapYear(year,0);
        }
        public override bool IsLeapYear(int year,int era)
        {
            return IsLeapYear(year,era);
        }
        public override bool IsLeapYear(int year)
        {
            return IsLeapYear(year,0);
        }

        public virtual bool IsLeapMonth(long year,int month)
        {
            return IsLeapMonth(year,month,0);
        }
        public override bool IsLeapMonth(int year,int month,int era)
        {
            return IsLeapMonth(year,month,era);
        }
        public override bool IsLeapMonth(int year,int month)
        {
            return IsLeapMonth(year,month,0);
        }

        public virtual bool IsLeapDay(long year,int month,int day)
        {
            return IsLeapDay(year,month,day,0);
        }
        public override bool IsLeapDay(int year,int month,int day,int era)
        {
            return IsLeapDay(year,month,day,era);
        }
        public override bool IsLeapDay(int year,int month,int day)
        {
            return IsLeapDay(year,month,day,0);
        }

        /// <summary>
        /// This base calendar has no leap months. It returns 0 for era 0 or any known era and
        /// throws for others.
        /// </summary>
        public virtual int GetLeapMonth(long year,int era)
        {
            if(era == 0 || ExistEra(era))
                return 0;
            throw new ArgumentOutOfRangeException("era",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
        }
        public virtual int GetLeapMonth(long year)
        {
            return GetLeapMonth(year,0);
        }
        public override int GetLeapMonth(int year,int era)
        {
            return GetLeapMonth(year,era);
        }
        public override int GetLeapMonth(int year)
        {
            return GetLeapMonth(year,0);
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds years to the calendar date only, then restores the DateTime's time of day, so the
        /// result keeps its clock time and Kind. The new midnight tick is turned back into DateTime
        /// ticks by subtracting 1721425.5 and multiplying by TimeSpan.TicksPerDay. Every range
        /// problem, including a result outside DateTime, is reported as one
        /// ArgumentOutOfRangeException naming time.
        /// </summary>
        public override System.DateTime AddYears(System.DateTime time,int years)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            // Time of day in 100 ns ticks, taken before the date is converted, so it carries over
            // exactly.
            long timeOfDayTicks = time.Ticks - GetDate(time).Ticks;
            try
            {
                ExDateTime exp = AddYears(GetDate((ExDateTime)time),years);
                if(!IsInDateTimeRange(exp))
                    throw new ArgumentOutOfRangeException();
                return new DateTime((long)((exp.Ticks - 1721425.5) * TimeSpan.TicksPerDay) + timeOfDayTicks,time.Kind);
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }
        }
        /// <summary>
        /// Same date-only path as AddYears, with AddMonths doing the calendar step.
        /// </summary>
        public override System.DateTime AddMonths(System.DateTime time,int months)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            long timeOfDayTicks = time.Ticks - GetDate(time).Ticks;
            try
            {
                ExDateTime exp = AddMonths(GetDate((ExDateTime)time),months);
                if(!IsInDateTimeRange(exp))
                    throw new ArgumentOutOfRangeException();
                return new DateTime((long)((exp.Ticks - 1721425.5) * TimeSpan.TicksPerDay) + timeOfDayTicks,time.Kind);
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }
        }

        /// <summary>
        /// Days are whole ticks, so this adds days to the tick count and keeps the time of day and
        /// Kind. A result outside the supported range throws, with an empty parameter name.
        /// </summary>
        public virtual ExDateTime AddDays(ExDateTime time,int days)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + days,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        /// <summary>
        /// Same date-only path as AddYears, with AddDays doing the calendar step.
        /// </summary>
        public override System.DateTime AddDays(System.DateTime time,int days)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            long timeOfDayTicks = time.Ticks - GetDate(time).Ticks;
            try
            {
                ExDateTime exp = AddDays(GetDate((ExDateTime)time),days);
                if(!IsInDateTimeRange(exp))
                    throw new ArgumentOutOfRangeException();
                return new DateTime((long)((exp.Ticks - 1721425.5) * TimeSpan.TicksPerDay) + timeOfDayTicks,time.Kind);
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        /// <summary>
        /// Adds hours as a fraction of a day: 6 hours add 0.25 tick. Kind is kept.
        /// </summary>
        public virtual ExDateTime AddHours(ExDateTime time,int hours)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + hours / HoursPerTick,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        /// <summary>
        /// The DateTime overloads for sub-day units add 100 ns ticks directly. The DateTime
        /// constructor's own ArgumentOutOfRangeException, for a result outside its range, is caught
        /// and reported with the overflow message.
        /// </summary>
        public override System.DateTime AddHours(System.DateTime time,int hours)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                DateTime exp = new DateTime(time.Ticks + hours * TimeSpan.TicksPerHour,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        /// <summary>
        /// Adds minutes as a fraction of a day: 90 minutes add 90 / 1440 = 0.0625 tick.
        /// </summary>
        public virtual ExDateTime AddMinutes(ExDateTime time,int minutes)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + minutes / MinutesPerTick,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        public override System.DateTime AddMinutes(System.DateTime time,int minutes)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                DateTime exp = new DateTime(time.Ticks + minutes * TimeSpan.TicksPerMinute,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        /// <summary>
        /// Adds seconds as a fraction of a day: 43,200 seconds add 0.5 tick.
        /// </summary>
        public virtual ExDateTime AddSeconds(ExDateTime time,int seconds)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + seconds / SecondsPerTick,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        public override System.DateTime AddSeconds(System.DateTime time,int seconds)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                DateTime exp = new DateTime(time.Ticks + seconds * TimeSpan.TicksPerSecond,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        /// <summary>
        /// Milliseconds may be fractional: 43,200,000 ms add 0.5 tick.
        /// </summary>
        public virtual ExDateTime AddMilliseconds(ExDateTime time,double milliseconds)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + milliseconds / MillisecondsPerTick,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        public override System.DateTime AddMilliseconds(System.DateTime time,double milliseconds)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                // Rounding removes fractions of a 100 ns tick.
                DateTime exp = new DateTime(time.Ticks + (long)Math.Round(milliseconds * TimeSpan.TicksPerMillisecond),time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        /// <summary>
        /// A week is seven ticks.
        /// </summary>
        public virtual ExDateTime AddWeeks(ExDateTime time,int weeks)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            try
            {
                ExDateTime exp = new ExDateTime(time.Ticks + weeks * DaysPerTick * 7,time.Kind);
                if(!IsInExCalendar(exp))
                    throw new ArgumentOutOfRangeException();
                return exp;
            }
            catch(ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_Overflow"));
            }
        }
        /// <summary>
        /// Same date-only path as AddYears. This one catches every exception type, not only
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override System.DateTime AddWeeks(System.DateTime time,int weeks)
        {
            if(!IsInExCalendar(time))
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            long timeOfDayTicks = time.Ticks - GetDate(time).Ticks;
            try
            {
                ExDateTime exp = AddWeeks(GetDate((ExDateTime)time),weeks);
                if(!IsInDateTimeRange(exp))
                    throw new ArgumentOutOfRangeException();
                return new DateTime((long)((exp.Ticks - 1721425.5) * TimeSpan.TicksPerDay) + timeOfDayTicks,time.Kind);
            }
            catch
            {
                throw new ArgumentOutOfRangeException("time",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_OverflowDateTime"));
            }
        }

        #endregion

        #region Conversion

        /// <summary>
        /// The integer-millisecond overloads widen to double, and the one without an era passes 0.
        /// </summary>
        public virtual ExDateTime ToExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond,int era)
        {
            return ToExDateTime(year,month,day,hour,minute,second,(double)millisecond,era);
        }
        public virtual ExDateTime ToExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond)
        {
            return ToExDateTime(year,month,day,hour,minute,second,(double)millisecond,0);
        }

        /// <summary>
        /// Feeds a parsed dataset into the abstract conversion, with its fields as parsed;
        /// Millisecond may be fractional.
        /// </summary>
        protected virtual ExDateTime ToExDateTime(DateTimeDataset date)
        {
            return ToExDateTime(date.Year,date.Month,date.Day,date.Hour,date.Minute,date.Second,date.Millisecond,date.Era);
        }
        /// <summary>
        /// Converts only the date, through ToExDateTime at midnight, floors its DateTime position
        /// to whole milliseconds, then adds the time fields as plain durations. The time fields are
        /// not range-checked, so hour 25 lands at 01:00 on the next day. A total outside DateTime's
        /// range throws ArgumentOutOfRangeException naming year, and the result's Kind is
        /// Unspecified.
        /// </summary>
        public override DateTime ToDateTime(int year,int month,int day,int hour,int minute,int second,int millisecond,int era)
        {
            // Scaling by MillisecondsPerTick before the floor keeps the midnight in whole
            // milliseconds; TimeSpan.TicksPerMillisecond then turns it into 100 ns ticks.
            long time = (long)Math.Floor((ToExDateTime(year,month,day,0,0,0,0,era).Ticks - 1721425.5) * MillisecondsPerTick) * TimeSpan.TicksPerMillisecond;
            time += hour * TimeSpan.TicksPerHour;
            time += minute * TimeSpan.TicksPerMinute;
            time += second * TimeSpan.TicksPerSecond;
            time += millisecond * TimeSpan.TicksPerMillisecond;
            if(time < DateTime.MinValue.Ticks || time > DateTime.MaxValue.Ticks)
                throw new ArgumentOutOfRangeException("year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateTime"));
            return new DateTime(time);
        }
        public override DateTime ToDateTime(int year,int month,int day,int hour,int minute,int second,int millisecond)
        {
            return ToDateTime(year,month,day,hour,minute,second,millisecond,0);
        }

        #endregion
    }
}
