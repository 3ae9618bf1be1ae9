/*
 * Provides a calendar that counts dates in the Julian calendar up to a switch day and in the
 * Gregorian calendar from the next day on, with times held as double Julian day numbers whose
 * midnights end in .5. The switch is fixed at construction and stored as EndOfJulianCalendar,
 * StartOfGregorianCalendar and StartOfGregorianCalendarTicks. It comes either from a preset filled
 * in by RefreshChangeJGCalendar or from a user date whose previous day is restated in Julian
 * terms, and every conversion reads these three fields. ToExDateTimeTicks turns a year, month and
 * day into ticks and rejects skipped dates, while GetYear, GetMonth and GetDayOfMonth run the
 * reverse arithmetic after GetCalendar picks the side of the switch. Year and month lengths, leap
 * tests and year or month addition are built on these two directions plus IsLostDate, which finds
 * labels the switch skipped, and the tables registered at the end read and write years and
 * centuries.
 */
using System;
using System.Globalization;


namespace PelneNor.Globalization
{
    [Serializable]
    public class JGCalendar : ExCalendar
    {
        #region 初期化 / 定数

        /// <summary>
        /// 月数
        /// </summary>
        private const int MonthsInYear = 12;

        /// <summary>
        /// 紀元前を定義
        /// </summary>
        private const int BCEra = 1;
        /// <summary>
        /// 西暦を定義
        /// </summary>
        private const int ADEra = 2;

        /// <summary>
        /// 西暦の開始日時の Ticks (ユリウス通日) を定義しています。
        /// </summary>
        private const double ADStartTicks = 1721423.5d;
        #endregion

        #region メンバ変数

        /// <summary>
        /// ユリウス暦が採用されている最後の日付とグレゴリオ暦が採用されている最初の日付を定義し、
        /// 日付移動をする設定を行います。
        /// ※ これはユリウス暦とグレゴリオ暦のどちらが正しいかを定義する物ではありません。
        /// </summary>
        private ChangeJGCalendarType _changeJGCalender;
        /// <summary>
        /// Last date of the Julian side, in Julian reckoning with the time fields zero; for Roma it
        /// is 1582-10-04. IsLostDate, ToExDateTimeTicks, AddYears and AddMonths compare against it.
        /// </summary>
        private PelneNor.Globalization.ExCalendar.DateTimeDataset EndOfJulianCalendar;
        /// <summary>
        /// First date of the Gregorian side, in Gregorian reckoning. ToExDateTimeTicks applies the
        /// Gregorian correction to dates on or after it, GetCalendar turns it into ticks as its
        /// cut-over point, and IsLeapYear uses its year and month to pick the leap rule.
        /// </summary>
        private PelneNor.Globalization.ExCalendar.DateTimeDataset StartOfGregorianCalendar;
        /// <summary>
        /// Midnight tick of StartOfGregorianCalendar, for Roma 2299160.5. Methods that need the
        /// tick of a 1st that the switch skipped use this value, or this value minus 1 for the last
        /// Julian day, because ToExDateTimeTicks throws for skipped dates.
        /// </summary>
        private double StartOfGregorianCalendarTicks;
        #endregion

        #region コンストラクタ/デストラクタ/クローン
        /// <summary>
        /// 指定した改暦日付の方法に従って、
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type">
        /// ユリウス暦とグレゴリオ暦のどのタイプの改暦設定であるかを指定する、
        /// <see cref="ChangeJGCalendarType"/> の値。
        /// </param>
        /// <exception cref="ArgumentException">
        /// ユリウス暦とグレゴリオ暦の改暦タイプにUserが設定されている場合。
        /// </exception>
        /// <remarks>
        /// 改暦日付は以下の通りに設定されます。
        /// <code>
        ///   ChangeJGCalendarType.Roma
        ///     ユリウス暦      最後  1582/10/4
        ///     グレゴリオ暦    最初  1582/10/15
        ///   ChangeJGCalendarType.London
        ///     ユリウス暦      最後  1752/9/2
        ///     グレゴリオ暦    最初  1752/9/14
        /// </code>
        /// </remarks>
        public JGCalendar(ChangeJGCalendarType type)
            : base()
        {

            // User has no switch dates of its own, and RefreshChangeJGCalendar leaves the fields
            // unset for it, so a User calendar has to be built through the year, month and day
            // constructor.
            if (type == ChangeJGCalendarType.User)
            {
                throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_JGCalendar_NoClanedarChangeDate"), "type");
            }

            // The type is recorded first so the ChangeJGCalendar property reports it;
            // RefreshChangeJGCalendar then derives the switch fields from the same value.
            this._changeJGCalender = type;
            this.TwoDigitYearMax = 2029;
            // Until this call the three switch fields hold their defaults, so nothing that
            // converts dates may run earlier in the constructor.
            this.RefreshChangeJGCalendar(this._changeJGCalender);
        }

        /// <summary>
        /// 初期値として、<see cref="ChangeJGCalendarType.Roma"/> で改暦日を設定して、
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public JGCalendar()
            : this(ChangeJGCalendarType.Roma)
        {
        }

        /// <summary>
        /// ユリウス、グレゴリオ暦が採用されている日付でクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="year">ユリウス・グレゴリオ暦の "年"</param>
        /// <param name="month">ユリウス・グレゴリオ暦の "月"</param>
        /// <param name="day">ユリウス・グレゴリオ暦の "日"</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// 改暦日付が 200年 3月 より前、または 2100 年より後の場合に発生されます。
        /// また、有効な日付でない場合に発生されます。
        /// </exception>
        public JGCalendar(int year, int month, int day)
            : base()
        {
            // Both calendars are used only to read fields of switchDate: the Gregorian one for the
            // first new-style day and the Julian one for the day before it.
            System.Globalization.GregorianCalendar gcalendar = new System.Globalization.GregorianCalendar();
            System.Globalization.JulianCalendar jcalendar = new System.Globalization.JulianCalendar();
            DateTime switchDate;

            // The catch below swallows the range throws inside this block as well as any DateTime
            // error for an invalid date such as 2001-02-30, and rethrows them all as one
            // ArgumentOutOfRangeException with an empty parameter name.
            try
            {
                // From 200-03-01 on, the proleptic Gregorian date of a day is never behind its
                // Julian date, so a switch there skips zero or more labels and never repeats one;
                // earlier months are refused.
                if (year < 200 || (year == 200 && month < 3))
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Years after 2100 are refused, which keeps a user switch inside the 200 to 2100
                // window that IsLostDate checks.
                if (year > 2100)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Passing the GregorianCalendar makes DateTime read the arguments as a proleptic
                // Gregorian date and throw if that day does not exist in the month.
                switchDate = new DateTime(year, month, day, gcalendar);
            }
            catch
            {
                throw new ArgumentOutOfRangeException("", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));
            }

