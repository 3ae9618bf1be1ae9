namespace PelneNor.DataEditor
{
	partial class FormLayerStyleOption
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelFont = new System.Windows.Forms.Label();
			this.labelFontValue = new System.Windows.Forms.Label();
			this.buttonFont = new System.Windows.Forms.Button();
			this.checkBoxOutlineMode = new System.Windows.Forms.CheckBox();
			this.labelOutlineModeThreshold = new System.Windows.Forms.Label();
			this.numericUpDownOutlineModeThreshold = new System.Windows.Forms.NumericUpDown();
			this.checkBoxDatasetNameVisible = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.fontDialogDetail = new System.Windows.Forms.FontDialog();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutlineModeThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// labelFont
			// 
			this.labelFont.Location = new System.Drawing.Point(12, 15);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new System.Drawing.Size(120, 20);
			this.labelFont.Text = "Detail window font:";
			// 
			// labelFontValue
			// 
			this.labelFontValue.Location = new System.Drawing.Point(135, 15);
			this.labelFontValue.Name = "labelFontValue";
			this.labelFontValue.Size = new System.Drawing.Size(160, 20);
			// 
			// buttonFont
			// 
			this.buttonFont.Location = new System.Drawing.Point(300, 10);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(75, 23);
			this.buttonFont.Text = "Font...";
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// checkBoxOutlineMode
			// 
			this.checkBoxOutlineMode.Location = new System.Drawing.Point(12, 45);
			this.checkBoxOutlineMode.Name = "checkBoxOutlineMode";
			this.checkBoxOutlineMode.Size = new System.Drawing.Size(360, 20);
			this.checkBoxOutlineMode.Text = "Outline mode (reduce the data shown)";
			this.checkBoxOutlineMode.CheckedChanged += new System.EventHandler(this.checkBoxOutlineMode_CheckedChanged);
			// 
			// labelOutlineModeThreshold
			// 
			this.labelOutlineModeThreshold.Location = new System.Drawing.Point(30, 73);
			this.labelOutlineModeThreshold.Name = "labelOutlineModeThreshold";
			this.labelOutlineModeThreshold.Size = new System.Drawing.Size(150, 20);
			this.labelOutlineModeThreshold.Text = "From this many records:";
			// 
			// numericUpDownOutlineModeThreshold
			// 
			this.numericUpDownOutlineModeThreshold.Location = new System.Drawing.Point(185, 71);
			this.numericUpDownOutlineModeThreshold.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
			this.numericUpDownOutlineModeThreshold.Name = "numericUpDownOutlineModeThreshold";
			this.numericUpDownOutlineModeThreshold.Size = new System.Drawing.Size(110, 20);
			this.numericUpDownOutlineModeThreshold.ValueChanged += new System.EventHandler(this.numericUpDownOutlineModeThreshold_ValueChanged);
			// 
			// checkBoxDatasetNameVisible
			// 
			this.checkBoxDatasetNameVisible.Location = new System.Drawing.Point(12, 103);
			this.checkBoxDatasetNameVisible.Name = "checkBoxDatasetNameVisible";
			this.checkBoxDatasetNameVisible.Size = new System.Drawing.Size(360, 20);
			this.checkBoxDatasetNameVisible.Text = "Show dataset names";
			this.checkBoxDatasetNameVisible.CheckedChanged += new System.EventHandler(this.checkBoxDatasetNameVisible_CheckedChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(219, 138);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(300, 138);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			// 
			// FormLayerStyleOption
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(387, 173);
			this.Controls.Add(this.labelFont);
			this.Controls.Add(this.labelFontValue);
			this.Controls.Add(this.buttonFont);
			this.Controls.Add(this.checkBoxOutlineMode);
			this.Controls.Add(this.labelOutlineModeThreshold);
			this.Controls.Add(this.numericUpDownOutlineModeThreshold);
			this.Controls.Add(this.checkBoxDatasetNameVisible);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLayerStyleOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Other settings";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOutlineModeThreshold)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label labelFont;
		private System.Windows.Forms.Label labelFontValue;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.CheckBox checkBoxOutlineMode;
		private System.Windows.Forms.Label labelOutlineModeThreshold;
		private System.Windows.Forms.NumericUpDown numericUpDownOutlineModeThreshold;
		private System.Windows.Forms.CheckBox checkBoxDatasetNameVisible;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.FontDialog fontDialogDetail;
	}
}
