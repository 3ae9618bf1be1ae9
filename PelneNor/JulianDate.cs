using System;
using System.Globalization;
using PelneNor.Globalization;


namespace PelneNor
{
	/// <summary>JulianDate 为自定义的简历时间。JulianDate 表示为儒略历中的一个日期与时间.
	/// JulianDate 与 ExDateTime 不同，ExDateTime 为标准精确普通时间，JulianDate 为儒略历时间.
	/// </summary>
	[Serializable]
	public struct JulianDate:IComparable, IFormattable, IComparable<JulianDate>, IEquatable<JulianDate>
	{
		#region 字段(1)
		/// <summary>表示非零的最小正双精度浮点数
		/// 此字段常数的值约为 4.9e-324、0x1。可以互换地使用此字段与 Epsilon。
		/// </summary>
		public static readonly JulianDate Epsilon = new JulianDate(5e-324);

		/// <summary>表示最大可表示的数值
		/// 此字段常数的值为 0x7FEFFFFFFFFFFFFF 或大约 1.79769313486232e+308。可以将此字段用于与 JulianDate 值的最大值进行比较。
		/// </summary>
		public static readonly JulianDate MaxValue = new JulianDate(1.7976931348623157E+308);
		
		/// <summary>表示最小可表示的数值
		/// 此字段常数的值为 0xffefffffffffffff 或大约 -1.79769313486232e+308。
		/// </summary>
		public static readonly JulianDate MinValue = new JulianDate(-1.7976931348623157E+308);
		
		/// <summary>表示一个不是数值
		/// 此字段常数的值为 0xfff8000000000000。可以将此字段用来表示无效的运算结果。
		/// </summary>
		public static readonly JulianDate NaN = new JulianDate(Double.NaN);
		
		/// <summary>表示一个负的无穷大，可以互换地使用此字段和 NegativeInfinity。
		/// 此字段常数的值为 0xfff0000000000000 或大约负无穷大。可以将此字段用于与 JulianDate 值进行比较。
		/// </summary>
		public static readonly JulianDate NegativeInfinity = new JulianDate(Double.NegativeInfinity);
		
		/// <summary>表示一个正的无穷大。
		/// 此字段常数的值为0x7ff0000000000000 或大约正无穷大。可以将此字段用于与 JulianDate 值进行比较。
		/// </summary>
		public static readonly JulianDate PositiveInfinity = new JulianDate(Double.PositiveInfinity);
		
		/// <summary>表示儒略日
		/// 此字段为 JulianDate 的实质内容。
		/// </summary>
		private double julianDateValue;
		#endregion
		#region 构造方法(3)
		/// <summary>
		/// 用时间刻度初始化 JulianDate
		/// </summary>
		/// <param name="jd">按照儒略历所表示的日期时间。</param>
		public JulianDate(double jd)
		{
			// No range or NaN check is made here, so every double value, including NaN and the
			// infinities, can be stored.
			julianDateValue = jd;
		}
		/// <summary>
		/// 用相应的 ExDateTime 对象初始化 JulianDate。
		/// </summary>
		/// <param name="datetime">用于初始化此 JulianDate 的 ExDateTime 对象。</param>
		public JulianDate(ExDateTime datetime)
		{
			julianDateValue = datetime.JulianDate.julianDateValue;
		}
		/// <summary>
		/// 通过指定此实例所表示的毫秒数来初始化 JulianDate 结构。
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">时</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">毫秒数</param>
		public JulianDate(long year, int month, int day, int hour, int minute, int second, int millisecond)
		{
			JGCalendar jgc = new JGCalendar();
			// The value stored is the Ticks of the ExDateTime, taken as the Julian-day value.
			julianDateValue = jgc.ToExDateTime(year, month, day, hour, minute, second, millisecond).Ticks;
		}
		
		/// <summary>
		/// 通过指定此实例所表示的秒来初始化 JulianDate.
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">时</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		public JulianDate(long year, int month, int day, int hour, int minute, int second):this(year,month,day,hour,minute,second,0)
		{
		}
		/// <summary>
		/// 通过指定此实例所表示的天来初始化 JulianDate.
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		public JulianDate(long year, int month, int day):this(year,month,day,0,0,0,0)
		{
		}



		#endregion
		#region 静态方法(9)
		#region GetJulianDate (3)
		/// <summary>
		/// 通过指定此实例所表示的毫秒数来获取 JulianDate 结构.
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">时</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		/// <param name="millisecond">毫秒数</param>
		public static JulianDate GetJulianDate(long year, int month, int day, int hour, int minute, int second, int millisecond)
		{
			return new JulianDate(year, month, day, hour, minute, second, millisecond);
		}