            // Reading the fields back through the Gregorian calendar stores the input date itself
            // as the first Gregorian date.
            this.StartOfGregorianCalendar = new ExCalendar.DateTimeDataset(gcalendar.GetYear(switchDate), gcalendar.GetMonth(switchDate), gcalendar.GetDayOfMonth(switchDate), 0, 0, 0, 0);
            // The previous day is restated in Julian terms: for an input of 1582-10-15 the
            // Gregorian day before, 1582-10-14, reads as Julian 1582-10-04, the same pair the Roma
            // preset uses.
            switchDate = switchDate.AddDays(-1.0);
            this.EndOfJulianCalendar = new ExCalendar.DateTimeDataset(jcalendar.GetYear(switchDate), jcalendar.GetMonth(switchDate), jcalendar.GetDayOfMonth(switchDate), 0, 0, 0, 0);
            // This must follow the two assignments above, since ToExDateTimeTicks compares the
            // date with StartOfGregorianCalendar; the input date sits on that boundary and so is
            // counted with the Gregorian correction.
            this.StartOfGregorianCalendarTicks = this.ToExDateTimeTicks(year, month, day, 0, 0, 0, 0, JGCalendar.ADEra);

            // User records that the switch came from arguments; RefreshChangeJGCalendar does
            // nothing for this value, so the fields stay as set here.
            this._changeJGCalender = ChangeJGCalendarType.User;
            // Both constructor paths set the same TwoDigitYearMax.
            this.TwoDigitYearMax = 2029;
        }

        /// <summary>
        /// ユリウス・グレゴリオ暦の改暦設定の日付を再設定します。
        /// </summary>
        /// <param name="jgType">ユリウス・グレゴリオ暦の改暦タイプ</param>
        private void RefreshChangeJGCalendar(ChangeJGCalendarType jgType)
        {
            // Each preset assigns the last Julian date, the first Gregorian date and the midnight
            // tick of that first Gregorian date; Roma's 2299160.5 is the Julian day number of
            // 1582-10-15 at midnight and London's 2361221.5 that of 1752-09-14.
            switch (jgType)
            {
                case ChangeJGCalendarType.Roma:
                    this.EndOfJulianCalendar = new ExCalendar.DateTimeDataset(1582, 10, 04, 0, 0, 0, 0);
                    this.StartOfGregorianCalendar = new ExCalendar.DateTimeDataset(1582, 10, 15, 0, 0, 0, 0);
                    this.StartOfGregorianCalendarTicks = 2299160.5;
                    break;
                case ChangeJGCalendarType.London:
                    this.EndOfJulianCalendar = new ExCalendar.DateTimeDataset(1752, 9, 2, 0, 0, 0, 0);
                    this.StartOfGregorianCalendar = new ExCalendar.DateTimeDataset(1752, 9, 14, 0, 0, 0, 0);
                    this.StartOfGregorianCalendarTicks = 2361221.5;
                    break;
                // The TEST dates lie outside IsLostDate's 200 to 2100 window, so IsLostDate
                // reports no skipped label for them.
                case ChangeJGCalendarType.TEST:
                    this.EndOfJulianCalendar = new ExCalendar.DateTimeDataset(-670, 2, 1, 0, 0, 0, 0);
                    this.StartOfGregorianCalendar = new ExCalendar.DateTimeDataset(-670, 2, 8, 0, 0, 0, 0);
                    this.StartOfGregorianCalendarTicks = 1476378.5;
                    break;
                // User leaves all three fields untouched; the public constructor taking a type
                // throws for User before reaching here.
                case ChangeJGCalendarType.User:
                    break;
                // Any other value gets the Roma date pair.
                default:
                    this.EndOfJulianCalendar = new ExCalendar.DateTimeDataset(1582, 10, 04, 0, 0, 0, 0);
                    this.StartOfGregorianCalendar = new ExCalendar.DateTimeDataset(1582, 10, 15, 0, 0, 0, 0);
                    break;
            }

        }
        #endregion

        #region プロパティー
        /// <summary>
        /// カレンダー名を取得します。
        /// </summary>
        public override string NativeCalendarName
        {
            get
            {
                return "Julian / Gregorian Calendar";
            }
        }

        /// <summary>
        /// カレンダーのアルゴリズムタイプを取得します。
        /// </summary>
        public override CalendarAlgorithmType AlgorithmType
        {
            get
            {
                return CalendarAlgorithmType.SolarCalendar;
            }
        }

