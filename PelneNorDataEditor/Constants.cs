using System.Drawing;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// このライブラリで使用されている定数の宣言
	/// </summary>
	public static class Constants
	{
		#region レイヤの種類
		#region Excelからコピー
		/// <summary>
		/// レイヤの種類、初期設定
		/// </summary>
		public const int LayerDefault = 0;
		/// <summary>
		/// レイヤの種類、点描チャート
		/// </summary>
		public const int LayerChartPlot = 1;
		/// <summary>
		/// レイヤの種類、折れ線グラフ
		/// </summary>
		public const int LayerChartLine = 2;
		/// <summary>
		/// レイヤの種類、棒グラフ
		/// </summary>
		public const int LayerChartBar = 3;
		/// <summary>
		/// レイヤの種類、マスク
		/// </summary>
		public const int LayerMask = 4;
		/// <summary>
		/// レイヤの種類、目盛り
		/// </summary>
		public const int LayerRulerTick = 5;
		/// <summary>
		/// レイヤの種類、帯状目盛り
		/// </summary>
		public const int LayerRulerBand = 6;
		#endregion
		#endregion

		#region ヘッダ定数
		/// <summary>
		/// ヘッダの時刻下限の定数
		/// </summary>
		public const string ItemTimeFrom = "TimeFrom";
		/// <summary>
		/// ヘッダの時刻上限の定数
		/// </summary>
		public const string ItemTimeTo = "TimeTo";
		/// <summary>
		/// ヘッダの時刻の定数
		/// </summary>
		public const string ItemTime = "Time";
		/// <summary>
		/// ヘッダの値の定数
		/// </summary>
		public const string ItemValue = "Value";
		/// <summary>
		/// ヘッダの目盛りの定数
		/// </summary>
		public const string ItemRuler = "Ruler";
		/// <summary>
		/// ヘッダのデータセットの定数
		/// </summary>
		public const string ItemDataset = "Dataset";

		/// <summary>
		/// ヘッダの緯度の定数
		/// </summary>
		public const string ItemLatitude = "Latitude";
		/// <summary>
		/// ヘッダの経度の定数
		/// </summary>
		public const string ItemLongitude = "Longitude";

		/// <summary>
		/// ヘッダの解像度 min の定数
		/// </summary>
		public const string ItemResolutionMin = "ResolutionMin";
		/// <summary>
		/// ヘッダの解像度 max の定数
		/// </summary>
		public const string ItemResolutionMax = "ResolutionMax";

		/// <summary>
		/// ヘッダの詳細の定数
		/// </summary>
		public const string ItemDetail = "Detail";
		#endregion

		#region Attribute定数
		/// <summary>
		/// Attribute必須属性の定数
		/// </summary>
		public const string ItemEssential = "essential";
		/// <summary>
		/// Attribute付帯属性の定数
		/// </summary>
		public const string ItemOptional = "optional";
		/// <summary>
		/// Attributeユーザ定義属性の定数
		/// </summary>
		public const string ItemUser = "user";
		/// <summary>
		/// Attributeリストの定数
		/// </summary>
		public const string ItemColumn = "column";
		/// <summary>
		/// Attribute各データに対して同じ値を持つ場合の定数
		/// </summary>
		public const string ItemFix = "fix";
		/// <summary>
		/// Attribute値の無い場合の定数
		/// 値が無いことを示す
		/// </summary>
		public const string ItemNoValue = "N/D";
		#endregion

		// BOF DataeditorからGTTableを分離したことによる移行のための対応
		public const int TimeEdgeOpen = 0;
		/// <summary>
		/// Being const, these values are copied into calling code at compile time, so changing one
		/// requires rebuilding every assembly that uses it.
		/// </summary>
		public const int TimeEdgeClose = 1;
		// EOF DataeditorからGTTableを分離したことによる移行のための対応

		#region 設定値
		#region 折れ線グラフレイヤ用
		/// <summary>
		/// シンボルの種類：円
		/// </summary>
		public const int SymbolCircle = 0;
		/// <summary>
		/// シンボルの種類：四角
		/// </summary>
		public const int SymbolRectangle = 1;

		/// <summary>
		/// シンボルの種類：三角
		/// </summary>
		public const int SymbolTriangle = 2;
		#endregion

		/// <summary>
		/// 画面サイズの調整機能のレイヤ高さの下限値
		/// </summary>
		public const int LayerHeightMin = 70;
		/// <summary>
		/// 画面サイズの調整機能のレイヤ高さの既定の上限値
		/// </summary>
		public const int LayerHeightMax = 999;
		/// <summary>
		/// 画面サイズの調整機能のレイヤのフォントサイズの既定の上限値
		/// </summary>
		public const int LayerFontMax = 18;
		#endregion

		#region 背景色
		/// <summary>
		/// 時刻入力時の背景
		/// </summary>
		public static readonly Color ColorTime = Color.PaleGreen;
		/// <summary>
		/// 値入力時の背景
		/// </summary>
		public static readonly Color ColorValue = Color.LightPink;
		/// <summary>
		/// データセット表示時の背景
		/// </summary>
		public static readonly Color ColorDataset = Color.LightSkyBlue;
		/// <summary>
		/// 位置情報表示時の背景
		/// </summary>
		public static readonly Color ColorLocation = Color.LightYellow;
		/// <summary>
		/// 解像度表示時の背景
		/// </summary>
		public static readonly Color ColorResolution = Color.Lavender;
		/// <summary>
		/// 詳細情報表示時の背景
		/// </summary>
		public static readonly Color ColorDetail = Color.Moccasin;
		/// <summary>
		/// 時刻以外表示時の背景
		/// </summary>
		public static readonly Color ColorOther = Color.Honeydew;
		#endregion

		#region ファイルタイプ
		/// <summary>
		/// 拡張子 csv のファイルタイプ番号
		/// </summary>
		public const int FileTypeCSV = 0;
		/// <summary>
		/// 拡張子 tsv のファイルタイプ番号
		/// </summary>
		public const int FileTypeTSV = 1;
		/// <summary>
		/// 拡張子 excel のファイルタイプ番号
		/// </summary>
		public const int FileTypeExcel = 2;
		/// <summary>
		/// 拡張子一致なしのファイルタイプ番号
		/// </summary>
		public const int FileTypeUnknown = -1;
		#endregion
	}
}