		/// <summary>
		/// 通过指定此实例所表示的秒来获取 JulianDate.
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		/// <param name="hour">时</param>
		/// <param name="minute">分</param>
		/// <param name="second">秒</param>
		public static JulianDate GetJulianDate(long year, int month, int day, int hour, int minute, int second)
		{
			return GetJulianDate(year, month, day, hour, minute, second, 0);
		}

		/// <summary>
		/// 通过指定此实例所表示的天来获取 JulianDate.
		/// 符合JG儒略历规则。
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月</param>
		/// <param name="day">日</param>
		public static JulianDate GetJulianDate(long year, int month, int day)
		{
			return GetJulianDate(year, month, day, 0,0,0,0);
		}
		#endregion
		#region 重写运算符(16)
		#region 判断是否超出范围(4)
				/// <summary>
		/// 确定指定的 Double 是否为无穷大。
		/// </summary>
		/// <param name="jd">计算机时间。</param>
		/// <returns>如果 jd 计时 PositiveInfinity或NegativeInfinity,则为 true; 否则为false。</returns>
		public static bool IsInfinity(JulianDate jd)
		{
			return Double.IsInfinity(jd.julianDateValue);
		}
		
		
		/// <summary>
		/// 确定指定的 JulianDate 是否为负无穷大。
		/// </summary>
		/// <param name="jd">计算机时间。</param>
		/// <returns>如果 jd 的值等于 NegativeInfinity,则为 true; 否则为false。</returns>
		public static bool IsNegativeInfinity(JulianDate jd)
		{
			return Double.IsNegativeInfinity(jd.julianDateValue);
		}
		
		/// <summary>
		/// 确定指定的 JulianDate 是否为正无穷大。
		/// </summary>
		/// <param name="jd">计算机时间。</param>
		/// <returns>如果 jd 计时值与 PositiveInfinity 相等，则为 true；否则为 false。</returns>
		/// <seealso cref="">指示一个计时是否等同于 PositiveInfinity</seealso>
		public static bool IsPositiveInfinity(JulianDate jd)
		{
			return Double.IsPositiveInfinity(jd.julianDateValue);
		}
		
		/// <summary>
		/// 确定指定的 JulianDate 是否非数字 (NaN)。
		/// </summary>
		/// <param name="jd">待测试的计时</param>
		/// <returns>如果 jd 计时的值等于 NaN,则为 true; 否则为 false。</returns>
		/// <seealso cref="">指示是否等同于 Not a Number (NaN)。</seealso>
		public static bool IsNaN(JulianDate jd)
		{
			return Double.IsNaN(jd.julianDateValue);
		}



		#endregion
		#region 加减(6)
		/// <summary>
		/// 重写 JulianDate 加法
		/// </summary>
		/// <param name="jd">儒略计时。</param>
		/// <param name="value">数值。</param>
		/// <returns>JulianDate类型。</returns>
		public static JulianDate operator +(JulianDate jd, double value)
		{
			return new JulianDate(jd.julianDateValue + value);
		}
		
		/// <summary>
		/// 重写 JulianDate 加法 
		/// </summary>
		/// <param name="value">数值</param>
		/// <param name="jd">儒略计时</param>
		/// <returns>JulianDate类型</returns>
		public static JulianDate operator +(double value, JulianDate jd)
		{
			return new JulianDate(value+jd.julianDateValue);
		}
		
		/// <summary>
		/// 重写 JulianDate 减法 
		/// </summary>
		/// <param name="jd1">被减的儒略计时。</param>
		/// <param name="jd2">减去的儒略计时。</param>
		/// <returns>相减的结果。</returns>
		public static double operator -(JulianDate jd1, JulianDate jd2)
		{
			return jd1.julianDateValue - jd2.julianDateValue;
		}
		
		/// <summary>
		/// 重写 JulianDate 减法
		/// </summary>
		/// <param name="jd">儒略计时</param>
		/// <param name="d">数值</param>
		/// <returns>JulianDate类型</returns>
		public static JulianDate operator -(JulianDate jd, double d)
		{
			return new JulianDate(jd.julianDateValue - d);
		}
		
