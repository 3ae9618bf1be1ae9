namespace PelneNor.DataEditor
{
	/// <summary>
	/// 指定された時間・位置範囲を表す構造体
	/// </summary>
	public struct GTRange
	{
		/// <summary>
		/// 時刻の始り
		/// </summary>
		public ExDateTime TimeBegin;

		/// <summary>
		/// 時刻の終り
		/// </summary>
		public ExDateTime TimeEnd;

		/// <summary>
		/// 緯度の North 方向の値
		/// </summary>
		public double LatitudeNorth;

		/// <summary>
		/// 緯度の South 方向の値
		/// </summary>
		public double LatitudeSouth;

		/// <summary>
		/// 経度の East 方向の値
		/// </summary>
		public double LongitudeEast;

		/// <summary>
		/// 経度の West 方向の値
		/// </summary>
		public double LongitudeWest;
	}
}
