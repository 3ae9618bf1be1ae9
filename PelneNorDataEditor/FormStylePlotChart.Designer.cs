using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
    partial class FormStylePlotChart
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStylePlotChart));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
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
            this.groupBoxSymbols.SuspendLayout();
            this.panelSymbols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSymbleSize)).BeginInit();
            this.SuspendLayout();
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
            // FormStylePlotChart
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxSymbols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStylePlotChart";
            this.Load += new System.EventHandler(this.FormStylePlotChart_Load);
            this.groupBoxSymbols.ResumeLayout(false);
            this.groupBoxSymbols.PerformLayout();
            this.panelSymbols.ResumeLayout(false);
            this.panelSymbols.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSymbleSize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button buttonCancel;
        private Button buttonOK;
        private GroupBox groupBoxSymbols;
        private CheckBox checkBoxEdgeColorTransparent;
        private CheckBox checkBoxFillColorTransparent;
        private Panel panelSymbols;
        private ComboBox comboBoxSymbolShape;
        private Label labelSymbleSize;
        private NumericUpDown numericUpDownSymbleSize;
        private Label labelSymboleShape;
        private Label labelSymbolesEdgeColor;
        private Button buttonEdgeColor;
        private Label labelSymbolsFillColor;
        private Button buttonFillColor;
        private ColorDialog colorDialogLayerSetting;

    }
}
