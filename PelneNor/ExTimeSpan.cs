/*
 * ExTimeSpan holds a time span as a single double counting days, kept within ±1e15 and never NaN;
 * every constructor and factory goes through the double constructor, which enforces both rules.
 * The arithmetic operators and methods build their results through that same constructor. Most of
 * them turn its range exception into an OverflowException. The component properties (Days, Hours,
 * Minutes and so on) and the Total* properties all rely on RoundedMilliseconds. It rounds the
 * fractional day more coarsely as the magnitude grows, using the same bands that Accuracy reports.
 * TryParse reads the digit-and-separator layouts that ToString writes, and the explicit casts
 * convert to and from System.TimeSpan at 8.64e11 TimeSpan ticks per day.
 */
using System;
using System.Collections.Generic;

namespace PelneNor
{
	/// <summary>
	/// A value type wrapping one double of days; equality, ordering and hashing use that raw
	/// double, not the rounded components, so two spans that print alike can still compare unequal.
	/// </summary>
	[Serializable]
	public struct ExTimeSpan : IComparable, IComparable<ExTimeSpan>, IEquatable<ExTimeSpan>
	{
		#region 字段(8)
		/// <summary>
		/// 此字段等于1.0 for day.
		/// </summary>
		public const double TicksPerDay = 1;

		/// <summary>
		/// 此字段等于1.0/24 for day.
		/// </summary>
		public const double TicksPerHour = 0.041666666666666664;

		/// <summary>
		/// 此字段等于1.0/1440 of a day.
		/// </summary>
		public const double TicksPerMinute = 0.0006944444444444445;

		/// <summary>
		/// 此字段等于1.0/86400 of a day.
		/// </summary>
		public const double TicksPerSecond = 1.1574074074074073e-05;

		/// <summary>
		/// 此字段等于1.0/86400000 of a day.
		/// </summary>
		public const double TicksPerMillisecond = 1.1574074074074074e-08;
		
		/// <summary>
		/// Identifies the accuracy as a fraction of a Day.
		///         In order of increasing accuracy (size of ExTimeSpan).
		/// </summary>
		public enum AccuracyLevels
		{
			/// <summary>
			/// accuracy of "about a day" has fraction 1/Day.
			/// </summary>
			Day = 1,
			
			/// <summary>
			/// accuracy of "about an hour" has fraction 1/Day/24.
			/// </summary>
			Hour = 24,
			
			/// <summary>
			/// accuracy of "about a minute" has fraction 1/Day/24/60.
			/// </summary>
			Minute = 24 * 60,
			
			/// <summary>
			/// accuracy of "about a second" has fraction 1/Day/24/60/60.
			/// </summary>
			Second = 24 * 60 * 60,
			
			/// <summary>
			/// accuracy of "about a millisecond" has fraction 1/Day/24/60/60/1000.
			/// </summary>
			Millisecond = 24 * 60 * 60 * 1000,
			
			/// <summary>
			/// accuracy of "about after Millisecond" has fraction TicksPerDay.
			/// </summary>
			None = 0
		}
		/// <summary>
		/// The magnitude limit in days; the constructor rejects anything beyond it, and Accuracy's
		/// last band ends here.
		/// </summary>
		private const double absRange = 1e15;		// 最大存量值
		private const double minTicks = -absRange;
		private const double maxTicks = absRange;

		/// <summary>
		///  存储的精确值，为标准的时间范围乘以相应的换算系数，如 1 表示一个儒略日；1/24 表示一小时
		/// 样例1  ExTimeSpan ts1 = new ExTimeSpan( 1.5);           // ts1.Ticks = 1.5  ts1 = 1.5 Days, ts1 = 36 Hours
		/// </summary>
		private double _ticks;

		/// <summary>
		/// The constructor's check is a strict greater-than, so exactly 1e15 days is accepted and
		/// is the largest value.
		/// </summary>
		public static readonly ExTimeSpan MaxValue		= new ExTimeSpan(maxTicks);

		public static readonly ExTimeSpan MinValue		= new ExTimeSpan(minTicks);

		public static readonly ExTimeSpan Zero			= new ExTimeSpan(0.0);

