namespace PelneNor.DataEditor
{
    partial class FormLayer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLayer));
            this.dataGridViewFile = new System.Windows.Forms.DataGridView();
            this.textBoxLoadFolder = new System.Windows.Forms.TextBox();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.labelLoadPath = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelSkipRows = new System.Windows.Forms.Label();
            this.openFileDialogConvert = new System.Windows.Forms.OpenFileDialog();
            this.tabControlLayerMain = new System.Windows.Forms.TabControl();
            this.tabPageLayerLoad = new System.Windows.Forms.TabPage();
            this.groupBoxLoadSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxWorksheet = new System.Windows.Forms.ComboBox();
            this.radioButtonExcel = new System.Windows.Forms.RadioButton();
            this.radioButtonTSV = new System.Windows.Forms.RadioButton();
            this.radioButtonCSV = new System.Windows.Forms.RadioButton();
            this.checkBoxTitleRow = new System.Windows.Forms.CheckBox();
            this.labelLoadFileType = new System.Windows.Forms.Label();
            this.numericUpDownSkipRows = new System.Windows.Forms.NumericUpDown();
            this.groupBoxLoadFile = new System.Windows.Forms.GroupBox();
            this.textBoxLoadFileName = new System.Windows.Forms.TextBox();
            this.labelLoadFileName = new System.Windows.Forms.Label();
            this.tabPageLayerData = new System.Windows.Forms.TabPage();
            this.groupBoxDatasets = new System.Windows.Forms.GroupBox();
            this.buttonDatasetAdd = new System.Windows.Forms.Button();
            this.listViewDataset = new System.Windows.Forms.ListView();
            this.columnHeaderDatasetName = new System.Windows.Forms.ColumnHeader();
            this.labelDataset = new System.Windows.Forms.Label();
            this.buttonDatasetUp = new System.Windows.Forms.Button();
            this.radioButtonDatasetName = new System.Windows.Forms.RadioButton();
            this.radioButtonDatasetColumn = new System.Windows.Forms.RadioButton();
            this.buttonDatasetDown = new System.Windows.Forms.Button();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.comboBoxCalendar = new System.Windows.Forms.ComboBox();
            this.buttonTimeOption = new System.Windows.Forms.Button();
            this.radioButtonTimePoint = new System.Windows.Forms.RadioButton();
            this.checkBoxTimeEdge = new System.Windows.Forms.CheckBox();
            this.radioButtonTimeSpan = new System.Windows.Forms.RadioButton();
            this.comboBoxTimeEdgeTo = new System.Windows.Forms.ComboBox();
            this.labelTimeEdgeFrom = new System.Windows.Forms.Label();
            this.comboBoxTimeEdgeFrom = new System.Windows.Forms.ComboBox();
            this.labelTimeEdgeTo = new System.Windows.Forms.Label();
            this.groupBoxItems = new System.Windows.Forms.GroupBox();
            this.listViewItems = new System.Windows.Forms.ListView();
            this.columnHeaderLabel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.buttonOtherItemDown = new System.Windows.Forms.Button();
            this.buttonOtherItemAdd = new System.Windows.Forms.Button();
            this.buttonOtherItemUp = new System.Windows.Forms.Button();
            this.labelLayerType = new System.Windows.Forms.Label();
            this.comboBoxLayerType = new System.Windows.Forms.ComboBox();
            this.tabPageLayerStyle = new System.Windows.Forms.TabPage();
            this.buttonLayerStylePreview = new System.Windows.Forms.Button();
            this.buttonStyleSettig = new System.Windows.Forms.Button();
            this.labelLayerTypeStyle = new System.Windows.Forms.Label();
            this.listViewDatasetStyle = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonStyleOption = new System.Windows.Forms.Button();
            this.comboBoxLayerTypeStyle = new System.Windows.Forms.ComboBox();
            this.labelLayerTitle = new System.Windows.Forms.Label();
            this.groupBoxLayerStyle = new System.Windows.Forms.GroupBox();
            this.panelHighlight = new System.Windows.Forms.Panel();
            this.buttonHighlightColor = new System.Windows.Forms.Button();
            this.labelHighlightColor = new System.Windows.Forms.Label();
            this.checkBoxHighlightColorTransparent = new System.Windows.Forms.CheckBox();
            this.panelBackgroundColor = new System.Windows.Forms.Panel();
            this.buttonBackgroundColor = new System.Windows.Forms.Button();
            this.checkBoxBackgroundColorTransparent = new System.Windows.Forms.CheckBox();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.panelLayerHeight = new System.Windows.Forms.Panel();
            this.labelLayerHeightUnit = new System.Windows.Forms.Label();
            this.labelLayerHeight = new System.Windows.Forms.Label();
            this.numericUpDownLayerHeight = new System.Windows.Forms.NumericUpDown();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.textBoxLayerTitle = new System.Windows.Forms.TextBox();
            this.labelDatasetStyle = new System.Windows.Forms.Label();
            this.tabPageLayerSave = new System.Windows.Forms.TabPage();
            this.checkBoxErrorLog = new System.Windows.Forms.CheckBox();
            this.textBoxSaveStatus = new System.Windows.Forms.TextBox();
            this.groupBoxRecordCount = new System.Windows.Forms.GroupBox();
            this.panelRecordCount = new System.Windows.Forms.Panel();
            this.labelOutputValue = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelLocationValue = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelErrorValue = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.labelLocationUnit = new System.Windows.Forms.Label();
            this.labelRecordSlash = new System.Windows.Forms.Label();
            this.labelRead = new System.Windows.Forms.Label();
            this.labelReadValue = new System.Windows.Forms.Label();
            this.labelTotalValue = new System.Windows.Forms.Label();
            this.buttonBrowseSaveFolder = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelSaveFileName = new System.Windows.Forms.Label();
            this.labelSaveFolder = new System.Windows.Forms.Label();
            this.textBoxSaveFileName = new System.Windows.Forms.TextBox();
            this.textBoxSaveFolder = new System.Windows.Forms.TextBox();
            this.colorDialogLayerSetting = new System.Windows.Forms.ColorDialog();
            this.contextMenuStripColumnHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.labelTabFile = new System.Windows.Forms.Label();
            this.labelTabData = new System.Windows.Forms.Label();
            this.labelTabStyle = new System.Windows.Forms.Label();
            this.groupBoxTab = new System.Windows.Forms.GroupBox();
            this.labelArrwo3 = new System.Windows.Forms.Label();
            this.labelArrwo2 = new System.Windows.Forms.Label();
            this.labelArrow1 = new System.Windows.Forms.Label();
            this.labelTabSave = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.panelTab = new System.Windows.Forms.Panel();
            this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStripLayer = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pelneNorWebSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFile)).BeginInit();
            this.tabControlLayerMain.SuspendLayout();
            this.tabPageLayerLoad.SuspendLayout();
            this.groupBoxLoadSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkipRows)).BeginInit();
            this.groupBoxLoadFile.SuspendLayout();
            this.tabPageLayerData.SuspendLayout();
            this.groupBoxDatasets.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.groupBoxItems.SuspendLayout();
            this.tabPageLayerStyle.SuspendLayout();
            this.groupBoxLayerStyle.SuspendLayout();
            this.panelHighlight.SuspendLayout();
            this.panelBackgroundColor.SuspendLayout();
            this.panelLayerHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLayerHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.tabPageLayerSave.SuspendLayout();
            this.groupBoxRecordCount.SuspendLayout();
            this.panelRecordCount.SuspendLayout();
            this.groupBoxTab.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.menuStripLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewFile
            // 
            resources.ApplyResources(this.dataGridViewFile, "dataGridViewFile");
            this.dataGridViewFile.AllowDrop = true;
            this.dataGridViewFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFile.MultiSelect = false;
            this.dataGridViewFile.Name = "dataGridViewFile";
            this.dataGridViewFile.ReadOnly = true;
            this.dataGridViewFile.RowHeadersVisible = false;
            this.dataGridViewFile.RowTemplate.Height = 21;
            this.dataGridViewFile.RowTemplate.ReadOnly = true;
            this.dataGridViewFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.dataGridViewFile.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewFile_ColumnHeaderMouseClick);
            this.dataGridViewFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewFile_DragDrop);
            this.dataGridViewFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewFile_DragEnter);
            // 
            // textBoxLoadFolder
            // 
            resources.ApplyResources(this.textBoxLoadFolder, "textBoxLoadFolder");
            this.textBoxLoadFolder.Name = "textBoxLoadFolder";
            this.textBoxLoadFolder.Leave += new System.EventHandler(this.textBoxLoadFolder_Leave);
            // 
            // comboBoxEncoding
            // 
            resources.ApplyResources(this.comboBoxEncoding, "comboBoxEncoding");
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncoding.FormattingEnabled = true;
            this.comboBoxEncoding.Name = "comboBoxEncoding";
            this.comboBoxEncoding.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncoding_SelectedIndexChanged);
            // 
            // labelEncoding
            // 
            resources.ApplyResources(this.labelEncoding, "labelEncoding");
            this.labelEncoding.Name = "labelEncoding";
            // 
            // labelLoadPath
            // 
            resources.ApplyResources(this.labelLoadPath, "labelLoadPath");
            this.labelLoadPath.Name = "labelLoadPath";
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelSkipRows
            // 
            resources.ApplyResources(this.labelSkipRows, "labelSkipRows");
            this.labelSkipRows.Name = "labelSkipRows";
            // 
            // openFileDialogConvert
            // 
            resources.ApplyResources(this.openFileDialogConvert, "openFileDialogConvert");
            // 
            // tabControlLayerMain
            // 
            resources.ApplyResources(this.tabControlLayerMain, "tabControlLayerMain");
            this.tabControlLayerMain.Controls.Add(this.tabPageLayerLoad);
            this.tabControlLayerMain.Controls.Add(this.tabPageLayerData);
            this.tabControlLayerMain.Controls.Add(this.tabPageLayerStyle);
            this.tabControlLayerMain.Controls.Add(this.tabPageLayerSave);
            this.tabControlLayerMain.Name = "tabControlLayerMain";
            this.tabControlLayerMain.SelectedIndex = 0;
            this.tabControlLayerMain.SelectedIndexChanged += new System.EventHandler(this.tabControlLayerMain_SelectedIndexChanged);
            // 
            // tabPageLayerLoad
            // 
            resources.ApplyResources(this.tabPageLayerLoad, "tabPageLayerLoad");
            this.tabPageLayerLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageLayerLoad.Controls.Add(this.groupBoxLoadSettings);
            this.tabPageLayerLoad.Controls.Add(this.groupBoxLoadFile);
            this.tabPageLayerLoad.Name = "tabPageLayerLoad";
            this.tabPageLayerLoad.UseVisualStyleBackColor = true;
            // 
            // groupBoxLoadSettings
            // 
            resources.ApplyResources(this.groupBoxLoadSettings, "groupBoxLoadSettings");
            this.groupBoxLoadSettings.Controls.Add(this.comboBoxWorksheet);
            this.groupBoxLoadSettings.Controls.Add(this.radioButtonExcel);
            this.groupBoxLoadSettings.Controls.Add(this.comboBoxEncoding);
            this.groupBoxLoadSettings.Controls.Add(this.labelEncoding);
            this.groupBoxLoadSettings.Controls.Add(this.radioButtonTSV);
            this.groupBoxLoadSettings.Controls.Add(this.radioButtonCSV);
            this.groupBoxLoadSettings.Controls.Add(this.checkBoxTitleRow);
            this.groupBoxLoadSettings.Controls.Add(this.labelLoadFileType);
            this.groupBoxLoadSettings.Controls.Add(this.labelSkipRows);
            this.groupBoxLoadSettings.Controls.Add(this.numericUpDownSkipRows);
            this.groupBoxLoadSettings.Name = "groupBoxLoadSettings";
            this.groupBoxLoadSettings.TabStop = false;
            // 
            // comboBoxWorksheet
            // 
            resources.ApplyResources(this.comboBoxWorksheet, "comboBoxWorksheet");
            this.comboBoxWorksheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWorksheet.FormattingEnabled = true;
            this.comboBoxWorksheet.Items.AddRange(new object[] {
            resources.GetString("comboBoxWorksheet.Items"),
            resources.GetString("comboBoxWorksheet.Items1")});
            this.comboBoxWorksheet.Name = "comboBoxWorksheet";
            this.comboBoxWorksheet.SelectedIndexChanged += new System.EventHandler(this.comboBoxWorksheet_SelectedIndexChanged);
            // 
            // radioButtonExcel
            // 
            resources.ApplyResources(this.radioButtonExcel, "radioButtonExcel");
            this.radioButtonExcel.Name = "radioButtonExcel";
            this.radioButtonExcel.TabStop = true;
            this.radioButtonExcel.UseVisualStyleBackColor = true;
            this.radioButtonExcel.CheckedChanged += new System.EventHandler(this.radioButtonExcel_CheckedChanged);
            // 
            // radioButtonTSV
            // 
            resources.ApplyResources(this.radioButtonTSV, "radioButtonTSV");
            this.radioButtonTSV.Name = "radioButtonTSV";
            this.radioButtonTSV.TabStop = true;
            this.radioButtonTSV.UseVisualStyleBackColor = true;
            this.radioButtonTSV.CheckedChanged += new System.EventHandler(this.radioButtonTSV_CheckedChanged);
            // 
            // radioButtonCSV
            // 
            resources.ApplyResources(this.radioButtonCSV, "radioButtonCSV");
            this.radioButtonCSV.Name = "radioButtonCSV";
            this.radioButtonCSV.TabStop = true;
            this.radioButtonCSV.UseVisualStyleBackColor = true;
            this.radioButtonCSV.CheckedChanged += new System.EventHandler(this.radioButtonCSV_CheckedChanged);
            // 
            // checkBoxTitleRow
            // 
            resources.ApplyResources(this.checkBoxTitleRow, "checkBoxTitleRow");
            this.checkBoxTitleRow.Name = "checkBoxTitleRow";
            this.checkBoxTitleRow.UseVisualStyleBackColor = true;
            this.checkBoxTitleRow.CheckedChanged += new System.EventHandler(this.checkBoxTitleRow_CheckedChanged);
            // 
            // labelLoadFileType
            // 
            resources.ApplyResources(this.labelLoadFileType, "labelLoadFileType");
            this.labelLoadFileType.Name = "labelLoadFileType";
            // 
            // numericUpDownSkipRows
            // 
            resources.ApplyResources(this.numericUpDownSkipRows, "numericUpDownSkipRows");
            this.numericUpDownSkipRows.Name = "numericUpDownSkipRows";
            this.numericUpDownSkipRows.ValueChanged += new System.EventHandler(this.numericUpDownSkipRows_ValueChanged);
            // 
            // groupBoxLoadFile
            // 
            resources.ApplyResources(this.groupBoxLoadFile, "groupBoxLoadFile");
            this.groupBoxLoadFile.Controls.Add(this.textBoxLoadFileName);
            this.groupBoxLoadFile.Controls.Add(this.labelLoadPath);
            this.groupBoxLoadFile.Controls.Add(this.textBoxLoadFolder);
            this.groupBoxLoadFile.Controls.Add(this.labelLoadFileName);
            this.groupBoxLoadFile.Controls.Add(this.buttonBrowse);
            this.groupBoxLoadFile.Name = "groupBoxLoadFile";
            this.groupBoxLoadFile.TabStop = false;
            // 
            // textBoxLoadFileName
            // 
            resources.ApplyResources(this.textBoxLoadFileName, "textBoxLoadFileName");
            this.textBoxLoadFileName.Name = "textBoxLoadFileName";
            this.textBoxLoadFileName.Leave += new System.EventHandler(this.textBoxLoadFileName_Leave);
            // 
            // labelLoadFileName
            // 
            resources.ApplyResources(this.labelLoadFileName, "labelLoadFileName");
            this.labelLoadFileName.Name = "labelLoadFileName";
            // 
            // tabPageLayerData
            // 
            resources.ApplyResources(this.tabPageLayerData, "tabPageLayerData");
            this.tabPageLayerData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageLayerData.Controls.Add(this.groupBoxDatasets);
            this.tabPageLayerData.Controls.Add(this.groupBoxTime);
            this.tabPageLayerData.Controls.Add(this.groupBoxItems);
            this.tabPageLayerData.Controls.Add(this.labelLayerType);
            this.tabPageLayerData.Controls.Add(this.comboBoxLayerType);
            this.tabPageLayerData.Name = "tabPageLayerData";
            this.tabPageLayerData.UseVisualStyleBackColor = true;
            // 
            // groupBoxDatasets
            // 
            resources.ApplyResources(this.groupBoxDatasets, "groupBoxDatasets");
            this.groupBoxDatasets.Controls.Add(this.buttonDatasetAdd);
            this.groupBoxDatasets.Controls.Add(this.listViewDataset);
            this.groupBoxDatasets.Controls.Add(this.labelDataset);
            this.groupBoxDatasets.Controls.Add(this.buttonDatasetUp);
            this.groupBoxDatasets.Controls.Add(this.radioButtonDatasetName);
            this.groupBoxDatasets.Controls.Add(this.radioButtonDatasetColumn);
            this.groupBoxDatasets.Controls.Add(this.buttonDatasetDown);
            this.groupBoxDatasets.Name = "groupBoxDatasets";
            this.groupBoxDatasets.TabStop = false;
            // 
            // buttonDatasetAdd
            // 
            resources.ApplyResources(this.buttonDatasetAdd, "buttonDatasetAdd");
            this.buttonDatasetAdd.Name = "buttonDatasetAdd";
            this.buttonDatasetAdd.UseVisualStyleBackColor = true;
            this.buttonDatasetAdd.Click += new System.EventHandler(this.buttonDatasetAdd_Click);
            // 
            // listViewDataset
            // 
            resources.ApplyResources(this.listViewDataset, "listViewDataset");
            this.listViewDataset.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDatasetName});
            this.listViewDataset.FullRowSelect = true;
            this.listViewDataset.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDataset.LabelEdit = true;
            this.listViewDataset.MultiSelect = false;
            this.listViewDataset.Name = "listViewDataset";
            this.listViewDataset.UseCompatibleStateImageBehavior = false;
            this.listViewDataset.View = System.Windows.Forms.View.Details;
            this.listViewDataset.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewDataset_AfterLabelEdit);
            this.listViewDataset.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewDataset_BeforeLabelEdit);
            this.listViewDataset.SelectedIndexChanged += new System.EventHandler(this.listViewDataset_SelectedIndexChanged);
            this.listViewDataset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDataset_KeyDown);
            // 
            // columnHeaderDatasetName
            // 
            resources.ApplyResources(this.columnHeaderDatasetName, "columnHeaderDatasetName");
            // 
            // labelDataset
            // 
            resources.ApplyResources(this.labelDataset, "labelDataset");
            this.labelDataset.Name = "labelDataset";
            // 
            // buttonDatasetUp
            // 
            resources.ApplyResources(this.buttonDatasetUp, "buttonDatasetUp");
            this.buttonDatasetUp.Name = "buttonDatasetUp";
            this.buttonDatasetUp.UseVisualStyleBackColor = true;
            this.buttonDatasetUp.Click += new System.EventHandler(this.buttonDatasetUp_Click);
            // 
            // radioButtonDatasetName
            // 
            resources.ApplyResources(this.radioButtonDatasetName, "radioButtonDatasetName");
            this.radioButtonDatasetName.Name = "radioButtonDatasetName";
            this.radioButtonDatasetName.UseVisualStyleBackColor = true;
            // 
            // radioButtonDatasetColumn
            // 
            resources.ApplyResources(this.radioButtonDatasetColumn, "radioButtonDatasetColumn");
            this.radioButtonDatasetColumn.Checked = true;
            this.radioButtonDatasetColumn.Name = "radioButtonDatasetColumn";
            this.radioButtonDatasetColumn.TabStop = true;
            this.radioButtonDatasetColumn.UseVisualStyleBackColor = true;
            this.radioButtonDatasetColumn.CheckedChanged += new System.EventHandler(this.radioButtonDatasetColumn_CheckedChanged);
            // 
            // buttonDatasetDown
            // 
            resources.ApplyResources(this.buttonDatasetDown, "buttonDatasetDown");
            this.buttonDatasetDown.Name = "buttonDatasetDown";
            this.buttonDatasetDown.UseVisualStyleBackColor = true;
            this.buttonDatasetDown.Click += new System.EventHandler(this.buttonDatasetDown_Click);
            // 
            // groupBoxTime
            // 
            resources.ApplyResources(this.groupBoxTime, "groupBoxTime");
            this.groupBoxTime.Controls.Add(this.comboBoxCalendar);
            this.groupBoxTime.Controls.Add(this.buttonTimeOption);
            this.groupBoxTime.Controls.Add(this.radioButtonTimePoint);
            this.groupBoxTime.Controls.Add(this.checkBoxTimeEdge);
            this.groupBoxTime.Controls.Add(this.radioButtonTimeSpan);
            this.groupBoxTime.Controls.Add(this.comboBoxTimeEdgeTo);
            this.groupBoxTime.Controls.Add(this.labelTimeEdgeFrom);
            this.groupBoxTime.Controls.Add(this.comboBoxTimeEdgeFrom);
            this.groupBoxTime.Controls.Add(this.labelTimeEdgeTo);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.SizeChanged += new System.EventHandler(this.groupBoxTime_SizeChanged);
            // 
            // comboBoxCalendar
            // 
            resources.ApplyResources(this.comboBoxCalendar, "comboBoxCalendar");
            this.comboBoxCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalendar.FormattingEnabled = true;
            this.comboBoxCalendar.Items.AddRange(new object[] {
            resources.GetString("comboBoxCalendar.Items")});
            this.comboBoxCalendar.Name = "comboBoxCalendar";
            // 
            // buttonTimeOption
            // 
            resources.ApplyResources(this.buttonTimeOption, "buttonTimeOption");
            this.buttonTimeOption.Name = "buttonTimeOption";
            this.buttonTimeOption.UseVisualStyleBackColor = true;
            this.buttonTimeOption.Click += new System.EventHandler(this.buttonTimeOption_Click);
            // 
            // radioButtonTimePoint
            // 
            resources.ApplyResources(this.radioButtonTimePoint, "radioButtonTimePoint");
            this.radioButtonTimePoint.Name = "radioButtonTimePoint";
            this.radioButtonTimePoint.TabStop = true;
            this.radioButtonTimePoint.UseVisualStyleBackColor = true;
            // 
            // checkBoxTimeEdge
            // 
            resources.ApplyResources(this.checkBoxTimeEdge, "checkBoxTimeEdge");
            this.checkBoxTimeEdge.Name = "checkBoxTimeEdge";
            this.checkBoxTimeEdge.UseVisualStyleBackColor = true;
            this.checkBoxTimeEdge.CheckedChanged += new System.EventHandler(this.checkBoxTimeEdge_CheckedChanged);
            // 
            // radioButtonTimeSpan
            // 
            resources.ApplyResources(this.radioButtonTimeSpan, "radioButtonTimeSpan");
            this.radioButtonTimeSpan.Checked = true;
            this.radioButtonTimeSpan.Name = "radioButtonTimeSpan";
            this.radioButtonTimeSpan.TabStop = true;
            this.radioButtonTimeSpan.UseVisualStyleBackColor = true;
            this.radioButtonTimeSpan.CheckedChanged += new System.EventHandler(this.radioButtonTimeSpan_CheckedChanged);
            // 
            // comboBoxTimeEdgeTo
            // 
            resources.ApplyResources(this.comboBoxTimeEdgeTo, "comboBoxTimeEdgeTo");
            this.comboBoxTimeEdgeTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeEdgeTo.FormattingEnabled = true;
            this.comboBoxTimeEdgeTo.Items.AddRange(new object[] {
            resources.GetString("comboBoxTimeEdgeTo.Items"),
            resources.GetString("comboBoxTimeEdgeTo.Items1")});
            this.comboBoxTimeEdgeTo.Name = "comboBoxTimeEdgeTo";
            this.comboBoxTimeEdgeTo.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeEdgeTo_SelectedIndexChanged);
            // 
            // labelTimeEdgeFrom
            // 
            resources.ApplyResources(this.labelTimeEdgeFrom, "labelTimeEdgeFrom");
            this.labelTimeEdgeFrom.Name = "labelTimeEdgeFrom";
            // 
            // comboBoxTimeEdgeFrom
            // 
            resources.ApplyResources(this.comboBoxTimeEdgeFrom, "comboBoxTimeEdgeFrom");
            this.comboBoxTimeEdgeFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeEdgeFrom.FormattingEnabled = true;
            this.comboBoxTimeEdgeFrom.Items.AddRange(new object[] {
            resources.GetString("comboBoxTimeEdgeFrom.Items"),
            resources.GetString("comboBoxTimeEdgeFrom.Items1")});
            this.comboBoxTimeEdgeFrom.Name = "comboBoxTimeEdgeFrom";
            this.comboBoxTimeEdgeFrom.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeEdgeFrom_SelectedIndexChanged);
            // 
            // labelTimeEdgeTo
            // 
            resources.ApplyResources(this.labelTimeEdgeTo, "labelTimeEdgeTo");
            this.labelTimeEdgeTo.Name = "labelTimeEdgeTo";
            // 
            // groupBoxItems
            // 
            resources.ApplyResources(this.groupBoxItems, "groupBoxItems");
            this.groupBoxItems.Controls.Add(this.listViewItems);
            this.groupBoxItems.Controls.Add(this.buttonOtherItemDown);
            this.groupBoxItems.Controls.Add(this.buttonOtherItemAdd);
            this.groupBoxItems.Controls.Add(this.buttonOtherItemUp);
            this.groupBoxItems.Name = "groupBoxItems";
            this.groupBoxItems.TabStop = false;
            // 
            // listViewItems
            // 
            resources.ApplyResources(this.listViewItems, "listViewItems");
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLabel,
            this.columnHeaderType,
            this.columnHeaderValue});
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            this.listViewItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewItems_ItemDrag);
            this.listViewItems.DoubleClick += new System.EventHandler(this.listViewItems_DoubleClick);
            this.listViewItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewItems_KeyDown);
            // 
            // columnHeaderLabel
            // 
            resources.ApplyResources(this.columnHeaderLabel, "columnHeaderLabel");
            // 
            // columnHeaderType
            // 
            resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
            // 
            // columnHeaderValue
            // 
            resources.ApplyResources(this.columnHeaderValue, "columnHeaderValue");
            // 
            // buttonOtherItemDown
            // 
            resources.ApplyResources(this.buttonOtherItemDown, "buttonOtherItemDown");
            this.buttonOtherItemDown.Name = "buttonOtherItemDown";
            this.buttonOtherItemDown.UseVisualStyleBackColor = true;
            this.buttonOtherItemDown.Click += new System.EventHandler(this.buttonOtherItemDown_Click);
            // 
            // buttonOtherItemAdd
            // 
            resources.ApplyResources(this.buttonOtherItemAdd, "buttonOtherItemAdd");
            this.buttonOtherItemAdd.Name = "buttonOtherItemAdd";
            this.buttonOtherItemAdd.UseVisualStyleBackColor = true;
            this.buttonOtherItemAdd.Click += new System.EventHandler(this.buttonOtherItemAdd_Click);
            // 
            // buttonOtherItemUp
            // 
            resources.ApplyResources(this.buttonOtherItemUp, "buttonOtherItemUp");
            this.buttonOtherItemUp.Name = "buttonOtherItemUp";
            this.buttonOtherItemUp.UseVisualStyleBackColor = true;
            this.buttonOtherItemUp.Click += new System.EventHandler(this.buttonOtherItemUp_Click);
            // 
            // labelLayerType
            // 
            resources.ApplyResources(this.labelLayerType, "labelLayerType");
            this.labelLayerType.Name = "labelLayerType";
            // 
            // comboBoxLayerType
            // 
            resources.ApplyResources(this.comboBoxLayerType, "comboBoxLayerType");
            this.comboBoxLayerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayerType.FormattingEnabled = true;
            this.comboBoxLayerType.Items.AddRange(new object[] {
            resources.GetString("comboBoxLayerType.Items"),
            resources.GetString("comboBoxLayerType.Items1"),
            resources.GetString("comboBoxLayerType.Items2"),
            resources.GetString("comboBoxLayerType.Items3"),
            resources.GetString("comboBoxLayerType.Items4"),
            resources.GetString("comboBoxLayerType.Items5"),
            resources.GetString("comboBoxLayerType.Items6")});
            this.comboBoxLayerType.Name = "comboBoxLayerType";
            this.comboBoxLayerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLayerType_SelectedIndexChanged);
            // 
            // tabPageLayerStyle
            // 
            resources.ApplyResources(this.tabPageLayerStyle, "tabPageLayerStyle");
            this.tabPageLayerStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageLayerStyle.Controls.Add(this.buttonLayerStylePreview);
            this.tabPageLayerStyle.Controls.Add(this.buttonStyleSettig);
            this.tabPageLayerStyle.Controls.Add(this.labelLayerTypeStyle);
            this.tabPageLayerStyle.Controls.Add(this.listViewDatasetStyle);
            this.tabPageLayerStyle.Controls.Add(this.buttonStyleOption);
            this.tabPageLayerStyle.Controls.Add(this.comboBoxLayerTypeStyle);
            this.tabPageLayerStyle.Controls.Add(this.labelLayerTitle);
            this.tabPageLayerStyle.Controls.Add(this.groupBoxLayerStyle);
            this.tabPageLayerStyle.Controls.Add(this.pictureBoxPreview);
            this.tabPageLayerStyle.Controls.Add(this.textBoxLayerTitle);
            this.tabPageLayerStyle.Controls.Add(this.labelDatasetStyle);
            this.tabPageLayerStyle.Name = "tabPageLayerStyle";
            this.tabPageLayerStyle.UseVisualStyleBackColor = true;
            // 
            // buttonLayerStylePreview
            // 
            resources.ApplyResources(this.buttonLayerStylePreview, "buttonLayerStylePreview");
            this.buttonLayerStylePreview.Name = "buttonLayerStylePreview";
            this.buttonLayerStylePreview.UseVisualStyleBackColor = true;
            this.buttonLayerStylePreview.Click += new System.EventHandler(this.buttonLayerStylePreview_Click);
            // 
            // buttonStyleSettig
            // 
            resources.ApplyResources(this.buttonStyleSettig, "buttonStyleSettig");
            this.buttonStyleSettig.Name = "buttonStyleSettig";
            this.buttonStyleSettig.UseVisualStyleBackColor = true;
            this.buttonStyleSettig.Click += new System.EventHandler(this.buttonStyleSettig_Click);
            // 
            // labelLayerTypeStyle
            // 
            resources.ApplyResources(this.labelLayerTypeStyle, "labelLayerTypeStyle");
            this.labelLayerTypeStyle.Name = "labelLayerTypeStyle";
            // 
            // listViewDatasetStyle
            // 
            resources.ApplyResources(this.listViewDatasetStyle, "listViewDatasetStyle");
            this.listViewDatasetStyle.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewDatasetStyle.FullRowSelect = true;
            this.listViewDatasetStyle.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDatasetStyle.LabelEdit = true;
            this.listViewDatasetStyle.MultiSelect = false;
            this.listViewDatasetStyle.Name = "listViewDatasetStyle";
            this.listViewDatasetStyle.UseCompatibleStateImageBehavior = false;
            this.listViewDatasetStyle.View = System.Windows.Forms.View.Details;
            this.listViewDatasetStyle.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewDatasetStyle_AfterLabelEdit);
            this.listViewDatasetStyle.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewDatasetStyle_BeforeLabelEdit);
            this.listViewDatasetStyle.SelectedIndexChanged += new System.EventHandler(this.listViewDatasetStyle_SelectedIndexChanged);
            this.listViewDatasetStyle.DoubleClick += new System.EventHandler(this.listViewDatasetStyle_DoubleClick);
            this.listViewDatasetStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDatasetStyle_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // buttonStyleOption
            // 
            resources.ApplyResources(this.buttonStyleOption, "buttonStyleOption");
            this.buttonStyleOption.Name = "buttonStyleOption";
            this.buttonStyleOption.UseVisualStyleBackColor = true;
            this.buttonStyleOption.Click += new System.EventHandler(this.buttonStyleOption_Click);
            // 
            // comboBoxLayerTypeStyle
            // 
            resources.ApplyResources(this.comboBoxLayerTypeStyle, "comboBoxLayerTypeStyle");
            this.comboBoxLayerTypeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayerTypeStyle.FormattingEnabled = true;
            this.comboBoxLayerTypeStyle.Items.AddRange(new object[] {
            resources.GetString("comboBoxLayerTypeStyle.Items"),
            resources.GetString("comboBoxLayerTypeStyle.Items1"),
            resources.GetString("comboBoxLayerTypeStyle.Items2"),
            resources.GetString("comboBoxLayerTypeStyle.Items3"),
            resources.GetString("comboBoxLayerTypeStyle.Items4"),
            resources.GetString("comboBoxLayerTypeStyle.Items5"),
            resources.GetString("comboBoxLayerTypeStyle.Items6")});
            this.comboBoxLayerTypeStyle.Name = "comboBoxLayerTypeStyle";
            // 
            // labelLayerTitle
            // 
            resources.ApplyResources(this.labelLayerTitle, "labelLayerTitle");
            this.labelLayerTitle.Name = "labelLayerTitle";
            // 
            // groupBoxLayerStyle
            // 
            resources.ApplyResources(this.groupBoxLayerStyle, "groupBoxLayerStyle");
            this.groupBoxLayerStyle.Controls.Add(this.panelHighlight);
            this.groupBoxLayerStyle.Controls.Add(this.panelBackgroundColor);
            this.groupBoxLayerStyle.Controls.Add(this.panelLayerHeight);
            this.groupBoxLayerStyle.Name = "groupBoxLayerStyle";
            this.groupBoxLayerStyle.TabStop = false;
            // 
            // panelHighlight
            // 
            resources.ApplyResources(this.panelHighlight, "panelHighlight");
            this.panelHighlight.Controls.Add(this.buttonHighlightColor);
            this.panelHighlight.Controls.Add(this.labelHighlightColor);
            this.panelHighlight.Controls.Add(this.checkBoxHighlightColorTransparent);
            this.panelHighlight.Name = "panelHighlight";
            // 
            // buttonHighlightColor
            // 
            resources.ApplyResources(this.buttonHighlightColor, "buttonHighlightColor");
            this.buttonHighlightColor.Name = "buttonHighlightColor";
            this.buttonHighlightColor.UseVisualStyleBackColor = true;
            this.buttonHighlightColor.Click += new System.EventHandler(this.buttonHighlightColor_Click);
            // 
            // labelHighlightColor
            // 
            resources.ApplyResources(this.labelHighlightColor, "labelHighlightColor");
            this.labelHighlightColor.Name = "labelHighlightColor";
            // 
            // checkBoxHighlightColorTransparent
            // 
            resources.ApplyResources(this.checkBoxHighlightColorTransparent, "checkBoxHighlightColorTransparent");
            this.checkBoxHighlightColorTransparent.Name = "checkBoxHighlightColorTransparent";
            this.checkBoxHighlightColorTransparent.UseVisualStyleBackColor = true;
            this.checkBoxHighlightColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxHighlightColorTransparent_CheckedChanged);
            // 
            // panelBackgroundColor
            // 
            resources.ApplyResources(this.panelBackgroundColor, "panelBackgroundColor");
            this.panelBackgroundColor.Controls.Add(this.buttonBackgroundColor);
            this.panelBackgroundColor.Controls.Add(this.checkBoxBackgroundColorTransparent);
            this.panelBackgroundColor.Controls.Add(this.labelBackgroundColor);
            this.panelBackgroundColor.Name = "panelBackgroundColor";
            // 
            // buttonBackgroundColor
            // 
            resources.ApplyResources(this.buttonBackgroundColor, "buttonBackgroundColor");
            this.buttonBackgroundColor.Name = "buttonBackgroundColor";
            this.buttonBackgroundColor.UseVisualStyleBackColor = true;
            this.buttonBackgroundColor.Click += new System.EventHandler(this.buttonBackgroundColor_Click);
            // 
            // checkBoxBackgroundColorTransparent
            // 
            resources.ApplyResources(this.checkBoxBackgroundColorTransparent, "checkBoxBackgroundColorTransparent");
            this.checkBoxBackgroundColorTransparent.Name = "checkBoxBackgroundColorTransparent";
            this.checkBoxBackgroundColorTransparent.UseVisualStyleBackColor = true;
            this.checkBoxBackgroundColorTransparent.CheckedChanged += new System.EventHandler(this.checkBoxBackgroundColorTransparent_CheckedChanged);
            // 
            // labelBackgroundColor
            // 
            resources.ApplyResources(this.labelBackgroundColor, "labelBackgroundColor");
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            // 
            // panelLayerHeight
            // 
            resources.ApplyResources(this.panelLayerHeight, "panelLayerHeight");
            this.panelLayerHeight.Controls.Add(this.labelLayerHeightUnit);
            this.panelLayerHeight.Controls.Add(this.labelLayerHeight);
            this.panelLayerHeight.Controls.Add(this.numericUpDownLayerHeight);
            this.panelLayerHeight.Name = "panelLayerHeight";
            // 
            // labelLayerHeightUnit
            // 
            resources.ApplyResources(this.labelLayerHeightUnit, "labelLayerHeightUnit");
            this.labelLayerHeightUnit.Name = "labelLayerHeightUnit";
            // 
            // labelLayerHeight
            // 
            resources.ApplyResources(this.labelLayerHeight, "labelLayerHeight");
            this.labelLayerHeight.Name = "labelLayerHeight";
            // 
            // numericUpDownLayerHeight
            // 
            resources.ApplyResources(this.numericUpDownLayerHeight, "numericUpDownLayerHeight");
            this.numericUpDownLayerHeight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLayerHeight.Minimum = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownLayerHeight.Name = "numericUpDownLayerHeight";
            this.numericUpDownLayerHeight.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLayerHeight.ValueChanged += new System.EventHandler(this.numericUpDownLayerHeight_ValueChanged);
            // 
            // pictureBoxPreview
            // 
            resources.ApplyResources(this.pictureBoxPreview, "pictureBoxPreview");
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.TabStop = false;
            // 
            // textBoxLayerTitle
            // 
            resources.ApplyResources(this.textBoxLayerTitle, "textBoxLayerTitle");
            this.textBoxLayerTitle.Name = "textBoxLayerTitle";
            this.textBoxLayerTitle.TextChanged += new System.EventHandler(this.textBoxLayerTitle_TextChanged);
            // 
            // labelDatasetStyle
            // 
            resources.ApplyResources(this.labelDatasetStyle, "labelDatasetStyle");
            this.labelDatasetStyle.Name = "labelDatasetStyle";
            // 
            // tabPageLayerSave
            // 
            resources.ApplyResources(this.tabPageLayerSave, "tabPageLayerSave");
            this.tabPageLayerSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageLayerSave.Controls.Add(this.checkBoxErrorLog);
            this.tabPageLayerSave.Controls.Add(this.textBoxSaveStatus);
            this.tabPageLayerSave.Controls.Add(this.groupBoxRecordCount);
            this.tabPageLayerSave.Controls.Add(this.buttonBrowseSaveFolder);
            this.tabPageLayerSave.Controls.Add(this.buttonSave);
            this.tabPageLayerSave.Controls.Add(this.labelSaveFileName);
            this.tabPageLayerSave.Controls.Add(this.labelSaveFolder);
            this.tabPageLayerSave.Controls.Add(this.textBoxSaveFileName);
            this.tabPageLayerSave.Controls.Add(this.textBoxSaveFolder);
            this.tabPageLayerSave.Name = "tabPageLayerSave";
            this.tabPageLayerSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxErrorLog
            // 
            resources.ApplyResources(this.checkBoxErrorLog, "checkBoxErrorLog");
            this.checkBoxErrorLog.Name = "checkBoxErrorLog";
            this.checkBoxErrorLog.UseVisualStyleBackColor = true;
            // 
            // textBoxSaveStatus
            // 
            resources.ApplyResources(this.textBoxSaveStatus, "textBoxSaveStatus");
            this.textBoxSaveStatus.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxSaveStatus.Name = "textBoxSaveStatus";
            this.textBoxSaveStatus.ReadOnly = true;
            // 
            // groupBoxRecordCount
            // 
            resources.ApplyResources(this.groupBoxRecordCount, "groupBoxRecordCount");
            this.groupBoxRecordCount.Controls.Add(this.panelRecordCount);
            this.groupBoxRecordCount.Controls.Add(this.labelRecordSlash);
            this.groupBoxRecordCount.Controls.Add(this.labelRead);
            this.groupBoxRecordCount.Controls.Add(this.labelReadValue);
            this.groupBoxRecordCount.Controls.Add(this.labelTotalValue);
            this.groupBoxRecordCount.Name = "groupBoxRecordCount";
            this.groupBoxRecordCount.TabStop = false;
            // 
            // panelRecordCount
            // 
            resources.ApplyResources(this.panelRecordCount, "panelRecordCount");
            this.panelRecordCount.Controls.Add(this.labelOutputValue);
            this.panelRecordCount.Controls.Add(this.labelOutput);
            this.panelRecordCount.Controls.Add(this.labelLocationValue);
            this.panelRecordCount.Controls.Add(this.labelLocation);
            this.panelRecordCount.Controls.Add(this.labelErrorValue);
            this.panelRecordCount.Controls.Add(this.labelError);
            this.panelRecordCount.Controls.Add(this.labelLocationUnit);
            this.panelRecordCount.Name = "panelRecordCount";
            // 
            // labelOutputValue
            // 
            resources.ApplyResources(this.labelOutputValue, "labelOutputValue");
            this.labelOutputValue.Name = "labelOutputValue";
            // 
            // labelOutput
            // 
            resources.ApplyResources(this.labelOutput, "labelOutput");
            this.labelOutput.Name = "labelOutput";
            // 
            // labelLocationValue
            // 
            resources.ApplyResources(this.labelLocationValue, "labelLocationValue");
            this.labelLocationValue.Name = "labelLocationValue";
            // 
            // labelLocation
            // 
            resources.ApplyResources(this.labelLocation, "labelLocation");
            this.labelLocation.Name = "labelLocation";
            // 
            // labelErrorValue
            // 
            resources.ApplyResources(this.labelErrorValue, "labelErrorValue");
            this.labelErrorValue.Name = "labelErrorValue";
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.Name = "labelError";
            // 
            // labelLocationUnit
            // 
            resources.ApplyResources(this.labelLocationUnit, "labelLocationUnit");
            this.labelLocationUnit.Name = "labelLocationUnit";
            // 
            // labelRecordSlash
            // 
            resources.ApplyResources(this.labelRecordSlash, "labelRecordSlash");
            this.labelRecordSlash.Name = "labelRecordSlash";
            // 
            // labelRead
            // 
            resources.ApplyResources(this.labelRead, "labelRead");
            this.labelRead.Name = "labelRead";
            // 
            // labelReadValue
            // 
            resources.ApplyResources(this.labelReadValue, "labelReadValue");
            this.labelReadValue.Name = "labelReadValue";
            // 
            // labelTotalValue
            // 
            resources.ApplyResources(this.labelTotalValue, "labelTotalValue");
            this.labelTotalValue.Name = "labelTotalValue";
            // 
            // buttonBrowseSaveFolder
            // 
            resources.ApplyResources(this.buttonBrowseSaveFolder, "buttonBrowseSaveFolder");
            this.buttonBrowseSaveFolder.Name = "buttonBrowseSaveFolder";
            this.buttonBrowseSaveFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseSaveFolder.Click += new System.EventHandler(this.buttonBrowseSaveFolder_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelSaveFileName
            // 
            resources.ApplyResources(this.labelSaveFileName, "labelSaveFileName");
            this.labelSaveFileName.Name = "labelSaveFileName";
            // 
            // labelSaveFolder
            // 
            resources.ApplyResources(this.labelSaveFolder, "labelSaveFolder");
            this.labelSaveFolder.Name = "labelSaveFolder";
            // 
            // textBoxSaveFileName
            // 
            resources.ApplyResources(this.textBoxSaveFileName, "textBoxSaveFileName");
            this.textBoxSaveFileName.Name = "textBoxSaveFileName";
            // 
            // textBoxSaveFolder
            // 
            resources.ApplyResources(this.textBoxSaveFolder, "textBoxSaveFolder");
            this.textBoxSaveFolder.Name = "textBoxSaveFolder";
            // 
            // contextMenuStripColumnHeader
            // 
            resources.ApplyResources(this.contextMenuStripColumnHeader, "contextMenuStripColumnHeader");
            this.contextMenuStripColumnHeader.Name = "contextMenuStripColumnHeader";
            // 
            // labelTabFile
            // 
            resources.ApplyResources(this.labelTabFile, "labelTabFile");
            this.labelTabFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTabFile.Name = "labelTabFile";
            // 
            // labelTabData
            // 
            resources.ApplyResources(this.labelTabData, "labelTabData");
            this.labelTabData.Name = "labelTabData";
            // 
            // labelTabStyle
            // 
            resources.ApplyResources(this.labelTabStyle, "labelTabStyle");
            this.labelTabStyle.Name = "labelTabStyle";
            // 
            // groupBoxTab
            // 
            resources.ApplyResources(this.groupBoxTab, "groupBoxTab");
            this.groupBoxTab.Controls.Add(this.labelArrwo3);
            this.groupBoxTab.Controls.Add(this.labelArrwo2);
            this.groupBoxTab.Controls.Add(this.labelArrow1);
            this.groupBoxTab.Controls.Add(this.labelTabFile);
            this.groupBoxTab.Controls.Add(this.labelTabSave);
            this.groupBoxTab.Controls.Add(this.labelTabData);
            this.groupBoxTab.Controls.Add(this.labelTabStyle);
            this.groupBoxTab.Name = "groupBoxTab";
            this.groupBoxTab.TabStop = false;
            // 
            // labelArrwo3
            // 
            resources.ApplyResources(this.labelArrwo3, "labelArrwo3");
            this.labelArrwo3.Name = "labelArrwo3";
            // 
            // labelArrwo2
            // 
            resources.ApplyResources(this.labelArrwo2, "labelArrwo2");
            this.labelArrwo2.Name = "labelArrwo2";
            // 
            // labelArrow1
            // 
            resources.ApplyResources(this.labelArrow1, "labelArrow1");
            this.labelArrow1.Name = "labelArrow1";
            // 
            // labelTabSave
            // 
            resources.ApplyResources(this.labelTabSave, "labelTabSave");
            this.labelTabSave.Name = "labelTabSave";
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // panelTab
            // 
            resources.ApplyResources(this.panelTab, "panelTab");
            this.panelTab.Controls.Add(this.buttonNext);
            this.panelTab.Controls.Add(this.buttonPrevious);
            this.panelTab.Controls.Add(this.groupBoxTab);
            this.panelTab.Name = "panelTab";
            // 
            // folderBrowserDialogSave
            // 
            resources.ApplyResources(this.folderBrowserDialogSave, "folderBrowserDialogSave");
            // 
            // menuStripLayer
            // 
            resources.ApplyResources(this.menuStripLayer, "menuStripLayer");
            this.menuStripLayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripLayer.Name = "menuStripLayer";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // quitToolStripMenuItem
            // 
            resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pelneNorWebSiteToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // pelneNorWebSiteToolStripMenuItem
            // 
            resources.ApplyResources(this.pelneNorWebSiteToolStripMenuItem, "pelneNorWebSiteToolStripMenuItem");
            this.pelneNorWebSiteToolStripMenuItem.Name = "pelneNorWebSiteToolStripMenuItem";
            this.pelneNorWebSiteToolStripMenuItem.Click += new System.EventHandler(this.pelneNorWebSiteToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // FormLayer
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuStripLayer);
            this.Controls.Add(this.panelTab);
            this.Controls.Add(this.tabControlLayerMain);
            this.Controls.Add(this.dataGridViewFile);
            this.MainMenuStrip = this.menuStripLayer;
            this.Name = "FormLayer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLayer_FormClosed);
            this.Load += new System.EventHandler(this.FormLayer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormLayer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormLayer_DragEnter);
            this.Resize += new System.EventHandler(this.FormLayer_Resize);
            this.Move += new System.EventHandler(this.FormLayer_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFile)).EndInit();
            this.tabControlLayerMain.ResumeLayout(false);
            this.tabPageLayerLoad.ResumeLayout(false);
            this.groupBoxLoadSettings.ResumeLayout(false);
            this.groupBoxLoadSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkipRows)).EndInit();
            this.groupBoxLoadFile.ResumeLayout(false);
            this.groupBoxLoadFile.PerformLayout();
            this.tabPageLayerData.ResumeLayout(false);
            this.tabPageLayerData.PerformLayout();
            this.groupBoxDatasets.ResumeLayout(false);
            this.groupBoxDatasets.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.groupBoxItems.ResumeLayout(false);
            this.tabPageLayerStyle.ResumeLayout(false);
            this.tabPageLayerStyle.PerformLayout();
            this.groupBoxLayerStyle.ResumeLayout(false);
            this.panelHighlight.ResumeLayout(false);
            this.panelHighlight.PerformLayout();
            this.panelBackgroundColor.ResumeLayout(false);
            this.panelBackgroundColor.PerformLayout();
            this.panelLayerHeight.ResumeLayout(false);
            this.panelLayerHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLayerHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.tabPageLayerSave.ResumeLayout(false);
            this.tabPageLayerSave.PerformLayout();
            this.groupBoxRecordCount.ResumeLayout(false);
            this.groupBoxRecordCount.PerformLayout();
            this.panelRecordCount.ResumeLayout(false);
            this.panelRecordCount.PerformLayout();
            this.groupBoxTab.ResumeLayout(false);
            this.groupBoxTab.PerformLayout();
            this.panelTab.ResumeLayout(false);
            this.menuStripLayer.ResumeLayout(false);
            this.menuStripLayer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewFile;
        private System.Windows.Forms.TextBox textBoxLoadFolder;
        private System.Windows.Forms.ComboBox comboBoxEncoding;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.Label labelLoadPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelSkipRows;
        private System.Windows.Forms.OpenFileDialog openFileDialogConvert;
        private System.Windows.Forms.TabControl tabControlLayerMain;
        private System.Windows.Forms.TabPage tabPageLayerLoad;
        private System.Windows.Forms.TabPage tabPageLayerData;
        private System.Windows.Forms.ComboBox comboBoxLayerType;
        private System.Windows.Forms.TabPage tabPageLayerStyle;
        private System.Windows.Forms.Label labelLayerType;
        private System.Windows.Forms.GroupBox groupBoxTime;
        private System.Windows.Forms.ComboBox comboBoxTimeEdgeFrom;
        private System.Windows.Forms.CheckBox checkBoxTimeEdge;
        private System.Windows.Forms.RadioButton radioButtonTimePoint;
        private System.Windows.Forms.RadioButton radioButtonTimeSpan;
        private System.Windows.Forms.ComboBox comboBoxTimeEdgeTo;
        private System.Windows.Forms.Button buttonOtherItemAdd;
        private System.Windows.Forms.Button buttonOtherItemDown;
        private System.Windows.Forms.Button buttonOtherItemUp;
        private System.Windows.Forms.Button buttonDatasetDown;
        private System.Windows.Forms.Button buttonDatasetUp;
        private System.Windows.Forms.Button buttonDatasetAdd;
        private System.Windows.Forms.ColorDialog colorDialogLayerSetting;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripColumnHeader;
        private System.Windows.Forms.TextBox textBoxLayerTitle;
        private System.Windows.Forms.Label labelLayerHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownLayerHeight;
        private System.Windows.Forms.GroupBox groupBoxLayerStyle;
        private System.Windows.Forms.Label labelLayerHeightUnit;
        private System.Windows.Forms.Panel panelLayerHeight;
        private System.Windows.Forms.Label labelLayerTitle;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelDatasetStyle;
        private System.Windows.Forms.GroupBox groupBoxItems;
        private System.Windows.Forms.Button buttonTimeOption;
        private System.Windows.Forms.Label labelTimeEdgeTo;
        private System.Windows.Forms.Label labelTimeEdgeFrom;
        private System.Windows.Forms.GroupBox groupBoxDatasets;
        private System.Windows.Forms.ListView listViewItems;
        private System.Windows.Forms.ColumnHeader columnHeaderLabel;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderValue;
        private System.Windows.Forms.RadioButton radioButtonDatasetColumn;
        private System.Windows.Forms.RadioButton radioButtonDatasetName;
        private System.Windows.Forms.Label labelDataset;
        private System.Windows.Forms.ListView listViewDataset;
        private System.Windows.Forms.ColumnHeader columnHeaderDatasetName;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Label labelLayerTypeStyle;
        private System.Windows.Forms.ListView listViewDatasetStyle;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ComboBox comboBoxLayerTypeStyle;
        private System.Windows.Forms.Button buttonStyleSettig;
        private System.Windows.Forms.Button buttonStyleOption;
        private System.Windows.Forms.CheckBox checkBoxHighlightColorTransparent;
        private System.Windows.Forms.Label labelHighlightColor;
        private System.Windows.Forms.Button buttonHighlightColor;
        private System.Windows.Forms.CheckBox checkBoxBackgroundColorTransparent;
        private System.Windows.Forms.Label labelBackgroundColor;
        private System.Windows.Forms.Button buttonBackgroundColor;
        private System.Windows.Forms.Panel panelHighlight;
        private System.Windows.Forms.Panel panelBackgroundColor;
        private System.Windows.Forms.Label labelTabStyle;
        private System.Windows.Forms.Label labelTabData;
        private System.Windows.Forms.Label labelTabFile;
        private System.Windows.Forms.GroupBox groupBoxTab;
        private System.Windows.Forms.Label labelTabSave;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Panel panelTab;
        private System.Windows.Forms.Label labelArrwo3;
        private System.Windows.Forms.Label labelArrwo2;
        private System.Windows.Forms.Label labelArrow1;
        private System.Windows.Forms.TabPage tabPageLayerSave;
        private System.Windows.Forms.Button buttonBrowseSaveFolder;
        private System.Windows.Forms.Label labelSaveFileName;
        private System.Windows.Forms.Label labelSaveFolder;
        private System.Windows.Forms.TextBox textBoxSaveFileName;
        private System.Windows.Forms.TextBox textBoxSaveFolder;
        private System.Windows.Forms.NumericUpDown numericUpDownSkipRows;
        private System.Windows.Forms.TextBox textBoxLoadFileName;
        private System.Windows.Forms.Label labelLoadFileName;
        private System.Windows.Forms.GroupBox groupBoxLoadFile;
        private System.Windows.Forms.CheckBox checkBoxTitleRow;
        private System.Windows.Forms.GroupBox groupBoxLoadSettings;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
        private System.Windows.Forms.Label labelReadValue;
        private System.Windows.Forms.Label labelRead;
        private System.Windows.Forms.Label labelOutputValue;
        private System.Windows.Forms.Label labelLocationValue;
        private System.Windows.Forms.Label labelErrorValue;
        private System.Windows.Forms.Label labelLocationUnit;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Label labelTotalValue;
        private System.Windows.Forms.Panel panelRecordCount;
        private System.Windows.Forms.Label labelRecordSlash;
        private System.Windows.Forms.GroupBox groupBoxRecordCount;
        private System.Windows.Forms.TextBox textBoxSaveStatus;
        private System.Windows.Forms.Button buttonLayerStylePreview;
        private System.Windows.Forms.CheckBox checkBoxErrorLog;
        private System.Windows.Forms.ComboBox comboBoxCalendar;
        private System.Windows.Forms.RadioButton radioButtonExcel;
        private System.Windows.Forms.RadioButton radioButtonTSV;
        private System.Windows.Forms.RadioButton radioButtonCSV;
        private System.Windows.Forms.Label labelLoadFileType;
        private System.Windows.Forms.ComboBox comboBoxWorksheet;
        private System.Windows.Forms.MenuStrip menuStripLayer;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pelneNorWebSiteToolStripMenuItem;
    }
}
