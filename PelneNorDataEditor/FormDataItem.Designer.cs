using System;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
    partial class FormDataItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataItem));
            this.labelType = new System.Windows.Forms.Label();
            this.labelLabel = new System.Windows.Forms.Label();
            this.groupBoxValueType = new System.Windows.Forms.GroupBox();
            this.radioButtonFix = new System.Windows.Forms.RadioButton();
            this.radioButtonColumn = new System.Windows.Forms.RadioButton();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxLabel = new System.Windows.Forms.ComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.groupBoxValueType.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelLabel
            // 
            resources.ApplyResources(this.labelLabel, "labelLabel");
            this.labelLabel.Name = "labelLabel";
            // 
            // groupBoxValueType
            // 
            resources.ApplyResources(this.groupBoxValueType, "groupBoxValueType");
            this.groupBoxValueType.Controls.Add(this.radioButtonFix);
            this.groupBoxValueType.Controls.Add(this.radioButtonColumn);
            this.groupBoxValueType.Name = "groupBoxValueType";
            this.groupBoxValueType.TabStop = false;
            // 
            // radioButtonFix
            // 
            resources.ApplyResources(this.radioButtonFix, "radioButtonFix");
            this.radioButtonFix.Name = "radioButtonFix";
            this.radioButtonFix.UseVisualStyleBackColor = true;
            this.radioButtonFix.CheckedChanged += new System.EventHandler(this.radioButtonFix_CheckedChanged);
            // 
            // radioButtonColumn
            // 
            resources.ApplyResources(this.radioButtonColumn, "radioButtonColumn");
            this.radioButtonColumn.Checked = true;
            this.radioButtonColumn.Name = "radioButtonColumn";
            this.radioButtonColumn.TabStop = true;
            this.radioButtonColumn.UseVisualStyleBackColor = true;
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Leave += new System.EventHandler(this.textBoxValue_Leave);
            // 
            // labelValue
            // 
            resources.ApplyResources(this.labelValue, "labelValue");
            this.labelValue.Name = "labelValue";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // comboBoxLabel
            // 
            resources.ApplyResources(this.comboBoxLabel, "comboBoxLabel");
            this.comboBoxLabel.FormattingEnabled = true;
            this.comboBoxLabel.Name = "comboBoxLabel";
            this.comboBoxLabel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLabel_SelectedIndexChanged);
            this.comboBoxLabel.Leave += new System.EventHandler(this.comboBoxLabel_Leave);
            // 
            // comboBoxType
            // 
            resources.ApplyResources(this.comboBoxType, "comboBoxType");
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // FormDataItem
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.comboBoxLabel);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.groupBoxValueType);
            this.Controls.Add(this.labelLabel);
            this.Controls.Add(this.labelType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataItem";
            this.groupBoxValueType.ResumeLayout(false);
            this.groupBoxValueType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label labelType;
        private Label labelLabel;
        private GroupBox groupBoxValueType;
        private RadioButton radioButtonFix;
        private RadioButton radioButtonColumn;
        private TextBox textBoxValue;
        private Label labelValue;
        private Button buttonOK;
        private Button buttonCancel;
        private ComboBox comboBoxLabel;
        private ComboBox comboBoxType;

    }
}