		#endregion
		#region 构造方法(3)
		/// <summary>
		/// The range test runs first; NaN makes every comparison false, so it passes that test and
		/// is caught by the NaN test instead. Infinities fail the range test.
		/// </summary>
		public ExTimeSpan(double value)
		{
			if( value > maxTicks || value < minTicks )
			{
				throw new ArgumentOutOfRangeException("value", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExTimeSpan_BadTicks"));
			}

			if(Double.IsNaN(value) )
			{
				throw new ArgumentException( Common.GetExceptionMessage("ArgumentException_ExTimeSpan_TicksNaN"), "value");
			}

			_ticks = value;
		}

		/// <summary>
		/// Each component is divided by its units per day in double arithmetic, and the parts are
		/// summed, so signs may be mixed. Example: (1, 12, 0, 0, 0) gives 1 + 12/24 = 1.5 days; (0,
		/// 1, -30, 0, 0) gives 1/24 - 30/1440, which is 30 minutes.
		/// </summary>
		public ExTimeSpan(long days, int hours, int minutes, int seconds, int milliseconds):
			this(milliseconds/((double)24*60*60*1000)+seconds/((double)24*60*60)+minutes/((double)24*60)+hours/((double)24)+days)
		{
		}

		public ExTimeSpan(long days, int hours, int minutes, int seconds):
			this(days, hours, minutes, seconds, 0)
		{
		}

		/// <summary>
		/// Hours, minutes and seconds with no days; TryParse uses this form for its hh:mm and
		/// hh:mm:ss layouts.
		/// </summary>
		public ExTimeSpan(int hours, int minutes, int seconds):
			this(0, hours, minutes, seconds, 0)
		{
		}




		#endregion

		#region 静态方法(7)
		/// <summary>
		/// 从另一个时间单位的数字中获取一个新的时间。
		/// </summary>
		public static ExTimeSpan FromDays(double value)
		{
			// TicksPerDay is 1, so the value passes through unchanged; like the other factories,
			// an out-of-range product throws ArgumentOutOfRangeException, not OverflowException.
			return new ExTimeSpan(value * TicksPerDay);
		}

    	public static ExTimeSpan FromHours(double value)
		{
			// Scales by 1/24; for example, FromHours(36) gives 1.5 days.
			return new ExTimeSpan(value * TicksPerHour);
		}

    	public static ExTimeSpan FromMinutes(double value)
		{
			return new ExTimeSpan(value * TicksPerMinute);
		}

    	public static ExTimeSpan FromSeconds(double value)
		{
			return new ExTimeSpan(value * TicksPerSecond);
		}

    	public static ExTimeSpan FromMilliseconds(double value)
		{
			return new ExTimeSpan(value * TicksPerMillisecond);
		}

		/// <summary>
		/// 新建ExTimeSpan对象。利用此静态方法可，以避免由于构造方法参数改变所引起的后台代码变更。
		/// </summary>
		/// <param name="value">时间刻度标志。</param>
		/// <returns>一ExTimeSpan实例。</returns>
		public static ExTimeSpan FromTicks(double value)
		{
			// The value is already in days, so this only applies the constructor's range and NaN
			// checks.
			return new ExTimeSpan(value);
		}
		#endregion
		#region 属性(11)
		#region 字段相关属性(1)
		/// <summary>
		/// 此属性表示此对象所代表的时间值，范围在ExTimeSpan.MinValue与ExTimeSpan.MaxValue之间。
		/// ExTimeSpan实现了到double的转换，故可完全替代原始的double型变量。
		/// </summary>
		public double Ticks
		{
			get
			{
				return _ticks;
			}
		}

		#endregion
		#region 时间基础属性(9)
		/// <summary>
		/// 此属性表示此对象的典型精度，以Day为单位。
		/// </summary>
		public AccuracyLevels Accuracy
		{
			get
			{
				double absTicks = Math.Abs(_ticks);				
				// The bands are tested from the smallest magnitude upward, so the first limit the
				// absolute value fits under picks the level, and larger spans get coarser levels.
				// RoundedMilliseconds repeats these same limits, so keep the two in step.
				if( absTicks <= 1.1574074074074075e+07 )
					return AccuracyLevels.Millisecond;
				if( absTicks <= 1.1574074074074074e+10 )
					return AccuracyLevels.Second;
				if( absTicks <= 6.944444444444445e+11 )
					return AccuracyLevels.Minute;
				if( absTicks <= 4.1666666666666664e+13 )
					return AccuracyLevels.Hour;
				if( absTicks <= absRange )
					return AccuracyLevels.Day;
				return AccuracyLevels.None;
			}
		}

		/// <summary>
		/// Returns the fractional part of the day in milliseconds, measured upward from
		/// Math.Floor(_ticks) and rounded to the unit matching the magnitude band. Math.Round
		/// rounds midpoints to even. The rounding can reach a full 8.64e7, which is how a
		/// near-whole day carries into TotalDays.
		/// </summary>
		private double RoundedMilliseconds()
		{
			// 计算时间刻度的小数部分
			double decimalPart = _ticks % TicksPerDay;
			// C# % keeps the dividend's sign, so -1.25 % 1 is -0.25; adding a day gives 0.75, the
			// fraction above floor -2.
			if(decimalPart<0)
			{
				decimalPart = TicksPerDay + decimalPart;
			}
			decimalPart = decimalPart * 8.64e7;		//转换到以ms为单位

			// 按照当前的精度舍入小数部分的毫秒数
			double absTicks = Math.Abs(_ticks);				
			if( absTicks <= 1.1574074074074075e+07 )
				return Math.Round(decimalPart);
			if( absTicks <= 1.1574074074074074e+10 )
				return Math.Round(decimalPart/1000) * 1000;
			if( absTicks <= 6.944444444444445e+11 )
				return Math.Round(decimalPart/(1000*60)) * (1000*60);
			if( absTicks <= 4.1666666666666664e+13 )
				return Math.Round(decimalPart/(1000*60*60)) * (1000*60*60);
			// Beyond the hour band, the fraction is dropped and only whole days remain.
			if( absTicks <= absRange )
				return 0;
			return 0.0;

		}
		public Int64 Days
		{
			get
			{
				if(_ticks<0)
				{
					// Truncates toward zero, so -1.5 days reports -1 here. The remaining fraction
					// then appears in the negative Hours and related parts. TotalDays carries a
					// fraction that rounds up to a whole day into the day count.
					return (Int64)Math.Ceiling(TotalDays);
				}
				// For non-negative spans, flooring the rounded TotalDays gives the whole days, for
				// example 1.5 → 1.
				return (Int64)Math.Floor(TotalDays);
			}
		}
		public Int32 Hours 
		{ 
			get
			{
				if(_ticks<0)
				{
					// The fraction is measured from the floor, so it is shifted back by 24 to give
					// a non-positive count. Trace for -1.25 days: fraction 0.75, so 18 h, and (18
					// - 24) % 24 = -6. For -1.0, the fraction is 0 and (0 - 24) % 24 = 0.
					return ( ( (int) Math.Ceiling(RoundedMilliseconds()/(1000*60*60))) % 24 - 24) % 24;
				}
				// For 1.5 days, 4.32e7 ms / 3.6e6 = 12 hours.
				return ( (int) Math.Floor(RoundedMilliseconds()/(1000*60*60))) % 24;
			}
		}
		public Int32 Minutes 
		{ 
			get
			{ 
				if(_ticks<0)
				{
					// Same shift as Hours, with 60. For -0.3 days, the fraction 0.7 is 1008
					// minutes; 1008 % 60 = 48, and 48 - 60 gives -12.
					return ( ( (int)Math.Ceiling(RoundedMilliseconds()/(1000*60))) % 60-60)%60; 
				}
				return ( (int)Math.Floor(RoundedMilliseconds()/(1000*60))) % 60; 
			}
		}

		public Int32 Seconds
		{
			get
			{
				if(_ticks<0)
				{
					// Same pattern as Minutes, but counted in whole seconds.
					return ( ((int) Math.Ceiling(RoundedMilliseconds()/1000) % 60)-60)%60; 
				}
				return ( (int)Math.Floor(RoundedMilliseconds()/1000 )) % 60; 
			}
		}

		public Int32 Milliseconds 
		{
			get 
			{
				if(_ticks<0)
				{
					// The cast truncates the rounded milliseconds, and the remainder is shifted by
					// 1000 into the range -999 to 0.
					return ( ((int)RoundedMilliseconds()  % 1000) -1000)%1000; 
				}
				return (int)RoundedMilliseconds() % 1000; 
			}
		}

		public double TotalDays
		{
			get{
				// Adds the rounded fraction to the floor. So -1.25 gives -2 + 0.75 = -1.25 again,
				// while large coarse-band values come back rounded rather than equal to Ticks.
				return Math.Floor(_ticks) + RoundedMilliseconds()/(8.64e7);			// 取整数时间区间, 在上一整天上加小数
			}
		}

		public double TotalHours
		{
			get{
				// Same shape as TotalDays, with the floor scaled to hours and the fraction divided
				// by milliseconds per hour; the next three properties repeat this for their units.
				return Math.Floor(_ticks)*24 + RoundedMilliseconds()/(3.6e6);		// 取整数时间区间, 在上一整小时上加小数
			}
		}

		public double TotalMinutes
		{
			get{
				return Math.Floor(_ticks)*24*60 + RoundedMilliseconds()/(6e4);		// 取整数时间区间, 在上一整分钟上加小数
			}
		}

		public double TotalSeconds
		{
			get{
				return Math.Floor(_ticks)*24*60*60 + RoundedMilliseconds()/(1000);	// 取整数时间区间, 在上一整秒上加小数
			}
		}

		public double TotalMilliseconds
		{
			get{
				return Math.Floor(_ticks)*24*60*60*1000 + RoundedMilliseconds();	// 取整数时间区间, 在上一整毫秒上加小数
			}
		}

		#endregion





		#endregion
		#region 运算符重载(22)
		#region 加减(4)
		/// <summary>
		/// The constructor's range failure is rethrown as OverflowException, with the original
		/// exception kept as the inner one.
		/// </summary>
		public static ExTimeSpan operator +(ExTimeSpan t1, ExTimeSpan t2)
		{
			try
			{
				return new ExTimeSpan(t1._ticks + t2._ticks);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		public static ExTimeSpan operator -(ExTimeSpan t1, ExTimeSpan t2)
		{
			try
			{
				return new ExTimeSpan(t1._ticks - t2._ticks);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		#endregion
		#region ×÷(6)
		/// <summary>
		/// A NaN factor produces NaN, and that ArgumentException is not caught, so it reaches the
		/// caller unchanged. Only range failures become OverflowException.
		/// </summary>
		public static ExTimeSpan operator *(ExTimeSpan t, double d)
		{
			try
			{
				return new ExTimeSpan(t._ticks * d);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		public static ExTimeSpan operator *(double d, ExTimeSpan t)
		{
			try
			{
				return new ExTimeSpan(d * t._ticks);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}

		}

		/// <summary>
		/// Returns a plain ratio, not a span; for example, 1 day / 6 hours = 4.
		/// </summary>
		public static double operator /(ExTimeSpan t1, ExTimeSpan t2)
		{				
			if(t2.Ticks==0)
			{
				throw new DivideByZeroException( Common.GetExceptionMessage("DivideByZeroException_ExTimeSpan_ZeroSpan"));
			}

			return t1._ticks / t2._ticks;
		}
		
		/// <summary>
		/// The zero check comes before the division, so the result never becomes an infinity.
		/// </summary>
		public static ExTimeSpan operator /(ExTimeSpan t, double d)
		{					
			if(d==0)
			{
				throw new DivideByZeroException(Common.GetExceptionMessage("DivideByZeroException_ExTimeSpan_ZeroValue"));
			}

			try
			{
				return new ExTimeSpan(t._ticks / d);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		/// <summary>
		/// C# % gives a result no larger in magnitude than t1 and with t1's sign, so it stays in
		/// range. For example, 1.5 % 1 = 0.5 and -1.5 % 1 = -0.5.
		/// </summary>
		public static ExTimeSpan operator %(ExTimeSpan t1, ExTimeSpan t2)
		{					
			if(t2.Ticks==0)
			{
				throw new DivideByZeroException(Common.GetExceptionMessage("DivideByZeroException_ExTimeSpan_ZeroSpan"));
			}

			return new ExTimeSpan(t1._ticks % t2._ticks);
		}

		public static ExTimeSpan operator %(ExTimeSpan t, double d)
		{					
			if(d==0)
			{
				throw new DivideByZeroException(Common.GetExceptionMessage("DivideByZeroException_ExTimeSpan_ZeroValue"));
			}

			return new ExTimeSpan(t._ticks % d);
		}


		#endregion
		#region 正负(2)
		public static ExTimeSpan operator +(ExTimeSpan t)
		{
			return new ExTimeSpan(t._ticks);
		}

		/// <summary>
		/// The range is symmetric, so negating any valid value stays valid.
		/// </summary>
		public static ExTimeSpan operator -(ExTimeSpan t)
		{
			return new ExTimeSpan(-t._ticks);
		}
		#endregion
		#region 方法(4)
		/// <summary>
		/// Behaves the same as operator +, including the OverflowException wrapping.
		/// </summary>
		public ExTimeSpan Add(ExTimeSpan ts)
		{
			try
			{
				return new ExTimeSpan(_ticks + ts._ticks);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		public ExTimeSpan Subtract(ExTimeSpan ts)
		{
			try
			{
				return new ExTimeSpan(_ticks - ts._ticks);
			}
			catch(ArgumentOutOfRangeException e)
			{
				throw new OverflowException(Common.GetExceptionMessage("OverflowException_ExTimeSpan"), e);
			}
		}

		/// <summary>
		/// Returns the absolute value, which is always within range.
		/// </summary>
		public ExTimeSpan Duration()
		{
			return new ExTimeSpan(Math.Abs(_ticks));
		}

		public ExTimeSpan Negate()
		{
			return new ExTimeSpan(-_ticks);
		}
		#endregion
		#region 六个比较(7)
		/// <summary>比较两个计时元素</summary>
		/// <param name="t1">时间跨度。</param>
		/// <param name="t2">时间跨度。</param>
		/// <returns>0 - 两个值相等；  小于零的值 - 左边的值小于右边的值；  大于零的值 - 左边的值大于右边的值。</returns>
		public static int Compare(ExTimeSpan t1 , ExTimeSpan t2)
		{
			// NaN cannot be stored, so these three branches cover every pair.
			if( t1._ticks == t2._ticks)
				return 0;
			if( t1._ticks < t2._ticks)
				return -1;
			return 1;
		}
		
		#endregion
		#region 比较(6)
		/// <summary>等比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator == (ExTimeSpan t1, ExTimeSpan t2)
		{
			// Exact double equality on the stored days, with no rounding.
			return t1._ticks == t2._ticks;
		}

		/// <summary>不等比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator != (ExTimeSpan t1, ExTimeSpan t2)
		{
			return !(t1._ticks == t2._ticks);
		}

		/// <summary>小于比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator <(ExTimeSpan t1, ExTimeSpan t2)
		{
			return t1._ticks < t2._ticks;
		}

		/// <summary>小于等于比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator <=(ExTimeSpan t1, ExTimeSpan t2)
		{
			return t1._ticks <= t2._ticks;
		}

		/// <summary>大于比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator >(ExTimeSpan t1, ExTimeSpan t2)
		{
			return t1._ticks > t2._ticks;
		}

		/// <summary>大于等于比较</summary>
		/// <param name="t1">ExTimeSpan</param>
		/// <param name="t2">ExTimeSpan</param>
		/// <returns>bool值</returns>
		public static bool operator >=(ExTimeSpan t1, ExTimeSpan t2)
		{
			return t1._ticks >= t2._ticks;
		}
		#endregion

		#endregion

		#region 类型转换方法(2)
		/// <summary>
		/// TimeSpan counts 100 ns ticks, 8.64e11 per day; for example, 12 hours (4.32e11) becomes
		/// 0.5. TimeSpan's whole range in days is far inside ±1e15.
		/// </summary>
		public static explicit operator ExTimeSpan(TimeSpan ts)
		{
			return new ExTimeSpan(ts.Ticks/8.64e11);
		}

		public static explicit operator TimeSpan(ExTimeSpan ts)
		{
			// Values beyond TimeSpan's day range are rejected before scaling. The long cast then
			// truncates toward zero, dropping any part smaller than one TimeSpan tick.
			if(ts.Ticks<TimeSpan.MinValue.TotalDays || ts.Ticks>TimeSpan.MaxValue.TotalDays)
			{
				throw new ArgumentOutOfRangeException("ts", Common.GetExceptionMessage("ArgumentOutOfRangeException_ExTimeSpan_CastDateTime"));
			}

			return new TimeSpan((long)(ts._ticks*8.64e11));
		}
		#endregion
		#region 字符串转换方法(2)
		/// <summary>
		/// Null gets its own exception here; any other failure from TryParse becomes a
		/// FormatException.
		/// </summary>
		public static ExTimeSpan Parse(string s)
		{
			if( s==null)
			{
				throw new ArgumentNullException("s", Common.GetExceptionMessage("ArgumentNullException_ExTimeSpan_BatString"));
			}
			ExTimeSpan etm;
			if( !TryParse(s,out etm) )
			{
				throw new FormatException(Common.GetExceptionMessage("FromatException_ExTimeSpan_BatString"));
			}
			return etm;
		}

		/// <summary>
		/// Reads an optional leading '-' and then up to five digit runs, each followed by one
		/// separator character. The pattern of separators picks the layout, and the sign is applied
		/// to every component. Components are not limited to clock ranges, so "99:99" means 99
		/// hours plus 99 minutes.
		/// </summary>
		public static bool TryParse(string s, out ExTimeSpan result)
		{
			if( s==null )
			{
				result=new ExTimeSpan(0);
				return false;
			}
			string[] part = new string[]{};
			char[] split = new char[]{};
			s=s.Trim();
			if( s == null || s=="" )
			{
				result=new ExTimeSpan(0);
				return false;
			}

			int sign;
			// Only '-' is recognised; a leading '+' is not a digit, so no run is found and parsing
			// fails.
			if( s[0]=='-')
			{
				sign = -1;
				s=s.Substring(1);
			}
			else
			{
				sign = 1;
			}
			{
				string str;
				int i=0;
				// Each pass takes the leading digits and records the character after them as the
				// separator, then trims the rest, so spaces after a separator are allowed.
				// Example: "1.02:03:04" gives parts 1, 02, 03, 04 with separators '.', ':', ':',
				// '\0'.
				for(;s.Length>0 && i<5;i++)
				{
					str="";
					foreach(char c in s)
					{
						if(!Char.IsDigit(c))
							break;
						str+=c.ToString();
					}
					if(str=="")
						break;
					// Both arrays grow by one per run and copy the earlier entries, so part and
					// split always have the same length.
					part.CopyTo(part = new string[i + 1], 0);
					split.CopyTo(split = new char[i + 1], 0);
					part[i] = str;
					// A run that ends the string gets '\0' as its separator, and every accepted
					// layout requires that as its last separator. So trailing text, such as a
					// sixth run, fails to match.
					if( s.Length <= str.Length )
					{
						split[i] = '\x0';
						break;
					}
					split[i] = s[str.Length];
					s = s.Substring(str.Length + 1).Trim();
				}
			}

			// A digit run too long for its type, or a span past the allowed range, returns false.
			try
			{
				switch (part.Length)
				{
					case 2:
						// A trailing separator, as in "12:", leaves only one part, which no case
						// accepts.
						if( split[0] == ':' && split[1] == '\x0' )		// 格式 hh:mm
						{
							result = new ExTimeSpan( sign * int.Parse( part[0]), sign * int.Parse( part[1]), 0);
							return true;
						}
						break;
					case 3:
						if( split[0] == ':' && split[1] == ':' && split[2] == '\x0' )		// hh::mm::ss
						{
							result=new ExTimeSpan(sign * int.Parse( part[0]), sign * int.Parse( part[1]), sign * int.Parse( part[2]) );
							return true;
						}
						if( split[0] == '.' && split[1] == ':' && split[2] == '\x0' )		// dd.hh::mm
						{
							result = new ExTimeSpan(sign * long.Parse( part[0] ), sign*int.Parse( part[1]), sign*int.Parse( part[2] ), 0);
							return true;
						}
						break;
					case 4:
						if( split[0] == '.' && split[1] == ':' && split[2] == ':' && split[3] == '\x0')
						{
							result = new ExTimeSpan(sign * long.Parse( part[0]), sign*int.Parse( part[1]), sign*int.Parse( part[2] ), sign*int.Parse( part[3]) );
							return true;
						}
						if( split[0] == ':' && split[1] == ':' && split[2] == '.' && split[3] == '\x0')
						{
							// The fractional digits are padded or cut to three digits of
							// milliseconds; "5" becomes 500 and "5000000" becomes 500. So
							// ToString's seven-digit output parses back.
							result = new ExTimeSpan(0,sign * int.Parse( part[0]), sign*int.Parse( part[1] ), sign*int.Parse( part[2]), sign*int.Parse( (part[3] + "000").Substring(0,3)) );
							return true;
						}
						break;
					case 5:
						if(part.Length == 5 && split[0] == '.' && split[1] == ':' && split[2] == ':' && split[3] == '.' && split[4]=='\x0')
						{
							result = new ExTimeSpan(sign*long.Parse( part[0]), sign*int.Parse( part[1]), sign*int.Parse( part[2] ), sign*int.Parse( part[3]), sign*int.Parse( (part[4] + "000").Substring(0, 3) ) );
							return true;
						}
						break;

				}
			}
			catch(OverflowException)
			{
			}
			catch(ArgumentOutOfRangeException)
			{
			}
			// Every layout that does not match, and every caught overflow, ends here with Zero.
			result=new ExTimeSpan(0.0);
			return false;
		}

		/// <summary>
		/// The sign is written once and the components are then printed as absolute values.
		/// Example: -1.25 days has Days -1 and Hours -6, so it prints "-1.06:00:00".
		/// </summary>
		public override string ToString()
		{
			string ret;
			if(this._ticks<0)
			{
				ret="-";
			}else
			{
				ret="";
			}
			if( this.Days != 0)
				ret = ret + Math.Abs(this.Days) + ".";
			ret = ret + Math.Abs(this.Hours).ToString("00") + ":" + Math.Abs(this.Minutes).ToString("00") 
				+ ":" + Math.Abs(this.Seconds).ToString("00");
			// Milliseconds are padded with four zeros to give seven fractional digits; for
			// example, 0.5 s prints as "00:00:00.5000000".
			if( this.Milliseconds != 0 )
				ret = ret + "." + Math.Abs(this.Milliseconds).ToString("000") + "0000";
			return( ret );
		}
		#endregion
		#region 比较方法(5)
		/// <summary>
		/// 用此实例表示的值与已装箱对象表示的值进行比较。
		/// </summary>
		/// <param name="obj">要比较的对象。</param>
		/// <returns>小于零表示此实例小于 obj；零表示此实例等于 obj；大于零表示此实例大于 obj。</returns>
		public int CompareTo(object obj)
		{
			// Any other boxed type throws, while Equals(object) simply returns false for it.
			if (null == obj)
			{
				return 1;		// ICompareble 约定：任何非null的实例比较 null，均返回正数
			}
			
			// 是否是支持的类型
			if (obj.GetType() != this.GetType())
			{
				throw new ArgumentException( Common.GetExceptionMessage("ArgumentException_ExTimeSpan_NotExTimeSpan"), "obj");
			}

			
			return CompareTo( (ExTimeSpan) obj);
		}

		/// <summary>
		/// 用此实例表示的值与另一个指定的 ExTimeSpan 比较。
		/// </summary>
		/// <param name="obj">要比较的 ExTimeSpan</param>
		/// <returns>小于零表示此实例小于 obj；零表示此实例等于 obj；大于零表示此实例大于 obj。</returns>
		public int CompareTo(ExTimeSpan obj)
		{
			// Uses the same three-way comparison as the static Compare.
			if(_ticks == obj._ticks)
			{
				return 0;
			}
			else if (_ticks < obj._ticks)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}
		/// <summary>
		/// 比较 ExTimeSpan 是否相等
		/// </summary>
		/// <param name="obj">要比较的ExTimeSpan</param>
		/// <returns>若相等返回true, 否则返回false</returns>
		public bool Equals(ExTimeSpan obj)
		{
			return _ticks == obj._ticks;
		}

		/// <summary>
		/// 比较 ExTimeSpan 是否相等
		/// </summary>
		/// <param name="obj">要比较的ExTimeSpan</param>
		/// <returns>若相等返回true, 否则返回false</returns>
		public override bool Equals(object obj)
		{
			// 若为空，返回false
			if (obj == null || obj.GetType() != this.GetType())
			{
				// Null or a different type is unequal rather than an error.
				return false;
			}

			return Equals( (ExTimeSpan) obj);
		}

		/// <summary>
		/// 返回 ExTimeSpan 的哈希代码
		/// </summary>
		/// <returns>32位有符号整形的 ExTimeSpan 的哈希代码</returns>
		public override int GetHashCode()
		{
			// Hashes the same double that Equals compares, so equal spans hash alike.
			return _ticks.GetHashCode();
		}

		#endregion
	}
}
