/*
 * Lets the user edit a mask layer's fill and edge colors and whether each is transparent. The
 * constructor keeps the setting object and an optional preview form. On Load, updateControls
 * copies the setting into the controls. Each button or checkbox handler then writes straight into
 * that same setting object and asks the preview form, when there is one, to redraw. Nothing is
 * buffered, so every edit reaches the caller's object at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PelneNor.DataEditor
{
  /// <summary>
  /// Provides methods to edit the style settings of a mask layer.
  /// </summary>
  public class FormStyleMask : Form
  {
		private const int bandWidth = 100;		// width of the color bands in the preview
		private const int bandHeight = 6;		// height of the color bands in the preview

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxMasks;
    private System.Windows.Forms.CheckBox checkBoxEdgeColorTransparent;
    private System.Windows.Forms.CheckBox checkBoxFillColorTransparent;
    private System.Windows.Forms.Label labelSymbolesEdgeColor;
    private System.Windows.Forms.Button buttonEdgeColor;
    private System.Windows.Forms.Label labelSymbolsFillColor;
    private System.Windows.Forms.Button buttonFillColor;
    private System.Windows.Forms.ColorDialog colorDialogLayerSetting;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;

		private LayerStyleSetting currentSetting;	// style settings to edit
    private FormLayer previewForm;				// preview form to update before every change

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStyleMask));
			this.groupBoxMasks = new System.Windows.Forms.GroupBox();
			this.checkBoxEdgeColorTransparent = new System.Windows.Forms.CheckBox();
			this.checkBoxFillColorTransparent = new System.Windows.Forms.CheckBox();
			this.labelSymbolesEdgeColor = new System.Windows.Forms.Label();
			this.buttonEdgeColor = new System.Windows.Forms.Button();
			this.labelSymbolsFillColor = new System.Windows.Forms.Label();
			this.buttonFillColor = new System.Windows.Forms.Button();
			this.colorDialogLayerSetting = new System.Windows.Forms.ColorDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxMasks.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxMasks
			// 
			this.groupBoxMasks.Controls.Add(this.checkBoxEdgeColorTransparent);
			this.groupBoxMasks.Controls.Add(this.checkBoxFillColorTransparent);
			this.groupBoxMasks.Controls.Add(this.labelSymbolesEdgeColor);
			this.groupBoxMasks.Controls.Add(this.buttonEdgeColor);
			this.groupBoxMasks.Controls.Add(this.labelSymbolsFillColor);
			this.groupBoxMasks.Controls.Add(this.buttonFillColor);
			resources.ApplyResources(this.groupBoxMasks, "groupBoxMasks");
			this.groupBoxMasks.Name = "groupBoxMasks";
			this.groupBoxMasks.TabStop = false;
			// 
			// checkBoxEdgeColorTransparent
			// 
			resources.ApplyResources(this.checkBoxEdgeColorTransparent, "checkBoxEdgeColorTransparent");
			this.checkBoxEdgeColorTransparent.Name = "checkBoxEdgeColorTransparent";
			this.checkBoxEdgeColorTransparent.UseVisualStyleBackColor = true;
			this.checkBoxEdgeColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxEdgeColorTransparent_CheckedChanged);
			// 
			// checkBoxFillColorTransparent
			// 
			resources.ApplyResources(this.checkBoxFillColorTransparent, "checkBoxFillColorTransparent");
			this.checkBoxFillColorTransparent.Name = "checkBoxFillColorTransparent";
			this.checkBoxFillColorTransparent.UseVisualStyleBackColor = true;
			this.checkBoxFillColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxFillColorTransparent_CheckedChanged);
			// 
			// labelSymbolesEdgeColor
			// 
			resources.ApplyResources(this.labelSymbolesEdgeColor, "labelSymbolesEdgeColor");
			this.labelSymbolesEdgeColor.Name = "labelSymbolesEdgeColor";
			// 
			// buttonEdgeColor
			// 
			resources.ApplyResources(this.buttonEdgeColor, "buttonEdgeColor");
			this.buttonEdgeColor.Name = "buttonEdgeColor";
			this.buttonEdgeColor.UseVisualStyleBackColor = true;
			this.buttonEdgeColor.Click += new System.EventHandler(this.buttonEdgeColor_Click);
			// 
			// labelSymbolsFillColor
			// 
			resources.ApplyResources(this.labelSymbolsFillColor, "labelSymbolsFillColor");
			this.labelSymbolsFillColor.Name = "labelSymbolsFillColor";
			// 
			// buttonFillColor
			// 
			resources.ApplyResources(this.buttonFillColor, "buttonFillColor");
			this.buttonFillColor.Name = "buttonFillColor";
			this.buttonFillColor.UseVisualStyleBackColor = true;
			this.buttonFillColor.Click += new System.EventHandler(this.buttonFillColor_Click);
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
			// FormStyleMask
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxMasks);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormStyleMask";
			this.Load += new System.EventHandler(this.FormMaskStyle_Load);
			this.groupBoxMasks.ResumeLayout(false);
			this.groupBoxMasks.PerformLayout();
			this.ResumeLayout(false);

		}

    /// <summary>
    /// Parameterless constructor passes a null preview form; the handlers then update no
    /// preview.
    /// </summary>
    public FormStyleMask()
      : this(new LayerStyleSetting(), null) {
    }
    /// <summary>
    /// Keeps the given setting by reference, so the handlers change the caller's object rather than
    /// a copy. The form may be null; every handler reaches it only through ?. and then skips the
    /// preview.
    /// </summary>
    public FormStyleMask(LayerStyleSetting setting, FormLayer form) {
      InitializeComponent();
      currentSetting = setting;
      previewForm = form;
    }

    // load setting in dialog
    private void FormMaskStyle_Load(object sender, System.EventArgs e) {
      updateControls();
    }

    /// <summary>
    /// Retrieve the setting and write it to the dialog elements.
    /// </summary>
    private void updateControls() {
      buttonFillColor.BackColor = currentSetting.FillColor;
      buttonEdgeColor.BackColor = currentSetting.EdgeColor;
      // Assigning Checked raises CheckedChanged only when the value changes. On Load, a stored
      // transparent flag therefore runs its handler, which writes the same flag back and refreshes
      // the preview. The Enabled lines cover the unchanged case, where no event fires.
      checkBoxFillColorTransparent.Checked = currentSetting.IsFillColorTransparent;
      buttonFillColor.Enabled = !currentSetting.IsFillColorTransparent;
      checkBoxEdgeColorTransparent.Checked = currentSetting.IsEdgeColorTransparent;
      buttonEdgeColor.Enabled = !currentSetting.IsEdgeColorTransparent;
    }

    #region Eventhandling

    // change fill color
    private void buttonFillColor_Click(object sender, System.EventArgs e) {
      // The dialog opens at the button's current color, and its result is not checked. On Cancel
      // its Color keeps that start value, so the same color is written back and the preview still
      // refreshes.
      colorDialogLayerSetting.Color = buttonFillColor.BackColor;
      colorDialogLayerSetting.ShowDialog(this);

      buttonFillColor.BackColor = colorDialogLayerSetting.Color;
      currentSetting.FillColor = colorDialogLayerSetting.Color;

      previewForm?.UpdateStylePreview();
    }

    // change edge color
    private void buttonEdgeColor_Click(object sender, System.EventArgs e) {
      // Same flow as the fill color, applied to the edge color.
      colorDialogLayerSetting.Color = buttonEdgeColor.BackColor;
      colorDialogLayerSetting.ShowDialog(this);

      buttonEdgeColor.BackColor = colorDialogLayerSetting.Color;
      currentSetting.EdgeColor = colorDialogLayerSetting.Color;

      previewForm?.UpdateStylePreview();
    }

    // fill color transparent
    private void checkBoxFillColorTransparent_CheckedChanged(object sender, System.EventArgs e) {
      // Only the flag changes; the stored fill color stays, so clearing the box later brings back
      // the earlier color.
      buttonFillColor.Enabled = !checkBoxFillColorTransparent.Checked;
      currentSetting.IsFillColorTransparent = checkBoxFillColorTransparent.Checked;

      previewForm?.UpdateStylePreview();
    }

    // edge color transparent
    private void checkBoxEdgeColorTransparent_CheckedChanged(object sender, System.EventArgs e) {
      buttonEdgeColor.Enabled = !checkBoxEdgeColorTransparent.Checked;
      currentSetting.IsEdgeColorTransparent = checkBoxEdgeColorTransparent.Checked;

      previewForm?.UpdateStylePreview();
    }
    #endregion
  }
}
