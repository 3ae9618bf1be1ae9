using System;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// Excelデータファイルを読むクラスです。
	/// </summary>
	public class ExcelDataStreamReader : DataStreamReader
	{
		/// <summary>
		/// アプリケーションを取得します。
		/// </summary>
		private Application application;

		/// <summary>
		/// ワークブックを取得します。
		/// </summary>
		private Workbook workbook;

		/// <summary>
		/// ワークシートを取得します。
		/// </summary>
		private Worksheet worksheet;



		/// <summary>
		/// コンストラクタをprotectedにして直接のnewを抑制します。
		/// </summary>
		protected ExcelDataStreamReader()
			: base()
		{
		}

		/// <summary>
		/// ファイル名と番号(1開始）を指定してExcelファイルを開き、
		/// DataStreamReaderインスタンスを生成します。
		/// </summary>
		/// <param name="filename">開くファイル名</param>
		/// <param name="worksheetIndex">ワークシート番号(1開始)</param>
		/// <returns>生成したインスタンス</returns>
		public static ExcelDataStreamReader Create(string filename, int worksheetIndex)
		{
			// worksheetIndex is 1-based, as Excel's Worksheets collection expects, and counts
			// worksheets only, as GetWorksheetNames lists them.
			ExcelDataStreamReader r = new ExcelDataStreamReader();
			r.application = new ApplicationClass();
			try
			{
				r.workbook = r.application.Workbooks.Open(filename,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value);
				r.worksheet = (Worksheet)r.workbook.Worksheets[worksheetIndex];
				// Rows and columns are 1-based. The last cell of the used range sets how far
				// ReadRecord and EOF go.
				r.lastColumn = r.worksheet.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Column;
				r.lastRow = r.worksheet.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Row;
			}
			catch
			{
				// Excel is closed again when the workbook or the sheet cannot be had.
				if (r.workbook != null)
				{
					r.workbook.Close(Missing.Value, Missing.Value, Missing.Value);
				}
				r.application.Quit();
				throw;
			}
			return r;
		}

		/// <summary>
		/// ファイル名とシート名を指定してExcelファイルを開き、
		/// DataStreamReaderインスタンスを生成します。
		/// </summary>
		/// <param name="filename">開くファイル名</param>
		/// <param name="worksheetName">ワークシート名</param>
		/// <returns>生成したインスタンス</returns>
		public static ExcelDataStreamReader Create(string filename, string worksheetName)
		{
			ExcelDataStreamReader r = new ExcelDataStreamReader();
			r.application = new ApplicationClass();
			try
			{
				r.workbook = r.application.Workbooks.Open(filename,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value);
				// A sheet index of 0 means no sheet had a matching name, because real indices start
				// at 1.
				int index = 0;
				for (int i = 0; i < r.workbook.Worksheets.Count; i++)
				{
					if (((Worksheet)r.workbook.Worksheets[i + 1]).Name == worksheetName)
					{
						index = i + 1;
						break;
					}
				}
				if (index == 0)
				{
					// Thrown when no worksheet name matches exactly; the workbook is closed and
					// Excel quit below.
					throw new ArgumentException();
				}
				r.worksheet = (Worksheet)r.workbook.Worksheets[index];
				// These bounds are fixed when the reader is created, so later edits to the sheet do
				// not move them.
				r.lastColumn = r.worksheet.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Column;
				r.lastRow = r.worksheet.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Row;
			}
			catch
			{
				if (r.workbook != null)
				{
					r.workbook.Close(Missing.Value, Missing.Value, Missing.Value);
				}
				r.application.Quit();
				throw;
			}
			return r;
		}

		/// <summary>
		/// 終端を判定します。
		/// </summary>
		public override bool EOF
		{
			get
			{
				// lastRow is the last used row, so reading stops after that row has been returned.
				return currentRow > lastRow;
			}
		}


		/// <summary>
		/// 先頭レコードに移動します。
		/// </summary>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public override bool MoveToFirst()
		{
			currentRow = 1;
			return true;
		}

		/// <summary>
		/// 指定分スキップした先頭レコードに移動します。
		/// </summary>
		/// <param name="skip">スキップするレコード数</param>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public override bool MoveToFirst(int skip)
		{
			// With skip = 2 the first record read is row 3. A skip that reaches past lastRow
			// returns false straight away.
			currentRow = 1 + skip;
			if (EOF)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// レコードを読みます。
		/// </summary>
		/// <returns>trueは正常終了、falseは終端へ移動</returns>
		public override bool ReadRecord()
		{
			// Cleared before the EOF check, so a failed read leaves Values empty rather than
			// holding the previous row.
			Values.Clear();
			if (EOF)
			{
				return false;
			}
			// Every record yields exactly lastColumn entries. An empty cell adds null so that an
			// entry's position always matches its column.
			for (int c = 1; c <= lastColumn; c++)
			{
				Range r = (Range)worksheet.Cells[currentRow, c];
				if (r.get_Value(Missing.Value) != null)
				{
					Values.Add(r.get_Value(Missing.Value).ToString());
				}
				else
				{
					Values.Add(null);
				}
			}
			// The row advances only after a successful read.
			currentRow++;
			return true;
		}

		/// <summary>
		/// 読み取りを終了します。
		/// </summary>
		public override void Close()
		{
			Values.Clear();
			workbook.Close(Missing.Value, Missing.Value, Missing.Value);
			application.Quit();
		}

		/// <summary>
		/// 指定したExcelファイル中すべてのシート名を取得します。
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>シート名のリスト</returns>
		public static string[] GetWorksheetNames(string filename)
		{
			Application application = null;
			Workbook workbook = null;
			string[] names;
			try
			{

				application = new ApplicationClass();
				// Opened with UpdateLinks = 0 and ReadOnly = true, because only the sheet names
				// are read.
				workbook = application.Workbooks.Open(filename,
					0, true, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value);
			}
			catch
			{
				if (workbook != null)
				{
					workbook.Close(Missing.Value, Missing.Value, Missing.Value);
				}
				if (application != null)
				{
					application.Quit();
				}
				// null, not an empty array, signals that the file could not be opened.
				return null;
			}
			names = new string[workbook.Worksheets.Count];
			for (int i = 0; i < workbook.Worksheets.Count; i++)
			{
				names[i] = ((Worksheet)workbook.Worksheets[i + 1]).Name;
			}
			workbook.Close(Missing.Value, Missing.Value, Missing.Value);
			application.Quit();
			return names;
		}

		/// <summary>
		/// 指定したExcelファイルのデータ範囲の最終行を取得します。
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <param name="worksheetIndex">ワークシート番号(1開始)</param>
		/// <returns>該当行</returns>
		public static int GetEndRow(string filename, int worksheetIndex)
		{
			Application application = null;
			Workbook workbook = null;
			Worksheet worksheet = null;
			int endRow;
			try
			{

				application = new ApplicationClass();
				workbook = application.Workbooks.Open(filename,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value, Missing.Value, Missing.Value,
					Missing.Value, Missing.Value);
				worksheet = (Worksheet)workbook.Worksheets[worksheetIndex];
			}
			catch
			{
				if (workbook != null)
				{
					workbook.Close(Missing.Value, Missing.Value, Missing.Value);
				}
				if (application != null)
				{
					application.Quit();
				}
				// 0 signals failure, because a real row number is always at least 1.
				return 0;
			}
			endRow = worksheet.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Missing.Value).Row;
			workbook.Close(Missing.Value, Missing.Value, Missing.Value);
			application.Quit();
			return endRow;
		}

		/// <summary>
		/// 現在の行を取得します。
		/// </summary>
		private int currentRow = 1;

		/// <summary>
		/// データの最終列を取得します。
		/// </summary>
		private int lastColumn;

		/// <summary>
		/// データの最終行を取得します。
		/// </summary>
		private int lastRow;
	}
}
