namespace PelneNor.DataEditor
{
	/// <summary>
	/// レイヤの種類です。値は Constants.Layer* と comboBoxLayerType の並びに一致します。
	/// </summary>
	public enum LayerTypeEnum
	{
		ChronologicalTable = 0,
		PlotChart = 1,
		LineChart = 2,
		BarChart = 3,
		Mask = 4,
		Ruler = 5,
		SimulationEventLayer = 6
	}

	/// <summary>
	/// 読み込むファイルの種類です。値は Constants.FileType* に一致します。
	/// </summary>
	public enum DataStreamFileTypeEnum
	{
		CSV = 0,
		TSV = 1,
		EXCEL = 2
	}

	/// <summary>
	/// シンボルの形です。値は Constants.Symbol* と comboBoxSymbolShape の並びに一致します。
	/// </summary>
	public enum SymbolTypeEnum
	{
		Circle = 0,
		Rectangle = 1,
		Triangle = 2
	}
}