        /// <summary>
        /// ユリウス暦とグレゴリオ暦の改暦日付を取得します。
        /// </summary>
        public ChangeJGCalendarType ChangeJGCalendar
        {
            get
            {
                return this._changeJGCalender;
            }
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// Picks the framework calendar for the day containing time: GregorianCalendar from the
        /// first Gregorian day on, JulianCalendar before it. GetYear, GetMonth and GetDayOfMonth
        /// compare the returned type to choose their arithmetic, and a new instance is created on
        /// each call.
        /// </summary>
        public System.Globalization.Calendar GetCalendar(ExDateTime time)
        {
            if (!this.IsInExCalendar(time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

            JulianCalendar jcalendar = new JulianCalendar();
            GregorianCalendar gcalendar = new GregorianCalendar();

            // Julian days start at noon, so this rounds down to the preceding midnight:
            // 2299160.75, six in the morning of 1582-10-15 under Roma, becomes 2299160.5.
            double fixedTime = Math.Floor(time.Ticks + 0.5) - 0.5;
            
            // The boundary is rebuilt from StartOfGregorianCalendar through ToExDateTime on each
            // call, and a day exactly on it counts as Gregorian: under Roma 2299160.5 gets
            // GregorianCalendar and 2299159.5, which is 1582-10-04, gets JulianCalendar.
            if (fixedTime >= this.ToExDateTime(this.StartOfGregorianCalendar.Year, this.StartOfGregorianCalendar.Month, this.StartOfGregorianCalendar.Day, 0, 0, 0, 0).Ticks)
            {
                return gcalendar;
            }

            return jcalendar;
        }

        /// <summary>
        /// 指定の時刻に対応するカレンダーを返します。
        /// </summary>
        /// <param name="time">対応するカレンダーを返す基準の時刻</param>
        /// <returns>指定の時刻に対応する <see cref="System.Globalization.Calendar"/> の派生クラス</returns>
        public System.Globalization.Calendar GetCalendar(DateTime time)
        {
            // The DateTime is converted to ExDateTime and handled by the overload above, including
            // its range check.
            return this.GetCalendar((ExDateTime)time);
        }

        /// <summary>
        /// 存在しない日付であるかどうかを判定し、
        /// 存在しない日付である場合は true、存在する日付の場合は false を返します。
        /// 判定は ユリウス・グレゴリオ暦の改暦日のみで判定され、
        /// 年が指定の年 (基本的には 200年 ~ 2100年) 以外は false を返します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <returns>存在しない日付である場合は true、存在する日付の場合は false</returns>
        private bool IsLostDate(long year, int month, int day)
        {
            // Outside 200 to 2100 no label counts as skipped, whatever the switch; Roma, London
            // and any user switch lie inside this window.
            if (year < 200 || year > 2100)
            {
                return false;
            }

            // Dates become yyyymmdd numbers so one comparison orders them: the Roma pair gives
            // 15821004 and 15821015, and 1582-10-10 gives 15821010, which lies between and is
            // reported as skipped.
            long endDateNumeral = this.EndOfJulianCalendar.Year * 10000 + this.EndOfJulianCalendar.Month * 100 + this.EndOfJulianCalendar.Day;
            long startDateNumeral = this.StartOfGregorianCalendar.Year * 10000 + this.StartOfGregorianCalendar.Month * 100 + this.StartOfGregorianCalendar.Day;
            long targetDateNumeral = year * 10000 + month * 100 + day;

            // Both bounds are excluded, so the last Julian date and the first Gregorian date are
            // never reported as skipped.
            return targetDateNumeral > endDateNumeral &&
                   targetDateNumeral < startDateNumeral;
        }

        #region ExDateTimeFormatProvider オーバーライド
        /// <summary>
        /// 初期日時書式情報を作成します
        /// </summary>
        /// <returns>初期日時書式情報</returns>
        protected override PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo InitDateTimeFormat()
        {
            PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo df;
            // The current culture is cloned because its DateTimeFormat may be read-only and the
            // loop below assigns a new Calendar to it; the clone keeps that change away from the
            // running culture.
            System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)CultureInfo.CurrentCulture.Clone();

            for (int i = 0; i < culture.OptionalCalendars.Length; i++)
            {
                // The first optional calendar whose exact type is GregorianCalendar wins, so a
                // culture listing several Gregorian variants uses whichever comes first.
                if (culture.OptionalCalendars[i].GetType() == Type.GetType("System.Globalization.GregorianCalendar"))
                {
                    culture.DateTimeFormat.Calendar = culture.OptionalCalendars[i];
                    // The wrapper is built after the calendar switch, so its patterns and names
                    // follow the Gregorian calendar rather than the culture's default one.
                    df = new PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo(culture.DateTimeFormat);

                    // The pattern list comes from the same Gregorian-based DateTimeFormat as the
                    // wrapper.
                    df.OptionalDateTimePattern = culture.DateTimeFormat.GetAllDateTimePatterns();
                    return df;
                }
            }

            // Without a Gregorian optional calendar the format info comes from a new
            // DateTimeFormatInfo, while the pattern list below still comes from the clone's own
            // default calendar.
            df = new PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo(new DateTimeFormatInfo());

            df.OptionalDateTimePattern = culture.DateTimeFormat.GetAllDateTimePatterns();
            return df;
        }
        #endregion

        /// <summary>
        /// 指定したExDateTime の年を取得します。
        /// </summary>
        /// <param name="time">年を取得する対象のExDateTime</param>
        /// <returns>指定したExDateTime の年</returns>
        /// <exception cref="ArgumentOutOfRangeException">time がこのカレンダーのサポート範囲外の場合に発生されます。</exception>
        public override long GetYear(ExDateTime time)
        {

            // GetYear, GetMonth and GetDayOfMonth share this check and the same day arithmetic;
            // only the final step differs.
            if (!this.IsInExCalendar(time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }
            
            double tmpTime;
            double q, b, c, d, e, toe;

            // tmpTime is the midnight tick of the day and j the whole number at the following
            // noon: 2299160.5 and 2299160.75 both give j = 2299161.
            tmpTime = Math.Floor(time.Ticks + 0.5) - 0.5;
            double j = Math.Floor(tmpTime + 0.5);

            // For a Gregorian day the count is shifted by q - floor(q / 4) + 1 before the shared
            // steps: for 1582-10-15, j = 2299161 gives q = 11 and b = 2299161 + 1 + 11 - 2 =
            // 2299171. A Julian day keeps j, so 1582-10-04 gives b = 2299160.
            if (this.GetCalendar(time).GetType() == Type.GetType("System.Globalization.GregorianCalendar"))
            {
                q = Math.Floor((j - 1867216.25) / 36524.25);
                b = j + 1 + q - Math.Floor(q / 4.0);
            }
            else
            {
                b = j;
            }
            
            // Tracing b = 2299171: c = 2300695, d = 6298, toe = 2300344 and e = floor(351 /
            // 30.6001) = 11. The Julian case b = 2299160 also ends with d = 6298 and e = 11.
            c = b + 1524;
            d = Math.Floor((c - 122.1) / 365.25);
            toe = Math.Floor(365.25 * d);
            e = Math.Floor((c - toe) / 30.6001);

            int m;
            // Values of e up to 13 give months 3 to 12 as e - 1, and 14 or 15 give January or
            // February as e - 13; e = 11 gives October.
            if (e < 13.5)
            {
                m = (int)(e - 1);
            }
            else
            {
                m = (int)(e - 13);
            }

            // d counts years that begin in March, so January and February belong to the year after
            // d - 4716: for month 10 the year is 6298 - 4716 = 1582. Years before 1 come out as 0,
            // -1 and so on, not as BC numbers.
            if (m > 2.5)
            {
                return (long)(d - 4716);
            }

            return (long)(d - 4715);
        }
        
        /// <summary>
        /// 指定したExDateTime の月を取得します。
        /// </summary>
        /// <param name="time">月を取得する対象のExDateTime</param>
        /// <returns>指定したExDateTime の月</returns>
        /// <exception cref="ArgumentOutOfRangeException">time がこのカレンダーのサポート範囲外の場合に発生されます。</exception>
        public override int GetMonth(ExDateTime time)
        {
            // Repeats the day arithmetic of GetYear step for step and returns only the month.
            if (!this.IsInExCalendar(time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

            double tmpTime;
            double q, b, c, d, e, toe;

            tmpTime = Math.Floor(time.Ticks + 0.5) - 0.5;
            double j = Math.Floor(tmpTime + 0.5);

            if (this.GetCalendar(time).GetType() == Type.GetType("System.Globalization.GregorianCalendar"))
            {
                q = Math.Floor((j - 1867216.25) / 36524.25);
                b = j + 1 + q - Math.Floor(q / 4.0);
            }
            else
            {
                b = j;
            }

            c = b + 1524;
            d = Math.Floor((c - 122.1) / 365.25);
            toe = Math.Floor(365.25 * d);
            e = Math.Floor((c - toe) / 30.6001);

            // Same month rule as in GetYear: the traced 1582-10-15 gives e = 11 and month 10.
            if (e < 13.5)
            {
                return (int)(e - 1);
            }

            return (int)(e - 13);
        }
        /// <summary>
        /// 指定したExDateTime の日を取得します。
        /// </summary>
        /// <param name="time">日を取得する対象のExDateTime</param>
        /// <returns>指定したExDateTime の日</returns>
        /// <exception cref="ArgumentOutOfRangeException">time がこのカレンダーのサポート範囲外の場合に発生されます。</exception>
        public override int GetDayOfMonth(ExDateTime time)
        {
            if (!this.IsInExCalendar(time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

            double tmpTime;
            double q, b, c, d, e, m, toe;

            tmpTime = Math.Floor(time.Ticks + 0.5) - 0.5;
            double j = Math.Floor(tmpTime + 0.5);

            if (this.GetCalendar(time).GetType() == Type.GetType("System.Globalization.GregorianCalendar"))
            {
                q = Math.Floor((j - 1867216.25) / 36524.25);
                b = j + 1 + q - Math.Floor(q / 4.0);
            }
            else
            {
                b = j;
            }

            c = b + 1524;
            d = Math.Floor((c - 122.1) / 365.25);
            toe = Math.Floor(365.25 * d);
            // Here m holds the value GetYear calls e, and e becomes the day of month: for
            // 1582-10-15, c - toe = 351 and floor(30.6001 * 11) = 336, leaving 15.
            m = Math.Floor((c - toe) / 30.6001);
            e = c - toe - Math.Floor(30.6001 * m);

            return (int)Math.Floor(e);
        }

        /// <summary>
        /// Builds two eras on one boundary: AD from ADStartTicks, the tick ToExDateTimeTicks gives
        /// for Julian 0001-01-01 at midnight, up to double.MaxValue, and BC from double.MinValue up
        /// to the same tick. The AD entry is at index 0.
        /// </summary>
        protected override ExCalendar.ExEraInfo[] InitExEraInfos()
        {
            ExCalendar.ExEraInfo[] res = new ExEraInfo[2];

            res[0] = new ExEraInfo();
            res[0].Era = ADEra;
            res[0].EraName = "A.D.";
            res[0].AbbreviatedEraName = "AD";
            res[0].MinExDateTimeTicks = JGCalendar.ADStartTicks;
            res[0].MaxExDateTimeTicks = double.MaxValue;

            res[1] = new ExEraInfo();
            res[1].Era = BCEra;
            res[1].EraName = "B.C.";
            res[1].AbbreviatedEraName = "BC";
            res[1].MinExDateTimeTicks = double.MinValue;
            res[1].MaxExDateTimeTicks = JGCalendar.ADStartTicks;

            return res;
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> に対応する年の中での日付を表す正の整数を取得します。
        /// </summary>
        /// <param name="time"><see cref="ExDateTime"/></param>
        /// <returns>年の中での日付を表す正の整数</returns>
        /// <exception cref="ArgumentOutOfRangeException">time がこのカレンダーのサポート範囲外の場合に発生されます。</exception>
        public override int GetDayOfYear(ExDateTime time)
        {
            if (!this.IsInExCalendar(time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

            double YearStartTicks;
            long year;

            // The year is the astronomical number from GetYear, so year 0 here is 1 BC.
            year = this.GetYear(time);

            // When the switch skips 1 January, as a user switch on 1701-01-12 would, with the
            // Julian side ending on 1700-12-31, the year starts at the first Gregorian day; asking
            // ToExDateTimeTicks for the skipped 1 January would throw.
            if (this.IsLostDate(year, 1, 1))
            {
                YearStartTicks = this.StartOfGregorianCalendarTicks;
            }
            else
            {
                YearStartTicks = this.ToExDateTimeTicks(year, 1, 1, 0, 0, 0, 0, JGCalendar.ADEra);
            }

            // Day numbers start at 1: under Roma, 1582 starts at 2298883.5 and 1582-10-15 is at
            // 2299160.5, giving 278, because the ten skipped days are not counted.
            return (int)Math.Floor(this.GetDate(time).Ticks - YearStartTicks + 1);
        }

        /// <summary>
        /// 指定した <see cref="DateTime"/> に対応する年の中での日付を表す正の整数を取得します。
        /// </summary>
        /// <param name="time"><see cref="DateTime"/></param>
        /// <returns>年の中での日付を表す正の整数</returns>
        /// <exception cref="ArgumentOutOfRangeException">time がこのカレンダーのサポート範囲外の場合に発生されます。</exception>
        public override int GetDayOfYear(DateTime time)
        {
            if (!this.IsInExCalendar((ExDateTime)time))
            {
                throw new ArgumentOutOfRangeException("time", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

            long YearStartTicks;
            int year;

            year = this.GetYear(time);

            if (this.IsLostDate(year, 1, 1))
            {
                // Subtracting 1721425.5, the Julian day number of proleptic Gregorian 0001-01-01,
                // moves the year start onto the day count of DateTime.Ticks /
                // TimeSpan.TicksPerDay, whose day 0 is that date.
                YearStartTicks = (long)(this.StartOfGregorianCalendarTicks-1721425.5);
            }
            else
            {
                YearStartTicks = (long)(this.ToExDateTimeTicks(year, 1, 1, 0, 0, 0, 0, JGCalendar.ADEra) - 1721425.5);
            }

            // Under Roma, DateTime 1582-10-15 is day 577735 and the year start 2298883.5 becomes
            // 577458, giving 278 as in the overload above.
            return (int)((this.GetDate(time)).Ticks / TimeSpan.TicksPerDay - YearStartTicks + 1);
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> に対応する年の月数 12 を取得します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>年の月数 12</returns>
        /// <exception cref="ArgumentOutOfRangeException">era または year が不正な値、もしくはサポート範囲外の場合に発生されます。</exception>
        public override int GetMonthsInYear(long year, int era)
        {

            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            // The BC conversion turns BC 1 into 0 and BC 2 into -1, matching GetYear's numbering,
            // so the year can be compared with the years of the first and last supported
            // ExDateTime.
            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            // Every accepted year has 12 months; the checks above only decide whether to throw.
            return JGCalendar.MonthsInYear;
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> に対応する年の日数を取得します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>年の日数</returns>
        /// <exception cref="ArgumentOutOfRangeException">era または year が不正な値、もしくはサポート範囲外の場合に発生されます。</exception>
        public override int GetDaysInYear(long year, int era)
        {

            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 年号が指定されていないなら西暦とする
            if (era == Calendar.CurrentEra)
                era = ADEra;

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            // The length is the tick gap between this year's start and the next year's start, each
            // taken as the first Gregorian day when the switch skips that 1 January.
            double startTicks;
            double endTicks;

            if (this.IsLostDate(year , 1, 1))
            {
                startTicks = this.StartOfGregorianCalendarTicks;
            }
            else
            {
                startTicks = this.ToExDateTimeTicks(year, 1, 1, 0, 0, 0, 0, JGCalendar.ADEra);
            }
            if (this.IsLostDate(year + 1, 1, 1))
            {
                endTicks = this.StartOfGregorianCalendarTicks;
            }
            else
            {
                endTicks = this.ToExDateTimeTicks(year + 1, 1, 1, 0, 0, 0, 0, JGCalendar.ADEra);
            }
        // Under Roma, 1582 runs from 2298883.5 to 1583-01-01 at 2299238.5, giving 355 days; a year
        // untouched by the switch gives 365 or 366.
        return (int)(endTicks - startTicks);
        }


        /// <summary>
        /// 指定した <see cref="ExDateTime"/> に対応する年の月の日数を取得します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>年の月の日数</returns>
        /// <exception cref="ArgumentOutOfRangeException">era、year または month が不正な値、もしくはサポート範囲外の場合に発生されます。</exception>
        public override int GetDaysInMonth(long year, int month, int era)
        {

            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 年号が指定されていないなら西暦とする
            if (era == Calendar.CurrentEra)
                era = ADEra;

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            

            if (month < 1 || month > JGCalendar.MonthsInYear)
                throw new ArgumentOutOfRangeException("month", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            double startTicks;
            double endTicks;

            // A skipped 1st is replaced by the first Gregorian day, as in GetDaysInYear.
            if (this.IsLostDate(year, month, 1))
            {
                startTicks = this.StartOfGregorianCalendarTicks;
            }
            else
            {
                startTicks = this.ToExDateTimeTicks(year, month, 1, 0, 0, 0, 0, JGCalendar.ADEra);
            }

            // This is the month after the given one, with December rolling into the next year:
            // month 12 gives year + 1 and month 1.
            long postfixYear = year + (long)Math.Floor((month+1) / (JGCalendar.MonthsInYear*1.0));
            int postfixMonth = (month + 1) % JGCalendar.MonthsInYear;

            if (this.IsLostDate(postfixYear, postfixMonth, 1))
            {
                endTicks = this.StartOfGregorianCalendarTicks;
            }
            else
            {
                endTicks = this.ToExDateTimeTicks(postfixYear, postfixMonth, 1, 0, 0, 0, 0, JGCalendar.ADEra);
            }

            // The month length is the tick gap between the two 1sts: under Roma, October 1582 runs
            // from 2299156.5 to 2299177.5 and has 21 days, though its last day is numbered 31.
            return (int)(endTicks - startTicks);
        }
        /// <summary>
        /// 指定した <see cref="ExDateTime"/> が閏年であるかどうかを判定します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>閏年である場合は true、そうでない場合 false。</returns>
        /// <exception cref="ArgumentOutOfRangeException">era または year が不正な値、もしくはサポート範囲外の場合に発生されます。</exception>
        public override bool IsLeapYear(long year, int era)
        {
            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 年号が指定されていないなら西暦とする
            if (era == Calendar.CurrentEra)
                era = ADEra;

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            // The Julian rule applies before the switch year, and in the switch year itself when
            // the switch comes after February, since that February is still Julian. Under Roma,
            // 1582 uses the Julian rule and is not leap; 1700 is leap under London, whose switch
            // year is 1752, but not under Roma.
            if (year < this.StartOfGregorianCalendar.Year || (year == this.StartOfGregorianCalendar.Year && 2 < this.StartOfGregorianCalendar.Month))
            {
                // The Julian rule also covers years at or below zero: year 0, which is 1 BC, is
                // leap.
                return year % 4 == 0;
            }

            // Gregorian rule: 1600 and 2000 are leap, 1700 and 1900 are not.
            return (year % 100 != 0 && year % 4 == 0) || year % 400 == 0;
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> が指定した月が閏月であるかどうかを判定します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>このカレンダーの場合は常に false となります。</returns>
        /// <exception cref="ArgumentOutOfRangeException">era、year または month が不正な値、もしくはサポート範囲外の場合に発生されます。</exception>
        public override bool IsLeapMonth(long year, int month, int era)
        {

            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 年号が指定されていないなら西暦とする
            if (era == Calendar.CurrentEra)
                era = ADEra;

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            if (month < 1 || month > JGCalendar.MonthsInYear)
                throw new ArgumentOutOfRangeException("month", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // After the checks every valid month answers false; the calendar has no leap months.
            return false;
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> が指定した日が閏日であるかどうかを判定します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>閏日である場合は true、そうでない場合 false。</returns>
        /// <exception cref="ArgumentOutOfRangeException">era、year、month または day が不正な値、サポート範囲外、もしくは存在しない日付の場合に発生されます。</exception>
        public override bool IsLeapDay(long year, int month, int day, int era)
        {

            // 指定出来る年号が無いなら例外
            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 年号が指定されていないなら西暦とする
            if (era == Calendar.CurrentEra)
                era = ADEra;

            // 不正な年数のチェック
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // 西暦に変換
            if (era == JGCalendar.BCEra)
                year = 1 - year;

            if (year < this.GetYear(this.MinSupportedExDateTime) || year > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            if (month < 1 || month > JGCalendar.MonthsInYear)
                throw new ArgumentOutOfRangeException("month", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // The year is already in AD numbering here, so ADEra is passed to keep it from being
            // converted again.
            int daysInMonth = this.GetDaysInMonth(year, month, ADEra);
            if (day < 1 || day > daysInMonth)
                throw new ArgumentOutOfRangeException("day", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));


            // A date skipped by the switch is refused rather than answered.
            if (this.IsLostDate(year, month, day))
                throw new ArgumentOutOfRangeException("year, month, day", Common.GetExceptionMessage("ArgumentOutOfRangeException_JGCalendar_BadGJDate"));

            // 29 February reaches this line only in a leap year, because the day check above
            // limits day to the month's length.
            if (month == 2 && day == 29)
                return true;

            return false;
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> から年数を加算します。
        /// </summary>
        /// <param name="time">年数を加算する基準の <see cref="ExDateTime"/></param>
        /// <param name="years">加算する年数</param>
        /// <returns>指定年数を加算した <see cref="ExDateTime"/></returns>
        /// <exception cref="ArgumentOutOfRangeException">加算結果がサポート範囲外の場合に発生されます。</exception>
        public override ExDateTime AddYears(ExDateTime time, long years)
        {
            // Month and day carry over and only the year changes; the year range is checked before
            // any date is built.
            long postfixYear = this.GetYear(time) + years;

            if (postfixYear < this.GetYear(this.MinSupportedExDateTime) || postfixYear > this.GetYear(this.MaxSupportedExDateTime))
                throw new ArgumentOutOfRangeException("", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));

            int postfixMonth = this.GetMonth(time);
            int postfixDay = this.GetDayOfMonth(time);

            // 閏日から閏年でない年へ移動する場合は前日とする
            if (this.IsLeapDay(this.GetYear(time), this.GetMonth(time), this.GetDayOfMonth(time)) && !this.IsLeapYear(postfixYear))
            {
                // For 2000-02-29 plus one year this gives 2001-02-28.
                postfixDay--;
            }

            // A target skipped by the switch moves to a real day at the same time of day.
            if (this.IsLostDate(postfixYear, postfixMonth, postfixDay))
            {
                // remainderTicks is the part of the day past its midnight, kept so the clock time
                // survives the move.
                double remainderTicks = time.Ticks - this.GetDate(time).Ticks;
                // A skipped target in the Julian-end month falls back to the last Julian day, so
                // under Roma 1581-10-10 plus one year gives 1582-10-04. One in a later month,
                // possible when the gap crosses a month end, moves forward to the first Gregorian
                // day.
                if (this.EndOfJulianCalendar.Month == postfixMonth)
                {
                    return new ExDateTime(this.StartOfGregorianCalendarTicks - 1 + remainderTicks, time.Kind);
                }
                return new ExDateTime(this.StartOfGregorianCalendarTicks + remainderTicks, time.Kind);
            }
            try
            {
                // Any range error from the ExDateTime constructor is rethrown with the calendar's
                // not-supported message.
                return new ExDateTime(postfixYear, postfixMonth, postfixDay, this.GetHour(time), this.GetMinute(time), this.GetSecond(time), (int)this.GetMilliseconds(time), time.Kind);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new ArgumentOutOfRangeException("", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }
        }

        /// <summary>
        /// 指定した <see cref="ExDateTime"/> から月数を加算します。
        /// </summary>
        /// <param name="time">月数を加算する基準の <see cref="ExDateTime"/></param>
        /// <param name="months">加算する月数</param>
        /// <returns>指定月数を加算した <see cref="ExDateTime"/></returns>
        /// <exception cref="ArgumentOutOfRangeException">加算結果がサポート範囲外の場合に発生されます。</exception>
        public override ExDateTime AddMonths(ExDateTime time, int months)
        {
            double TargetTicks, EndPostfixTicks;
            ExDateTime IntermediateValue;

            // Month arithmetic works on the sum month + months: March (3) plus -5 gives floor(-2 /
            // 12) = -1 year and -2 % 12 = -2, which the correction below turns into October of the
            // previous year.
            long postfixYear = this.GetYear(time) + (int)Math.Floor((this.GetMonth(time) + months) / (JGCalendar.MonthsInYear * 1.0));
            int postfixMonth = (this.GetMonth(time) + months) % JGCalendar.MonthsInYear;
            // The C# % operator keeps the sign of the dividend, hence this correction for negative
            // sums.
            if (postfixMonth < 0)
            {
                postfixMonth += JGCalendar.MonthsInYear;
            }

            // targetDay is the wanted day number, and remainderTicks keeps the time of day for the
            // result.
            int targetDay = this.GetDayOfMonth(time);
            double remainderTicks = time.Ticks - this.GetDate(time).Ticks;

            // The month after the target, found the same way, marks where the target month ends.
            long followingYear = this.GetYear(time) + (int)Math.Floor((this.GetMonth(time) + months + 1) / (JGCalendar.MonthsInYear * 1.0));
            int followingMonth = (this.GetMonth(time) + months + 1) % JGCalendar.MonthsInYear;

            if (followingMonth < 0)
            {
                followingMonth += JGCalendar.MonthsInYear;
            }

            // EndPostfixTicks is the midnight of the target month's last day: one day before the
            // next month's 1st, or the last Julian day when that 1st is skipped.
            if (this.IsLostDate(followingYear, followingMonth, 1))
            {
                EndPostfixTicks = this.StartOfGregorianCalendarTicks - 1;
            }
            else
            {
                EndPostfixTicks = this.ToExDateTimeTicks(followingYear, followingMonth, 1, 0, 0, 0, 0, JGCalendar.ADEra) - 1;
            }
            
            // These yyyymm bounds hold the Julian-end month and the Gregorian-start month, and the
            // test checks whether the target month spans the switch.
            long endOfJulianYearMonth = this.EndOfJulianCalendar.Year * 100 + this.EndOfJulianCalendar.Month;
            long startOfGregorianYearMonth = this.StartOfGregorianCalendar.Year * 100 + this.StartOfGregorianCalendar.Month;
            long targetYearMonth = postfixYear * 100 + postfixMonth;
            // Months between the Julian-end month and the Gregorian-start month use day numbers
            // rather than day counts, because there a count is shorter than the last day number:
            // October 1582 under Roma has 21 days but ends on the 31st.
            if (targetYearMonth >= endOfJulianYearMonth && targetYearMonth <= startOfGregorianYearMonth)
            {
                // A skipped target day follows the same rule as in AddYears: under Roma,
                // 1582-09-12 plus one month gives 1582-10-04.
                if (this.IsLostDate(postfixYear, postfixMonth, targetDay))
                {
                    if (this.EndOfJulianCalendar.Month == postfixMonth)
                    {
                        return new ExDateTime(this.StartOfGregorianCalendarTicks - 1 + remainderTicks, time.Kind);
                    }
                    return new ExDateTime(this.StartOfGregorianCalendarTicks + remainderTicks, time.Kind);
                }

                // Reading the last day's number instead of counting days lets a target such as the
                // 25th stay valid in October 1582.
                ExDateTime lastDateOfMonth = new ExDateTime(EndPostfixTicks);
                int lastDayOfMonth = this.GetDayOfMonth(lastDateOfMonth);

                if (lastDayOfMonth >= targetDay)
                {
                    return new ExDateTime(this.ToExDateTimeTicks(postfixYear, postfixMonth, targetDay, this.GetHour(time), this.GetMinute(time), this.GetSecond(time), this.GetMilliseconds(time), JGCalendar.ADEra)
                        , time.Kind);
                }

                // A target day past the last day number is clamped to that last day, keeping the
                // time of day.
                return new ExDateTime(this.ToExDateTimeTicks(postfixYear, postfixMonth, lastDayOfMonth, this.GetHour(time), this.GetMinute(time), this.GetSecond(time), this.GetMilliseconds(time), JGCalendar.ADEra)
                    , time.Kind);
            }

            // Outside the switch months no date is skipped, so the 1st of the target month lies
            // outside the range ToExDateTimeTicks refuses.
            TargetTicks = this.ToExDateTimeTicks(postfixYear, postfixMonth, 1, 0, 0, 0, 0, JGCalendar.ADEra);

            try
            {
                // EndPostfixTicks - TargetTicks is the month length minus one. A day that fits is
                // placed targetDay - 1 days after the 1st, otherwise the result is the last day:
                // for 2001-01-31 plus one month, February spans 27 days past its 1st, so the
                // answer is 2001-02-28 at the same time of day.
                if ((EndPostfixTicks - TargetTicks) >= targetDay)
                {
                    IntermediateValue = new ExDateTime(TargetTicks + targetDay - 1 + remainderTicks, time.Kind);
                }
                else
                {
                    IntermediateValue = new ExDateTime(EndPostfixTicks + remainderTicks, time.Kind);
                }

                return IntermediateValue;
            }

            catch (ArgumentOutOfRangeException)
            {
                // Range errors from building the result are rethrown with the not-supported
                // message.
                throw new ArgumentOutOfRangeException("", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_NotSupport"));
            }

        }


        #region 変換オーバーライドドメソッド
        /// <summary>
        /// ユリウス通日 (Ticks) を取得します。
        /// 時の要素は日の端数に変換します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        /// <param name="second">秒</param>
        /// <param name="millisecond">ミリ秒</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>ユリウス通日 (Ticks)</returns>
        /// <exception cref="ArgumentOutOfRangeException">改暦により存在しない日付の場合に発生されます。</exception>
        private double ToExDateTimeTicks(long year, int month, int day, int hour, int minute, int second, double millisecond, int era)
        {
            double calcuYear;
            double calcuMonth;

            // A BC year becomes the astronomical year: BC 1 gives 0 and BC 2 gives -1. Any other
            // era, CurrentEra included, is taken as AD.
            if (era == JGCalendar.BCEra)
            {
                year = -1 * (year - 1);
            }

            // January and February count as months 13 and 14 of the previous year, so a leap day
            // sits at the end of the counted year.
            if (month <= 2)
            {
                calcuYear = year - 1;
                calcuMonth = month + 12;
            }
            else
            {
                calcuYear = year;
                calcuMonth = month;
            }

            double gregorian;
            // Dates on or after the first Gregorian date get the century correction 2 - C +
            // floor(C / 4), with C the counted year's hundreds; for 1582-10-15, C = 15 and the
            // correction is -10. Dates on or before the last Julian date get 0, and anything
            // between is a skipped label and throws.
            if (year > this.StartOfGregorianCalendar.Year ||
                (year == this.StartOfGregorianCalendar.Year && (month > this.StartOfGregorianCalendar.Month ||
                (month == this.StartOfGregorianCalendar.Month && day >= this.StartOfGregorianCalendar.Day))))
            {
                double tmpCalcuYear100 = Math.Floor(calcuYear / 100);
                gregorian = 2 - tmpCalcuYear100 +
                      Math.Floor(tmpCalcuYear100 / 4);
            }
            else if (year < this.EndOfJulianCalendar.Year ||
                (year == this.EndOfJulianCalendar.Year && (month < this.EndOfJulianCalendar.Month ||
                (month == this.EndOfJulianCalendar.Month && day <= this.EndOfJulianCalendar.Day))))
            {
                gregorian = 0;
            }
            else
            {
                throw new ArgumentOutOfRangeException("year, month, day", Common.GetExceptionMessage("ArgumentOutOfRangeException_JGCalendar_BadGJDate"));
            }

            // These are the day counts for whole years and whole months; for 1582-10-15 they are
            // floor(365.25 * 1582) = 577825 and floor(30.6001 * 11) = 336.
            double yearDays = Math.Floor(365.25 * calcuYear);
            double monthDays = Math.Floor(30.6001 * (calcuMonth + 1));

            // The time fields become a fraction of a day added to the day number; 06:00 adds 0.25.
            double IntermediateValue = (millisecond / 86400000d) +
                      (second / 86400d) +
                      (minute / 1440d) +
                        (hour / 24d) + day;

            // The sum for 1582-10-15 is 1720994.5 + 336 - 10 + 577825 + 15 = 2299160.5, a midnight
            // tick; Julian 0001-01-01 gives 1721423.5, the ADStartTicks value.
            return 1720994.5 + monthDays + gregorian + yearDays + IntermediateValue;
        }

        /// <summary>
        /// 指定した年月日から <see cref="ExDateTime"/> を取得します。
        /// </summary>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="day">日</param>
        /// <param name="hour">時</param>
        /// <param name="minute">分</param>
        /// <param name="second">秒</param>
        /// <param name="millisecond">ミリ秒</param>
        /// <param name="era">時代 ( 設定可能な値は、 ADEra ・ BCEra ・ CurrentEra )</param>
        /// <returns>指定年月日から取得した <see cref="ExDateTime"/></returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// 月が 1 ～ 12 の間以外、
        /// 日が 1 未満、
        /// era が不正な値、
        /// 紀元前で年数が 0 以下、
        /// 改暦により存在しない日付、またはサポート範囲外の場合に発生されます。
        /// </exception>
        public override ExDateTime ToExDateTime(long year, int month, int day, int hour, int minute, int second, double millisecond, int era)
        {

            if (month < 1 || month > JGCalendar.MonthsInYear)
                throw new ArgumentOutOfRangeException("month", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            if (day < 1)
                throw new ArgumentOutOfRangeException("day", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            if (era != Calendar.CurrentEra && !this.ExistEra(era))
                throw new ArgumentOutOfRangeException("era", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // Year 0 or below passes with ADEra or CurrentEra and is read as an astronomical year;
            // only BC requires a positive year.
            if (year <= 0 && era == JGCalendar.BCEra)
                throw new ArgumentOutOfRangeException("year", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadDateValue"));

            // Skipped dates throw from ToExDateTimeTicks before the range check below.
            double res = this.ToExDateTimeTicks(year, month, day, hour, minute, second, millisecond, era);
            // The result must also fall inside the ExDateTime range.
            if (res > ExDateTime.MaxValue.Ticks || res < ExDateTime.MinValue.Ticks)
                throw new ArgumentOutOfRangeException("", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExCalendar_BadExDateTime"));

            return new ExDateTime(res);
        }
        #endregion

        #endregion

        #region オーバーロード
        /// <summary>
        /// Reads a year from the start of text for the Y specifiers and returns the text after it,
        /// or null when no year can be read; other specifiers go to the base implementation.
        /// </summary>
        protected override string FormatEncoderYear(string specifier, PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo info, string text, System.Globalization.DateTimeStyles styles, PelneNor.Globalization.ExCalendar.DateTimeDataset date)
        {

            string s = "";
            // Removing % makes "%Y" behave like "Y".
            specifier = specifier.Replace("%", "");
            int length;


            length = 0;

            switch (specifier)
            {

                case "YYYY":
                case "YYY":
                case "YY":
                case "Y":
                    // A year must start with a digit and have at least as many characters as the
                    // specifier; a sign is not accepted, and a nonpositive year is refused later on.
                    if (text.Length < specifier.Length || !char.IsDigit(text[length]))
                    {
                        return null;
                    }

                    // The specifier length sets the minimum number of characters taken, and
                    // further digits are then taken greedily: with "YY" and text "2023-05", s
                    // grows from "20" to "2023", the year is 2023 and "-05" is returned.
                    s += text.Substring(length, specifier.Length);
                    // Parsing the fixed-length part first returns null early for text such as "2a"
                    // under "YY".
                    if (!long.TryParse(s, out date.Year)) return null;
                    length += specifier.Length;

                    for (; length < text.Length; length++)
                    {

                        char ch = text[length];
                        if (!char.IsDigit(ch)) break;
                        s += ch.ToString();

                    }

                    if (!long.TryParse(s, out date.Year)) return null;
                    if (date.Year <= 0) return null;

                    // s holds only the consumed characters, so its length is where the rest of the
                    // text starts.
                    return text.Substring(s.Length);

                case "Ya":

                    // "Ya" reads like "Y": at least one digit, then any further digits.
                    return this.FormatEncoderYear("Y", info, text, styles, date);
            }

            return base.FormatEncoderYear(specifier, info, text, styles, date);

        }
        /// <summary>
        /// Reads a century from the start of text and returns the rest, or null on failure; for the
        /// "C" forms too the parsed value only decides success. Specifiers not listed give null
        /// instead of reaching a base method.
        /// </summary>
        protected virtual string FormatEncoderCentury(string specifier, PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo info, string text, System.Globalization.DateTimeStyles styles, PelneNor.Globalization.ExCalendar.DateTimeDataset date)
        {

            string s = "";
            specifier = specifier.Replace("%", "");

            int century;
            int length;


            length = 0;

            switch (specifier)
            {

                case "c":
                case "cc":

                    // "c" accepts a leading sign so it can read centuries before 1 AD. The value
                    // parsed goes to century, which is discarded, so the year read by a year
                    // specifier is kept.
                    if (text.Length > 0 && (text[0] == '-' || text[0] == '+'))
                    {

                        s = text[0].ToString();
                        length++;

                    }

                    // The sign counts toward length, so with "c" the text "+21x" yields s = "+21",
                    // parses as 21, and returns "x".
                    if (text.Length < length + specifier.Length) return null;
                    s += text.Substring(length, specifier.Length);
                    if (!int.TryParse(s, out century)) return null;
                    length += specifier.Length;

                    for (; length < text.Length; length++)
                    {

                        char ch = text[length];
                        if (!char.IsDigit(ch)) break;
                        s += ch.ToString();

                    }

                    if (!int.TryParse(s, out century)) return null;

                    return text.Substring(s.Length);

                case "C":
                case "CC":

                    // The "C" forms take no sign and need a digit first.
                    if (text.Length >= specifier.Length && char.IsDigit(text[length]))
                    {

                        s += text.Substring(length, specifier.Length);
                        if (!int.TryParse(s, out century)) return null;
                        length += specifier.Length;

                        for (; length < text.Length; length++)
                        {

                            char ch = text[length];
                            if (!char.IsDigit(ch)) break;
                            s += ch.ToString();

                        }

                        if (!int.TryParse(s, out century)) return null;
                        // Zero or a negative value is refused for the "C" forms.
                        if (century <= 0) return null;

                        return text.Substring(s.Length);

                    }

                    return null;

                case "ca":
                    // The "a" variants read like the matching one-letter forms.
                    return this.FormatEncoderCentury("c", info, text, styles, date);
                case "Ca":
                    return this.FormatEncoderCentury("C", info, text, styles, date);

            }

            return null;

        }

        /// <summary>
        /// Adds the reading functions for the year and century specifiers to the base table, each
        /// with and without a leading %; the "a" variants are registered here but not in the
        /// writing table.
        /// </summary>
        protected override PelneNor.Globalization.ExCalendar.DateTimeFormatEncoders GetMultiDateTimeFormatEncoders()
        {
            PelneNor.Globalization.ExCalendar.DateTimeFormatEncoders vals = base.GetMultiDateTimeFormatEncoders();

            vals.Add("YYYY", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("YYY", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("YY", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("Y", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("%Y", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("Ya", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderYear));
            vals.Add("cc", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("c", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("%c", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("ca", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("CC", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("C", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("%C", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));
            vals.Add("Ca", new PelneNor.Globalization.ExCalendar.DateTimeFormatEncoder(this.FormatEncoderCentury));

            return vals;

        }

        /// <summary>
        /// Writes the year of time for the Y specifiers; years at or below zero are written as
        /// positive BC numbers without a sign, so year 0 prints as 1 and -43 as 44, and no era
        /// marker is added.
        /// </summary>
        protected override string FormatDecoderYear(string specifier, PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo info, PelneNor.ExDateTime time)
        {

            long year = this.GetYear(time);
            specifier = specifier.Replace("%", "");

            switch (specifier)
            {

                case "YYYY":

                    // "0000" pads to four digits but does not cut longer years: 12 gives "0012"
                    // and 12345 stays "12345".
                    if(year > 0) return year.ToString("0000");

                    return (-year + 1).ToString("0000");


                case "YYY":

                    if(year <= 0) return (-year + 1).ToString("000");

                    return year.ToString("000");

                case "YY":

                    // "YY" keeps the last two digits: 2023 gives "23", and year -99, which is 100
                    // BC, gives "00".
                    if(year <= 0) return ((-year + 1) % 100).ToString("00");


                    return (year % 100).ToString("00");

                case "Y":

                    if (year <= 0) return (-year + 1).ToString("0");

                    return year.ToString("0");

            }

            // Specifiers other than the Y forms are written by the base implementation.
            return base.FormatDecoderYear(specifier, info, time);

        }

        /// <summary>
        /// Writes the century of time, with the 1st century covering years 1 to 100. The lower-case
        /// forms give a signed count: 2000 gives 20, 2001 gives 21, year 0 gives 0 and year -100
        /// gives -1. Unknown specifiers give an empty string.
        /// </summary>
        protected virtual string FormatDecoderCentury(string specifier, PelneNor.Globalization.ExCalendar.ExDateTimeFormatInfo info, PelneNor.ExDateTime time)
        {

            long year = this.GetYear(time);
            specifier = specifier.Replace("%", "");

            switch (specifier)
            {

                case "cc":

                    return ((int)Math.Floor((year - 1) / 100.0) + 1).ToString("00");

                case "c":

                    return ((int)Math.Floor((year - 1) / 100.0) + 1).ToString();

                case "CC":

                    // The upper-case forms count BC centuries as positive numbers: year 0 (1 BC)
                    // and year -99 (100 BC) give 1, and year -100 (101 BC) gives 2.
                    if(year <= 0) return ((int)Math.Floor(-year / 100.0) + 1).ToString("00");

                    return ((int)Math.Floor((year - 1) / 100.0) + 1).ToString("00");

                case "C":

                    if (year <= 0) return ((int)Math.Floor(-year / 100.0) + 1).ToString();

                    return ((int)Math.Floor((year - 1) / 100.0) + 1).ToString("0");

            }

            return "";

        }



        /// <summary>
        /// Adds the writing functions for the Y and C specifiers, with and without %, to the base
        /// table.
        /// </summary>
        protected override PelneNor.Globalization.ExCalendar.DateTimeFormatDecoders GetMultiDateTimeFormatDecoders()
        {

            PelneNor.Globalization.ExCalendar.DateTimeFormatDecoders vals = base.GetMultiDateTimeFormatDecoders();

            vals.Add("YYYY", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderYear));
            vals.Add("YYY", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderYear));
            vals.Add("YY", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderYear));
            vals.Add("%Y", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderYear));
            vals.Add("Y", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderYear));

            vals.Add("cc", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));
            vals.Add("%c", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));
            vals.Add("c", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));
            vals.Add("CC", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));
            vals.Add("%C", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));
            vals.Add("C", new PelneNor.Globalization.ExCalendar.DateTimeFormatDecoder(this.FormatDecoderCentury));

            return vals;

        }
        #endregion
        
        #region 定義データ

        /// <summary>
        /// ユリウス暦の改暦を行ったタイプを示します。
        /// </summary>
        public enum ChangeJGCalendarType
        {
            /// <summary>
            /// ローマになります。 (1582年 10月 15日基準)
            /// </summary>
            Roma = 1,
            /// <summary>
            /// ロンドンになります。 (1752年 9月 14日基準)
            /// </summary>
            London = 2,
            /// <summary>
            /// ユーザー指定の改暦日になります。
            /// </summary>
            User = 999,
            /// <summary>
            /// Selects the fixed date pair set in RefreshChangeJGCalendar's TEST case; its year
            /// lies outside 200 to 2100, so IsLostDate never reports a skipped label for it.
            /// </summary>
            TEST = 998
        }
        #endregion
    }
}
