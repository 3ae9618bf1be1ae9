using System.Collections.Specialized;
using Microsoft.Office.Interop.Excel;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// データファイルを読むクラスです。
	/// </summary>
	public abstract class DataStreamReader
	{
		/// <summary>
		/// 値の配列を取得します。
		/// </summary>
		public StringCollection Values = new StringCollection();

		/// <summary>
		/// 終端を判定します。
		/// </summary>
		public abstract bool EOF
		{ get; }

		/// <summary>
		/// 先頭レコードに移動します。
		/// </summary>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public abstract bool MoveToFirst();

		/// <summary>
		/// 指定分スキップした先頭レコードに移動します。
		/// </summary>
		/// <param name="skip">スキップするレコード数</param>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public abstract bool MoveToFirst(int skip);

		/// <summary>
		/// レコードを読みます。
		/// </summary>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public abstract bool ReadRecord();

		/// <summary>
		/// 読み取りを終了します。
		/// </summary>
		public abstract void Close();
	}
}
