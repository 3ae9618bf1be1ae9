namespace PelneNor.DataEditor
{
	partial class FormStyleLineChart
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStyleLineChart));
			this.groupBoxLine = new System.Windows.Forms.GroupBox();
			this.labelLineWidth = new System.Windows.Forms.Label();
			this.buttonLineColor = new System.Windows.Forms.Button();
			this.numericUpDownLineWidth = new System.Windows.Forms.NumericUpDown();
			this.labelLineColor = new System.Windows.Forms.Label();
			this.groupBoxSymbols = new System.Windows.Forms.GroupBox();
			this.checkBoxEdgeColorTransparent = new System.Windows.Forms.CheckBox();
			this.checkBoxFillColorTransparent = new System.Windows.Forms.CheckBox();
			this.panelSymbols = new System.Windows.Forms.Panel();
			this.comboBoxSymbolShape = new System.Windows.Forms.ComboBox();
			this.labelSymbleSize = new System.Windows.Forms.Label();
			this.numericUpDownSymbleSize = new System.Windows.Forms.NumericUpDown();
			this.labelSymboleShape = new System.Windows.Forms.Label();
			this.labelSymbolesEdgeColor = new System.Windows.Forms.Label();
			this.buttonEdgeColor = new System.Windows.Forms.Button();
			this.labelSymbolsFillColor = new System.Windows.Forms.Label();
			this.buttonFillColor = new System.Windows.Forms.Button();
			this.colorDialogLayerSetting = new System.Windows.Forms.ColorDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineWidth)).BeginInit();
			this.groupBoxSymbols.SuspendLayout();
			this.panelSymbols.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSymbleSize)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxLine
			// 
			this.groupBoxLine.Controls.Add(this.labelLineWidth);
			this.groupBoxLine.Controls.Add(this.buttonLineColor);
			this.groupBoxLine.Controls.Add(this.numericUpDownLineWidth);
			this.groupBoxLine.Controls.Add(this.labelLineColor);
			resources.ApplyResources(this.groupBoxLine, "groupBoxLine");
			this.groupBoxLine.Name = "groupBoxLine";
			this.groupBoxLine.TabStop = false;
			// 
			// labelLineWidth
			// 
			resources.ApplyResources(this.labelLineWidth, "labelLineWidth");
			this.labelLineWidth.Name = "labelLineWidth";
			// 
			// buttonLineColor
			// 
			resources.ApplyResources(this.buttonLineColor, "buttonLineColor");
			this.buttonLineColor.Name = "buttonLineColor";
			this.buttonLineColor.UseVisualStyleBackColor = true;
			this.buttonLineColor.Click += new System.EventHandler(this.buttonLineColor_Click);
			// 
			// numericUpDownLineWidth
			// 
			resources.ApplyResources(this.numericUpDownLineWidth, "numericUpDownLineWidth");
			this.numericUpDownLineWidth.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericUpDownLineWidth.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownLineWidth.Name = "numericUpDownLineWidth";
			this.numericUpDownLineWidth.Value = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.numericUpDownLineWidth.ValueChanged += new System.EventHandler(this.numericUpDownLineWidth_ValueChanged);
			// 
			// labelLineColor
			// 
			resources.ApplyResources(this.labelLineColor, "labelLineColor");
			this.labelLineColor.Name = "labelLineColor";
			// 
			// groupBoxSymbols
			// 
			this.groupBoxSymbols.Controls.Add(this.checkBoxEdgeColorTransparent);
			this.groupBoxSymbols.Controls.Add(this.checkBoxFillColorTransparent);
			this.groupBoxSymbols.Controls.Add(this.panelSymbols);
			this.groupBoxSymbols.Controls.Add(this.labelSymbolesEdgeColor);
			this.groupBoxSymbols.Controls.Add(this.buttonEdgeColor);
			this.groupBoxSymbols.Controls.Add(this.labelSymbolsFillColor);
			this.groupBoxSymbols.Controls.Add(this.buttonFillColor);
			resources.ApplyResources(this.groupBoxSymbols, "groupBoxSymbols");
			this.groupBoxSymbols.Name = "groupBoxSymbols";
			this.groupBoxSymbols.TabStop = false;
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
			// panelSymbols
			// 
			this.panelSymbols.Controls.Add(this.comboBoxSymbolShape);
			this.panelSymbols.Controls.Add(this.labelSymbleSize);
			this.panelSymbols.Controls.Add(this.numericUpDownSymbleSize);
			this.panelSymbols.Controls.Add(this.labelSymboleShape);
			resources.ApplyResources(this.panelSymbols, "panelSymbols");
			this.panelSymbols.Name = "panelSymbols";
			// 
			// comboBoxSymbolShape
			// 
			this.comboBoxSymbolShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSymbolShape.FormattingEnabled = true;
			this.comboBoxSymbolShape.Items.AddRange(new object[] {
			resources.GetString("comboBoxSymbolShape.Items"),
			resources.GetString("comboBoxSymbolShape.Items1"),
			resources.GetString("comboBoxSymbolShape.Items2")});
			resources.ApplyResources(this.comboBoxSymbolShape, "comboBoxSymbolShape");
			this.comboBoxSymbolShape.Name = "comboBoxSymbolShape";
			this.comboBoxSymbolShape.SelectedIndexChanged += new System.EventHandler(this.comboBoxSymbolShape_SelectedIndexChanged);
			// 
			// labelSymbleSize
			// 
			resources.ApplyResources(this.labelSymbleSize, "labelSymbleSize");
			this.labelSymbleSize.Name = "labelSymbleSize";
			// 
			// numericUpDownSymbleSize
			// 
			resources.ApplyResources(this.numericUpDownSymbleSize, "numericUpDownSymbleSize");
			this.numericUpDownSymbleSize.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDownSymbleSize.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numericUpDownSymbleSize.Name = "numericUpDownSymbleSize";
			this.numericUpDownSymbleSize.Value = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.numericUpDownSymbleSize.ValueChanged += new System.EventHandler(this.numericUpDownSymbleSize_ValueChanged);
			// 
			// labelSymboleShape
			// 
			resources.ApplyResources(this.labelSymboleShape, "labelSymboleShape");
			this.labelSymboleShape.Name = "labelSymboleShape";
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
			// FormStyleLineChart
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxLine);
			this.Controls.Add(this.groupBoxSymbols);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormStyleLineChart";
			this.Load += new System.EventHandler(this.FormChartStyle_Load);
			this.groupBoxLine.ResumeLayout(false);
			this.groupBoxLine.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineWidth)).EndInit();
			this.groupBoxSymbols.ResumeLayout(false);
			this.groupBoxSymbols.PerformLayout();
			this.panelSymbols.ResumeLayout(false);
			this.panelSymbols.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSymbleSize)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxLine;
		private System.Windows.Forms.Label labelLineWidth;
		private System.Windows.Forms.Button buttonLineColor;
		private System.Windows.Forms.NumericUpDown numericUpDownLineWidth;
		private System.Windows.Forms.Label labelLineColor;
		private System.Windows.Forms.GroupBox groupBoxSymbols;
		private System.Windows.Forms.Panel panelSymbols;
		private System.Windows.Forms.ComboBox comboBoxSymbolShape;
		private System.Windows.Forms.Label labelSymbleSize;
		private System.Windows.Forms.NumericUpDown numericUpDownSymbleSize;
		private System.Windows.Forms.Label labelSymboleShape;
		private System.Windows.Forms.Label labelSymbolesEdgeColor;
		private System.Windows.Forms.Button buttonEdgeColor;
		private System.Windows.Forms.Label labelSymbolsFillColor;
		private System.Windows.Forms.Button buttonFillColor;
		private System.Windows.Forms.ColorDialog colorDialogLayerSetting;
		private System.Windows.Forms.CheckBox checkBoxEdgeColorTransparent;
		private System.Windows.Forms.CheckBox checkBoxFillColorTransparent;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
	}
}
