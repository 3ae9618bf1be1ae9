// A stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), handing on to
// ExcelDataReader. It provides only the members the program calls. Workbooks are read
// whole when opened; no Excel process or COM is involved. Rows and columns are 1-based.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>The kinds of cells SpecialCells can pick; only the last cell is supported.</summary>
	public enum XlCellType
	{
		xlCellTypeLastCell = 11
	}

	/// <summary>The application, as the program's fields see it.</summary>
	public interface Application
	{
		Workbooks Workbooks { get; }

		void Quit();
	}

	/// <summary>The application object that the program creates.</summary>
	public class ApplicationClass : Application
	{
		private readonly Workbooks workbooks = new Workbooks();

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public void Quit()
		{
		}
	}

	/// <summary>Opens workbooks.</summary>
	public class Workbooks
	{
		/// <summary>
		/// Reads every worksheet of an .xlsx or .xls file. The further arguments (UpdateLinks,
		/// ReadOnly, Format, Password and so on) are accepted and ignored. A file that cannot be
		/// read throws.
		/// </summary>
		public Workbook Open(string filename, object updateLinks, object readOnly, object format,
			object password, object writeResPassword, object ignoreReadOnlyRecommended,
			object origin, object delimiter, object editable, object notify, object converter,
			object addToMru, object local, object corruptLoad)
		{
			List<Worksheet> sheets = new List<Worksheet>();
			using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					List<object[]> rows = new List<object[]>();
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
						{
							row[i] = reader.GetValue(i);
						}
						rows.Add(row);
					}
					sheets.Add(new Worksheet(reader.Name, rows));
				}
				while (reader.NextResult());
			}
			return new Workbook(sheets);
		}
	}

	/// <summary>An open workbook, holding the values of all its worksheets.</summary>
	public class Workbook
	{
		private readonly Sheets sheets;

		internal Workbook(List<Worksheet> worksheets)
		{
			sheets = new Sheets(worksheets);
		}

		public Sheets Sheets
		{
			get { return sheets; }
		}

		public Sheets Worksheets
		{
			get { return sheets; }
		}

		public void Close(object saveChanges, object filename, object routeWorkbook)
		{
		}
	}

	/// <summary>The worksheets of a workbook, indexed from 1.</summary>
	public class Sheets
	{
		private readonly List<Worksheet> list;

		internal Sheets(List<Worksheet> worksheets)
		{
			list = worksheets;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public object this[object index]
		{
			get
			{
				int i = Convert.ToInt32(index);
				if (i < 1 || i > list.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				return list[i - 1];
			}
		}
	}

	/// <summary>A worksheet: its name and its cell values.</summary>
	public class Worksheet
	{
		private readonly string name;
		internal readonly List<object[]> Rows;
		internal readonly int LastRow;
		internal readonly int LastColumn;

		internal Worksheet(string name, List<object[]> rows)
		{
			this.name = name;
			Rows = rows;
			// The last row and last column that hold a value; A1 for an empty sheet, as in Excel.
			LastRow = 1;
			LastColumn = 1;
			for (int r = 0; r < rows.Count; r++)
			{
				for (int c = 0; c < rows[r].Length; c++)
				{
					if (rows[r][c] != null && !(rows[r][c] is DBNull))
					{
						LastRow = Math.Max(LastRow, r + 1);
						LastColumn = Math.Max(LastColumn, c + 1);
					}
				}
			}
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>The used range; here it starts at A1.</summary>
		public Range UsedRange
		{
			get { return new Range(this, 1, 1); }
		}

		/// <summary>All cells of the sheet, starting at A1.</summary>
		public Range Cells
		{
			get { return new Range(this, 1, 1); }
		}

		internal object GetValue(int row, int column)
		{
			if (row < 1 || row > Rows.Count || column < 1 || column > Rows[row - 1].Length)
			{
				return null;
			}
			object value = Rows[row - 1][column - 1];
			return value is DBNull ? null : value;
		}
	}

	/// <summary>A range, known by its worksheet and its top-left cell.</summary>
	public class Range
	{
		private readonly Worksheet sheet;
		private readonly int row;
		private readonly int column;

		internal Range(Worksheet sheet, int row, int column)
		{
			this.sheet = sheet;
			this.row = row;
			this.column = column;
		}

		public int Row
		{
			get { return row; }
		}

		public int Column
		{
			get { return column; }
		}

		public Range Cells
		{
			get { return this; }
		}

		/// <summary>The cell at the given row and column, counted from this range's top-left cell.</summary>
		public object this[object rowIndex, object columnIndex]
		{
			get { return new Range(sheet, row + Convert.ToInt32(rowIndex) - 1, column + Convert.ToInt32(columnIndex) - 1); }
		}

		/// <summary>xlCellTypeLastCell gives the last used cell of the worksheet.</summary>
		public Range SpecialCells(XlCellType type, object value)
		{
			if (type != XlCellType.xlCellTypeLastCell)
			{
				throw new NotSupportedException("Only xlCellTypeLastCell is supported.");
			}
			return new Range(sheet, sheet.LastRow, sheet.LastColumn);
		}

		/// <summary>The value of the top-left cell; null when it is empty.</summary>
		public object get_Value(object rangeValueDataType)
		{
			return sheet.GetValue(row, column);
		}
	}
}
