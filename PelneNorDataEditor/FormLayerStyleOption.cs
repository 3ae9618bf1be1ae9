/*
 * Loads a layer's detail window font, outline mode and dataset name setting into the controls.
 * Each control's event writes its value straight back into the same LayerSetting, so nothing waits
 * for OK.
 */
using System;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// レイヤのその他の設定（詳細ウィンドウのフォント、アウトラインモード、データセット名の表示）を編集するフォームです。
	/// 設定はレイヤへ直接書き込みます。キャンセル時の復元は呼び出し側が行います。
	/// </summary>
	internal partial class FormLayerStyleOption : Form
	{
		private LayerSetting layer;

		public FormLayerStyleOption(LayerSetting layer)
		{
			InitializeComponent();
			this.layer = layer;
			labelFontValue.Text = layer.DetailWindowFont.Name + ", " + layer.DetailWindowFont.SizeInPoints + "pt";
			checkBoxOutlineMode.Checked = layer.IsOutlineMode;
			// Setting Value fires ValueChanged, which writes the same value back. A threshold
			// below the default Minimum of 0 would make NumericUpDown throw.
			numericUpDownOutlineModeThreshold.Value = layer.OutlineModeThreshold;
			// This is set here as well because CheckedChanged fires only when the checked state
			// changes, so a layer with outline mode off never reaches that handler.
			numericUpDownOutlineModeThreshold.Enabled = layer.IsOutlineMode;
			checkBoxDatasetNameVisible.Checked = layer.DatasetNameVisible;
		}

		private void buttonFont_Click(object sender, EventArgs e)
		{
			// The dialog opens on the current font, and only OK replaces the font and its label.
			fontDialogDetail.Font = layer.DetailWindowFont;
			if (fontDialogDetail.ShowDialog(this) == DialogResult.OK)
			{
				layer.DetailWindowFont = fontDialogDetail.Font;
				labelFontValue.Text = layer.DetailWindowFont.Name + ", " + layer.DetailWindowFont.SizeInPoints + "pt";
			}
		}

		private void checkBoxOutlineMode_CheckedChanged(object sender, EventArgs e)
		{
			layer.IsOutlineMode = checkBoxOutlineMode.Checked;
			numericUpDownOutlineModeThreshold.Enabled = checkBoxOutlineMode.Checked;
		}

		private void numericUpDownOutlineModeThreshold_ValueChanged(object sender, EventArgs e)
		{
			layer.OutlineModeThreshold = (int)numericUpDownOutlineModeThreshold.Value;
		}

		private void checkBoxDatasetNameVisible_CheckedChanged(object sender, EventArgs e)
		{
			layer.DatasetNameVisible = checkBoxDatasetNameVisible.Checked;
		}
	}
}
