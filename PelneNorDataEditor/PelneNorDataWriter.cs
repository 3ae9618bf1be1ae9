/*
 * Writes a records XML file of event records and holds the record and coordinate types it uses.
 * Create opens the file and starts the root records element, WriteRecord appends one record
 * element per call, and Close ends the root and closes the file. A record turns its visibility
 * resolutions into named time units and writes a time span. It writes its location as UTM zone, x
 * and y, recomputed through LocationLL.ToLocationUtm whenever latitude and longitude are both
 * valid. LocationUtm and LocationLL replace out-of-range parts with NaN and convert to each other
 * by series expansions.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Specialized;


namespace PelneNor.DataEditor
{
	/// <summary>
	/// Data簡易編集ツール用のXMLファイル書き出しクラス
	/// </summary>
	class PelneNorDataWriter
	{
		/// <summary>
		/// The single writer used by WriteRecord and Close; only Close ends and closes it.
		/// </summary>
		private XmlWriter writer;

		private PelneNorDataWriter(XmlWriter xmlWriter)
		{
			writer = xmlWriter;
		}

		/// <summary>
		/// XMLファイルを生成する。
		/// </summary>
		/// <param name="filename">出力先のファイル名</param>
		/// <returns>Data簡易編集ツール用のXMLファイル書き出しクラスを返す</returns>
		public static PelneNorDataWriter Create(string filename)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.Indent = true;
			// Indents with four spaces. ConformanceLevel.Document makes the writer throw on output
			// that is not one well-formed document.
			settings.IndentChars = "    ";

			XmlWriter writer = XmlWriter.Create(filename, settings);
			writer.WriteStartDocument();
			// The root is written with a namespace but no prefix, so it declares a default
			// namespace. record and its children are written without a prefix or declaration, so
			// they inherit that namespace.
			writer.WriteStartElement("records","http://www.records.example/ns/spacetime/2006/11");

			return new PelneNorDataWriter(writer);
		}

		/// <summary>
		/// 詳細ウィンドウの記録データを出力します。
		/// </summary>
		/// <param name="record">記録データのクラス</param>
		public void WriteRecord(PelneNorDataRecord record)
		{
			//S<record>
			writer.WriteStartElement("record");

			//S<group>
			if (!string.IsNullOrEmpty(record.Group))
			{
				// Attributes must be written before the first child element. That is why group and
				// both resolution attributes come ahead of datetime; moving them later would make
				// the writer throw.
				writer.WriteStartAttribute("group");
				writer.WriteString(record.Group);
				writer.WriteEndAttribute();
			}
			//E<group>
			#region minVisibleTResolution
			//S<minVisibleTResolution>
			if (!double.IsNaN(record.ResolutionMin))
			{
				// The thresholds count days (365 per year, 1.0 / 24 per hour) and run from largest
				// to smallest. The first one the value strictly exceeds picks the label, so the
				// value is rounded down to a unit. Example: 40 is not above 92 but is above 31,
				// giving "month". Exactly 365 gives "quarter". Zero, negatives and anything not
				// above 0.00001 second give "0.000001second".
				writer.WriteStartAttribute("minVisibleTResolution");
				if (record.ResolutionMin > 365 * 1000000)
				{
					writer.WriteString("1000000year");
				}
				else if (record.ResolutionMin > 365 * 100000)
				{
					writer.WriteString("100000year");
				}
				else if (record.ResolutionMin > 365 * 10000)
				{
					writer.WriteString("10000year");
				}
				else if (record.ResolutionMin > 365 * 1000)
				{
					writer.WriteString("1000year");
				}
				else if (record.ResolutionMin > 365 * 100)
				{
					writer.WriteString("100year");
				}
				else if (record.ResolutionMin > 365 * 10)
				{
					writer.WriteString("10year");
				}
				else if (record.ResolutionMin > 365)
				{
					writer.WriteString("1year");
				}
				else if (record.ResolutionMin > 92)
				{
					writer.WriteString("quarter");
				}
				else if (record.ResolutionMin > 31)
				{
					writer.WriteString("month");
				}
				else if (record.ResolutionMin > 7)
				{
					writer.WriteString("week");
				}
				else if (record.ResolutionMin > 1)
				{
					writer.WriteString("day");
				}
				else if (record.ResolutionMin > 1.0 / 24)
				{
					writer.WriteString("hour");
				}
				else if (record.ResolutionMin > 1.0 / 24 / 60)
				{
					writer.WriteString("minute");
				}
				else if (record.ResolutionMin > 1.0 / 24 / 60 / 60)
				{
					writer.WriteString("second");
				}
				else if (record.ResolutionMin > 0.1 / 24 / 60 / 60)
				{
					writer.WriteString("0.1second");
				}
				else if (record.ResolutionMin > 0.01 / 24 / 60 / 60)
				{
					writer.WriteString("0.01second");
				}
				else if (record.ResolutionMin > 0.001 / 24 / 60 / 60)
				{
					writer.WriteString("0.001second");
				}
				else if (record.ResolutionMin > 0.0001 / 24 / 60 / 60)
				{
					writer.WriteString("0.0001second");
				}
				else if (record.ResolutionMin > 0.00001 / 24 / 60 / 60)
				{
					writer.WriteString("0.00001second");
				}
				else
				{
					writer.WriteString("0.000001second");
				}
				writer.WriteEndAttribute();
			}
			#endregion

			#region maxVisibleTResolution
			//S<maxVisibleTResolution>
			if (!double.IsNaN(record.ResolutionMax))
			{
				writer.WriteStartAttribute("maxVisibleTResolution");
				// The mirror scheme: thresholds run from smallest to largest with strict
				// less-than, so the value is rounded up to the next unit. Example: 40 is not below
				// 31 but is below 92, giving "quarter". Exactly 365 gives "10year", and anything
				// at or above 365 * 100000 gives "1000000year".
				if (record.ResolutionMax < 0.000001 / 24 / 60 / 60)
				{
					writer.WriteString("0.000001second");
				}
				else if (record.ResolutionMax < 0.00001 / 24 / 60 / 60)
				{
					writer.WriteString("0.00001second");
				}
				else if (record.ResolutionMax < 0.0001 / 24 / 60 / 60)
				{
					writer.WriteString("0.0001second");
				}
				else if (record.ResolutionMax < 0.001 / 24 / 60 / 60)
				{
					writer.WriteString("0.001second");
				}
				else if (record.ResolutionMax < 0.01 / 24 / 60 / 60)
				{
					writer.WriteString("0.01second");
				}
				else if (record.ResolutionMax < 0.1 / 24 / 60 / 60)
				{
					writer.WriteString("0.1second");
				}
				else if (record.ResolutionMax < 1.0 / 24 / 60 / 60)
				{
					writer.WriteString("second");
				}
				else if (record.ResolutionMax < 1.0 / 24 / 60)
				{
					writer.WriteString("minute");
				}
				else if (record.ResolutionMax < 1.0 / 24)
				{
					writer.WriteString("hour");
				}
				else if (record.ResolutionMax < 1)
				{
					writer.WriteString("day");
				}
				else if (record.ResolutionMax < 7)
				{
					writer.WriteString("week");
				}
				else if (record.ResolutionMax < 31)
				{
					writer.WriteString("month");
				}
				else if (record.ResolutionMax < 92)
				{
					writer.WriteString("quarter");
				}
				else if (record.ResolutionMax < 365)
				{
					writer.WriteString("year");
				}
				else if (record.ResolutionMax < 365 * 10)
				{
					writer.WriteString("10year");
				}
				else if (record.ResolutionMax < 365 * 100)
				{
					writer.WriteString("100year");
				}
				else if (record.ResolutionMax < 365 * 1000)
				{
					writer.WriteString("1000year");
				}
				else if (record.ResolutionMax < 365 * 10000)
				{
					writer.WriteString("10000year");
				}
				else if (record.ResolutionMax < 365 * 100000)
				{
					writer.WriteString("100000year");
				}
				else
				{
					writer.WriteString("1000000year");
				}
				writer.WriteEndAttribute();
			}
			#endregion

			#region datetime
			//S<datetime>
			writer.WriteStartElement("datetime");
			// The datetime element is always written. from appears only when TimeFrom is above
			// ExDateTime.MinValue, and to only when TimeTo is below ExDateTime.MaxValue, so both
			// can be missing and leave datetime empty.
			if (record.TimeFrom > ExDateTime.MinValue)
			{
				//S<from>
				writer.WriteStartElement("from");
				// endpoint is written on both ends or on neither, depending on ExistTimeEdge; each
				// end then reads open or close from its own flag.
				if (record.ExistTimeEdge)
				{
					writer.WriteStartAttribute("endpoint");
					writer.WriteString(record.IsTimeEdgeFromOpen ? "open" : "close");
					writer.WriteEndAttribute();
				}
				writer.WriteString(record.TimeFrom.ToString("s"));
				//E<from>
				writer.WriteEndElement();
			}
			if (record.TimeTo < ExDateTime.MaxValue)
			{
				//S<to>
				writer.WriteStartElement("to");
				if (record.ExistTimeEdge)
				{
					writer.WriteStartAttribute("endpoint");
					writer.WriteString(record.IsTimeEdgeToOpen ? "open" : "close");
					writer.WriteEndAttribute();
				}
				writer.WriteString(record.TimeTo.ToString("s"));
				//E<to>
				writer.WriteEndElement();
			}
			//E<datetime>
			writer.WriteEndElement();
			#endregion

			#region location
			// Location is written only when both latitude and longitude are valid, and it is
			// written as UTM values, not as the latitude and longitude themselves.
			if (record.ExistLocationData)
			{
				//S<location>
				writer.WriteStartElement("location");

				//S<point>
				writer.WriteStartElement("point");
				writer.WriteElementString("zone", record.UtmZone.ToString());
				writer.WriteElementString("x", record.UtmX.ToString());
				writer.WriteElementString("y", record.UtmY.ToString());
				//E<point>
				writer.WriteEndElement();

				//E<location>
				writer.WriteEndElement();
			}
			#endregion

			#region event
			// NameValueCollection groups values by key. Adding the same key twice gives one entry
			// whose indexed value is the values joined with commas, so duplicates become a single
			// item element.
			if (record.EventItems.Count > 0)
			{
				//S<event>
				writer.WriteStartElement("event");

				for (int i = 0; i < record.EventItems.Count; i++)
				{
					//S<item name="">
					writer.WriteStartElement("item");
					writer.WriteStartAttribute("name", "");
					writer.WriteString(record.EventItems.GetKey(i));
					writer.WriteEndAttribute();
					writer.WriteString(record.EventItems[i]);
					//E<item>
					writer.WriteEndElement();
				}

				//E<event>
				writer.WriteEndElement();
			}
			#endregion
			//E<record>
			writer.WriteEndElement();
		}
		/// <summary>
		/// xmlファイルを閉じる
		/// </summary>
		public void Close()
		{
			// The file is closed even when a failed write leaves the document unendable.
			try
			{
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				writer.Close();
			}
		}
	}
	#region データ持つため用
	/// <summary>
	/// XML書き出し用クラスが持つ記録データ。
	/// なお、記録データとして生成した場合は、地理情報問わずUTM座標用フィールドに記録されています。
	/// </summary>
	public class PelneNorDataRecord
	{
		//S時間情報関係
		public string Group;
		/// <summary>
		/// NaN, the default, leaves the matching resolution attribute out of the record element.
		/// </summary>
		public double ResolutionMin = double.NaN;
		public double ResolutionMax = double.NaN;
		public ExDateTime TimeFrom;
		public ExDateTime TimeTo;
		/// <summary>
		/// Decides whether the open/close flags below are written at all.
		/// </summary>
		public bool ExistTimeEdge;
		public bool IsTimeEdgeFromOpen;
		public bool IsTimeEdgeToOpen;
		//E時間情報関係
		//S場所情報関係
		private LocationLL ll = new LocationLL(double.NaN, double.NaN);
		/// <summary>
		/// Every setter that leaves ll valid recomputes this value, so written UTM values always
		/// match the current latitude and longitude. If ll later becomes invalid, the old values
		/// remain but are no longer written.
		/// </summary>
		private LocationUtm utm = new LocationUtm();
		public double Latitude
		{
			get
			{
				return ll.Latitude;
			}
			set
			{
				// ll is a struct field, so setting its property changes the stored value in place.
				// The conversion runs only once both parts are valid, which lets callers set
				// latitude and longitude in either order.
				ll.Latitude = value;
				if (ll.IsValid) updateUtm();
			}
		}

		public double Longitude
		{
			get
			{
				return ll.Longitude;
			}
			set
			{
				ll.Longitude = value;
				if (ll.IsValid) updateUtm();
			}
		}

		public double UtmZone
		{
			get
			{
				return utm.Zone;
			}
		}

		public double UtmX
		{
			get
			{
				return utm.X;
			}
		}

		public double UtmY
		{
			get
			{
				return utm.Y;
			}
		}
		//E場所情報関係
		//S詳細ウィンドウ結合の為の情報
		public NameValueCollection EventItems = new NameValueCollection();
		//E詳細ウィンドウ結合の為の情報


		public bool ExistLocationData
		{
			get
			{
				return ll.IsValid;
			}
		}

		private void updateUtm()
		{
			utm = ll.ToLocationUtm();
		}
	}
	#endregion

	#region 緯度経度とUTM変換関係
	/// <summary>
	/// UTM座標用構造体。
	/// ToLocationLLメソッドを使用してLocationLL構造体へ変換できます。
	/// </summary>
	struct LocationUtm
	{
		/// <summary>
		/// Each part becomes NaN when it falls outside its range: zone 1 to 60, x 0 to 1e6, y -1e7
		/// to 1e7. IsValid requires all three parts to be non-NaN.
		/// </summary>
		private double zoneValue;
		/// <summary>
		/// ゾーン(1～60)（UTMのNaNチェック用）
		/// </summary>
		public double Zone
		{
			get { return zoneValue; }
			set
			{
				if (double.IsNaN(value) || value > 60 || value < 1)
				{
					zoneValue = double.NaN;
				}
				else
				{
					zoneValue = value;
				}
			}
		}

		private double xValue;

		/// <summary>
		/// X座標(0m～1000000m)（UTMのNaNチェック用）
		/// </summary>
		public double X
		{
			get { return xValue; }
			set
			{
				if (double.IsNaN(value) || value > 1e6 || value < 0)
				{
					xValue = double.NaN;
				}
				else
				{
					xValue = value;
				}
			}
		}

		private double yValue;

		/// <summary>
		///Y座標(-10000000m～10000000m)（UTMのNaNチェック用）
		/// </summary>
		public double Y
		{
			get { return yValue; }
			set
			{
				if (double.IsNaN(value) || value > 1e7 || value < -1e7)
				{
					yValue = double.NaN;
				}
				else
				{
					yValue = value;
				}
			}
		}

		/// <summary>
		///ゾーン、X座標、Y座標が有効な値かどうかを判定します。
		/// </summary>
		public bool IsValid
		{
			get { return !(double.IsNaN(zoneValue) || double.IsNaN(xValue) || double.IsNaN(yValue)); }
		}

		/// <summary>
		///ゾーン、X座標、Y座標を引数に取るコンストラクタ。
		/// </summary>
		public LocationUtm(double zone, double x, double y)
		{
			if (double.IsNaN(zone) || zone > 60 || zone < 1)
			{
				this.zoneValue = double.NaN;
			}
			else
			{
				this.zoneValue = zone;
			}

			if (double.IsNaN(x) || x > 1e6 || x < 0)
			{
				this.xValue = double.NaN;
			}
			else
			{
				this.xValue = x;
			}

			if (double.IsNaN(y) || y > 1e7 || y < -1e7)
			{
				this.yValue = double.NaN;
			}
			else
			{
				this.yValue = y;
			}
		}

		/// <summary>
		/// LocationLL構造体から引数を取るコンストラクタ。
		/// </summary>
		public LocationUtm(LocationLL location)
		{
			// The struct constructor replaces the whole value with the converted result. That
			// result has all parts NaN when location is invalid.
			this = location.ToLocationUtm();
		}

		/// <summary>
		/// LocationUtm構造体の内容をLocationLL構造体に変換します。
		/// </summary>
		public LocationLL ToLocationLL()
		{
			// An invalid UTM value converts to a LocationLL whose two parts are both NaN.
			if (this.IsValid == false)
			{
				return new LocationLL(double.NaN, double.NaN);
			}
			else
			{
				double _lonzero;
				double _b;
				double _e;
				double _latrad;
				double _n;
				double _d;
				double _m;
				double _t;
				double _nd;
				double _mu;
				double _e2;
				double _nutmp;
				double _ftmp;
				double _g1;

				// Inverse of the zone formula in ToLocationUtm: central meridian = 6 * zone - 183.
				// Example: zone 54 gives 141 degrees.
				_lonzero = (zoneValue - 30) * 6 - 3;
				_e = Math.Sqrt(1 - Math.Pow(0.9966471886696695, 2));									//第一離心率（極半径/赤道半径から算出）
				// Dividing by 0.9996 undoes the scale applied to the northing. Nothing is
				// subtracted for the southern hemisphere, so a negative y maps to a southern
				// latitude.
				_nd = yValue / 0.9996;
				_mu = _nd / (6378137 * (1 - Math.Pow(_e, 2) / 4 - 3 * Math.Pow(_e, 4) / 64 - 5 * Math.Pow(_e, 6) / 256));
				// Here _t, _n, _d and _m hold only series constants used for _latrad. They are
				// overwritten further down, so the statement order cannot change.
				_t = (1 - Math.Pow(1 - Math.Pow(_e, 2), 0.5)) / (1 + Math.Pow(1 - Math.Pow(_e, 2), 0.5));	//テイラー展開による定数
				_n = (3 * _t / 2 - 27 * Math.Pow(_t, 3) / 32);										//テイラー近似の係数
				_d = 21 * Math.Pow(_t, 2) / 16 - 55 * Math.Pow(_t, 4) / 32;
				_m = 151 * Math.Pow(_t, 3) / 96;
				_ftmp = 1097 * Math.Pow(_t, 4) / 512;
				_latrad = _mu + _n * Math.Sin(2 * _mu) + _d * Math.Sin(4 * _mu) + _m * Math.Sin(6 * _mu)
					+ _ftmp * Math.Sin(8 * _mu);
				_g1 = Math.Pow(_e, 2) / (1 - Math.Pow(_e, 2));
				_e2 = _g1 * Math.Pow(Math.Cos(_latrad), 2);
				_nutmp = Math.Pow(Math.Tan(_latrad), 2);
				// From here _n and _t become curvature radii. Then _n, _t, _mu and _nd are
				// reassigned again to series terms, so each line relies on the values left by the
				// lines before it.
				_n = 6378137 * (1 - Math.Pow(_e, 2)) / Math.Pow((1 - Math.Pow(_e, 2) * Math.Pow(Math.Sin(_latrad), 2)), 1.5);
				_t = 6378137 / Math.Pow((1 - Math.Pow(_e * Math.Sin(_latrad), 2)), 0.5);
				// _d is the scaled distance from the 500000 offset, taken as 500000 - x. Because
				// of that sign, the longitude offset is subtracted from the central meridian
				// below.
				_d = (500000 - xValue) / (_t * 0.9996);
				_m = _t * Math.Tan(_latrad) / _n;
				_nd = Math.Pow(_d, 2) / 2;
				double _f = (5 + 3 * _nutmp + 10 * _e2 - 4 * Math.Pow(_e2, 2) - 9 * _g1) * Math.Pow(_d, 4) / 24;
				_n = (61 + 90 * _nutmp + 298 * _e2 + 45 * Math.Pow(_nutmp, 2) - 3 * Math.Pow(_e2, 2) - 252 * _g1) * Math.Pow(_d, 6) / 720;
				_t = _d;
				_b = (1 + 2 * _nutmp + _e2) * Math.Pow(_d, 3) / 6;
				_mu = (5 - 2 * _e2 + 28 * _nutmp - 3 * Math.Pow(_e2, 2) + 8 * _g1 + 24 * Math.Pow(_nutmp, 2)) * Math.Pow(_d, 5) / 120;

				// Results come back in degrees. A point with x = 500000 gives _d = 0 and therefore
				// lies exactly on the central meridian.
				return new LocationLL(
					(_latrad - _m * (_nd - _f + _n)) * 180 / Math.PI,
					_lonzero - (_t - _b + _mu) / Math.Cos(_latrad) * 180 / Math.PI);
			}
		}
	}

	/// <summary>
	///緯度経度用構造体。
	///ToLocationUtmメソッドを使用してLocationUtm構造体へ変換できます。
	/// </summary>
	struct LocationLL
	{
		/// <summary>
		/// A latitude beyond -90 to 90 or a longitude beyond -180 to 180 becomes NaN. NaN inputs
		/// fail both comparisons and are stored as NaN anyway.
		/// </summary>
		private double latitudeValue;
		/// <summary>
		/// 緯度(-90～90))（LL座標NaNチェック用）
		/// </summary>
		public double Latitude
		{
			get { return latitudeValue; }
			set
			{
				if (value > 90 || value < -90)
				{
					latitudeValue = double.NaN;
				}
				else
				{
					latitudeValue = value;
				}
			}
		}

		private double longitudeValue;
		/// <summary>
		/// 経度(-180～180)（LL座標NaNチェック用）
		/// </summary>
		public double Longitude
		{
			get { return longitudeValue; }
			set
			{
				if (value > 180 || value < -180)
				{
					longitudeValue = double.NaN;
				}
				else
				{
					longitudeValue = value;
				}
			}
		}

		/// <summary>
		///緯度経度が有効な値かの判定
		/// </summary>
		public bool IsValid
		{
			get { return !(double.IsNaN(latitudeValue) || double.IsNaN(longitudeValue)); }
		}

		/// <summary>
		///緯度と経度を引数に取るコンストラクタ。
		/// </summary>
		public LocationLL(double latitude, double longitude)
		{
			if (latitude > 90 || latitude < -90)
			{
				this.latitudeValue = double.NaN;
			}
			else
			{
				this.latitudeValue = latitude;
			}
			if (longitude > 180 || longitude < -180)
			{
				this.longitudeValue = double.NaN;
			}
			else
			{
				this.longitudeValue = longitude;
			}
		}

		/// <summary>
		/// LocationUtm構造体から引数を取るコンストラクタ。
		/// </summary>
		public LocationLL(LocationUtm location)
		{
			this = location.ToLocationLL();
		}

		/// <summary>
		///緯度経度構造体をUTM座標構造体に変換します。
		/// </summary>
		public LocationUtm ToLocationUtm()
		{
			// An invalid position gives a LocationUtm with all three parts NaN.
			if (this.IsValid == false)
			{
				return new LocationUtm(double.NaN, double.NaN, double.NaN);
			}

			double _lonzero;
			double _latrad;
			double _e;				//第一離心率
			double _ec;			//第二離心率の2乗
			double _n;				//卯酉線曲率半径
			double _l;				//中央子午線からの経度差（単位：10000秒）
			double _t;
			double _lon;			//子午線弧長
			double _up;
			double _t1;
			double _t2;
			double _t3;
			double _xkeisu;		//計算上の定数
			double _ykeisu;		//計算上の定数
			double _zkeisu;		//1秒角のラジアン値

			// Central meridian of the 6-degree zone that contains the longitude. Example: 139
			// gives floor(23.17) * 6 + 3 = 141.
			_lonzero = Math.Floor(this.longitudeValue / 6) * 6 + 3;
			_latrad = latitudeValue * Math.PI / 180;
			_e = Math.Sqrt(1 - Math.Pow(0.9966471886696695, 2));
			_ec = Math.Pow(_e, 2) / (1 - Math.Pow(_e, 2));
			_up = 0.0016792207202938312;
			_n = 6378137 / Math.Pow((1 - Math.Pow(_e * Math.Sin(_latrad), 2)), 0.5);//単位m
			// Offset from the central meridian in units of 10000 arc-seconds (0.36 per degree).
			// Example: 139 gives (139 - 141) * 0.36 = -0.72. The 1e8, 1e12 and 1e16 factors below
			// scale the powers of this unit back to seconds.
			_l = (longitudeValue - _lonzero) * 0.36;
			_zkeisu = Math.PI / 180 / 3600;

			#region 変換キーワード生成
			_t = 6378137 * (1 - _up + 5.0 / 4 * Math.Pow(_up, 2) * (1 - _up) + 81.0 / 64 * Math.Pow(_up, 4) * (1 - _up));
			_t1 = 6378137 * 3 * _up / 2 * (1 - _up + 7.0 / 8 * Math.Pow(_up, 2) * (1 - _up) + 55.0 / 64 * Math.Pow(_up, 4));
			_t2 = 6378137 * 15 * Math.Pow(_up, 2) / 16 * (1 - _up + 3.0 / 4 * Math.Pow(_up, 2) * (1 - _up));
			_t3 = 6378137 * 35 * Math.Pow(_up, 3) / 48 * (1 - _up + 11.0 / 16 * Math.Pow(_up, 2));
			// _lon is the meridian arc length from the equator to this latitude. The northing is
			// 0.9996 times it plus the l-squared and l-to-the-fourth corrections, with no offset
			// added, so southern latitudes give a negative y.
			_lon = (_t * _latrad - _t1 * Math.Sin(2 * _latrad) + _t2 * Math.Sin(4 * _latrad) - _t3 * Math.Sin(6 * _latrad));
			_xkeisu = 0.9996 * Math.Pow(_zkeisu, 2) * _n * Math.Sin(_latrad) * Math.Cos(_latrad) / 2 * 1e8;
			_ykeisu = 0.9996 * Math.Pow(_zkeisu, 4) * _n * Math.Sin(_latrad)
				* Math.Pow(Math.Cos(_latrad), 3) / 24
				* (5 - Math.Pow(Math.Tan(_latrad), 2)
					+ 9 * _ec * Math.Pow(Math.Cos(_latrad), 2)
					+ 4 * Math.Pow(_ec, 2) * Math.Pow(Math.Cos(_latrad), 4)) * 1e16;
			#endregion

			// Zone = (central meridian + 183) / 6, so 141 gives 54 and -180 gives zone 1.
			// Longitude exactly 180 gives central meridian 183 and zone 61, which the range check
			// turns into NaN. Easting adds 500000, so points west of the central meridian get an x
			// below 500000.
			return new LocationUtm(
				(_lonzero + 183) / 6,							//ゾーン
				0.9996 * _zkeisu * _n * Math.Cos(_latrad) * 10000 * _l
					+ 0.9996 * Math.Pow(_zkeisu, 3) * _n * Math.Pow(Math.Cos(_latrad), 3) / 6 * (1 - Math.Pow(Math.Tan(_latrad), 2) + _ec * Math.Pow(Math.Cos(_latrad), 2)) * 1e12 * Math.Pow(_l, 3)
					+ 500000,																		//x座標
				_lon * 0.9996 + _xkeisu * Math.Pow(_l, 2) + _ykeisu * Math.Pow(_l, 4)		//y座標
				);
		}
	}
	#endregion

}
