/*
 * Edits one LayerStyleSetting in a dialog: fill and edge colors, whether each is transparent, and
 * the font family, style, pixel size and color. On load the font list is filled from the installed
 * families, then updateControls copies the setting into the controls. Each control handler writes
 * its value straight into the setting and, when a FormLayer was passed in, asks it to redraw its
 * preview. Font changes all go through setFont, which builds a new pixel-unit Font and disposes
 * only the fonts this dialog made.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace PelneNor.DataEditor
{
    public partial class FormStyleDefault : Form
    {
        /// <summary>
        /// Read by updateControls and written by every handler; its Font must not be null, since
        /// updateControls and the font handlers read its family, size and style.
        /// </summary>
        private LayerStyleSetting currentSetting;

        private const int bandWidth = 100;
        private const int bandHeight = 6;
        private const int offsetString = 7;

        /// <summary>
        /// These indexes follow the order of the comboBoxFontStyle items.
        /// </summary>
        private const int fontStyleRegular = 0;
        private const int fontStyleBold = 1;
        private const int fontStyleItalicBold = 2;
        private const int fontStyleItalic = 3;

        private FormLayer previewForm;
        /// <summary>
        /// Last Font that setFont stored, so setFont can tell a font this dialog made from the one
        /// the setting came with.
        /// </summary>
        private Font madeFont;

        /// <summary>
        /// With no FormLayer, every preview call below is skipped by the null-conditional operator.
        /// </summary>
        public FormStyleDefault()
            : this(new LayerStyleSetting(), null)
        {
        }

        /// <summary>
        /// The setting is edited in place and this form keeps no copy to restore on Cancel. Every
        /// handler updates form's preview, when there is a form.
        /// </summary>
        public FormStyleDefault(LayerStyleSetting setting, FormLayer form)
        {
            InitializeComponent();
            currentSetting = setting;
            previewForm = form;
        }

        /// <summary>
        /// The font list must be filled before updateControls runs, or the family lookup there
        /// finds nothing to select.
        /// </summary>
        private void FormChronologicalTableStyle_Load(object sender, EventArgs e)
        {
            // フォント一覧を作成
            InstalledFontCollection fonts = new InstalledFontCollection();
            this.comboBoxFont.Items.Clear();
            for (int i = 0; i < fonts.Families.Length; i++)
            {
                comboBoxFont.Items.Add(fonts.Families[i].Name);
            }
            // Only the family names are kept as strings, so the collection can be disposed here.
            fonts.Dispose();
            updateControls();
        }

        /// <summary>
        /// Setting a control's value here raises its change handler when the value differs, so
        /// calling this can rebuild the font and refresh the preview again.
        /// </summary>
        private void updateControls()
        {
            this.buttonFillColor.BackColor = currentSetting.FillColor;
            this.buttonEdgeColor.BackColor = currentSetting.EdgeColor;

            this.checkBoxFillColorTransparent.Checked = currentSetting.IsFillColorTransparent;
            this.buttonFillColor.Enabled = !currentSetting.IsFillColorTransparent;
            this.checkBoxEdgeColorTransparent.Checked = currentSetting.IsEdgeColorTransparent;
            this.buttonEdgeColor.Enabled = !currentSetting.IsEdgeColorTransparent;

            // Skipping an item that is already selected avoids raising
            // comboBoxFont_SelectedIndexChanged again. If no installed family has the setting's
            // name, the selection stays unchanged.
            for (int i = 0; i < comboBoxFont.Items.Count; i++)
            {
                if (((string)comboBoxFont.Items[i] == currentSetting.Font.FontFamily.Name)
                    && comboBoxFont.SelectedIndex != i)
                {
                    comboBoxFont.SelectedIndex = i;
                    break;
                }
            }

            // Styles with Underline or Strikeout fall to default and show as Regular; if that
            // changes the index, the style handler rebuilds the font as Regular. For example,
            // Bold|Underline becomes Regular.
            switch (currentSetting.Font.Style)
            {
                case FontStyle.Regular:
                    this.comboBoxFontStyle.SelectedIndex = fontStyleRegular;
                    break;
                case FontStyle.Bold:
                    this.comboBoxFontStyle.SelectedIndex = fontStyleBold;
                    break;
                case FontStyle.Bold | FontStyle.Italic:
                    this.comboBoxFontStyle.SelectedIndex = fontStyleItalicBold;
                    break;
                case FontStyle.Italic:
                    this.comboBoxFontStyle.SelectedIndex = fontStyleItalic;
                    break;
                default:
                    this.comboBoxFontStyle.SelectedIndex = fontStyleRegular;
                    break;
            }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
            // the setting's font size must lie between 6 and 18.
            this.numericUpDownFontSize.Value = (decimal)currentSetting.Font.Size;
            this.buttonFontColor.BackColor = currentSetting.FontColor;

            // With no preview form this sets null, which the TextBox shows as empty; the
            // TextChanged this raises writes the text back to the preview form.
            this.textBoxSampleText.Text = previewForm?.StylePreviewSampleText;
        }

        /// <summary>
        /// Sets the edited font. A font that this dialog made and now replaces is disposed; the
        /// font it was given is kept, as the copy that Cancel restores shares it.
        /// </summary>
        private void setFont(Font font)
        {
            // The check is on the same object. On the first call madeFont is null, so the font the
            // setting arrived with is never disposed here.
            if (currentSetting.Font == madeFont)
                madeFont.Dispose();
            currentSetting.Font = madeFont = font;
        }

        private void buttonFillColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the button's color, which updateControls set from the setting.
            colorDialogLayerSetting.Color = buttonFillColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonFillColor.BackColor = colorDialogLayerSetting.Color;
            currentSetting.FillColor = colorDialogLayerSetting.Color;

            previewForm?.UpdateStylePreview();
        }

        private void buttonEdgeColor_Click(object sender, EventArgs e)
        {
            colorDialogLayerSetting.Color = buttonEdgeColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonEdgeColor.BackColor = colorDialogLayerSetting.Color;
            currentSetting.EdgeColor = colorDialogLayerSetting.Color;

            previewForm?.UpdateStylePreview();
        }

        private void checkBoxFillColorTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the button state in step with the check box, as updateControls does.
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

        private void comboBoxFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sizes are in pixels, so the range of 6 to 18 means pixels, not points. A family
            // that lacks the current style keeps the font, and the controls show it again.
            try
            {
                setFont(new Font(
                    comboBoxFont.Text,
                    currentSetting.Font.Size,
                    currentSetting.Font.Style,
                    GraphicsUnit.Pixel));
            }
            catch (ArgumentException)
            {
                // Restores the combo to the setting's family, which raises this handler once more
                // with a name that already worked.
                updateControls();
                return;
            }

            previewForm?.UpdateStylePreview();
        }

        private void numericUpDownFontSize_ValueChanged(object sender, EventArgs e)
        {
            // Decimal.ToInt32 drops any fraction, so 12.7 becomes a 12-pixel font. Family and
            // style come from the font in use, so no ArgumentException is caught here.
            setFont(new Font(
                currentSetting.Font.FontFamily,
                Decimal.ToInt32(numericUpDownFontSize.Value),
                currentSetting.Font.Style,
                GraphicsUnit.Pixel));

            previewForm?.UpdateStylePreview();
        }

        private void comboBoxFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays Regular when SelectedIndex matches no case, such as -1.
            FontStyle fontStyle = FontStyle.Regular;

            switch (this.comboBoxFontStyle.SelectedIndex)
            {
                case fontStyleRegular:
                    fontStyle = FontStyle.Regular;
                    break;
                case fontStyleBold:
                    fontStyle = FontStyle.Bold;
                    break;
                case fontStyleItalicBold:
                    fontStyle = FontStyle.Bold | FontStyle.Italic;
                    break;
                case fontStyleItalic:
                    fontStyle = FontStyle.Italic;
                    break;
            }

            try
            {
                setFont(new Font(
                    currentSetting.Font.FontFamily,
                    currentSetting.Font.Size,
                    fontStyle,
                    GraphicsUnit.Pixel));
            }
            catch (ArgumentException)
            {
                updateControls();
                return;
            }

            previewForm?.UpdateStylePreview();
        }

        private void buttonFontColor_Click(object sender, EventArgs e)
        {
            this.colorDialogLayerSetting.Color = this.buttonFontColor.BackColor;
            this.colorDialogLayerSetting.ShowDialog(this);
            this.buttonFontColor.BackColor = this.colorDialogLayerSetting.Color;
            currentSetting.FontColor = this.colorDialogLayerSetting.Color;

            previewForm?.UpdateStylePreview();
        }

        private void textBoxSampleText_TextChanged(object sender, EventArgs e)
        {
            // The sample text is stored on the preview form, not in the setting, and
            // updateControls reads it back from there.
            if (previewForm != null) previewForm.StylePreviewSampleText = textBoxSampleText.Text;
            previewForm?.UpdateStylePreview();
        }
    }
}
