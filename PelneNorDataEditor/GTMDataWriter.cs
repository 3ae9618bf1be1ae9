/*
 * Writes a gtm XML file that describes one layer. Create opens the file and starts the root gt:gtm
 * element. WriteMetadata, WriteResource and WriteApplication each append one complete child
 * element, and Close ends the root and closes the file. All methods share the single XmlWriter
 * held by the instance, so each method closes every element it opens, and the children appear in
 * the order the methods are called. WriteApplication chooses, by layer type, which private style
 * writers run for each dataset, and all colors are formatted as R,G,B,alpha text by
 * getColorString.
 */
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// このクラスはgtmファイルの書き出しを行います。
	/// </summary>
	class GTMDataWriter
	{
		/// <summary>
		/// Namespace URIs bound to the gt and hgis prefixes on the root element. The gt namespace
		/// is used for the metadata, resource and application wrappers, and hgis for everything
		/// under hgisMetadata and hgisApplications.
		/// </summary>
		private const string nsGt = "http://www.gtformat.example/gt";
		private const string nsHgis = "http://www.gtformat.example/app";

		private XmlWriter writer;
		/// <summary>
		/// Input file name with its directory and extension removed. Create sets it, and
		/// WriteResource uses it to name the companion data file.
		/// </summary>
		private string fileName;

		/// <summary>
		/// 作成を開始するgtmファイルのファイル名を指定し、ドキュメントの先頭要素を作成します。
		/// </summary>
		/// <param name="file">作成を開始するファイル名</param>
		/// <remarks>まだファイルには書き込まれません。</remarks>
		public static GTMDataWriter Create(string file)
		{
			// ConformanceLevel.Document makes the writer throw when the output would not be one
			// well-formed document, for example on a second root element.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.Indent = true;
			settings.IndentChars = "  ";

			// XmlWriter.Create creates or overwrites the file at this path. Output is only
			// guaranteed to be on disk after Close.
			XmlWriter writer = XmlWriter.Create(file, settings);
			writer.WriteStartDocument();
			writer.WriteStartElement("gt", "gtm", nsGt);
			writer.WriteAttributeString("version", "1.0");
			// Both prefixes are declared once on the root. Later elements in nsGt or nsHgis can
			// then reuse gt and hgis instead of the writer adding a namespace declaration to each
			// element.
			writer.WriteAttributeString("xmlns", "gt", null, nsGt);
			writer.WriteAttributeString("xmlns", "hgis", null, nsHgis);

			GTMDataWriter dataEditorWriter = new GTMDataWriter(writer);
			// Example: "data/layer1.gtm" gives "layer1", which WriteResource writes as
			// "layer1.xml".
			dataEditorWriter.fileName = Path.GetFileNameWithoutExtension(file);

			return dataEditorWriter;
		}

		/// <summary>
		/// GTMデータを開始するためのコンストラクタ Staticメソッドとして実装しているため非公開
		/// </summary>
		/// <param name="xmlWriter">xmlファイルオブジェクト</param>
		private GTMDataWriter(XmlWriter xmlWriter)
		{
			this.writer = xmlWriter;
		}

		/// <summary>
		/// gtm要素の子要素のうちmetadata要素を書き出します。
		/// </summary>
		/// <param name="range">これはgtRangeのため注意</param>
		/// <param name="title">レイヤ名 Metadata/hgisMetadataの記録用</param>
		/// <remarks>gtm要素の1つ目の子要素であることを保証するため、最初に実行して下さい。</remarks>
		public void WriteMetadata(GTRange range, string title)
		{
			//S<metadata>
			writer.WriteStartElement("metadata", nsGt);
			
			//S<spatial>
			writer.WriteStartElement("spatial", nsGt);
			// An east bound below the west bound counts as no range, and both longitude elements
			// are written empty. Equal bounds still count as a range and are written as numbers.
			if (range.LongitudeEast >= range.LongitudeWest)
			{
				writer.WriteElementString("westBoundLongitude", nsGt, range.LongitudeWest.ToString());
				writer.WriteElementString("eastBoundLongitude", nsGt, range.LongitudeEast.ToString());
			}
			else
			{
				writer.WriteElementString("westBoundLongitude", nsGt, null);
				writer.WriteElementString("eastBoundLongitude", nsGt, null);
			}
			// Latitude follows the same rule independently of longitude, so one axis can be filled
			// while the other is empty.
			if (range.LatitudeNorth >= range.LatitudeSouth)
			{
				writer.WriteElementString("southBoundLatitude", nsGt, range.LatitudeSouth.ToString());
				writer.WriteElementString("northBoundLatitude", nsGt, range.LatitudeNorth.ToString());
			}
			else
			{
				writer.WriteElementString("southBoundLatitude", nsGt, null);
				writer.WriteElementString("northBoundLatitude", nsGt, null);
			}
			//E</spatial>
			writer.WriteEndElement();


			//S<temporal>
			writer.WriteStartElement("temporal", nsGt);
			// A begin equal to ExDateTime.MaxValue and an end equal to ExDateTime.MinValue are
			// each written as an empty element. The two ends are checked separately, and all other
			// values use the "s" format.
			writer.WriteElementString(
				"begin", nsGt,
				range.TimeBegin == ExDateTime.MaxValue ? null : range.TimeBegin.ToString("s"));
			writer.WriteElementString(
				"end", nsGt,
				range.TimeEnd == ExDateTime.MinValue ? null : range.TimeEnd.ToString("s"));
			//E</temporal>
			writer.WriteEndElement();


			//S<hgisMetadata>
			writer.WriteStartElement("hgisMetadata", nsHgis);
			writer.WriteAttributeString("version", "1.0");
			// Only title carries data; identifier and creater are always empty elements.
			writer.WriteElementString("title", nsHgis, title);
			writer.WriteElementString("identifier", nsHgis, null);
			writer.WriteElementString("creater", nsHgis, null);
			
			//E<hgisMetadata>
			writer.WriteEndElement();
			//E<metadata>
			writer.WriteEndElement();
		}

		/// <summary>
		/// gtm要素の子要素のうちresourceElementを書き出します。
		/// </summary>
		public void WriteResource()
		{
			writer.WriteStartElement("resource", nsGt);
			// The data file name is not passed in. It is derived from the gtm file's base name
			// plus ".xml", and the type and definition are fixed strings.
			writer.WriteElementString("filename", nsGt, fileName + ".xml");
			writer.WriteElementString("type", nsGt, "application/xml");
			writer.WriteElementString("detaDefinition", nsGt, "XML for PelneNor");
			writer.WriteEndElement();
		}

		/// <summary>
		/// gtm要素の子要素のうちapplicationElementを書き出します。
		/// </summary>
		/// <param name="layer">レイヤプロパティ</param>
		public void WriteApplication(LayerSetting layer)
		{
			//S<application>
			writer.WriteStartElement("application", nsGt);

			//S<hgisApplications>
			writer.WriteStartElement("hgisApplications", nsHgis);
			writer.WriteAttributeString("version", "1.0");
			//S<common>
			writer.WriteElementString("common", nsHgis, null);
			//E<common>


			//S<time>
			writer.WriteStartElement("time", nsHgis);
			writer.WriteAttributeString("version", "1.0");

			//S<layerType>
			switch (layer.LayerType)
			{
				// ChronologicalTable and any unknown value write an empty layerType, but their styles
				// still go through the default band plus font branch below.
				case ((int)LayerTypeEnum.ChronologicalTable):
					writer.WriteElementString("layerType", nsHgis, null);
					break;
				case ((int)LayerTypeEnum.PlotChart):
					writer.WriteElementString("layerType", nsHgis, "PlotChartLayer");
					break;
				case ((int)LayerTypeEnum.LineChart):
					writer.WriteElementString("layerType", nsHgis, "LineChartLayer");
					break;
				case ((int)LayerTypeEnum.BarChart):
					writer.WriteElementString("layerType", nsHgis, "BarChartLayer");
					break;
				case ((int)LayerTypeEnum.Mask):
					writer.WriteElementString("layerType", nsHgis, "MaskLayer");
					break;
				case ((int)LayerTypeEnum.Ruler):
					writer.WriteElementString("layerType", nsHgis, "TimeChartLayer");
					break;
				case ((int)LayerTypeEnum.SimulationEventLayer):
					writer.WriteElementString("layerType", nsHgis, "TimeChartLayer2");
					break;
				default:
					writer.WriteElementString("layerType", nsHgis, null);
					break;
			}

			//Sスタイル出力
			for (int n = 0; n < layer.Datasets.Length; n++)
			{
				switch (layer.LayerType)
				{
					case ((int)LayerTypeEnum.PlotChart):
						// Chart layer types cast each dataset's Style to ChartLayerStyleSetting. A
						// dataset whose style is of any other type throws InvalidCastException
						// here.
						writeSymbolStyle((ChartLayerStyleSetting)layer.Datasets[n].Style, layer.Datasets[n].Name);
						break;
					case ((int)LayerTypeEnum.LineChart):
						writeSymbolStyle((ChartLayerStyleSetting)layer.Datasets[n].Style, layer.Datasets[n].Name);
						// Line charts write a symbol element and then a line element for each
						// dataset, so markers and connecting lines are styled separately.
						writeLineStyle((ChartLayerStyleSetting)layer.Datasets[n].Style, layer.Datasets[n].Name);
						break;
					case ((int)LayerTypeEnum.BarChart):
						writeBarStyle((ChartLayerStyleSetting)layer.Datasets[n].Style, layer.Datasets[n].Name);
						break;
					case ((int)LayerTypeEnum.Mask):
						writeBandStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);
						break;
					case ((int)LayerTypeEnum.Ruler):
						writeFontStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);
						// Ruler styles must be RulerLayerStyleSetting. writeTickStyle then writes
						// scaleMain and scaleSub after the font. Each gets its own fill color and
						// transparency flag and a fixed width of 1, and its lineColor uses the
						// same color made fully transparent.
						writeTickStyle((RulerLayerStyleSetting)layer.Datasets[n].Style);
						break;
					case ((int)LayerTypeEnum.SimulationEventLayer):
						writeBandStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);
						writeFontStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);//テキスト出力
						break;
					default:
						writeBandStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);
						writeFontStyle(layer.Datasets[n].Style, layer.Datasets[n].Name);
						break;
				}
			}
			//Eスタイル出力

			writer.WriteElementString("selectedColor", nsHgis, getColorString(layer.HighlightColor, layer.IsHighlightColorTransparent));
			writer.WriteElementString("backgroundColor", nsHgis, getColorString(layer.BackgroundColor, layer.IsBackgroundColorTransparent));

			//S<layerHight>
			writer.WriteElementString("layerHight", nsHgis, layer.Height.ToString());
			//E<layerHight>

			writer.WriteElementString("showGroupName", nsHgis, layer.DatasetNameVisible ? "true" : "false");

			//S<detailFontName>　
			writer.WriteElementString("detailFontName", nsHgis, layer.DetailWindowFont.FontFamily.Name);
			//E<detailFontName>


			//S<dataReduction>
			writer.WriteElementString("dataReductionEnableRecordNum", nsHgis, layer.OutlineModeThreshold.ToString());//dataReductionElementの子要素1
			writer.WriteElementString("dataReduction", nsHgis, layer.IsOutlineMode ? "true" : "false");			 //dataReductionElementの子要素2
			//E<dataReduction>

			//E<time>
			writer.WriteEndElement();

			//E<hgisApplications>
			writer.WriteEndElement();

			//E<application>
			writer.WriteEndElement();
		}

		/// <summary>
		/// datasetクラスに記録されている，帯情報記録用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">帯情報</param>
		/// <param name="datasetName">データセットの名前</param>
		private void writeBandStyle(LayerStyleSetting setting, string datasetName)
		{
			//S<polygon>
			writer.WriteStartElement("polygon", nsHgis);
			// The group attribute is left off for a null or empty name and for the literal name
			// "default". writeFontStyle, writeSymbolStyle, writeLineStyle and writeBarStyle use
			// the same rule.
			if (!string.IsNullOrEmpty(datasetName) && datasetName != "default")
			{
				writer.WriteAttributeString("group", datasetName);
			}

			//S<fillColor>
			writer.WriteElementString("fillColor", nsHgis, getColorString(setting.FillColor, setting.IsFillColorTransparent));
			//E<fillColor>

			//S<thin>
			writer.WriteElementString("thin", nsHgis, "3");
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.EdgeColor, setting.IsEdgeColorTransparent));
			//E<lineColor>

			//E<polygon>
			writer.WriteEndElement();
		}

		

		/// <summary>
		/// datasetクラスに記録されている，テキスト記録用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">テキスト情報</param>
		/// <param name="datasetName">データセットの名前</param>
		private void writeFontStyle(LayerStyleSetting setting, string datasetName)
		{
			//S<font>
			writer.WriteStartElement("font", nsHgis);
			if (!string.IsNullOrEmpty(datasetName) && datasetName != "default")
			{
				writer.WriteAttributeString("group", datasetName);
			}

			//S<font-family>
			writer.WriteElementString("font-family", nsHgis, setting.Font.FontFamily.Name);
			//E<font-family>

			//S<font-name>
			writer.WriteElementString("font-name", nsHgis,setting.Font.Name);

			//S<font-size>
			writer.WriteElementString("font-size", nsHgis, setting.Font.Size.ToString());
			//E<font-size>

			//S<font-color>
			writer.WriteElementString("font-color", nsHgis, getColorString(setting.FontColor, false));
			//E<font-color>

			//S<font-style>
			switch (setting.Font.Style)
			{
				case FontStyle.Bold | FontStyle.Italic:
					writer.WriteElementString("font-style", nsHgis, "bold|italic");
					break;
				case FontStyle.Bold:
					writer.WriteElementString("font-style", nsHgis, "bold");
					break;
				case FontStyle.Italic:
					writer.WriteElementString("font-style", nsHgis, "italic");
					break;
				default:
					writer.WriteElementString("font-style", nsHgis, "plain");
					break;
			}
			//E<font-style>
			
			//E<font>
			writer.WriteEndElement();
		}
		/// <summary>
		/// datasetクラスに記録されている。散布図作成用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">散布図情報</param>
		/// <param name="datasetName">データセットの名前</param>
		private void writeSymbolStyle(ChartLayerStyleSetting setting, string datasetName)
		{
			//S<symbol>
			writer.WriteStartElement("symbol", nsHgis);
			if (!string.IsNullOrEmpty(datasetName) && datasetName != "default")
			{
				writer.WriteAttributeString("group", datasetName);
			}

			//S<symbol>
			switch (setting.SymbolType)
			{
				// Symbol types other than Triangle and Rectangle are written as "circle".
				case (int)SymbolTypeEnum.Triangle:
					// The shape is a child symbol element nested inside the outer symbol element,
					// so readers tell the two apart by their nesting.
					writer.WriteElementString("symbol", nsHgis, "triangle");
					break;
				case (int)SymbolTypeEnum.Rectangle:
					writer.WriteElementString("symbol", nsHgis, "rectangle");
					break;
				default:
					writer.WriteElementString("symbol", nsHgis, "circle");
					break;
			}
			//E<symbol>

			//S<size>
			writer.WriteElementString("size", nsHgis, setting.SymbolSize.ToString());
			//E<size>

			//S<fillColor>
			writer.WriteElementString("fillColor", nsHgis, getColorString(setting.FillColor, setting.IsFillColorTransparent));
			//E<fillColor>

			//S<thin>
			writer.WriteElementString("thin", nsHgis, "1");
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.EdgeColor, setting.IsEdgeColorTransparent));
			//E<lineColor>

			//E<symbol>
			writer.WriteEndElement();
		}

		/// <summary>
		/// datasetクラスに記録されている。折れ線グラフ作成用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">折れ線グラフ情報</param>
		/// <param name="datasetName">データセットの名前</param>
		private void writeLineStyle(ChartLayerStyleSetting setting, string datasetName)
		{
			//S<line>
			writer.WriteStartElement("line", nsHgis);
			if (!string.IsNullOrEmpty(datasetName) && datasetName != "default")
			{
				writer.WriteAttributeString("group", datasetName);
			}

			//S<thin>
			writer.WriteElementString("thin", nsHgis, setting.LineWidth.ToString());
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.LineColor, false));
			//E<lineColor>

			//E<line>
			writer.WriteEndElement();
		}

		/// <summary>
		/// datasetクラスに記録されている。棒グラフ作成用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">棒グラフ情報</param>
		/// <param name="datasetName">データセットの名前</param>
		private void writeBarStyle(ChartLayerStyleSetting setting, string datasetName)
		{
			//S<polygon>
			writer.WriteStartElement("polygon", nsHgis);
			// Same polygon layout and fixed width of 3 as writeBandStyle, but read from a
			// ChartLayerStyleSetting.
			if (!string.IsNullOrEmpty(datasetName) && datasetName != "default")
			{
				writer.WriteAttributeString("group", datasetName);
			}

			//S<fillColor>
			writer.WriteElementString("fillColor", nsHgis, getColorString(setting.FillColor, setting.IsFillColorTransparent));
			//E<fillColor>

			//S<thin>
			writer.WriteElementString("thin", nsHgis, "3");
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.EdgeColor, setting.IsEdgeColorTransparent));
			//E<lineColor>

			//E<polygon>
			writer.WriteEndElement();
		}
		/// <summary>
		/// datasetクラスに記録されている。目盛作成用のスタイルデータを出力します。
		/// </summary>
		/// <param name="setting">目盛スタイル情報</param>
		private void writeTickStyle(RulerLayerStyleSetting setting)
		{
			//S<scaleMain>
			writer.WriteStartElement("scaleMain", nsHgis);

			//S<fillColor>
			writer.WriteElementString("fillColor", nsHgis, getColorString(setting.MainTickColor, setting.IsMainTickColorTransparent));
			//E<fillColor>

			//S<thin>
			writer.WriteElementString("thin", nsHgis, "1");
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.MainTickColor, true));
			//E<lineColor>

			//E<scaleMain>
			writer.WriteEndElement();


			//S<scaleSub>
			writer.WriteStartElement("scaleSub", nsHgis);

			//S<fillColor>
			writer.WriteElementString("fillColor", nsHgis, getColorString(setting.SubTickColor, setting.IsSubTickColorTransparent));
			//E<fillColor>

			//S<thin>
			writer.WriteElementString("thin", nsHgis, "1");
			//E<thin>

			//S<lineColor>
			writer.WriteElementString("lineColor", nsHgis, getColorString(setting.SubTickColor, true));
			//E<lineColor>

			//E<scaleSub>
			writer.WriteEndElement();
		}
		/// <summary>
		/// Colorクラスと透明度から文字列を生成します。
		/// </summary>
		/// <param name="color">Colorクラス</param>
		/// <param name="isTransparent">透明かどうか（true:透明,false:不透明）</param>
		/// <returns>xxx,xxx,xxx,xxxみたいなフォーマットの文字列</returns>
		private string getColorString(Color color, bool isTransparent)
		{
			// Example: a color of R 255, G 128, B 0 with isTransparent true gives "255,128,0,0".
			// The color's own alpha channel is not read, so the fourth value is only ever 0 or
			// 255.
			string result = "";
			result = color.R.ToString();
			result += "," + color.G.ToString();
			result += "," + color.B.ToString();
			result += "," + (isTransparent ? "0" : "255");

			return result;
		}

		/// <summary>
		/// gtmファイルにEndDocumentを書き出し、ファイルを閉じます。
		/// </summary>
		public void Close()
		{
			// Ends the root element opened in Create. This is correct only if every earlier write
			// method closed all the elements it opened.
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}
	}
}