		/// <summary>
		/// 重写 JulianDate 减法
		/// </summary>
		/// <param name="d">数值</param>
		/// <param name="jd">儒略计时</param>
		/// <returns>JulianDate类型</returns>
		public static JulianDate operator -(double d, JulianDate jd)
		{
			return new JulianDate(d - jd.julianDateValue);
		}
		
		/// <summary>
		/// 重写 JulianDate 增量(前缀) (++x 加1);
		/// </summary>
		/// <param name="jd">儒略计时</param>
		/// <returns>JulianDate类型</returns>
		public static JulianDate operator ++(JulianDate jd)
		{
			// The argument is a copy, so the assignment does not change the caller's variable. The
			// caller gets a new value one day later.
			return new JulianDate(jd.julianDateValue = jd.julianDateValue+1);
		}
		
		/// <summary>
		/// 重写 JulianDate 减量(前缀) (--x 减1);
		/// </summary>
		/// <param name="jd">儒略计时</param>
		/// <returns>JulianDate类型</returns>
		public static JulianDate operator --(JulianDate jd)
		{
			return new JulianDate(jd.julianDateValue = jd.julianDateValue- 1);
		}
		



		#endregion 
		#region 相等与不等(2)
		/// <summary>
		/// 相等比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator == (JulianDate jd1, JulianDate jd2)
		{
			// The == operator follows IEEE rules, so NaN == NaN is false.
			return jd1.julianDateValue == jd2.julianDateValue;
		}
		
		/// <summary>
		/// 不等比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator != (JulianDate jd1, JulianDate jd2)
		{
			return !(jd1.julianDateValue == jd2.julianDateValue);
		}
		



		#endregion
		#region 大于与小于(6)
		/// <summary>
		/// 小于比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator <(JulianDate jd1, JulianDate jd2)
		{
			return jd1.julianDateValue < jd2.julianDateValue;
		}
		
		/// <summary>
		/// 小于等于比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator <=(JulianDate jd1, JulianDate jd2)
		{
			return jd1.julianDateValue <= jd2.julianDateValue;
		}
		
		/// <summary>
		/// 大于比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator >(JulianDate jd1, JulianDate jd2)
		{
			return jd1.julianDateValue > jd2.julianDateValue;
		}
		
		/// <summary>
		/// 大于等于比较运算符
		/// </summary>
		/// <param name="jd1">JulianDate</param>
		/// <param name="jd2">JulianDate</param>
		/// <returns>bool值</returns>
		public static bool operator >=(JulianDate jd1, JulianDate jd2)
		{
			return jd1.julianDateValue >= jd2.julianDateValue;
		}



		#endregion
		#endregion 
		#endregion
		#region 属性(4)
		#region 字段转换属性(3)
		/// <summary>
		/// 儒略日
		/// </summary>
		public double JD
		{
			get{ return julianDateValue;}
		}
		
		/// <summary>
		/// 儒略日数
		/// </summary>
		public double JDN
		{
			// Floor, not truncation, so a negative value such as -0.5 gives -1.
			get { return Math.Floor(julianDateValue);}
		}
		
		/// <summary>
		/// 简化儒略日
		/// </summary>
		public double MJD
		{
			// The Modified Julian Date starts at JD 2400000.5. For example, JD 2451545.0 gives MJD
			// 51544.5.
			get { return julianDateValue - 2400000.5;}
		}

		/// <summary>
		/// 约化儒略日
		/// </summary>
		public double RJD
		{
			// The Reduced Julian Date drops only 2400000. For example, JD 2451545.0 gives RJD
			// 51545.0.
			get { return julianDateValue - 2400000;}
		}
		#endregion
		#endregion 

		#region 类型转换方法(8)
		/// <summary>
		/// 重写显示转换运算符[double->JulianDate]
		/// </summary>
		/// <param name="julianDateValue">儒略日。</param>
		/// <returns>JulianDate类型。</returns>
		public static explicit operator JulianDate (double julianDateValue)
		{
			return new JulianDate(julianDateValue);
		}
		
		/// <summary>
		/// 重写显示转换运算符[Date->double]
		/// </summary>
		/// <param name="jd">日期</param>
		/// <returns>double类型</returns>
		public static explicit operator double (JulianDate jd)
		{
			return jd.julianDateValue;
		}
		
