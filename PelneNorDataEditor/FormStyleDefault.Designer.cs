namespace PelneNor.DataEditor
{
    partial class FormStyleDefault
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStyleDefault));
            this.groupBoxRecords = new System.Windows.Forms.GroupBox();
            this.checkBoxEdgeColorTransparent = new System.Windows.Forms.CheckBox();
            this.checkBoxFillColorTransparent = new System.Windows.Forms.CheckBox();
            this.labelEdgeColor = new System.Windows.Forms.Label();
            this.buttonEdgeColor = new System.Windows.Forms.Button();
            this.labelFillColor = new System.Windows.Forms.Label();
            this.buttonFillColor = new System.Windows.Forms.Button();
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxRecords.SuspendLayout();
            this.groupBoxFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRecords
            // 
            this.groupBoxRecords.Controls.Add(this.checkBoxEdgeColorTransparent);
            this.groupBoxRecords.Controls.Add(this.checkBoxFillColorTransparent);
            this.groupBoxRecords.Controls.Add(this.labelEdgeColor);
            this.groupBoxRecords.Controls.Add(this.buttonEdgeColor);
            this.groupBoxRecords.Controls.Add(this.labelFillColor);
            this.groupBoxRecords.Controls.Add(this.buttonFillColor);
            resources.ApplyResources(this.groupBoxRecords, "groupBoxRecords");
            this.groupBoxRecords.Name = "groupBoxRecords";
            this.groupBoxRecords.TabStop = false;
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
            // labelEdgeColor
            // 
            resources.ApplyResources(this.labelEdgeColor, "labelEdgeColor");
            this.labelEdgeColor.Name = "labelEdgeColor";
            // 
            // buttonEdgeColor
            // 
            resources.ApplyResources(this.buttonEdgeColor, "buttonEdgeColor");
            this.buttonEdgeColor.Name = "buttonEdgeColor";
            this.buttonEdgeColor.UseVisualStyleBackColor = true;
            this.buttonEdgeColor.Click += new System.EventHandler(this.buttonEdgeColor_Click);
            // 
            // labelFillColor
            // 
            resources.ApplyResources(this.labelFillColor, "labelFillColor");
            this.labelFillColor.Name = "labelFillColor";
            // 
            // buttonFillColor
            // 
            resources.ApplyResources(this.buttonFillColor, "buttonFillColor");
            this.buttonFillColor.Name = "buttonFillColor";
            this.buttonFillColor.UseVisualStyleBackColor = true;
            this.buttonFillColor.Click += new System.EventHandler(this.buttonFillColor_Click);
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
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormStyleDefault
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxFont);
            this.Controls.Add(this.groupBoxRecords);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStyleDefault";
            this.Load += new System.EventHandler(this.FormChronologicalTableStyle_Load);
            this.groupBoxRecords.ResumeLayout(false);
            this.groupBoxRecords.PerformLayout();
            this.groupBoxFont.ResumeLayout(false);
            this.groupBoxFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxRecords;
        private System.Windows.Forms.CheckBox checkBoxEdgeColorTransparent;
        private System.Windows.Forms.CheckBox checkBoxFillColorTransparent;
        private System.Windows.Forms.Label labelEdgeColor;
        private System.Windows.Forms.Button buttonEdgeColor;
        private System.Windows.Forms.Label labelFillColor;
        private System.Windows.Forms.Button buttonFillColor;
        private System.Windows.Forms.GroupBox groupBoxFont;
        private System.Windows.Forms.ComboBox comboBoxFontStyle;
        private System.Windows.Forms.Label labelFontSize;
        private System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.Button buttonFontColor;
        private System.Windows.Forms.ComboBox comboBoxFont;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.ColorDialog colorDialogLayerSetting;
        private System.Windows.Forms.Label labelSampeText;
        private System.Windows.Forms.TextBox textBoxSampleText;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
