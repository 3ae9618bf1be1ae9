/*
 * Provides the bar chart style form by reusing the mask style form, changing only its Name after
 * the base constructor runs.
 */
namespace PelneNor.DataEditor
{
	/// <summary>
	/// 棒グラフレイヤのスタイル設定フォームです。
	/// 棒グラフが使うのは塗りと縁の色と透過だけなので、マスクのフォームをそのまま使います。
	/// </summary>
	public class FormStyleBarChart : FormStyleMask
	{
		public FormStyleBarChart(ChartLayerStyleSetting setting, FormLayer form)
			: base(setting, form)
		{
			this.Name = "FormStyleBarChart";
		}
	}
}
