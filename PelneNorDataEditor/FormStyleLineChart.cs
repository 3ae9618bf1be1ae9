using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// チャートレイヤの詳細設定ウィンドウ
	/// </summary>
	public partial class FormStyleLineChart : Form
	{
		#region constant
		// 凡例に使用するシンボルの種類を定義
		private const int symbolCircle = Constants.SymbolCircle;
		private const int symbolRectangle = Constants.SymbolRectangle;
		private const int symbolTriangle = Constants.SymbolTriangle;

		// 凡例に使用する線の長さ
		private const int lineLength = 50;
		#endregion

		/// <summary>
		/// プレビューを反映するチャートレイヤのForm
		/// </summary>
		private FormLayer previewForm;

		/// <summary>
		/// チャートレイヤに反映する設定情報
		/// </summary>
		private ChartLayerStyleSetting currentSetting;

		/// <summary>
		/// 既定のコンストラクタ
		/// 折れ線グラフレイヤ用
		/// </summary>
		public FormStyleLineChart()
			: this(new ChartLayerStyleSetting(), null)
		{
		}

		/// <summary>
		/// 各設定値を指定したコンストラクタ
		/// </summary>
		/// <param name="setting">チャートレイヤに反映する設定情報</param>
		/// <param name="form">プレビューを反映するチャートレイヤのForm</param>
		public FormStyleLineChart(ChartLayerStyleSetting setting, FormLayer form)
		{
			// currentSetting and previewForm are assigned after InitializeComponent. The designer
			// attaches the change handlers only after setting initial values, so no handler runs
			// before these fields are set.
			InitializeComponent();

			// 設定保存用
			currentSetting = setting;

			// プレビュー用
			previewForm = form;
		}

		/// <summary>
		/// ウィンドウ表示時に現在の設定に基づき各コントロールを設定する
		/// </summary>
		private void FormChartStyle_Load(object sender, EventArgs e)
		{
			// Setting control values fires their change handlers, which write the same values back
			// and call UpdateStylePreview when there is a preview form. SymbolType must be 0 to 2,
			// SymbolSize 1 to 10 and LineWidth 1 to 5, or the controls throw
			// ArgumentOutOfRangeException.
			updateControls();
		}

		/// <summary>
		/// 各コントロールに反映する
		/// </summary>
		private void updateControls()
		{
			// 塗りつぶし色
			// 表示色を設定値にする
			buttonFillColor.BackColor = currentSetting.FillColor;

			// 線の色
			// 表示色を設定値にする
			buttonEdgeColor.BackColor = currentSetting.EdgeColor;

			// 塗りつぶし色透過の指定
			// 透過ならばチェックを入れる
			checkBoxFillColorTransparent.Checked = currentSetting.IsFillColorTransparent;
			// This is set explicitly because CheckedChanged does not fire when Checked already
			// equals the setting.
			buttonFillColor.Enabled = !currentSetting.IsFillColorTransparent;

			// 線の色透過の指定
			// 透過ならばチェックを入れる
			checkBoxEdgeColorTransparent.Checked = currentSetting.IsEdgeColorTransparent;
			buttonEdgeColor.Enabled = !currentSetting.IsEdgeColorTransparent;

			// シンボルの種類
			// 種類により選択リストを設定する
			comboBoxSymbolShape.SelectedIndex = currentSetting.SymbolType;

			// シンボルの大きさ
			// 設定値を反映
			numericUpDownSymbleSize.Value = currentSetting.SymbolSize;

			// 線の色
			// 設定値を反映
			buttonLineColor.BackColor = currentSetting.LineColor;

			// 線の幅
			// 設定値を反映
			numericUpDownLineWidth.Value = currentSetting.LineWidth;
		}

		/// <summary>
		/// シンボルの大きさが変更された場合
		/// 設定値を反映させる
		/// </summary>
		private void numericUpDownSymbleSize_ValueChanged(
			object sender,
			EventArgs e)
		{
			currentSetting.SymbolSize =
				System.Decimal.ToInt32(numericUpDownSymbleSize.Value);
			// Every change goes straight into the caller's setting object. The Cancel button only
			// sets DialogResult, so nothing here restores the earlier values.
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// シンボルの種類が変更された場合
		/// 設定値を反映させる
		/// </summary>
		private void comboBoxSymbolShape_SelectedIndexChanged(
			object sender,
			EventArgs e)
		{
			// The index is stored as is, so the item order must match SymbolCircle 0,
			// SymbolRectangle 1 and SymbolTriangle 2.
			currentSetting.SymbolType = comboBoxSymbolShape.SelectedIndex;
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 塗りつぶし色のボタンが押されたときに
		/// パレットを表示し、指定した色を取得して各種設定に反映する
		/// </summary>
		private void buttonFillColor_Click(object sender, EventArgs e)
		{
			# region changing a colored window
			// 元の色を設定してパレットを表示
			colorDialogLayerSetting.Color = buttonFillColor.BackColor;
			// The dialog result is not checked. On Cancel, Color keeps the value set just above,
			// so the setting is rewritten unchanged and the preview is refreshed.
			colorDialogLayerSetting.ShowDialog(this);

			// 新しく指定した色をボタンに登録
			buttonFillColor.BackColor = colorDialogLayerSetting.Color;
			# endregion
			currentSetting.FillColor = colorDialogLayerSetting.Color;
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 線の色のボタンが押されたときに
		/// パレットを表示し、指定した色を取得して各種設定に反映する
		/// </summary>
		private void buttonEdgeColor_Click(object sender, EventArgs e)
		{
			# region changing a colored window
			// 元の色を設定してパレットを表示
			colorDialogLayerSetting.Color = buttonEdgeColor.BackColor;
			colorDialogLayerSetting.ShowDialog(this);
			// 新しく指定した色をボタンに登録
			buttonEdgeColor.BackColor = colorDialogLayerSetting.Color;
			# endregion
			currentSetting.EdgeColor = colorDialogLayerSetting.Color;
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 塗りつぶし色透過の状態が変更された場合
		/// ボタンの Enable の値を変更し
		/// コントロールの状態を変更する
		/// </summary>
		private void checkBoxFillColorTransparent_CheckedChanged(
			object sender,
			EventArgs e)
		{
			// The colour button stays enabled only while the colour is not transparent, matching
			// updateControls.
			buttonFillColor.Enabled = !checkBoxFillColorTransparent.Checked;
			currentSetting.IsFillColorTransparent =
				checkBoxFillColorTransparent.Checked;
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 線の色透過の状態が変更された場合
		/// ボタンの Enable の値を変更し
		/// コントロールの状態を変更する
		/// </summary>
		private void checkBoxEdgeColorTransparent_CheckedChanged(
			object sender,
			EventArgs e)
		{
			buttonEdgeColor.Enabled = !checkBoxEdgeColorTransparent.Checked;
			currentSetting.IsEdgeColorTransparent =
				checkBoxEdgeColorTransparent.Checked;
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 線幅の変更後に設定値と表示を更新する
		/// </summary>
		private void numericUpDownLineWidth_ValueChanged(
			object sender,
			EventArgs e)
		{
			currentSetting.LineWidth = System.Decimal.ToInt32(numericUpDownLineWidth.Value);
			previewForm?.UpdateStylePreview();
		}

		/// <summary>
		/// 線の色のボタンが押された場合に
		/// パレットを表示し、指定した色を取得して各種設定に反映する
		/// </summary>
		private void buttonLineColor_Click(object sender, EventArgs e)
		{
			# region changing a colored window
			// 元の色を設定してパレットを表示
			colorDialogLayerSetting.Color = buttonLineColor.BackColor;
			colorDialogLayerSetting.ShowDialog(this);

			// 新しく指定した色をボタンに登録
			buttonLineColor.BackColor = colorDialogLayerSetting.Color;
			# endregion
			currentSetting.LineColor = colorDialogLayerSetting.Color;
			previewForm?.UpdateStylePreview();
		}
	}
}
