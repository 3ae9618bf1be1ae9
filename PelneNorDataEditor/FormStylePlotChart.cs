/*
 * Edits the symbol style of a chart layer: fill and edge colours, whether each is transparent, and
 * symbol shape and size. Each control handler writes straight into the ChartLayerStyleSetting
 * passed in. After each write it calls UpdateStylePreview on the FormLayer, if one was given. Load
 * copies the setting into the controls, and this form keeps no copy of the earlier values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
    public partial class FormStylePlotChart : Form
    {
        #region private 成员

        private const int symbolCircle = 0;
        private const int symbolRectangle = 1;
        private const int symbolTriangle = 2;

        private const int lineLength = 50;

        /// <summary>
        /// Window refreshed after each change; null means no preview.
        /// </summary>
        private FormLayer previewForm = null;
        private ChartLayerStyleSetting currentSetting = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// Edits a new default setting with no preview window.
        /// </summary>
        public FormStylePlotChart()
            : this(new ChartLayerStyleSetting(), null)
        {
        }

        /// <summary>
        /// The setting is kept by reference, so the caller sees each change as it is made.
        /// </summary>
        public FormStylePlotChart(ChartLayerStyleSetting setting, FormLayer form)
        {
            InitializeComponent();

            currentSetting = setting;
            previewForm = form;
        }

        #endregion

        #region 事件处理

        private void FormStylePlotChart_Load(object sender, EventArgs e)
        {
            // Filling the controls fires their change handlers, which write the same values back
            // and refresh the preview.
            updateControls();
        }

        #endregion

        #region 功能函数

        private void updateControls()
        {
            buttonFillColor.BackColor = currentSetting.FillColor;
            buttonEdgeColor.BackColor = currentSetting.EdgeColor;

            checkBoxFillColorTransparent.Checked = currentSetting.IsFillColorTransparent;
            buttonFillColor.Enabled = !currentSetting.IsFillColorTransparent;
            checkBoxEdgeColorTransparent.Checked = currentSetting.IsEdgeColorTransparent;
            buttonEdgeColor.Enabled = !currentSetting.IsEdgeColorTransparent;

            // SymbolType must lie between -1 and 2 and SymbolSize between 1 and 10, or ComboBox
            // and NumericUpDown throw ArgumentOutOfRangeException.
            comboBoxSymbolShape.SelectedIndex = currentSetting.SymbolType;
            numericUpDownSymbleSize.Value = currentSetting.SymbolSize;
        }

        #endregion

        #region 事件处理

        private void numericUpDownSymbleSize_ValueChanged(object sender, EventArgs e)
        {
            // decimal.ToInt32 drops any fraction, so a value of 6.7 would be stored as 6.
            currentSetting.SymbolSize = decimal.ToInt32(numericUpDownSymbleSize.Value);
            previewForm?.UpdateStylePreview();
        }

        private void comboBoxSymbolShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentSetting.SymbolType = comboBoxSymbolShape.SelectedIndex;
            previewForm?.UpdateStylePreview();
        }

        private void buttonFillColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the button's current colour, and the Color it holds afterwards
            // goes to both the button and the setting.
            colorDialogLayerSetting.Color = buttonFillColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonFillColor.BackColor = colorDialogLayerSetting.Color;
            currentSetting.FillColor = colorDialogLayerSetting.Color;
            previewForm?.UpdateStylePreview();
        }

        private void buttonEdgeColor_Click(object sender, EventArgs e)
        {
            // Same flow as the fill colour, for the symbol edge.
            colorDialogLayerSetting.Color = buttonEdgeColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonEdgeColor.BackColor = colorDialogLayerSetting.Color;
            currentSetting.EdgeColor = colorDialogLayerSetting.Color;
            previewForm?.UpdateStylePreview();
        }

        private void checkBoxFillColorTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // Marking the fill transparent disables its picker but leaves FillColor stored, so
            // unchecking brings that colour back.
            buttonFillColor.Enabled = !checkBoxFillColorTransparent.Checked;
            currentSetting.IsFillColorTransparent = checkBoxFillColorTransparent.Checked;
            previewForm?.UpdateStylePreview();
        }

        private void checkBoxEdgeColorTransparent_CheckedChanged(object sender, EventArgs e)
        {
            buttonEdgeColor.Enabled = !checkBoxEdgeColorTransparent.Checked;
            currentSetting.IsEdgeColorTransparent = checkBoxEdgeColorTransparent.Checked;
            previewForm?.UpdateStylePreview();
        }

        #endregion
    }
}
