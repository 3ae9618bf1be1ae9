using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PelneNor;
using PelneNor.Globalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelneNor.Tests
{
	public class LibraryTests
	{
		static ExDateTime D(string s)
		{
			return ExDateTime.Parse(s);
		}

		// The text of an entry in the library's Resource.resx, read from the source tree.
		static string Resx(string name)
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while(!File.Exists(Path.Combine(dir.FullName, "PelneNor", "Resource.resx")))
				dir = dir.Parent;
			return XDocument.Load(Path.Combine(dir.FullName, "PelneNor", "Resource.resx")).Root
				.Elements("data").Single(e => (string)e.Attribute("name") == name).Element("value").Value;
		}

		// AD, BC (astronomical year -43 is 44 BC) and a year in the millions.
		[Theory]
		[InlineData("2000-01-01T12:00:00")]
		[InlineData("-0043-03-15T12:00:00")]
		[InlineData("2000000-06-01T00:00:00")]
		public void ExDateTimeParsesAndFormats(string text)
		{
			Assert.Equal(text, ExDateTime.Parse(text).ToString("s"));
		}

		[Fact]
		public void ExDateTimeCountsDaysOnTheJulianAndGregorianCalendars()
		{
			// The Ides of March, 44 BC, at noon is JD 1705426 on the Julian calendar.
			Assert.Equal(1705426, D("-0043-03-15T12:00:00").Ticks);
			Assert.Equal(-43, D("-0043-03-15T12:00:00").Year);
			// 1998000 Gregorian years are 4995 cycles of 146097 days.
			Assert.Equal(4995 * 146097.0, (D("2000000-01-01T00:00:00") - D("2000-01-01T00:00:00")).TotalDays);
		}

		[Fact]
		public void ExDateTimeCompares()
		{
			ExDateTime bc = D("-0043-03-15T12:00:00"), same = new ExDateTime(-43, 3, 15, 12, 0, 0);
			ExDateTime far = D("2000000-06-01T00:00:00");
			Assert.True(bc < far && far > bc && bc != far && bc == same && bc <= same && bc >= same);
			Assert.Equal(-1, bc.CompareTo(far));
			Assert.Equal(1, far.CompareTo(bc));
			Assert.Equal(0, bc.CompareTo((object)same));
		}

		[Fact]
		public void ExDateTimeFieldsStayWithinTheDay()
		{
			// Before JD 0 the weekday still repeats every seven days.
			Assert.Equal(new ExDateTime(3.5).DayOfWeek, new ExDateTime(-3.5).DayOfWeek);
			// Less than half a millisecond before midnight stays on its own day.
			ExDateTime late = new ExDateTime(2451545.5 - 0.3 / 86400000);
			Assert.Equal(23, late.Hour);
			Assert.Equal("2000-01-01T23:59:59", late.ToString("s"));
		}

		[Fact]
		public void ExDateTimeAddsDaysAcrossMonthAndYearEnds()
		{
			Assert.Equal("2000-01-01T18:00:00", D("1999-12-31T18:00:00").AddDays(1).ToString("s"));
			Assert.Equal("0000-01-01T00:00:00", D("-0001-12-31T00:00:00").AddDays(1).ToString("s"));
			Assert.Equal("2000-03-01T00:00:00", D("2000-02-01T00:00:00").AddDays(29).ToString("s"));
		}

		// The day clamps to the end of a shorter month; the year moves forward and back.
		[Theory]
		[InlineData("2001-01-31T00:00:00", 1, "2001-02-28T00:00:00")]
		[InlineData("1999-12-15T06:00:00", 1, "2000-01-15T06:00:00")]
		[InlineData("2000-01-15T00:00:00", -1, "1999-12-15T00:00:00")]
		public void ExDateTimeAddsMonths(string start, int months, string expected)
		{
			Assert.Equal(expected, D(start).AddMonths(months).ToString("s"));
		}

		[Fact]
		public void JGCalendarParsesACenturyBesideTheYear()
		{
			Assert.Equal("1999-12-31T00:00:00", new JGCalendar().ParseExact("1999-12-31 20", "YYYY-MM-dd cc").ToString("s"));
		}

		[Fact]
		public void JGCalendarSwitchesToGregorianAfter1582October4()
		{
			Assert.Equal("1582-10-15T00:00:00", D("1582-10-04T00:00:00").AddDays(1).ToString("s"));
			Assert.Equal(21, ExDateTime.DaysInMonth(1582, 10));
		}

		// The first and the last of the lost days 1582-10-05 to 1582-10-14.
		[Theory]
		[InlineData(5)]
		[InlineData(14)]
		public void JGCalendarRejectsTheLostDays(int day)
		{
			ExDateTime result;
			Assert.Throws<ArgumentOutOfRangeException>(() => new ExDateTime(1582, 10, day));
			Assert.False(ExDateTime.TryParse(string.Format("1582-10-{0:00}T00:00:00", day), out result));
		}

		// 1500 is a Julian leap year; 1700 is no Gregorian leap year, but 2000 is.
		[Theory]
		[InlineData(1500, true)]
		[InlineData(1700, false)]
		[InlineData(2000, true)]
		public void JGCalendarLeapYearFollowsTheCalendarInForce(long year, bool leap)
		{
			Assert.Equal(leap, ExDateTime.IsLeapYear(year));
			Assert.Equal(leap ? year + "-02-29T00:00:00" : year + "-03-01T00:00:00",
				new ExDateTime(year, 2, 28).AddDays(1).ToString("s"));
		}

		[Fact]
		public void ExTimeSpanParsesFormatsAndWorksWithDates()
		{
			Assert.Equal("1.02:03:04.5000000", ExTimeSpan.Parse("1.02:03:04.5").ToString());
			Assert.Equal(-1.5, ExTimeSpan.Parse("-1.12:00:00").TotalDays);
			ExDateTime a = D("2000-02-28T22:00:00");
			ExDateTime b = a + ExTimeSpan.Parse("1.02:03:04");
			Assert.Equal("2000-03-01T00:03:04", b.ToString("s"));
			Assert.Equal("1.02:03:04", (b - a).ToString());
			Assert.Equal("-1.02:03:04", (a - b).ToString());
			Assert.Equal("2000-02-28T10:00:00", (a - ExTimeSpan.Parse("12:00")).ToString("s"));
			// A fraction that rounds up to a whole day counts as a day.
			Assert.Equal("1.00:00:00", new ExTimeSpan(1 - 1e-10).ToString());
		}

		[Fact]
		public void JulianDateConvertsToAndFromExDateTime()
		{
			JulianDate jd = new JulianDate(D("2000-01-01T12:00:00"));
			Assert.Equal(2451545, jd.JD);
			Assert.Equal(51544.5, jd.MJD);
			Assert.Equal("2000-01-01T12:00:00", new JulianDate(2451545.0).ToExDateTime().ToString("s"));
		}

		[Fact]
		public void DateTimeCalendarFormatsAndParsesThroughJapaneseEras()
		{
			CultureInfo ja = new CultureInfo("ja-JP");
			ja.DateTimeFormat.Calendar = new JapaneseCalendar();
			Assert.Equal("昭和 64/01/07", new ExDateTime(1989, 1, 7).ToString("gg y/MM/dd", ja, new DateTimeCalendar()));
			Assert.Equal("1989-01-08T00:00:00",
				ExDateTime.ParseExact("平成 1/01/08", "gg y/MM/dd", ja, new DateTimeCalendar()).ToString("s"));
			// A parse that throws leaves the calendar unusable outside a parse, as before it.
			DateTimeCalendar calendar = new DateTimeCalendar();
			ExDateTime result;
			Assert.Throws<ArgumentException>(() => calendar.TryParseExact("2000", "*yyyy", ja, DateTimeStyles.None, out result));
			Assert.Throws<InvalidOperationException>(() => calendar.GetYear(new ExDateTime(2000, 1, 1)));
		}

		[Fact]
		public void BadTextThrowsTheResourceMessageAndTryParseFails()
		{
			string text = Resx("ArgumentException_ExDateTime_BadParse");
			Assert.False(string.IsNullOrEmpty(text));
			ArgumentException e = Assert.Throws<ArgumentException>(() => ExDateTime.Parse("not a date"));
			Assert.Equal(new ArgumentException(text, "s").Message, e.Message);
			ExDateTime d;
			Assert.False(ExDateTime.TryParse("not a date", out d));

			Assert.Equal(Resx("FromatException_ExTimeSpan_BatString"),
				Assert.Throws<FormatException>(() => ExTimeSpan.Parse("1:2:3:4:5:6")).Message);
			ExTimeSpan t;
			Assert.False(ExTimeSpan.TryParse("1:2:3:4:5:6", out t));
			// Too many digits for an int, and more days than a span holds.
			Assert.False(ExTimeSpan.TryParse("99999999999:00", out t));
			Assert.False(ExTimeSpan.TryParse("2000000000000000.00:00", out t));

			Assert.Equal(Resx("FromatException_JulianDate_BatString"),
				Assert.Throws<FormatException>(() => JulianDate.Parse("JD x")).Message);
			JulianDate j;
			Assert.False(JulianDate.TryParse("JD x", out j));
		}

		[Fact]
		public void AddingPastTheRangeThrowsTheOverflowMessage()
		{
			ArgumentException e = Assert.Throws<ArgumentException>(() => ExDateTime.MaxValue.AddDays(1));
			Assert.StartsWith(Resx("ArgumentOutOfRangeException_ExDateTime_Overflow"), e.Message);
		}
	}
}
