/*
 * Lets the user edit a ruler layer's tick colors and their transparency flags, its label font and
 * font color, and a sample text held by the preview form. On Load the font list is filled from the
 * installed families, and updateControls writes the setting into the controls. Selecting entries
 * and setting values there raises the change handlers, so loading alone can already replace the
 * setting's font. Every handler writes into the setting object it was given and then asks the
 * optional preview form to redraw. Font handlers build a new Font from the current one and pass it
 * to setFont, which disposes only fonts this dialog made.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelneNor.DataEditor
{
  /// <summary>
  /// Provides methods to edit the style settings for instance of the RulerLayer class.
  /// </summary>
  public class FormStyleRuler : Form
  {
    // constants for calculation of the position of the ticks
    private const int offsetBaseX = 40;
    private const int intervalTicks = 10;
    private const int mainTickHeight = 15;
    private const int subTickHeight = 10;
    private const int offsetString = 3;

    // constants for the comboFontStyle elements
    private const int fontStyleRegular = 0;
    /// <summary>
    /// These are indices into comboBoxFontStyle's four items, whose order comes from the resources.
    /// Both switches map through them, so the item order must match.
    /// </summary>
    private const int fontStyleBold = 1;
    private const int fontStyleItalicBold = 2;
    private const int fontStyleItalic = 3;

    private RulerLayerStyleSetting currentSetting;	// style settings to edit
    private FormLayer previewForm;					// preview form to update before every change
    private Font madeFont;							// last font this dialog made, disposed when replaced

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxTicks;
    private System.Windows.Forms.CheckBox checkBoxSubTickColorTransparent;
    private System.Windows.Forms.CheckBox checkBoxMainTickColorTransparent;
    private System.Windows.Forms.Label labelSymbolesEdgeColor;
    private System.Windows.Forms.Button buttonSubTickColor;
    private System.Windows.Forms.Label labelMainTicklColor;
    private System.Windows.Forms.Button buttonMainTickColor;
    private System.Windows.Forms.GroupBox groupBoxFont;
    private System.Windows.Forms.Label labelSampeText;
    private System.Windows.Forms.TextBox textBoxSampleText;
    private System.Windows.Forms.ComboBox comboBoxFontStyle;
    private System.Windows.Forms.Label labelFontSize;
    private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
    private System.Windows.Forms.Button buttonFontColor;
    private System.Windows.Forms.ComboBox comboBoxFont;
    private System.Windows.Forms.Label labelFontColor;
    private System.Windows.Forms.ColorDialog colorDialogLayerSetting;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;

    public FormStyleRuler()
      : this(new RulerLayerStyleSetting(), null) {
    }
    /// <summary>
    /// Keeps the setting by reference, so edits land in the caller's object at once. The form may
    /// be null.
    /// </summary>
    public FormStyleRuler(RulerLayerStyleSetting setting, FormLayer form) {
      InitializeComponent();
      currentSetting = setting;
      previewForm = form;
    }

    // load setting in dialog
    private void FormRulerStyle_Load(object sender, System.EventArgs e) {
      // fill font list with all installed fonts
      System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
      comboBoxFont.Items.Clear();
      for (int i = 0; i < installedFonts.Families.Length; i++) {
        comboBoxFont.Items.Add(installedFonts.Families[i].Name);
      }
      installedFonts.Dispose();

      // Runs after the list is filled, because updateControls selects the stored family by
      // searching these items.
      updateControls();
    }

    /// <summary>
    /// Retrieve the setting and write it to the dialog elements.
    /// </summary>
    private void updateControls() {
      // ruler
      buttonMainTickColor.BackColor = currentSetting.MainTickColor;
      buttonSubTickColor.BackColor = currentSetting.SubTickColor;
      checkBoxMainTickColorTransparent.Checked = currentSetting.IsMainTickColorTransparent;
      buttonMainTickColor.Enabled = !currentSetting.IsMainTickColorTransparent;
      checkBoxSubTickColorTransparent.Checked = currentSetting.IsSubTickColorTransparent;
      buttonSubTickColor.Enabled = !currentSetting.IsSubTickColorTransparent;
      // font
      for (int i = 0; i < comboBoxFont.Items.Count; i++) {
        // Selecting an entry raises comboBoxFont_SelectedIndexChanged, which rebuilds the font in
        // pixel units; the index check skips that when the family is already shown. Example: a
        // stored 10-point Arial, with Arial found at index 3 and nothing selected, becomes a
        // 10-pixel Arial. If no name matches, the font stays as it is.
        if ((string)comboBoxFont.Items[i] == currentSetting.Font.FontFamily.Name && comboBoxFont.SelectedIndex != i) {
          comboBoxFont.SelectedIndex = i;
          break;
        }
      }
      // A change of index raises the style handler, which rebuilds the font. Styles with other
      // flags, such as Underline, fall to default and show as Regular.
      switch (currentSetting.Font.Style) {
        case FontStyle.Regular:
          comboBoxFontStyle.SelectedIndex = fontStyleRegular;
          break;
        case FontStyle.Bold:
          comboBoxFontStyle.SelectedIndex = fontStyleBold;
          break;
        case (FontStyle.Bold | FontStyle.Italic):
          comboBoxFontStyle.SelectedIndex = fontStyleItalicBold;
          break;
        case FontStyle.Italic:
          comboBoxFontStyle.SelectedIndex = fontStyleItalic;
          break;
        default:
          comboBoxFontStyle.SelectedIndex = fontStyleRegular;
          break;
      }
      // The stored size must lie in the control's 6–18 range, or NumericUpDown throws. A changed
      // value raises the size handler.
      numericUpDownFontSize.Value = (decimal)currentSetting.Font.Size;
      buttonFontColor.BackColor = currentSetting.FontColor;
      // With no preview form this sets Text to null, which the TextBox shows as empty.
      textBoxSampleText.Text = previewForm?.StylePreviewSampleText;
    }

    #region Eventhandling
    // change main tick color
    private void buttonMainTickColor_Click(object sender, System.EventArgs e) {
      // The dialog's result is not checked. On Cancel its Color keeps the button's color, so that
      // same color is written back.
      colorDialogLayerSetting.Color = buttonMainTickColor.BackColor;
      colorDialogLayerSetting.ShowDialog(this);

      buttonMainTickColor.BackColor = colorDialogLayerSetting.Color;
      currentSetting.MainTickColor = colorDialogLayerSetting.Color;

      previewForm?.UpdateStylePreview();
    }

    // change sub tick color
    private void buttonSubTickColor_Click(object sender, System.EventArgs e) {
      colorDialogLayerSetting.Color = buttonSubTickColor.BackColor;
      colorDialogLayerSetting.ShowDialog(this);

      buttonSubTickColor.BackColor = colorDialogLayerSetting.Color;
      currentSetting.SubTickColor = colorDialogLayerSetting.Color;

      previewForm?.UpdateStylePreview();
    }

    // main tick color transparent
    private void checkBoxMainTickColorTransparent_CheckedChanged(object sender, System.EventArgs e) {
      buttonMainTickColor.Enabled = !checkBoxMainTickColorTransparent.Checked;
      currentSetting.IsMainTickColorTransparent = checkBoxMainTickColorTransparent.Checked;

      previewForm?.UpdateStylePreview();
    }

    // sub color transparent
    private void checkBoxSubTickColorTransparent_CheckedChanged(object sender, System.EventArgs e) {
      buttonSubTickColor.Enabled = !checkBoxSubTickColorTransparent.Checked;
      currentSetting.IsSubTickColorTransparent = checkBoxSubTickColorTransparent.Checked;

      previewForm?.UpdateStylePreview();
    }

    // set the edited font; a font this dialog made and now replaces is disposed, while the font
    // it was given is kept, as the copy that Cancel restores shares it
    private void setFont(Font font) {
      // Trace: on the first change the setting still holds the given font, and madeFont is null,
      // so nothing is disposed. From then on the setting holds madeFont, which is disposed before
      // the new font replaces it.
      if (currentSetting.Font == madeFont)
        madeFont.Dispose();
      currentSetting.Font = madeFont = font;
    }

    // change the font family
    private void comboBoxFont_SelectedIndexChanged(object sender, System.EventArgs e) {
      // Every font change builds a new Font in pixel units from the current size and style; the
      // unit is always Pixel, whatever unit the stored font used. A family that lacks the current
      // style keeps the font, and the controls show it again.
      try {
        // The new Font reads the current font's size and style before setFont can dispose it. On
        // failure, updateControls selects the stored font's family again, so the list stops
        // showing the family that failed.
        setFont(new Font(comboBoxFont.Text, currentSetting.Font.Size, currentSetting.Font.Style, GraphicsUnit.Pixel));
      }
      catch (ArgumentException) {
        updateControls();
        return;
      }

      previewForm?.UpdateStylePreview();
    }

    // change the font size
    private void numericUpDownFontSize_ValueChanged(object sender, System.EventArgs e) {
      // decimal.ToInt32 truncates, so a value of 12.5 gives a 12-pixel font. Family and style are
      // kept.
      setFont(new Font(currentSetting.Font.FontFamily, decimal.ToInt32(numericUpDownFontSize.Value), currentSetting.Font.Style, GraphicsUnit.Pixel));

      previewForm?.UpdateStylePreview();
    }

    // change the font Style
    private void comboBoxFontStyle_SelectedIndexChanged(object sender, System.EventArgs e) {
      // Starting at Regular means an index outside the four cases, such as -1, yields Regular.
      FontStyle style = System.Drawing.FontStyle.Regular;
      switch (comboBoxFontStyle.SelectedIndex) {
        case fontStyleRegular:
          style = System.Drawing.FontStyle.Regular;
          break;
        case fontStyleBold:
          style = System.Drawing.FontStyle.Bold;
          break;
        case fontStyleItalicBold:
          style = (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
          break;
        case fontStyleItalic:
          style = System.Drawing.FontStyle.Italic;
          break;
      }
      try {
        setFont(new Font(currentSetting.Font.FontFamily, currentSetting.Font.Size, style, GraphicsUnit.Pixel));
      }
      catch (ArgumentException) {
        // updateControls sets the style list back to the stored style, which raises this handler
        // once more with that style.
        updateControls();
        return;
      }

      previewForm?.UpdateStylePreview();
    }

    // change font color
    private void buttonFontColor_Click(object sender, System.EventArgs e) {
      colorDialogLayerSetting.Color = buttonFontColor.BackColor;
      colorDialogLayerSetting.ShowDialog(this);

      buttonFontColor.BackColor = colorDialogLayerSetting.Color;
      currentSetting.FontColor = colorDialogLayerSetting.Color;

      previewForm?.UpdateStylePreview();
    }

    // change the sample text
    private void textBoxSampleText_TextChanged(object sender, System.EventArgs e) {
      // The text is stored on the preview form, not in the setting, so with no preview form it is
      // dropped.
      if (previewForm != null) previewForm.StylePreviewSampleText = textBoxSampleText.Text;

      previewForm?.UpdateStylePreview();
    }
    #endregion

    /// <summary>
    /// madeFont is not disposed here, since it may still be the font the setting holds.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The size control allows 6–18 and starts at 12. Handlers are attached only after initial
    /// values are set, so building the form fires none of them.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStyleRuler));
      this.groupBoxTicks = new System.Windows.Forms.GroupBox();
      this.checkBoxSubTickColorTransparent = new System.Windows.Forms.CheckBox();
      this.checkBoxMainTickColorTransparent = new System.Windows.Forms.CheckBox();
      this.labelSymbolesEdgeColor = new System.Windows.Forms.Label();
      this.buttonSubTickColor = new System.Windows.Forms.Button();
      this.labelMainTicklColor = new System.Windows.Forms.Label();
      this.buttonMainTickColor = new System.Windows.Forms.Button();
      this.groupBoxFont = new System.Windows.Forms.GroupBox();
      this.labelSampeText = new System.Windows.Forms.Label();
      this.textBoxSampleText = new System.Windows.Forms.TextBox();
      this.comboBoxFontStyle = new System.Windows.Forms.ComboBox();
      this.labelFontSize = new System.Windows.Forms.Label();
      this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
      this.buttonFontColor = new System.Windows.Forms.Button();
      this.comboBoxFont = new System.Windows.Forms.ComboBox();
      this.labelFontColor = new System.Windows.Forms.Label();
      this.colorDialogLayerSetting = new System.Windows.Forms.ColorDialog();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.groupBoxTicks.SuspendLayout();
      this.groupBoxFont.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBoxTicks
      // 
      this.groupBoxTicks.Controls.Add(this.checkBoxSubTickColorTransparent);
      this.groupBoxTicks.Controls.Add(this.checkBoxMainTickColorTransparent);
      this.groupBoxTicks.Controls.Add(this.labelSymbolesEdgeColor);
      this.groupBoxTicks.Controls.Add(this.buttonSubTickColor);
      this.groupBoxTicks.Controls.Add(this.labelMainTicklColor);
      this.groupBoxTicks.Controls.Add(this.buttonMainTickColor);
      resources.ApplyResources(this.groupBoxTicks, "groupBoxTicks");
      this.groupBoxTicks.Name = "groupBoxTicks";
      this.groupBoxTicks.TabStop = false;
      // 
      // checkBoxSubTickColorTransparent
      // 
      resources.ApplyResources(this.checkBoxSubTickColorTransparent, "checkBoxSubTickColorTransparent");
      this.checkBoxSubTickColorTransparent.Name = "checkBoxSubTickColorTransparent";
      this.checkBoxSubTickColorTransparent.UseVisualStyleBackColor = true;
      this.checkBoxSubTickColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxSubTickColorTransparent_CheckedChanged);
      // 
      // checkBoxMainTickColorTransparent
      // 
      resources.ApplyResources(this.checkBoxMainTickColorTransparent, "checkBoxMainTickColorTransparent");
      this.checkBoxMainTickColorTransparent.Name = "checkBoxMainTickColorTransparent";
      this.checkBoxMainTickColorTransparent.UseVisualStyleBackColor = true;
      this.checkBoxMainTickColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxMainTickColorTransparent_CheckedChanged);
      // 
      // labelSymbolesEdgeColor
      // 
      resources.ApplyResources(this.labelSymbolesEdgeColor, "labelSymbolesEdgeColor");
      this.labelSymbolesEdgeColor.Name = "labelSymbolesEdgeColor";
      // 
      // buttonSubTickColor
      // 
      resources.ApplyResources(this.buttonSubTickColor, "buttonSubTickColor");
      this.buttonSubTickColor.Name = "buttonSubTickColor";
      this.buttonSubTickColor.UseVisualStyleBackColor = true;
      this.buttonSubTickColor.Click += new System.EventHandler(this.buttonSubTickColor_Click);
      // 
      // labelMainTicklColor
      // 
      resources.ApplyResources(this.labelMainTicklColor, "labelMainTicklColor");
      this.labelMainTicklColor.Name = "labelMainTicklColor";
      // 
      // buttonMainTickColor
      // 
      resources.ApplyResources(this.buttonMainTickColor, "buttonMainTickColor");
      this.buttonMainTickColor.Name = "buttonMainTickColor";
      this.buttonMainTickColor.UseVisualStyleBackColor = true;
      this.buttonMainTickColor.Click += new System.EventHandler(this.buttonMainTickColor_Click);
      // 
      // groupBoxFont
      // 
      this.groupBoxFont.Controls.Add(this.labelSampeText);
      this.groupBoxFont.Controls.Add(this.textBoxSampleText);
      this.groupBoxFont.Controls.Add(this.comboBoxFontStyle);
      this.groupBoxFont.Controls.Add(this.labelFontSize);
      this.groupBoxFont.Controls.Add(this.numericUpDownFontSize);
      this.groupBoxFont.Controls.Add(this.buttonFontColor);
      this.groupBoxFont.Controls.Add(this.comboBoxFont);
      this.groupBoxFont.Controls.Add(this.labelFontColor);
      resources.ApplyResources(this.groupBoxFont, "groupBoxFont");
      this.groupBoxFont.Name = "groupBoxFont";
      this.groupBoxFont.TabStop = false;
      // 
      // labelSampeText
      // 
      resources.ApplyResources(this.labelSampeText, "labelSampeText");
      this.labelSampeText.Name = "labelSampeText";
      // 
      // textBoxSampleText
      // 
      resources.ApplyResources(this.textBoxSampleText, "textBoxSampleText");
      this.textBoxSampleText.Name = "textBoxSampleText";
      this.textBoxSampleText.TextChanged += new System.EventHandler(this.textBoxSampleText_TextChanged);
      // 
      // comboBoxFontStyle
      // 
      this.comboBoxFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxFontStyle.FormattingEnabled = true;
      this.comboBoxFontStyle.Items.AddRange(new object[] {
            resources.GetString("comboBoxFontStyle.Items"),
            resources.GetString("comboBoxFontStyle.Items1"),
            resources.GetString("comboBoxFontStyle.Items2"),
            resources.GetString("comboBoxFontStyle.Items3")});
      resources.ApplyResources(this.comboBoxFontStyle, "comboBoxFontStyle");
      this.comboBoxFontStyle.Name = "comboBoxFontStyle";
      this.comboBoxFontStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontStyle_SelectedIndexChanged);
      // 
      // labelFontSize
      // 
      resources.ApplyResources(this.labelFontSize, "labelFontSize");
      this.labelFontSize.Name = "labelFontSize";
      // 
      // numericUpDownFontSize
      // 
      resources.ApplyResources(this.numericUpDownFontSize, "numericUpDownFontSize");
      this.numericUpDownFontSize.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
      this.numericUpDownFontSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
      this.numericUpDownFontSize.Name = "numericUpDownFontSize";
      this.numericUpDownFontSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.numericUpDownFontSize.ValueChanged += new System.EventHandler(this.numericUpDownFontSize_ValueChanged);
      // 
      // buttonFontColor
      // 
      resources.ApplyResources(this.buttonFontColor, "buttonFontColor");
      this.buttonFontColor.Name = "buttonFontColor";
      this.buttonFontColor.UseVisualStyleBackColor = true;
      this.buttonFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
      // 
      // comboBoxFont
      // 
      this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxFont.FormattingEnabled = true;
      resources.ApplyResources(this.comboBoxFont, "comboBoxFont");
      this.comboBoxFont.Name = "comboBoxFont";
      this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.comboBoxFont_SelectedIndexChanged);
      // 
      // labelFontColor
      // 
      resources.ApplyResources(this.labelFontColor, "labelFontColor");
      this.labelFontColor.Name = "labelFontColor";
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      // 
      // FormStyleRuler
      // 
      this.AcceptButton = this.buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupBoxFont);
      this.Controls.Add(this.groupBoxTicks);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormStyleRuler";
      this.Load += new System.EventHandler(this.FormRulerStyle_Load);
      this.groupBoxTicks.ResumeLayout(false);
      this.groupBoxTicks.PerformLayout();
      this.groupBoxFont.ResumeLayout(false);
      this.groupBoxFont.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
