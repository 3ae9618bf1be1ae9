/*
 * Walks a live FormLayer through its wizard as a user would: dropping a file, mapping grid columns
 * through the header menu, and pressing Next and Save. WizardTests gives each test a fresh
 * temporary folder and form. Save returns the records file, and Saved reads the .gtm or error log
 * written beside it. FormLayerTests then checks file type detection, the grid preview, saved
 * records, layer and error log, datasets, and settings kept between starts.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelneNor.DataEditor;
using Xunit;

namespace PelneNor.Tests
{
	/// <summary>A FormLayer shown modeless, with the helpers that walk its wizard.</summary>
	public abstract class WizardTests : IDisposable
	{
		/// <summary>
		/// A GUID in the name gives each test instance its own folder.
		/// </summary>
		protected readonly string folder = Path.Combine(Path.GetTempPath(), "pelnenor-" + Guid.NewGuid().ToString("N"));
		protected readonly FormLayer form;

		protected WizardTests()
		{
			Directory.CreateDirectory(folder);
			// The last start's settings come back at every start; each test begins from UTF-8.
			AppSettings settings = new AppSettings();
			settings.Encode = "UTF-8";
			settings.Save();
			form = new FormLayer();
			form.Show();
		}

		public void Dispose()
		{
			// The form is disposed first, then the folder is deleted with everything the tests
			// wrote in it.
			form.Dispose();
			Directory.Delete(folder, true);
		}

		protected T Get<T>(string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		protected void Call(string method, params object[] args)
		{
			// Reaches private handlers; an exception inside them arrives wrapped in a
			// TargetInvocationException.
			typeof(FormLayer).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
		}

		protected string Write(string name, string text)
		{
			string path = Path.Combine(folder, name);
			File.WriteAllText(path, text);
			return path;
		}

		protected void Drop(string path)
		{
			// Calls the drop handler directly with a FileDrop holding one path, as if the file
			// were dragged onto the form.
			Call("FormLayer_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		protected void MapColumn(int column, string key)
		{
			DataGridView grid = Get<DataGridView>("dataGridViewFile");
			// The selection is cleared first so that only the target column is selected when the
			// menu item is clicked.
			grid.ClearSelection();
			grid.Columns[column].Selected = true;
			ContextMenuStrip menu = (ContextMenuStrip)typeof(FormLayer).GetField("contextMenuStripColumnHeader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			// Looks through the top-level items and one level of their submenus for the item whose
			// ImageKey equals the key.
			ToolStripItem item = menu.Items.Cast<ToolStripItem>()
				.Concat(menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()))
				.FirstOrDefault(i => i.ImageKey == key);
			// When nothing matches, the exception lists every ImageKey:Text pair found, to show
			// which keys exist.
			if (item == null) throw new Exception(string.Join(",", menu.Items.Cast<ToolStripItem>().Concat(menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())).Select(i => i.ImageKey + ":" + i.Text)));
			item.PerformClick();
		}

		protected void Check(string name, bool value)
		{
			ButtonBase button = Get<ButtonBase>(name);
			button.Focus();
			if (button is RadioButton) ((RadioButton)button).Checked = value; else ((CheckBox)button).Checked = value;
		}

		/// <summary>Walks the wizard from the data tab to the save and returns the records file; style runs on the style tab.</summary>
		protected string Save(Action defineData, Action style = null)
		{
			Button next = Get<Button>("buttonNext");
			// The order is: Next to the mapping step, defineData, Next to the style step, title
			// and style, Next to the save step, then the output folder, base name "out", error log
			// on, and Save.
			next.PerformClick();
			defineData();
			next.PerformClick();
			Get<TextBox>("textBoxLayerTitle").Text = "Layer";
			if (style != null) style();
			next.PerformClick();
			Get<TextBox>("textBoxSaveFolder").Text = folder;
			Get<TextBox>("textBoxSaveFileName").Text = "out";
			Get<CheckBox>("checkBoxErrorLog").Checked = true;
			Get<Button>("buttonSave").PerformClick();
			// Returns out.xml; Saved(".gtm") and Saved("_error.log") read out.gtm and
			// out_error.log beside it.
			return File.ReadAllText(Path.Combine(folder, "out.xml"));
		}

		protected string Saved(string extension)
		{
			return File.ReadAllText(Path.Combine(folder, "out" + extension));
		}
	}

	public class FormLayerTests : WizardTests
	{
		/// <summary>Writes a one-sheet-per-table .xlsx of inline strings.</summary>
		private string WriteXlsx(string name, params string[][][] sheets)
		{
			// Each string[][] becomes one sheet named Sheet1, Sheet2 and so on, stored as
			// sheet0.xml, sheet1.xml; relationship ids r0, r1 tie each name to its part.
			string path = Path.Combine(folder, name);
			using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
			{
				string workbook = "", rels = "", types = "";
				for (int s = 0; s < sheets.Length; s++)
				{
					workbook += "<sheet name=\"Sheet" + (s + 1) + "\" sheetId=\"" + (s + 1) + "\" r:id=\"r" + s + "\"/>";
					rels += "<Relationship Id=\"r" + s + "\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet" + s + ".xml\"/>";
					types += "<Override PartName=\"/xl/worksheets/sheet" + s + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>";
					string data = "";
					for (int r = 0; r < sheets[s].Length; r++)
					{
						data += "<row r=\"" + (r + 1) + "\">";
						for (int c = 0; c < sheets[s][r].Length; c++)
						{
							// Cell references come from 'A' plus the index, so index 1 in row 0 is
							// B1, which covers columns A to Z only. Cell text goes into the XML as
							// it is.
							data += "<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + sheets[s][r][c] + "</t></is></c>";
						}
						data += "</row>";
					}
					Entry(zip, "xl/worksheets/sheet" + s + ".xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
				}
				// The remaining parts link the package to the workbook and the workbook to its
				// sheets.
				Entry(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + types + "</Types>");
				Entry(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"w\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Entry(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" + workbook + "</sheets></workbook>");
				Entry(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + rels + "</Relationships>");
			}
			return path;
		}

		private static void Entry(ZipArchive zip, string name, string text)
		{
			// In create mode a ZipArchive allows one open entry at a time, so each writer is
			// closed before the next entry is made.
			using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
			{
				writer.Write(text);
			}
		}

		[Fact]
		public void CsvPreviewFollowsTitleRowAndSkip()
		{
			Drop(Write("table.csv", "name,year\nalpha,1990\nbeta,2000\ngamma,2010\n"));
			DataGridView grid = Get<DataGridView>("dataGridViewFile");
			Assert.True(Get<RadioButton>("radioButtonCSV").Checked);
			Assert.Equal(2, grid.ColumnCount);
			// With no title row, every line is a data row: 4 lines give 4 rows.
			Assert.Equal(4, grid.RowCount);
			Get<CheckBox>("checkBoxTitleRow").Checked = true;
			Assert.Equal("year", grid.Columns[1].HeaderText);
			Assert.Equal(3, grid.RowCount);
			Assert.Equal("alpha", grid.Rows[0].Cells[0].Value);
			// Skipping 2 lines drops "name" and "alpha", so "beta,2000" becomes the title row and
			// "gamma" the first data row.
			Get<NumericUpDown>("numericUpDownSkipRows").Value = 2;
			Assert.Equal("2000", grid.Columns[1].HeaderText);
			Assert.Equal("gamma", grid.Rows[0].Cells[0].Value);
		}

		[Fact]
		public void OtherExtensionIsReadAsTsv()
		{
			Drop(Write("table.txt", "a\tb,c\n1\t2\n"));
			DataGridView grid = Get<DataGridView>("dataGridViewFile");
			// A .txt file is taken as TSV, so the comma in "b,c" stays inside one cell.
			Assert.True(Get<RadioButton>("radioButtonTSV").Checked);
			Assert.Equal(2, grid.ColumnCount);
			Assert.Equal("b,c", grid.Rows[0].Cells[1].Value);
		}

		[Fact]
		public void ExcelWorkbookListsSheetsAndSavesChosenSheet()
		{
			// Sheet1 holds a single cell; Sheet2 holds a title row and two dated rows.
			Drop(WriteXlsx("book.xlsx", new[] { new[] { "x" } }, new[] { new[] { "title", "time" }, new[] { "one", "1600-01-01" }, new[] { "two", "1700-01-01" } }));
			Assert.True(Get<RadioButton>("radioButtonExcel").Checked);
			ComboBox sheets = Get<ComboBox>("comboBoxWorksheet");
			Assert.Equal(new object[] { "Sheet1", "Sheet2" }, sheets.Items.Cast<object>().ToArray());
			sheets.Focus();
			sheets.SelectedIndex = 1;
			Get<CheckBox>("checkBoxTitleRow").Checked = true;
			DataGridView grid = Get<DataGridView>("dataGridViewFile");
			Assert.Equal("time", grid.Columns[1].HeaderText);
			// With the title row on, the 3 lines of Sheet2 give headers and 2 data rows, and both
			// rows are saved.
			Assert.Equal(2, grid.RowCount);
			string xml = Save(() => { Check("radioButtonTimePoint", true); MapColumn(0, "Value"); MapColumn(1, "Time"); });
			Assert.Contains("<from>1700-01-01T00:00:00</from>", xml);
			Assert.Contains("<item name=\"title\">two</item>", xml);
			Assert.Equal("2", Get<Label>("labelOutputValue").Text);
		}

		[Fact]
		public void SaveWritesRecordsLayerAndErrorLog()
		{
			Drop(Write("spans.csv", "title,from,to\nfirst,1990-01-01,1995-06-30\nbad,not a date,2000-01-01\nlast,2001-01-01,2003-12-31\n"));
			Get<CheckBox>("checkBoxTitleRow").Checked = true;
			string xml = Save(() =>
			{
				Check("radioButtonTimeSpan", true);
				MapColumn(0, "Value");
				MapColumn(1, "TimeFrom");
				MapColumn(2, "TimeTo");
			});
			// The records run from the earliest start to the latest end, and the .gtm begin and
			// end give the same span.
			Assert.Contains("<from>1990-01-01T00:00:00</from>", xml);
			Assert.Contains("<to>2003-12-31T00:00:00</to>", xml);
			Assert.Contains("<item name=\"title\">last</item>", xml);
			Assert.DoesNotContain("bad", xml);
			string gtm = Saved(".gtm");
			Assert.Contains("<gt:begin>1990-01-01T00:00:00</gt:begin>", gtm);
			Assert.Contains("<gt:end>2003-12-31T00:00:00</gt:end>", gtm);
			// With no location items mapped, the bounding longitude is written empty.
			Assert.Contains("<gt:westBoundLongitude />", gtm);
			Assert.Contains("<gt:filename>out.xml</gt:filename>", gtm);
			// The log names the dataset and the file line; the counts are 3 read, 2 written and 1
			// error.
			Assert.Equal("Dataset \"default\" Line 3 - Invalid Time Data", Saved("_error.log").Trim());
			Assert.Equal("3", Get<Label>("labelReadValue").Text);
			Assert.Equal("2", Get<Label>("labelOutputValue").Text);
			Assert.Equal("1", Get<Label>("labelErrorValue").Text);
		}

		[Fact]
		public void ChartRowWithoutANumberIsAnError()
		{
			Drop(Write("chart.csv", "2000-01-01,5\n2001-01-01,many\n"));
			string xml = Save(() =>
			{
				ComboBox types = Get<ComboBox>("comboBoxLayerType");
				types.Focus();
				types.SelectedIndex = (int)LayerTypeEnum.LineChart;
				Check("radioButtonTimePoint", true);
				MapColumn(0, "Time");
				MapColumn(1, "Value");
			});
			Assert.DoesNotContain("2001-01-01", xml);
			Assert.Equal("1", Get<Label>("labelOutputValue").Text);
			Assert.Equal("1", Get<Label>("labelErrorValue").Text);
			Assert.Equal("Dataset \"default\" Line 2 - Invalid Value Data", Saved("_error.log").Trim());
		}

		[Fact]
		public void RowShorterThanAMappedColumnReadsAsEmpty()
		{
			Drop(Write("short.csv", "2000-01-01,a\n2001-01-01\n"));
			string xml = Save(() => { Check("radioButtonTimePoint", true); MapColumn(0, "Time"); MapColumn(1, "Value"); });
			// The second line has no column 1, yet it is still written, with its value read as
			// empty.
			Assert.Contains("<from>2001-01-01T00:00:00</from>", xml);
			Assert.Equal("2", Get<Label>("labelOutputValue").Text);
		}

		[Fact]
		public void SaveThatFailsLeavesNoFileOpen()
		{
			// A control character cannot be written in XML, so the records writer throws.
			string input = Write("control.csv", "2000-01-01,a\u0001b\n");
			Drop(input);
			Assert.ThrowsAny<Exception>(() => Save(() => { Check("radioButtonTimePoint", true); MapColumn(0, "Time"); MapColumn(1, "Value"); }));
			// Opening each file with FileShare.None fails while any handle to it is still open.
			// FileMode.Open also requires the .xml, .gtm and error log to exist after the failed
			// save.
			foreach (string path in new[] { input, Path.Combine(folder, "out.xml"), Path.Combine(folder, "out.gtm"), Path.Combine(folder, "out_error.log") })
			{
				using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
			}
		}

		[Fact]
		public void TimeEdgesAreWrittenAsEndpoints()
		{
			Drop(Write("edges.csv", "e,1990-01-01,1995-06-30\n"));
			string xml = Save(() =>
			{
				Check("radioButtonTimeSpan", true);
				MapColumn(0, "Value");
				MapColumn(1, "TimeFrom");
				MapColumn(2, "TimeTo");
				Check("checkBoxTimeEdge", true);
				// Index 0 of the start edge list writes endpoint="open", and index 1 of the end
				// edge list writes "close".
				Get<ComboBox>("comboBoxTimeEdgeFrom").SelectedIndex = 0;
				Get<ComboBox>("comboBoxTimeEdgeTo").SelectedIndex = 1;
			});
			Assert.Contains("<from endpoint=\"open\">1990-01-01T00:00:00</from>", xml);
			Assert.Contains("<to endpoint=\"close\">1995-06-30T00:00:00</to>", xml);
		}

		[Fact]
		public void LocatedRecordGetsUtmAndResolutionLabels()
		{
			// Row p is at 35, 135 with resolution columns 400 and 7; row q has latitude 100 and
			// empty resolutions.
			Drop(Write("located.csv", "p,2000-01-01,35,135,400,7\nq,2000-01-02,100,135,,\n"));
			string xml = Save(() =>
			{
				Check("radioButtonTimePoint", true);
				MapColumn(0, "Value");
				MapColumn(1, "Time");
				MapColumn(2, "Latitude");
				MapColumn(3, "Longitude");
				MapColumn(4, "ResolutionMin");
				MapColumn(5, "ResolutionMax");
			});
			Assert.Contains("minVisibleTResolution=\"1year\"", xml);
			Assert.Contains("maxVisibleTResolution=\"month\"", xml);
			// Longitude 135 falls in UTM zone floor((135 + 180) / 6) + 1 = 53, whose central
			// meridian is 135, so the easting is exactly the 500000 false easting.
			Assert.Contains("<zone>53</zone>", xml);
			Assert.Contains("<x>500000</x>", xml);
			Assert.Contains("<y>3873043.06", xml);
			// Row q's latitude is out of range, so it is written without a location and logged as
			// a warning. Only row p counts as located and bounds the .gtm.
			Assert.Equal("1", Get<Label>("labelLocationValue").Text);
			Assert.Equal("2", Get<Label>("labelOutputValue").Text);
			Assert.Contains("<gt:southBoundLatitude>35</gt:southBoundLatitude>", Saved(".gtm"));
			Assert.Contains("Line 2 - Invalid Location Data (Warning)", Saved("_error.log"));
		}

		[Fact]
		public void DatasetNameColumnGroupsEachRow()
		{
			Drop(Write("groups.csv", "north,2000-01-01,a\nsouth,2001-01-01,a\n"));
			string xml = Save(() =>
			{
				// Dataset name mode, with column 0 mapped to Dataset, puts each row in the group
				// its first cell names.
				Check("radioButtonDatasetName", true);
				Check("radioButtonTimePoint", true);
				MapColumn(0, "Dataset");
				MapColumn(1, "Time");
				MapColumn(2, "Value");
			});
			Assert.Contains("<record group=\"north\">", xml);
			Assert.Contains("<record group=\"south\">", xml);
		}

		[Fact]
		public void SaveAgainCountsOnlyItsOwnRange()
		{
			Drop(Write("range.csv", "a,1500-01-01,10,20\n"));
			Save(() => { Check("radioButtonTimePoint", true); MapColumn(0, "Value"); MapColumn(1, "Time"); MapColumn(2, "Latitude"); MapColumn(3, "Longitude"); });
			// The file is rewritten and saved again with the same settings. Had the first save's
			// range carried over, begin would stay 1500-01-01 and the south bound 10.
			Write("range.csv", "b,2000-01-01,30,40\n");
			Get<Button>("buttonSave").PerformClick();
			string gtm = Saved(".gtm");
			Assert.Contains("<gt:begin>2000-01-01T00:00:00</gt:begin>", gtm);
			Assert.Contains("<gt:southBoundLatitude>30</gt:southBoundLatitude>", gtm);
		}

		[Fact]
		public void InvalidTimeSettingCountsEveryRowAsError()
		{
			Drop(Write("untimed.csv", "a\nb\nc\n"));
			// No time kind is chosen and no time column is mapped, so all 3 rows fail. The log
			// holds one line for the dataset, without a line number.
			string xml = Save(() => MapColumn(0, "Value"));
			Assert.DoesNotContain("<record>", xml);
			Assert.Equal("3", Get<Label>("labelErrorValue").Text);
			Assert.Equal("Dataset \"default\" - Invalid Time Setting", Saved("_error.log").Trim());
		}

		[Fact]
		public void EachDatasetReadsItsOwnColumns()
		{
			Drop(Write("sets.csv", "2000-01-01,a,2001-01-01,b\n"));
			string xml = Save(() =>
			{
				Check("radioButtonTimePoint", true);
				MapColumn(0, "Time");
				MapColumn(1, "Value");
				ListView sets = Get<ListView>("listViewDataset");
				Button add = Get<Button>("buttonDatasetAdd");
				// Two adds make three datasets; the third is renamed "second" and gets columns 2
				// and 3.
				add.PerformClick();
				add.Focus();
				add.PerformClick();
				add.Focus();
				Call("listViewDataset_AfterLabelEdit", sets, new LabelEditEventArgs(2, "second"));
				MapColumn(2, "Time");
				MapColumn(3, "Value");
				// Up moves "second" to index 1, so index 2 is then the unnamed added dataset,
				// which Delete removes.
				Get<Button>("buttonDatasetUp").PerformClick();
				sets.Items[2].Selected = true;
				Call("listViewDataset_KeyDown", sets, new KeyEventArgs(Keys.Delete));
				Assert.Equal(new[] { "default", "second" }, sets.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
			});
			// The default dataset's record has no group attribute, while the other carries its
			// name. Carriage returns are removed so the check holds under either line ending.
			Assert.Contains("<record>\n        <datetime>\n            <from>2000-01-01", xml.Replace("\r", ""));
			Assert.Contains("<record group=\"second\">\n        <datetime>\n            <from>2001-01-01", xml.Replace("\r", ""));
			Assert.Contains("<item name=\"title\">b</item>", xml);
			Assert.Equal("2", Get<Label>("labelOutputValue").Text);
		}

		[Fact]
		public void DatasetCopyKeepsItsChartStyle()
		{
			DatasetSetting source = new DatasetSetting("chart");
			ChartLayerStyleSetting style = new ChartLayerStyleSetting();
			style.SymbolSize = 9;
			source.Style = style;
			DatasetSetting target = new DatasetSetting();
			source.CopyTo(target);
			// CopyTo carries the chart style over, keeping its symbol size of 9.
			Assert.Equal(9, ((ChartLayerStyleSetting)target.Style).SymbolSize);
		}

		[Fact]
		public void DefaultItemIsAddedAsAFreshCopy()
		{
			DataItemSettings items = new DataItemSettings();
			items.Add("Latitude").Column = 3;
			items.Remove("Latitude");
			// The first added item's column was set to 3. Adding Latitude again after removal
			// gives -999, so that edit did not reach the default item.
			Assert.Equal(-999, items.Add("Latitude").Column);
		}

		[Fact]
		public void TextReaderSplitsOnTheWholeDelimiterAndRewinds()
		{
			// "::" splits as one delimiter, and the quotes around c are removed.
			TextDataStreamReader reader = TextDataStreamReader.Create(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("a::b\n\"c\"::d\n")), System.Text.Encoding.UTF8);
			reader.Delimiter = "::";
			reader.ReadRecord();
			Assert.Equal(new[] { "a", "b" }, reader.Values.Cast<string>());
			reader.ReadRecord();
			Assert.Equal(new[] { "c", "d" }, reader.Values.Cast<string>());
			// MoveToFirst(1) rewinds and skips one record, so the next read gives the second line;
			// MoveToFirst() returns to the first.
			Assert.True(reader.MoveToFirst(1));
			reader.ReadRecord();
			Assert.Equal(new[] { "c", "d" }, reader.Values.Cast<string>());
			reader.MoveToFirst();
			reader.ReadRecord();
			Assert.Equal(new[] { "a", "b" }, reader.Values.Cast<string>());
		}

		[Fact]
		public void NewLayerReturnsToFirstStep()
		{
			Drop(Write("table.csv", "a,b\n"));
			Get<Button>("buttonNext").PerformClick();
			ToolStripMenuItem file = (ToolStripMenuItem)Get<MenuStrip>("menuStripLayer").Items[0];
			// The new item on the first menu resets the wizard to its first tab, clears the file
			// name and grid, and disables Previous.
			file.DropDownItems.Cast<ToolStripItem>().First(i => i.Name == "newToolStripMenuItem").PerformClick();
			Assert.Equal(0, Get<TabControl>("tabControlLayerMain").SelectedIndex);
			Assert.Equal("", Get<TextBox>("textBoxLoadFileName").Text);
			Assert.Equal(0, Get<DataGridView>("dataGridViewFile").ColumnCount);
			Assert.False(Get<Button>("buttonPrevious").Enabled);
		}

		[Fact]
		public void ClosingSavesSettingsForTheNextStart()
		{
			Get<TextBox>("textBoxLoadFolder").Text = folder;
			Get<TextBox>("textBoxSaveFolder").Text = folder;
			Get<ComboBox>("comboBoxEncoding").SelectedIndex = 1;
			Get<CheckBox>("checkBoxErrorLog").Checked = true;
			// Closing saves the folders, encoding and error log choice, and a second FormLayer
			// shows them at start.
			form.Close();
			using (FormLayer next = new FormLayer())
			{
				next.Show();
				Assert.Equal(folder, next.Controls.Find("textBoxLoadFolder", true)[0].Text);
				Assert.Equal(folder, next.Controls.Find("textBoxSaveFolder", true)[0].Text);
				Assert.Equal(1, ((ComboBox)next.Controls.Find("comboBoxEncoding", true)[0]).SelectedIndex);
				Assert.True(((CheckBox)next.Controls.Find("checkBoxErrorLog", true)[0]).Checked);
			}
		}
	}
}