		/// <summary>
		/// 转化为ExDateTime类型对象。
		/// </summary>
		/// <returns>ExDateTime类型对象</returns>
		public ExDateTime ToExDateTime()
		{
			try
			{
				// Any Julian-day value that ExDateTime cannot hold is reported as
				// ArgumentException, not ArgumentOutOfRangeException.
				return new ExDateTime((double)this);
			}
			catch(ArgumentOutOfRangeException)
			{
				throw new ArgumentException(Common.GetExceptionMessage("ArgumentOutOfRangeException_JulianDate_CastExDateTime"),"");
			}
		}



		#endregion
		#region 字符串转换方法(8)
		public static JulianDate Parse(string s)
        {
			// A new NumberFormatInfo uses invariant symbols, such as '.' for the decimal point,
			// regardless of the current culture.
			return Parse(s,NumberStyles.Float,new NumberFormatInfo());
		}

		public static JulianDate Parse(string s, IFormatProvider provider)
		{
			return Parse(s,NumberStyles.Float,provider);
		}

		public static JulianDate Parse(string s, NumberStyles style)
		{
			return Parse(s,style,new NumberFormatInfo());			
		}
		
		public static JulianDate Parse(string s,  NumberStyles style, IFormatProvider provider)
		{
			JulianDate jd;
			if(!TryParse(s,style,provider,out jd))
				throw new FormatException(Common.GetExceptionMessage("FromatException_JulianDate_BatString"));
			return jd;

		}

		public static bool TryParse(string s,out JulianDate result)
		{
			double d;
			// This overload uses the current culture, unlike Parse(string), which uses invariant
			// formatting.
			bool parsed=Double.TryParse(s,out d);
			// When parsing fails, d is 0, so result still holds a JulianDate of value 0 along with
			// the false return value.
			result=new JulianDate(d);
			return parsed;
		}

		public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out JulianDate result)
		{
			double d;
			bool parsed=Double.TryParse(s,style,provider,out d);
			result=new JulianDate(d);
			return parsed;
		}

		public override string ToString()
		{
			return julianDateValue.ToString();
		}

		public string ToString(IFormatProvider provider)
		{
			return	julianDateValue.ToString(provider);
		}

		public string ToString(string format)
		{
			return julianDateValue.ToString(format);			
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return julianDateValue.ToString(format,provider);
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
			if (null == obj)
			{
				// Following the IComparable convention, any non-null instance compared with null
				// returns a positive number.
				return 1;		// ICompareble 约定：任何非null的实例比较 null，均返回正数
			}
			
			// 是否是支持的类型
			if (obj.GetType() != this.GetType())
			{
				// Only boxed JulianDate values are accepted. Any other type throws instead of
				// being converted.
				throw new ArgumentException( Common.GetExceptionMessage("ArgumentException_JulianDate_NotJulianDate"), "obj");
			}

			
			return CompareTo( (JulianDate) obj);
		}

		/// <summary>
		/// 用此实例表示的值与另一个指定的 JulianDate 比较。
		/// </summary>
		/// <param name="obj">要比较的 JulianDate</param>
		/// <returns>小于零表示此实例小于 obj；零表示此实例等于 obj；大于零表示此实例大于 obj。</returns>
		public int CompareTo(JulianDate obj)
		{
			// As with double, NaN equals NaN and is less than any other value.
			if(Double.IsNaN(julianDateValue))
			{
				return Double.IsNaN(obj.julianDateValue) ? 0 : -1;
			}
			if(julianDateValue == obj.julianDateValue)
			{
				return 0;
			}
			else if (julianDateValue < obj.julianDateValue)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}
		/// <summary>
		/// 比较 JulianDate 是否相等
		/// </summary>
		/// <param name="obj">要比较的JulianDate</param>
		/// <returns>若相等返回true, 否则返回false</returns>
		public bool Equals(JulianDate obj)
		{
			// Uses ==, so NaN never equals itself here, even though the hash code of NaN is
			// stable.
			return julianDateValue == obj.julianDateValue;
		}

		/// <summary>
		/// 比较 JulianDate 是否相等
		/// </summary>
		/// <param name="obj">要比较的JulianDate</param>
		/// <returns>若相等返回true, 否则返回false</returns>
		public override bool Equals(object obj)
		{
			// 若为空，返回false
			if (obj == null || obj.GetType() != this.GetType())
			{
				return false;
			}

			return Equals( (JulianDate) obj);
		}

		/// <summary>
		/// 返回 JulianDate 的哈希代码
		/// </summary>
		/// <returns>32位有符号整形的 JulianDate 的哈希代码</returns>
		public override int GetHashCode()
		{
			return julianDateValue.GetHashCode();
		}

		#endregion
		
	}
}
