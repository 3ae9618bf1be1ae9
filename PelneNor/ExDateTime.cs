/*
 * Stores an instant as a double count of Julian days, where whole days begin at .5 (midnight),
 * together with a DateTimeKind, over a range of ±999999999999999.5 days, far wider than
 * DateTime's. Calendar fields, adding months and years, formatting and parsing are handed to an
 * ExCalendar, by default one shared JGCalendar in Roma mode. Day arithmetic, comparison, equality
 * and hashing work directly on the stored day value. Conversions to and from DateTime, file times
 * and OLE dates map that day value onto the fixed origins those formats use. Where the kind calls
 * for it, they apply the local time-zone offset, looked up through TimeZone.CurrentTimeZone.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using PelneNor.Globalization;

namespace PelneNor {
	/// <summary>拡張DateTime構造体。デフォルトのカレンダーはユリウス暦ローマカレンダー。</summary>
	[Serializable]
	public struct ExDateTime:IComparable,IFormattable,IComparable<ExDateTime>,IEquatable<ExDateTime>,IConvertible,ISerializable {

		/// <summary>最大値</summary>
		public static readonly ExDateTime MaxValue=new ExDateTime(absRange);
		/// <summary>最小値</summary>
		public static readonly ExDateTime MinValue=new ExDateTime(-absRange);
		/// <summary>
		/// Bound on the magnitude of the day value, shared by MaxValue, MinValue and the Accuracy
		/// thresholds. It equals maxTicks and the constructor rejects only values strictly beyond
		/// it, so ±999999999999999.5 itself is accepted and the two extreme instances can be built.
		/// </summary>
		private const double absRange=999999999999999.5;
		/// <summary>ユリウス日表現の最大値</summary>
		private const double maxTicks=999999999999999.5;
		/// <summary>ユリウス日表現の最小値</summary>
		private const double minTicks=-999999999999999.5;
		/// <summary>ユリウス暦ローマカレンダーのインスタンス</summary>
		private static JGCalendar defaultCalendar=new JGCalendar(JGCalendar.ChangeJGCalendarType.Roma);

		/// <summary>精度のレベル</summary>
		public enum AccuracyLevels {
			/// <summary>日単位</summary>
			Day=1,
			/// <summary>時単位</summary>
			Hour=24,
			/// <summary>分単位</summary>
			Minute=1440,
			/// <summary>秒単位</summary>
			Second=86400,
			/// <summary>ミリ秒単位</summary>
			Millisecond=86400000,
			/// <summary>何も満たしていないとき</summary>
			None=0
		}

		/// <summary>
		/// Julian day value whose fraction is the time of day counted from noon, so midnight falls
		/// on .5. Under the DateTime cast, DateTime tick zero becomes 1721425.5 and six hours later
		/// is 1721425.75. Every comparison and operator reads only this field.
		/// </summary>
		private double _ticks;
		/// <summary>
		/// Kept by Add, Subtract, AddDays through AddTicks and the + and - operators. It is
		/// replaced by SpecifyKind, ToLocalTime and ToUniversalTime, and Date resets it to
		/// Unspecified. ==, Equals, CompareTo and GetHashCode ignore it, so two values that differ
		/// only in kind compare equal.
		/// </summary>
		private DateTimeKind _kind;

		/// <summary>指定したユリウス日で初期化する。</summary>
		/// <param name="jd">ユリウス日</param>
		/// <param name="kind">種類</param>
		public ExDateTime(double jd,DateTimeKind kind) {
			//Bad Ticks
			if(jd>maxTicks || jd<minTicks) {
				// The bounds are inclusive. Infinities fail here. NaN makes both comparisons
				// false, so it passes this test and is rejected by the NaN check that follows,
				// which throws ArgumentException rather than ArgumentOutOfRangeException.
				throw new ArgumentOutOfRangeException("jd",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadTicks"));
			}
			//Ticks is NaN
			if(Double.IsNaN(jd)) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_TicksNaN"),"jd");
			}
			// Add, Subtract, AddDays through AddTicks, the + and - operators, Date and SpecifyKind
			// all build their results through this constructor. A result beyond the bounds
			// therefore throws here, and some callers catch that to rethrow it as
			// ArgumentException.
			_ticks=jd;
			_kind=kind;
		}
		/// <summary>指定したユリウス日で初期化する。</summary>
		/// <param name="jd">ユリウス日</param>
		public ExDateTime(double jd):this(jd,DateTimeKind.Unspecified) {}

		/// <summary>指定した年、月、日、時、分、秒、紀元、暦、時刻の種類を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">ミリ秒</param>
		/// <param name="era">紀元</param>
		/// <param name="calendar">暦</param>
		/// <param name="kind">時刻の種類</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond,int era,ExCalendar calendar,DateTimeKind kind):this(calendar.ToExDateTime(year,month,day,hour,minute,second,millisecond,era)._ticks,kind) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元、暦を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">ミリ秒</param>
		/// <param name="calendar">暦</param>
		/// <param name="kind">時刻の種類</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond,ExCalendar calendar,DateTimeKind kind):this(year,month,day,hour,minute,second,millisecond,0,calendar,kind) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元、時刻の種類を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">ミリ秒</param>
		/// <param name="kind">時刻の種類</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond,DateTimeKind kind):this(year,month,day,hour,minute,second,millisecond,0,defaultCalendar,kind) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">ミリ秒</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second,int millisecond):this(year,month,day,hour,minute,second,millisecond,0,defaultCalendar,DateTimeKind.Unspecified) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元、時刻の種類を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="kind">時刻の種類</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second,DateTimeKind kind):this(year,month,day,hour,minute,second,0,0,defaultCalendar,kind) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">時</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		public ExDateTime(long year,int month,int day,int hour,int minute,int second):this(year,month,day,hour,minute,second,0,0,defaultCalendar,DateTimeKind.Unspecified) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元、時刻の種類を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="kind">時刻の種類</param>
		public ExDateTime(long year,int month,int day,DateTimeKind kind):this(year,month,day,0,0,0,0,0,defaultCalendar,kind) {}
		/// <summary>指定した年、月、日、時、分、秒、紀元を使用して特定の日付と時刻になるように初期化する。</summary>
		/// <param name="year">年</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		public ExDateTime(long year,int month,int day):this(year,month,day,0,0,0,0,0,defaultCalendar,DateTimeKind.Unspecified) {}

		/// <summary>シリアル化データを使用して初期化する。</summary>
		/// <param name="info">シリアル化オブジェクトに関する情報を格納している SerializationInfo。</param>
		/// <param name="context">転送元に関する文脈的情報を格納した StreamingContext。</param>
		public void GetObjectData(SerializationInfo info,StreamingContext context) {
			// A null info is rejected before anything is written.
			if(info==null) {
				throw new ArgumentNullException("info");
			}

			// These key names must match the ones the serialization constructor reads back. The
			// day value is stored as a double, so it round-trips without loss.
			info.AddValue("Tick",_ticks);
			info.AddValue("DateTimeKind",_kind);
		}
		/// <summary>
		/// Formatters call this (SerializationInfo, StreamingContext) constructor when
		/// deserializing an ISerializable type. It assigns both fields directly rather than going
		/// through the range- and NaN-checking constructor.
		/// </summary>
		internal ExDateTime(SerializationInfo info,StreamingContext context) {
			if(info==null) {
				throw new ArgumentNullException("info");
			}
	
			// GetValue returns an object that is unboxed to the exact stored type. The key must be
			// the same "Tick" that GetObjectData writes.
			_ticks=(double)info.GetValue("Tick",typeof(double));
			_kind=(DateTimeKind)info.GetValue("DateTimeKind",typeof(DateTimeKind));
		}

		/// <summary>ユリウス日を取得する。</summary>
		public double Ticks {
			get {
				// The unit is days, not DateTime's 100-nanosecond ticks, so the value must not be
				// mixed with DateTime.Ticks or TimeSpan.Ticks without converting it.
				return _ticks;
			}
		}

		/// <summary>年を取得する</summary>
		public long Year {
			get {
				// Each component property asks defaultCalendar afresh on every call, whatever
				// calendar built the value. A value made with another ExCalendar therefore reports
				// its year, month and day in the default calendar.
				return defaultCalendar.GetYear(this);
			}
		}
		/// <summary>月を取得する</summary>
		public int Month {
			get {
				return defaultCalendar.GetMonth(this);
			}
		}
		/// <summary>日を取得する</summary>
		public int Day {
			get {
				return defaultCalendar.GetDayOfMonth(this);
			}
		}
		/// <summary>時を取得する</summary>
		public int Hour {
			get {
				return defaultCalendar.GetHour(this);
			}
		}
		/// <summary>分を取得する</summary>
		public int Minute {
			get {
				return defaultCalendar.GetMinute(this);
			}
		}
		/// <summary>秒を取得する</summary>
		public int Second {
			get {
				return defaultCalendar.GetSecond(this);
			}
		}
		/// <summary>ミリ秒を取得する</summary>
		public int Millisecond {
			get {
				// The calendar yields fractional milliseconds, and Math.Round takes them to the
				// nearest integer, sending halves to the even neighbour (12.5 gives 12, 13.5 gives
				// 14).
				return (int)Math.Round(defaultCalendar.GetMilliseconds(this));
			}
		}

		/// <summary>値の精度を取得する</summary>
		public AccuracyLevels Accuracy {
			get {
				// A value gets the finest level L for which |day value| × L still fits within
				// absRange, so that a count of such units keeps no more digits than the range
				// bound. A current-era day value of about 2460000 gets Millisecond.
				double t=Math.Abs(_ticks);
				// The thresholds are about 11574074 days for Millisecond, 11574074074 for Second,
				// 694444444444 for Minute and 41666666666666 for Hour; anything up to absRange
				// gets Day. The checks run from the finest level to the coarsest, and the first
				// match wins.
				if(t<=absRange/(double)AccuracyLevels.Millisecond) {
					return AccuracyLevels.Millisecond;
				}
				if(t<=absRange/(double)AccuracyLevels.Second) {
					return AccuracyLevels.Second;
				}
				if(t<=absRange/(double)AccuracyLevels.Minute) {
					return AccuracyLevels.Minute;
				}
				if(t<=absRange/(double)AccuracyLevels.Hour) {
					return AccuracyLevels.Hour;
				}
				if(t<=absRange) {
					return AccuracyLevels.Day;
				}
				// Reached only when the magnitude exceeds absRange.
				return AccuracyLevels.None;
			}
		}

		/// <summary>時刻の種類を取得する</summary>
		public DateTimeKind Kind {
			get {
				return _kind;
			}
		}

		/// <summary>この拡張DateTimeインスタンスの日付部分を取得する。</summary>
		public ExDateTime Date {
			get {
				// Moves the value back half a day so that midnight becomes a whole number, floors
				// it, then restores the half. For 2451545.25 (18:00): 2451544.75 floors to
				// 2451544, giving 2451544.5, which is midnight of that day. The kind is not
				// carried, so the result is Unspecified.
				return new ExDateTime(Math.Floor(_ticks-0.5)+0.5);
			}
		}

		/// <summary>この拡張DateTimeインスタンスの曜日を取得する。</summary>
		public DayOfWeek DayOfWeek {
			get {
				// The weekday comes from defaultCalendar, in the same way as the other field
				// properties.
				return defaultCalendar.GetDayOfWeek(this);
			}
		}

		/// <summary>この拡張DateTimeインスタンスが表す年の中の通算日を取得する。</summary>
		public int DayOfYear {
			get {
				return defaultCalendar.GetDayOfYear(this);
			}
		}

		/// <summary>この拡張DateTimeインスタンスに現在のローカル時刻を設定する。このプロパティは瞬間の現在のローカル時刻を返す読み取り専用プロパティである。</summary>
		public static ExDateTime Now {
			get {
				// Goes through the explicit DateTime cast, which drops sub-millisecond precision
				// and keeps DateTime.Now's Local kind.
				return (ExDateTime)DateTime.Now;
			}
		}

		/// <summary>この拡張DateTimeインスタンスの一日の時刻を取得する。</summary>
		public ExTimeSpan TimeOfDay {
			get {
				// Shifts midnight to zero and keeps the fractional day as the span. For
				// 2451545.25: 2451544.75 % 1 gives 0.75 of a day, which is 18:00.
				return new ExTimeSpan((_ticks-0.5)%1);
			}
		}

		/// <summary>ローカルタイムゾーン内にある拡張DateTimeインスタンスの現在の日付に設定する。このプロパティは現在の日付を返す読み取り専用プロパティである。</summary>
		public static ExDateTime Today {
			get {
				// DateTime.Today is local midnight with Local kind; the cast maps it to a day
				// value ending in .5.
				return (ExDateTime)DateTime.Today;
			}
		}

		/// <summary>この拡張DateTimeインスタンスの現在の日付および時刻を gmt を基準とした時刻で表示する。このプロパティは瞬間の現在の gmt を返す読み取り専用プロパティである。</summary>
		public static ExDateTime UtcNow {
			get {
				// The value comes back with Utc kind, taken from DateTime.UtcNow through the cast.
				return (ExDateTime)DateTime.UtcNow;
			}
		}

		/// <summary>この拡張DateTimeインスタンスのユリウス日を取得する</summary>
		public JulianDate JulianDate {
			get {
				// Only the day value is converted; the kind does not go into the JulianDate.
				return (JulianDate)_ticks;
			}
		}

		/// <summary>この拡張DateTimeインスタンスの値に拡張TimeSpanを加算する。</summary>
		/// <param name="d">DateTimeのインスタンス</param>
		/// <param name="t">拡張TimeSpanのインスタンス</param>
		public static ExDateTime operator+(ExDateTime d,ExTimeSpan t) {
			// A range failure from the constructor is rethrown as ArgumentException with an
			// overflow message, so callers of + see a different exception type than callers of
			// Add.
			try {
				return new ExDateTime(d._ticks+t.Ticks,d._kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}
		/// <summary>この拡張TimeSpanの値に拡張DateTimeインスタンスを加算する。</summary>
		/// <param name="t">拡張TimeSpanのインスタンス</param>
		/// <param name="d">DateTimeのインスタンス</param>
		public static ExDateTime operator+(ExTimeSpan t,ExDateTime d) {
			// This is the same sum with the operands reversed; the kind comes from the date
			// operand.
			try {
				return new ExDateTime(t.Ticks+d._ticks,d._kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}
		/// <summary>拡張TimeSpanの値をこの拡張DateTimeインスタンスの値から減算する。</summary>
		/// <param name="d">DateTimeのインスタンス</param>
		/// <param name="t">拡張TimeSpanのインスタンス</param>
		public static ExDateTime operator-(ExDateTime d,ExTimeSpan t) {
			try {
				// This subtracts the span's day count and keeps d's kind. Range failures are
				// rethrown as ArgumentException.
				return new ExDateTime(d._ticks-t.Ticks,d._kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}
		/// <summary>2つの拡張DateTimeインスタンスの差を求める。</summary>
		/// <param name="d1">DateTimeのインスタンス1</param>
		/// <param name="d2">拡張TimeSpanのインスタンス2</param>
		public static ExTimeSpan operator-(ExDateTime d1,ExDateTime d2) {
			try {
				// The difference is a plain subtraction of day values that ignores both kinds. A
				// range error from ExTimeSpan is rethrown as ArgumentException.
				return new ExTimeSpan(d1._ticks-d2._ticks);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExTimeSpan_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの値に拡張TimeSpanを加算する。</summary>
		/// <param name="t">加算する拡張TimeSpan</param>
		/// <returns>この拡張DateTimeインスタンスの値に拡張TimeSpanを加算した結果</returns>
		public ExDateTime Add(ExTimeSpan t) {
			// There is no catch here, unlike the + operator, so out-of-range results surface as
			// the constructor's ArgumentOutOfRangeException.
			return new ExDateTime(_ticks+t.Ticks,_kind);
		}
		/// <summary>拡張TimeSpanの値をこの拡張DateTimeインスタンスの値から減算する。</summary>
		/// <param name="t">減算する拡張TimeSpan</param>
		/// <returns>拡張TimeSpanの値をこの拡張DateTimeインスタンスの値から減算した結果</returns>
		public ExDateTime Subtract(ExTimeSpan t) {
			return new ExDateTime(_ticks-t.Ticks,_kind);
		}
		/// <summary>この拡張DateTimeインスタンスとdの間隔を計算する。</summary>
		/// <param name="d">この拡張DateTimeインスタンスとの間隔を求める拡張DateTimeインスタンス。</param>
		/// <returns>この拡張DateTimeインスタンスとdの間隔を示す拡張TimeSpan。</returns>
		public ExTimeSpan Subtract(ExDateTime d) {
			// The span is in days and ignores kinds. Any exception from ExTimeSpan passes through
			// unchanged.
			return new ExTimeSpan(_ticks-d._ticks);
		}

		/// <summary>2つの拡張DateTimeインスタンスを比較し、1つめの値が2つめの値以下、等しい、もしくは以上であるかを示す数値 (–1、0、1) を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>d1が d2 より以前である場合-1、d1 と d2 が等しい場合は 0、d1 が d2 より後である場合は1。</returns>
		public static int Compare(ExDateTime d1,ExDateTime d2) {
			// Equal day values give 0; otherwise the order of the day values alone decides between
			// -1 and 1.
			if(d1._ticks==d2._ticks) {
				return 0;
			}
			return d1._ticks<d2._ticks?-1:1;
		}

		/// <summary>
		/// 指定した年及び月に対応する日数を取得する。
		/// </summary>
		/// <param name="year">年。</param>
		/// <param name="month">月</param>
		/// <returns>指定した年及び月に対応する日数。</returns>
		public static int DaysInMonth(long year,int month) {
			// Month lengths follow the shared default calendar, not any calendar a particular
			// value was built with.
			return defaultCalendar.GetDaysInMonth(year,month);
		}

		/// <summary>指定した年が閏年であるかどうかを示す値を返します。</summary>
		/// <param name="year">年。</param>
		/// <returns>year が閏年である場合は true。それ以外はfalse。</returns>
		/// <filterpriority>2</filterpriority>
		public static bool IsLeapYear(long year) {
			// Leap-year rules come from the default calendar as well.
			return defaultCalendar.IsLeapYear(year);
		}

		/// <summary>現在の DateTime 構造体の値が夏時刻の値であるかどうかを示す値を返す。</summary>
		/// <returns>現在の DateTime 構造体の値が夏時刻の値である場合は true。現在の DateTime の値が夏時刻の値ではない場合 false、またはローカルタイムゾーン内で夏時刻が使用されていない場合は false。</returns>
		public bool IsDaylightSavingTime() {
			// Problems with the DLS-calculations are boundary cases of DateTime struct.
			if(Year<DateTime.MinValue.Year) {
				// DateTime holds only years 1 to 9999. An earlier year is looked up as the same
				// month, day and time in year 1, so the local zone's rules for that date decide
				// the result.
				return TimeZone.CurrentTimeZone.IsDaylightSavingTime(new DateTime(DateTime.MinValue.Year,Month,Day,Hour,Minute,Second));
			}
			if(Year>DateTime.MaxValue.Year) {
				// A later year is likewise looked up as the same date and time in year 9999.
				return TimeZone.CurrentTimeZone.IsDaylightSavingTime(new DateTime(DateTime.MaxValue.Year,Month,Day,Hour,Minute,Second));
			}

			// Within range, the check uses the explicit cast of the day value to DateTime and the
			// kind the value carries.
			return TimeZone.CurrentTimeZone.IsDaylightSavingTime((DateTime)this);
		}

		/// <summary>
		/// この拡張DateTimeインスタンスの年の部分に指定された年の値を加算して得られる、拡張DateTimeを返す。
		/// </summary>
		/// <param name="value">加算する年の数。</param>
		/// <returns>この拡張DateTimeインスタンスの年の部分に指定された年の値を加算して得られる、拡張DateTimeのオブジェクト。</returns>
		public ExDateTime AddYears(long value) {
			try {
				// How the day of month is handled when the target month is shorter is up to the
				// calendar. Range errors are rethrown as ArgumentException.
				return defaultCalendar.AddYears(this,value);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>
		/// この拡張DateTimeインスタンスの月の部分に指定された月数を加算して得られる、拡張DateTimeを返す。
		/// </summary>
		/// <param name="value">加算する月の数。</param>
		/// <returns>この拡張DateTimeインスタンスの日付部分に指定された月数を加算して得られる、拡張DateTimeのオブジェクト。</returns>
		public ExDateTime AddMonths(int value) {
			try {
				// Like AddYears, this delegates to defaultCalendar and rewraps range errors as
				// ArgumentException.
				return defaultCalendar.AddMonths(this,value);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの日付部分に指定された日数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算する日数。</param>
		/// <returns>この拡張DateTimeインスタンスの日付部分に指定された日数を加算して得られる、拡張DateTimeのオブジェクト。</returns>
		public ExDateTime AddDays(double value) {
			try {
				// Days add directly to the day value; AddDays(1.5) moves 2451544.5 to 2451546.0.
				return new ExDateTime(_ticks+value,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの時間部分に指定された時間数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算する時間数。</param>
		/// <returns>この拡張DateTimeインスタンスの時間部分に指定された時間数を加算して得られる、拡張DateTimeのオブジェクト。</returns>
		public ExDateTime AddHours(double value) {
			try {
				// The hours are divided by 24, the Hour level's units per day: AddHours(6) adds
				// 0.25 days.
				return new ExDateTime(_ticks+value/(double)AccuracyLevels.Hour,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの分のに指定した分数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算する分数。</param>
		/// <returns>この拡張DateTime インスタンスの分部分に指定した分数を加算して得られる、拡張DateTimeオブジェクト。</returns>
		public ExDateTime AddMinutes(double value) {
			try {
				// The minutes are divided by 1440: AddMinutes(90) adds 0.0625 days.
				return new ExDateTime(_ticks+value/(double)AccuracyLevels.Minute,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの秒の部分に指定した秒数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算する秒数。</param>
		/// <returns>この拡張DateTime インスタンスに指定した秒数を加算して得られる、拡張DateTimeオブジェクト。</returns>
		public ExDateTime AddSeconds(double value) {
			try {
				// The seconds are divided by 86400: AddSeconds(43200) adds 0.5 days.
				return new ExDateTime(_ticks+value/(double)AccuracyLevels.Second,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの秒の部分に指定したミリ秒数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算するミリ秒数。</param>
		/// <returns>この拡張DateTime インスタンスに指定したミリ秒数を加算して得られる、拡張DateTimeオブジェクト。</returns>
		public ExDateTime AddMilliseconds(double value) {
			try {
				// The milliseconds are divided by 86400000: AddMilliseconds(86400000) adds exactly
				// one day.
				return new ExDateTime(_ticks+value/(double)AccuracyLevels.Millisecond,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの時間部分に指定したTick数を加算して得られる、拡張DateTimeを返す。</summary>
		/// <param name="value">加算するTick数。</param>
		/// <returns>この拡張DateTime インスタンスに指定したTick数を加算して得られる、拡張DateTimeオブジェクト。</returns>
		public ExDateTime AddTicks(double value) {
			try {
				// The ticks of this type are days, so this adds exactly what AddDays adds;
				// AddTicks(1) moves the value by a whole day, not by 100 nanoseconds.
				return new ExDateTime(_ticks+value,_kind);
			} catch(ArgumentOutOfRangeException) {
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_Overflow"),"");
			}
		}

		/// <summary>この拡張DateTimeインスタンスの値を d の値と等しいかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスが d の値と等しい場合は true。それ以外は false。</returns>
		public static bool operator==(ExDateTime d1,ExDateTime d2) {
			// This is exact double equality on the day value only. Values that differ by rounding
			// in the last bit are unequal, and the kinds play no part.
			return d1._ticks==d2._ticks;
		}
		/// <summary>この拡張DateTimeインスタンスの値 d の値と等しいかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスが d の値と等しくない場合は true。それ以外は false。</returns>
		public static bool operator!=(ExDateTime d1,ExDateTime d2) {
			// This is the logical negation of ==, so it too ignores the kind.
			return !(d1._ticks==d2._ticks);
		}
		/// <summary>この拡張DateTimeインスタンスの値が d の値より前の日時であるかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスの値が d の値より前の日時である場合は true。それ以外は false。</returns>
		public static bool operator<(ExDateTime d1,ExDateTime d2) {
			return d1._ticks<d2._ticks;
		}
		/// <summary>この拡張DateTimeインスタンスの値が d の値より前の日時、またはその値に等しいかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスの値が d の値より前の日時、またはその値に等しい場合は true。それ以外は false。</returns>
		public static bool operator<=(ExDateTime d1,ExDateTime d2) {
			return d1._ticks<=d2._ticks;
		}
		/// <summary>この拡張DateTimeインスタンスの値が d の値より後の日時であるかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスの値が d の値より後の日時である場合は true。それ以外は false。</returns>
		public static bool operator>(ExDateTime d1,ExDateTime d2) {
			return d1._ticks>d2._ticks;
		}
		/// <summary>この拡張DateTimeインスタンスの値が d の値より後の日時、またはその値に等しいかを比較し、その結果を示す Boolean(bool) 値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTime。</param>
		/// <param name="d2">比較する2つめの拡張DateTime。</param>
		/// <returns>この拡張DateTimeインスタンスの値が d の値より後の日時、またはその値に等しい場合は true。それ以外は false。</returns>
		public static bool operator>=(ExDateTime d1,ExDateTime d2) {
			return d1._ticks>=d2._ticks;
		}

		/// <summary>指定した Object インスタンスの値がこのインスタンスの値と等しいかどうか返す。</summary>
		/// <param name="obj">拡張DateTimeインスタンスと比較する Object インスタンスまたはnull参照（Visual Basicでは Nothing）。</param>
		/// <returns>obj で表される値がこのインスタンスが表す値と等しい場合は true、 それ以外は false。</returns>
		public override bool Equals(object obj) {
			// Anything that is not a boxed ExDateTime, null included, is unequal rather than an
			// error.
			if(obj==null || obj.GetType()!=GetType()) {
				return false;
			}
			return Equals((ExDateTime)obj);
		}

		/// <summary>このインスタンスの値を指定した拡張DateTimeオブジェクトの値と比較し、2つの値が等しいかどうかを示す値を返す。</summary>
		/// <param name="d">このインスタンスと比較する拡張DateTimeオブジェクト。</param>
		/// <returns>dの値がこのインスタンスの値と等しければtrue、それ以外はfalse。</returns>
		public bool Equals(ExDateTime d) {
			return _ticks==d._ticks;
		}

		/// <summary>このインスタンスの値を指定した拡張DateTimeオブジェクトの値と比較し、2つの値が等しいかどうかを示す値を返す。</summary>
		/// <param name="d1">比較する最初の拡張DateTimeオブジェクト。</param>
		/// <param name="d2">比較する2つめの拡張DateTimeオブジェクト。</param>
		/// <returns>d1の値がd2の値と等しいかどうかを示す値。</returns>
		public static bool Equals(ExDateTime d1,ExDateTime d2) {
			return d1.Equals(d2);
		}

		/// <summary>このインスタンスのハッシュコードを取得する。</summary>
		/// <returns>このインスタンスのハッシュコード。</returns>
		public override int GetHashCode() {
			// The hash uses only the day value, matching Equals, which also ignores the kind.
			return _ticks.GetHashCode();
		}

		/// <summary>拡張DateTimeオブジェクトを指定したオブジェクトと比較し、値がそれより後であるか、それより前であるか、または同じであるかに従って、相対値を示す整数を返す。</summary>
		/// <param name="obj">比較する拡張DateTimeオブジェクトまたはnull。</param>
		/// <returns>比較した2つの拡張DateTimeオブジェクトの相対値を示す、符号付き整数。 0より小さい符号付き整数であれば、このインスタンスはobjより前である。 0より大きい符号付き整数であれば、このインスタンスはobjより後である。 0であれば、このインスタンスと比較オブジェクトは等しい。</returns>
		public int CompareTo(object obj) {
			// Null sorts before every value, so any instance compares greater than null.
			if(obj==null) {
				return 1;
			}
			if(obj.GetType()!=GetType()) {
				// A non-null object of another type throws ArgumentException instead of returning
				// an order.
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_NotExDateTime"),"obj");
			}
			return CompareTo((ExDateTime)obj);
		}

		/// <summary>拡張DateTimeオブジェクトを指定した拡張DateTimeオブジェクトと比較し、値がそれより後であるか、それより前であるか、または同じであるかに従って、相対値を示す整数を返す。</summary>
		/// <param name="obj">比較する拡張DateTimeオブジェクト。</param>
		/// <returns>比較した2つの拡張DateTimeオブジェクトの相対値を示す、符号付き整数。 0より小さい符号付き整数であれば、このインスタンスはobjより前である。 0より大きい符号付き整数であれば、このインスタンスはobjより後である。 0であれば、このインスタンスと比較オブジェクトは等しい。</returns>
		public int CompareTo(ExDateTime obj) {
			// The logic matches the static Compare, so both always agree.
			if(_ticks==obj._ticks) {
				return 0;
			}
			return _ticks<obj._ticks?-1:1;
		}

		/// <summary>Systemの時刻をCYJS(ERA=AM)で表現する。DateTime構造体から拡張DateTime構造体への変換を定義する。</summary>
		/// <param name="d">DateTimeインスタンス</param>
		/// <returns>CYJS(ERA=AM)で表現された拡張DateTimeインスタンス</returns>
		public static explicit operator ExDateTime(DateTime d) {
			// DateTime ticks are first cut to whole milliseconds by integer division, then turned
			// into days and offset so that tick zero maps to 1721425.5. For example, 864000000000
			// ticks become 86400000 ms, which is 1 day, giving 1721426.5. The kind is copied.
			return new ExDateTime((double)(d.Ticks/TimeSpan.TicksPerMillisecond)/(double)AccuracyLevels.Millisecond+1721425.5,d.Kind);
		}
		/// <summary>CYJS(ERA=AM)で表現する時刻を、Systemの時刻に変換する。</summary>
		/// <param name="d">PelneNor.ExCalendar.CalendarTypeCYJSJD(時刻系AM)で表現された拡張DateTimeインスタンス</param>
		/// <returns>DateTimeインスタンス</returns>
		public static explicit operator DateTime(ExDateTime d) {
			try {
				// This is the inverse mapping, rounded to the nearest millisecond: 1721426.5 gives
				// 86400000 ms, which is 864000000000 ticks. DateTime's constructor throws when the
				// result lies outside its range.
				return new DateTime((long)Math.Round((d._ticks-1721425.5)*(double)AccuracyLevels.Millisecond)*TimeSpan.TicksPerMillisecond,d._kind);
			} catch(ArgumentOutOfRangeException) {
				// The range failure is rethrown with "Year" as the parameter name and a
				// cast-specific message.
				throw new ArgumentOutOfRangeException("Year",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_CastDateTime"));
			}
		}

		/// <summary>この拡張DateTimeインスタンスの TypeCode を返す。</summary>
		/// <returns>この拡張DateTimeインスタンスを表す列挙体 TypeCode の値。本メソッド実行時には必ず TypeCode.Object を返す。</returns>
		public TypeCode GetTypeCode() {
			// The type has no TypeCode of its own, so Convert treats it as a general object.
			return TypeCode.Object;
		}

		/// <summary>この拡張DateTimeインスタンスをBoolean(bool)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するBoolean値。本メソッド実行時には発生しない。</returns>
		bool IConvertible.ToBoolean(IFormatProvider provider) {
			// Each numeric, Boolean and Char conversion below throws InvalidCastException
			// unconditionally; only DateTime and string conversions succeed.
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをChar(char)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するChar値。本メソッド実行時には発生しない。</returns>
		char IConvertible.ToChar(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをSignedByte(sbyte)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するSignedByte値。本メソッド実行時には発生しない。</returns>
		sbyte IConvertible.ToSByte(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをByte(byte)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するByte値。本メソッド実行時には発生しない。</returns>
		byte IConvertible.ToByte(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをInt16(short)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するInt16値。本メソッド実行時には発生しない。</returns>
		short IConvertible.ToInt16(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをUInt16(ushort)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当する  UInt16値。本メソッド実行時には発生しない。</returns>
		ushort IConvertible.ToUInt16(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをInt32(int)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するInt32値。本メソッド実行時には発生しない。</returns>
		int IConvertible.ToInt32(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをUInt32(uint)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当する  UInt32値。本メソッド実行時には発生しない。</returns>
		uint IConvertible.ToUInt32(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをInt64（long）型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するInt64値。本メソッド実行時には発生しない。</returns>
		long IConvertible.ToInt64(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをUInt64(ulong)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当する  UInt64値。本メソッド実行時には発生しない。</returns>
		ulong IConvertible.ToUInt64(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをSingle(float)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するSingle値。本メソッド実行時には発生しない。</returns>
		float IConvertible.ToSingle(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをDouble(double)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するDouble値。本メソッド実行時には発生しない。</returns>
		double IConvertible.ToDouble(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをDecimal(decimal)型に変換する。本メソッド実行時には例外が発生する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するDecimal値。本メソッド実行時には発生しない。</returns>
		decimal IConvertible.ToDecimal(IFormatProvider provider) {
			throw new InvalidCastException();
		}
		/// <summary>この拡張DateTimeインスタンスをDateTime(DateTime)型に変換する。</summary>
		/// <param name="provider">IFormatProviderインスタンス</param>
		/// <returns>この拡張DateTimeインスタンスに相当するDateTime値。</returns>
		DateTime IConvertible.ToDateTime(IFormatProvider provider) {
			// This uses the explicit cast, so values outside DateTime's range throw
			// ArgumentOutOfRangeException here as well.
			return (DateTime)this;
		}


		/// <summary>現在のインスタンスを TypeConverter 型の指定する型に変換する。 </summary>
		/// <param name="type">返されるオブジェクトの Type。 </param>
		/// <param name="provider">書式設定情報を提供する役割を果たすオブジェクト。 </param>
		/// <returns>type で指定された Type (String) の値と等しい Object 。</returns>
		object IConvertible.ToType(Type type,IFormatProvider provider) {
			// Only a string target is supported. It uses the parameterless ToString with the
			// default calendar, and provider is ignored.
			if(type==typeof(string)) {
				return ToString();
			}
			throw new InvalidCastException();
		}


		/// <summary>
		/// 現在の拡張DateTimeインスタンスの日時を、指定した書式とカルチュアを使って指定された文字列形式の配列に変換する。
		/// </summary>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子。</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト。</param>
		/// <returns>format と provider で指定された p 文字列型配列。</returns>
		public string[] GetDateTimeFormats(char format,IFormatProvider provider) {
			// The culture's DateTimeFormatInfo is fetched through the provider; the patterns for
			// the given standard format letter are then listed.
			DateTimeFormatInfo info=(DateTimeFormatInfo)provider.GetFormat(System.Type.GetType("System.Globalization.DateTimeFormatInfo"));
			string[] sarray=info.GetAllDateTimePatterns(format);
			string[] retval=new string[sarray.Length];
			for(int i=0;i<sarray.Length;i++) {
				// Each pattern is rendered with a fresh DateTimeCalendar rather than
				// defaultCalendar. The output can therefore differ from ToString with the same
				// pattern, and it keeps the culture's pattern order.
				retval[i]=this.ToString(sarray[i],provider,new DateTimeCalendar());
			}
			return retval;
		}
		/// <summary>
		/// 現在の拡張DateTimeインスタンスの日時を、指定したカルチュアを使って指定された文字列形式の配列に変換する。
		/// </summary>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト。</param>
		/// <returns>provider 文字列型配列。</returns>
		public string[] GetDateTimeFormats(IFormatProvider provider) {
			// This is the same as the overload above, but with every pattern the culture defines.
			DateTimeFormatInfo info=(DateTimeFormatInfo)provider.GetFormat(System.Type.GetType("System.Globalization.DateTimeFormatInfo"));
			string[] sarray=info.GetAllDateTimePatterns();
			string[] retval=new string[sarray.Length];
			for(int i=0;i<sarray.Length;i++) {
				retval[i]=this.ToString(sarray[i],provider,new DateTimeCalendar());
			}
			return retval;
		}
		/// <summary>
		/// 現在の拡張DateTimeインスタンスの日時を、指定した書式とカルチュアを使って指定された文字列形式の配列に変換する。
		/// </summary>
		/// <param name="format">DateTimeFormatInfo で定義されている書式指定子。</param>
		/// <returns>format 文字列型配列。</returns>
		public string[] GetDateTimeFormats(char format) {
			// The current thread's culture supplies the DateTimeFormatInfo, which serves as its
			// own format provider.
			return this.GetDateTimeFormats(format,Thread.CurrentThread.CurrentCulture.DateTimeFormat);
		}
		/// <summary>
		/// 現在の拡張DateTimeインスタンスの日時を、指定した書式とカルチュアを使って指定された文字列形式の配列に変換する。
		/// </summary>
		/// <returns>文字列型配列。</returns>
		public string[] GetDateTimeFormats() {
			return this.GetDateTimeFormats(Thread.CurrentThread.CurrentCulture.DateTimeFormat);
		}

		/// <summary>カレンダー暦の現在のカルチュアのロング形式に値を変換する。</summary>
		/// <returns>値の文字列表現。</returns>
		public string ToLongDateString() {
			// "D" is the standard long-date letter; formatting goes through the default calendar.
			return ToString("D");
		}
		/// <summary>日付を、現在のカルチュアの長い形式に変換する。</summary>
		/// <returns>値の文字列表現。</returns>
		public string ToLongTimeString() {
			// "T" requests the long time pattern.
			return ToString("T");
		}
		/// <summary>日付を省略形文字列表現に変換する。</summary>
		/// <returns>日付の省略形表現。</returns>
		public string ToShortDateString() {
			// "d" requests the short date pattern.
			return ToString("d");
		}
		/// <summary>日付を時刻の省略形表現に変換する。</summary>
		/// <returns>時刻の省略形表現。</returns>
		public string ToShortTimeString() {
			// "t" requests the short time pattern.
			return ToString("t");
		}

		/// <summary>このインスタンスの DateTimeKind の値を指定した種類に変更した新しいインスタンスを返す。</summary>
		/// <param name="value">拡張DateTimeに関連付ける DateTimeKind の値のいずれか。</param>
		/// <param name="kind">DateTimeKind値。</param>
		/// <returns>現在の拡張DateTimeインスタンスと同じ値だが、DateTimeKindに定められた DateTimeKind 値を持つインスタンス。</returns>
		public static ExDateTime SpecifyKind(ExDateTime value,DateTimeKind kind) {
			// This relabels without shifting: the day value is reused as is, unlike ToLocalTime
			// and ToUniversalTime.
			return new ExDateTime(value._ticks,kind);
		}
		/// <summary>現在の拡張DateTimeオブジェクトの値を、現在のタイムゾーンの拡張DateTimeに変換する。</summary>
		/// <returns>現在の拡張DateTime オブジェクトと同等であるが、現在のタイムゾーンの拡張時刻です。</returns>
		public ExDateTime ToLocalTime() {
			// The result is marked Local from the start, and the offset is added to it below.
			ExDateTime retval=new ExDateTime(_ticks,DateTimeKind.Local);
			// An already Local value is returned unchanged. Utc and Unspecified values are both
			// treated as UTC and shifted.
			if(_kind==DateTimeKind.Local) {
				return retval;
			}
			TimeSpan timezonebias;
			if(Year<DateTime.MinValue.Year) {
				// The offset is looked up for this value's own date and time, read as local
				// wall-clock fields. Years outside 1 to 9999 are clamped to the nearest end, so
				// the zone's rules for that date decide.
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			else if(Year>DateTime.MaxValue.Year) {
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			else {
				// Within range, the year is narrowed to int for DateTime's constructor.
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime((int)Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			// The offset is added through the + operator. With a +09:00 zone, 00:00 becomes 09:00
			// Local, and an overflow surfaces as ArgumentException.
			retval+=(ExTimeSpan)timezonebias;
			return retval;
		}

		/// <summary>現在の拡張DateTimeオブジェクトの値を協定世界時 (UTC) に変換する。</summary>
		/// <returns>現在の拡張DateTime オブジェクトと同等であるが、協定世界時 (UTC) とする。</returns>
		public ExDateTime ToUniversalTime() {
			ExDateTime retval=new ExDateTime(_ticks,DateTimeKind.Utc);
			// An already Utc value is returned unchanged. Local and Unspecified values are both
			// treated as local time and shifted.
			if(_kind==DateTimeKind.Utc) {
				return retval;
			}
			TimeSpan timezonebias;
			if(Year<DateTime.MinValue.Year) {
				// The offset is found the same way as in ToLocalTime: this value's fields read as
				// a local time, with the year clamped to 1 to 9999.
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			else if(Year>DateTime.MaxValue.Year) {
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			else {
				timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime((int)Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
			}
			// Subtracting the offset reverses ToLocalTime: 09:00 at +09:00 becomes 00:00 Utc.
			retval-=(ExTimeSpan)timezonebias;
			return retval;
		}

		/// <summary>FILETIME/UTCのFILETIME構造体の値に等しい時刻値を、拡張DateTimeオブジェクトに変換する。</summary>
		/// <param name="filetime">FILETIME/UTC値</param>
		/// <returns>filetimeが参照する時刻に等しいローカル時刻を表す、拡張DateTimeオブジェクト</returns>
		public static ExDateTime FromFileTime(long filetime) {
			// Negative counts and counts past DateTime.MaxValue's file time are rejected before
			// any arithmetic is done.
			if(filetime<0 || filetime>DateTime.MaxValue.ToFileTime()) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadFileTime"));
			}
			// A FILETIME counts 100-nanosecond intervals from 1601-01-01 UTC. The origin is built
			// in the default calendar and marked Local, because the result is shifted into local
			// time next.
			ExDateTime retval=new ExDateTime(1601,1,1,0,0,0,0,DateTimeKind.Local);
			// The count is scaled to milliseconds at 10000 ticks each and added as days;
			// 864000000000 gives one day, so 1601-01-02 00:00.
			retval=retval.AddMilliseconds((double)filetime/(double)TimeSpan.TicksPerMillisecond);
			// The offset is taken at the moment just computed, cast to DateTime. With +09:00, a
			// filetime of 0 becomes 1601-01-01 09:00 Local.
			TimeSpan timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)retval);
			return retval+(ExTimeSpan)timezonebias;
		}
		/// <summary>現在の拡張DateTimeオブジェクトが表す時刻値を、等しいファイル時刻値に変換する。</summary>
		/// <returns>現在の拡張DateTimeオブジェクトが表す時刻と等しい、ファイル時刻値</returns>
		public long ToFileTime() {
			// Values before the 1601 origin or after DateTime.MaxValue throw
			// ArgumentOutOfRangeException.
			if(this<new ExDateTime(1601,1,1,0,0,0,0) || this>(ExDateTime)DateTime.MaxValue) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadFileTime"));
			}
			// This is the elapsed span in days from the 1601 origin, taken as if this value were
			// UTC.
			ExTimeSpan t=this-new ExDateTime(1601,1,1,0,0,0,0);
			// Local and Unspecified values are treated as local time, and the offset is removed to
			// reach UTC. For example, 1601-01-02 09:00 Local at +09:00 leaves exactly one day.
			if(_kind!=DateTimeKind.Utc) {
				TimeSpan timezonebias;
				if(Year<DateTime.MinValue.Year) {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				else if(Year>DateTime.MaxValue.Year) {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				else {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime((int)Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				t-=(ExTimeSpan)timezonebias;
			}
			// Milliseconds are scaled back to 100-nanosecond ticks; the cast to long truncates any
			// fraction. One day gives 864000000000.
			return (long)(t.TotalMilliseconds*(double)TimeSpan.TicksPerMillisecond);
		}

		/// <summary>FILETIME/UTCのFILETIME構造体の値に等しい時刻値を、拡張DateTimeオブジェクトに変換する。</summary>
		/// <param name="filetime">FILETIME/UTC値</param>
		/// <returns>filetimeが参照する時刻に等しい、拡張DateTimeオブジェクト</returns>
		public static ExDateTime FromFileTimeUtc(long filetime) {
			// The same range rule applies as in FromFileTime, using the UTC file time of
			// DateTime.MaxValue.
			if(filetime<0 || filetime>DateTime.MaxValue.ToFileTimeUtc()) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadFileTime"));
			}
			ExDateTime retval=new ExDateTime(1601,1,1,0,0,0,0,DateTimeKind.Utc);
			// No offset is applied: the count from the Utc origin is the result.
			retval=retval.AddMilliseconds((double)filetime/(double)TimeSpan.TicksPerMillisecond);
			return retval;
		}
		/// <summary>現在の拡張DateTimeが表す時刻値を、等しい協定世界時 (UTC) ファイル時刻値に変換する。</summary>
		/// <returns>現在の拡張DateTimeオブジェクトが表す時刻と等しい、協定世界時 (UTC) ファイル時刻値</returns>
		public long ToFileTimeUtc() {
			if(this<new ExDateTime(1601,1,1,0,0,0,0) || this>(ExDateTime)DateTime.MaxValue) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadFileTime"));
			}
			ExTimeSpan t=this-new ExDateTime(1601,1,1,0,0,0,0);
			// Only Local values are shifted here; Unspecified is taken as already UTC, unlike in
			// ToFileTime.
			if(_kind==DateTimeKind.Local) {
				TimeSpan timezonebias;
				if(Year<DateTime.MinValue.Year) {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MinValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				else if(Year>DateTime.MaxValue.Year) {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.MaxValue.Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				else {
					timezonebias=TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime((int)Year,Month,Day,Hour,Minute,Second,DateTimeKind.Local));
				}
				t-=(ExTimeSpan)timezonebias;
			}
			// Milliseconds are rounded before scaling, so 1.6 ms gives 20000 ticks, where
			// ToFileTime would give 16000.
			return (long)(Math.Round(t.TotalMilliseconds)*(double)TimeSpan.TicksPerMillisecond);
		}

		/// <summary>OADateの値に等しい値を拡張DateTimeに変換する。</summary>
		/// <param name="d">倍精度浮動小数点数。OADateの値を表す値を入力。</param>
		/// <returns>OADateが表す値と等しい時刻を表す、拡張DateTimeオブジェクト</returns>
		public static ExDateTime FromOADate(double d) {
			// OLE day 0 is 1899-12-30 00:00, and the fraction is time of day. For example, 1.5
			// gives 1899-12-31 12:00. Before day 0 the fraction still counts forward: -1.25 gives
			// 1899-12-29 06:00.
			ExDateTime retval=new ExDateTime(1899,12,30,0,0,0,0,DateTimeKind.Unspecified);
			if(d<0) {
				// For a negative value, the sign of its fraction is flipped, because OLE dates
				// count the fraction forward from the day's start. For -1.25, d%1 is -0.25, so d
				// becomes -0.75. Whole negative numbers are left as they are, since their
				// remainder is zero.
				d-=(d%1)*2;
			}
			retval=retval.AddDays(d);
			// The result must fall within DateTime's range, or ArgumentOutOfRangeException is
			// thrown after the conversion.
			if(retval<(ExDateTime)DateTime.MinValue || retval>(ExDateTime)DateTime.MaxValue) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadOADate"));
			}
			return retval;
		}
		/// <summary>この拡張DateTime値をOLE 自動化互換の日付値に変換する。</summary>
		/// <returns>OLE 自動化互換の日付と等しい、倍精度浮動小数点数</returns>
		public double ToOADate() {
			// Only values inside DateTime's range can be expressed as OLE dates.
			if(this<(ExDateTime)DateTime.MinValue || this>(ExDateTime)DateTime.MaxValue) {
				throw new ArgumentOutOfRangeException("",Common.GetExceptionMessage("ArgumentOutOfRangeException_ExDateTime_BadOADate"));
			}
			// TotalDays from the same 1899-12-30 origin is the inverse of FromOADate. For example,
			// 1899-12-31 12:00 gives 1.5, and 1899-12-29 06:00 gives -1.25.
			double d=(this-(new ExDateTime(1899,12,30))).TotalDays;
			if(d<0 && d%1!=0) {
				// This undoes FromOADate's flip. For -0.75, d%1 is -0.75, so (1-0.75)×2 = 0.5 is
				// subtracted, giving -1.25. Whole negative days skip the adjustment.
				d-=(1+d%1)*2;
			}
			return d;
		}

		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <param name="calendar">暦</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result,ExCalendar calendar) {
			// The parsing rules belong entirely to the given calendar.
			return calendar.TryParseExact(s,format,provider,styles,out result);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result) {
			// Parsing uses the shared default calendar.
			return TryParseExact(s,format,provider,styles,out result,defaultCalendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="formats">DateTimeFormatInfoで定義されている書式指定子配列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <param name="calendar">暦</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result,ExCalendar calendar) {
			// The formats are tried in array order, and the first one that succeeds decides the
			// result.
			for(int i=0;i<formats.Length;i++) {
				if(TryParseExact(s,formats[i],provider,styles,out result,calendar)) {
					return true;
				}
			}
			// When nothing matches, including with an empty array, result is the default struct: a
			// day value of 0 and Unspecified kind.
			result=new ExDateTime();
			return false;
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="formats">DateTimeFormatInfoで定義されている書式指定子配列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result) {
			return TryParseExact(s,formats,provider,styles,out result,defaultCalendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="formats">DateTimeFormatInfoで定義されている書式指定子配列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles,ExCalendar calendar) {
			ExDateTime retval;
			// A failed parse becomes an ArgumentException naming "s".
			if(TryParseExact(s,formats,provider,styles,out retval,calendar)) {
				return retval;
			}
			throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="formats">DateTimeFormatInfoで定義されている書式指定子配列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string[] formats,IFormatProvider provider,DateTimeStyles styles) {
			// The default calendar is used with the caller's styles.
			return ParseExact(s,formats,provider,styles,defaultCalendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles,ExCalendar calendar) {
			ExDateTime retval;
			// This is the single-format version of the same try-then-throw pattern.
			if(TryParseExact(s,format,provider,styles,out retval,calendar)) {
				return retval;
			}
			throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string format,IFormatProvider provider,DateTimeStyles styles) {
			return ParseExact(s,format,provider,styles,defaultCalendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string format,IFormatProvider provider,ExCalendar calendar) {
			// No styles are applied, so the string must match the format as the calendar's parser
			// expects.
			return ParseExact(s,format,provider,DateTimeStyles.None,calendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime ParseExact(string s,string format,IFormatProvider provider) {
			// The default calendar is used with DateTimeStyles.None.
			return ParseExact(s,format,provider,DateTimeStyles.None);
		}

		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">s の要素で必ず存在しなければならないものを示す DateTimeStyles のビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <param name="calendar">暦</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParse(string s,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result,ExCalendar calendar) {
			// Every date and time pattern the culture defines is tried in turn through the array
			// overload of TryParseExact.
			DateTimeFormatInfo info=(DateTimeFormatInfo)provider.GetFormat(System.Type.GetType("System.Globalization.DateTimeFormatInfo"));
			return TryParseExact(s,info.GetAllDateTimePatterns(),provider,styles,out result,calendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">s の要素で必ず存在しなければならないものを示す DateTimeStyles のビット単位での組み合わせ</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParse(string s,IFormatProvider provider,DateTimeStyles styles,out ExDateTime result) {
			// The culture's patterns are tried with the default calendar.
			return TryParse(s,provider,styles,out result,defaultCalendar);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <param name="calendar">暦</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParse(string s,out ExDateTime result,ExCalendar calendar) {
			// This path uses the calendar's own parser, not the culture's pattern list.
			return calendar.TryParse(s,out result);
		}
		/// <summary>指定した時刻を拡張DateTimeのインスタンスに変換して返す。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="result">変換結果の拡張DateTime</param>
		/// <returns>変換が成功した場合は true。それ以外の場合は false。</returns>
		public static bool TryParse(string s,out ExDateTime result) {
			// The default calendar's own parser is used here.
			return defaultCalendar.TryParse(s,out result);
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s,IFormatProvider provider,DateTimeStyles styles,ExCalendar calendar) {
			ExDateTime retval;
			// Failure becomes ArgumentException naming "s".
			if(TryParse(s,provider,styles,out retval,calendar)) {
				return retval;
			}
			throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="styles">dtの要素で必ず存在しなければならないものを示すDateTimeStylesのビット単位での組み合わせ</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s,IFormatProvider provider,DateTimeStyles styles) {
			// The default calendar is used with the caller's styles.
			return Parse(s,provider,styles,defaultCalendar);
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s,IFormatProvider provider,ExCalendar calendar) {
			ExDateTime retval;
			//DateTimeStyles_AllowWhiteSpaces:	とりあえず何でも受け付けるスタイル。
			if(TryParse(s,provider,DateTimeStyles.AllowWhiteSpaces,out retval,calendar)) {
				return retval;
			}
			// Failure with the culture's patterns and AllowWhiteSpaces throws ArgumentException.
			throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s,IFormatProvider provider) {
			// The default calendar is used with the lenient style chosen above.
			return Parse(s,provider,defaultCalendar);
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する。</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <param name="calendar">暦</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s,ExCalendar calendar) {
			ExDateTime retval;
			// This relies on the calendar's own parser; failure throws ArgumentException.
			if(TryParse(s,out retval,calendar)) {
				return retval;
			}
			throw new ArgumentException(Common.GetExceptionMessage("ArgumentException_ExDateTime_BadParse"),"s");
		}
		/// <summary>指定した拡張DateTime表現と等価の拡張DateTimeオブジェクトに変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="s">日付と時刻を表す文字列</param>
		/// <returns>指定された時刻の拡張DateTime</returns>
		public static ExDateTime Parse(string s) {
			// The default calendar's own parser is used.
			return Parse(s,defaultCalendar);
		}

		/// <summary>現在のインスタンスの値を、指定した形式を使って等価の文字列表現に変換する。</summary>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="calendar">暦</param>
		/// <returns>formatの指定に従って書式設定された、現在の値を示す文字列表現</returns>
		public string ToString(string format,IFormatProvider provider,ExCalendar calendar) {
			// The given calendar renders the date fields, so the same instant can print
			// differently under different calendars.
			return calendar.GetDateTimeString(format,provider,this);
		}
		/// <summary>現在のインスタンスの値を、指定した形式を使って等価の文字列表現に変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <returns>formatとproviderの指定に従って書式設定された、現在の値を示す文字列表現</returns>
		public string ToString(string format,IFormatProvider provider) {
			// The default calendar is used; it is also the IFormattable entry point that
			// String.Format reaches.
			return defaultCalendar.GetDateTimeString(format,provider,this);
		}
		/// <summary>現在のインスタンスの値を、指定した形式を使って等価の文字列表現に変換する。</summary>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <param name="calendar">暦</param>
		/// <returns>formatの指定に従って書式設定された、現在の値を示す文字列表現</returns>
		public string ToString(string format,ExCalendar calendar) {
			// Formatting uses the given calendar with no explicit provider.
			return calendar.GetDateTimeString(format,this);
		}
		/// <summary>現在のインスタンスの値を、等価の文字列表現に変換する。</summary>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <param name="calendar">暦</param>
		/// <returns>providerの指定に従って書式設定された、現在の値を示す文字列表現</returns>
		public string ToString(IFormatProvider provider,ExCalendar calendar) {
			// Formatting uses the calendar's default pattern for the given provider.
			return calendar.GetDateTimeString(provider,this);
		}
		/// <summary>現在のインスタンスの値を、指定した形式を使って等価の文字列表現に変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="format">DateTimeFormatInfoで定義されている書式指定子</param>
		/// <returns>現在の値を示す文字列表現</returns>
		public string ToString(string format) {
			// The short date and time helpers above route through this overload.
			return defaultCalendar.GetDateTimeString(format,this);
		}
		/// <summary>現在のインスタンスの値を、等価の文字列表現に変換する。形式はJulianGregorianカレンダー</summary>
		/// <param name="provider">書式情報を提供するインタフェースを実装しているオブジェクト</param>
		/// <returns>現在の値を示す文字列表現</returns>
		public string ToString(IFormatProvider provider) {
			// This uses the provider's formatting and the default calendar's default pattern.
			return defaultCalendar.GetDateTimeString(provider,this);
		}
		/// <summary>現在のインスタンスの値を、等価の文字列表現に変換する。</summary>
		/// <param name="calendar">暦</param>
		/// <returns>現在の値を示す文字列表現</returns>
		public string ToString(ExCalendar calendar) {
			// Formatting uses the given calendar with its default pattern and no provider.
			return calendar.GetDateTimeString(this);
		}
		/// <summary>現在のインスタンスの値を、等価の文字列表現に変換する。形式はJulianGregorianカレンダー</summary>
		/// <returns>現在の値を示す文字列表現</returns>
		public override string ToString() {
			// Formatting uses the default calendar's default rendering; ToType also relies on it
			// for string conversion.
			return defaultCalendar.GetDateTimeString(this);
		}
	}
}
