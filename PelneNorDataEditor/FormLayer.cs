/*
 * Drives a four-step wizard that turns a CSV, TSV or Excel file into a layer definition, then
 * writes it as an XML records file and a .gtm metadata file. The load tab previews the first rows
 * through a DataStreamReader. The data tab maps file columns to the data items of each
 * DatasetSetting in the shared layer field. The style tab edits each dataset's LayerStyleSetting
 * and draws a bitmap preview. The save tab rereads the whole file in outputDataFile and then calls
 * outputGTM. Every tab change, whether from Next/Previous or a click on a tab, runs the matching
 * updateTab method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Media;
using PelneNor.DataEditor;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace PelneNor.DataEditor
{
    /// <summary>
    /// ファイルをレイヤーに変換するフォーム
    /// </summary>
    public partial class FormLayer : Form
    {
        /// <summary>
        /// Collapsed height of the time group box. buttonTimeOption toggles between this and
        /// groupBoxTimeOptionHeight, and groupBoxTime_SizeChanged compares the current height with
        /// this value to pick the button caption and lay out the items group.
        /// </summary>
        private const int groupBoxTimeOriginalHeight = 40;
        private const int groupBoxTimeOptionHeight = 70;
        /// <summary>
        /// Key of the data item that holds a per-row dataset name. It is added to dataset 0 only
        /// while the "name" radio button is selected, and outputDataFile then reads it into
        /// record.Group.
        /// </summary>
        private const string datasetItemKey = @"Dataset";
        #region スタイル定数

        /// <summary>
        /// Smallest layer height, equal to the minimum of numericUpDownLayerHeight. Mask, ruler and
        /// simulation-event layers are pinned to it, and the chronological preview counts its band
        /// rows from it.
        /// </summary>
        private const int LayerHeightMin = 70;

        /// <summary>Titleテキストの左右方向の余白</summary>
        private const int offsetTitleX = 3;
        /// <summary>Titleテキストの上下方向の余白</summary>
        private const int offsetTitleY = 7;

        /// <summary>レイヤー上端から時間目盛帯までの高さ</summary>
        private const int marginTop = 35;
        /// <summary>レイヤー下端から時間目盛帯までの高さ</summary>
        private const int marginBottom = 35;

        /// <summary>スタイルプレビューの時間目盛データの文字列の最大フォントサイズ</summary>
        private const int maxFontSize = 18;
        /// <summary>時間目盛帯の高さ</summary>
        private const int bandHeight = 6;
        /// <summary>時間目盛帯の間隔</summary>
        private const int intervalBand = 30;
        /// <summary>時間目盛帯のレイヤー上端からの高さ</summary>
        private const int offsetBand = 32;
        /// <summary>時間目盛データと時間目盛帯のXオフセット</summary>
        private const int gapBand = 30;

        /// <summary>折れ線グラフの線の長さ</summary>
        private const int lineLength = 50;


        /// <summary>折れ線グラフのシンボルのY座標のオフセット</summary>
        private const int offsetSymbolY = 20;
        /// <summary>棒グラフのバーのX座標のオフセット</summary>
        private const int offsetSymbolX = 20;
        /// <summary>棒グラフの棒の幅</summary>
        private const int barWidth = 20;

        /// <summary>グラフの帯の高さ</summary>
        private const int maskHeight = 12;
        /// <summary>背景帯のレイヤー上端からの高さ</summary>
        private const int offsetMask = 42;
        /// <summary>時間目盛帯のX座標</summary>
        private int[] bandLocations = new int[] { 20, 130, 180, 200 };
        /// <summary>時間目盛帯の幅</summary>
        private int[] bandWidths = new int[] { 80, 40, 10, 30 };
        /// <summary>レイヤーサンプルのグラフシンボルのY座標</summary>
        private int[] symbolLocations = new int[] { 20, 85, 30, 60 };

        /// <summary>目盛帯描画開始位置のX座標1</summary>
        private const int offsetBaseX = 40;
        /// <summary>目盛帯描画開始位置のY座標</summary>
        private const int offsetBaseY = 15;
        /// <summary>目盛帯の分割数</summary>
        private const int intervalTicks = 10;
        /// <summary>主目盛・副目盛の高さ</summary>
        private const int mainTickHeight = 15;
        /// <summary>主目盛・副目盛の高さ</summary>
        private const int subTickHeight = 10;

        /// <summary>データの文字列のオフセット</summary>
        private const int offsetStringLabel = 3;

        #endregion

        /// <summary>プレビューに表示する行数</summary>
        private const int previewRowCount = 20;
        /// <summary>タブ番号</summary>
        private const int tabLoad = 0;
        /// <summary>
        /// Tab indices in the order the designer adds the pages. The switch statements compare
        /// tabControlLayerMain.SelectedIndex against these, so reordering the pages means changing
        /// them as well.
        /// </summary>
        private const int tabData = 1;
        private const int tabStyle = 2;
        private const int tabSave = 3;

        #region フィールド

        /// <summary>
        /// 作成中のレイヤー
        /// </summary>
        private LayerSetting layer = new LayerSetting();
        /// <summary>
        /// リソースマネージャ
        /// </summary>
        private ResourceManager resources = new ResourceManager("PelneNor.DataEditor.Properties.Resources", Assembly.GetExecutingAssembly());
        /// <summary>
        /// アプリケーション設定
        /// </summary>
        internal AppSettings appSettings = new AppSettings();
        /// <summary>
        /// 通常モードでのフォームの位置を保管するフィールド
        /// </summary>
        private Point normalLocation = new Point(0, 0);
        /// <summary>
        /// ブラウザで使用されるエンコーディングの名前のリスト
        /// </summary>
        private string[] encodeWebNames;
        /// <summary>
        /// エンコーディングのリスト
        /// </summary>
        private string[] encodsList;
        /// <summary>
        /// ファイルの列名
        /// </summary>
        private string[] titleData;
        /// <summary>
        /// ファイルの行数
        /// </summary>
        private int totalLineCount;
        /// <summary>
        /// 通常モードでのフォームの横幅を保管するフィールド
        /// </summary>
        private int normalWidth;
        /// <summary>
        /// 通常モードでのフォームの縦幅を保管するフィールド
        /// </summary>
        private int normalHeight;

        /// <summary>
        /// タイトル行を除いた読み込み可能レコード数
        /// </summary>
        private int totalRecordCount = 0;
        /// <summary>
        /// 読み込みを試みたレコード数
        /// </summary>
        private int readRecordCount = 0;
        /// <summary>
        /// 出力されたレイヤー用レコード数
        /// </summary>
        private int outputRecordCount = 0;
        /// <summary>
        /// 出力されたレイヤー用場所レコード数
        /// </summary>
        private int outputRecordCountLocation = 0;
        /// <summary>
        /// エラーレコード数
        /// </summary>
        private int errorRecordCount = 0;

        /// <summary>
        /// 読み込み中の行番号
        /// </summary>
        private int readLineCount = 0;

        /// <summary>
        /// Holds dataset 0's name while name mode renames it to "default", so switching back to
        /// column mode restores it. It starts as "default", so a first switch back gives that name.
        /// </summary>
        private string datasetNameBackup = "default";

        /// <summary>
        /// 現在表示中のデータセットの設定
        /// </summary>
        private DatasetSetting currentDatasetValue;

        /// <summary>
        /// 現在表示中の時系列ファクトの表示スタイルの設定
        /// </summary>
        private LayerStyleSetting currentStyleSetting;

        /// <summary>
        /// 修正前のスタイルのコピー
        /// </summary>
        private LayerStyleSetting originalStyleSetting;

        /// <summary>
        /// スタイルプレビューフォーム
        /// </summary>
        private FormLayerStylePreview previewForm;
        /// <summary>
        /// スタイルプレビューサンプル
        /// </summary>
        public string StylePreviewSampleText;

        /// <summary>
        /// Running bounds of record start and end times, gathered by setTimeData during a save.
        /// They start inverted (minimums at MaxValue, maximums at MinValue) so the first record
        /// sets them, and outputGTM checks whether they have left those sentinels.
        /// </summary>
        private ExDateTime fromMin = ExDateTime.MaxValue;
        private ExDateTime fromMax = ExDateTime.MinValue;
        private ExDateTime toMin = ExDateTime.MaxValue;
        private ExDateTime toMax = ExDateTime.MinValue;

        /// <summary>
        /// Running geographic extent filled by setLocationData. Each bound starts at the opposite
        /// extreme (north -90, south 90, east -180, west 180) so the first valid location sets all
        /// four. resetSaveResult restores these values before every save.
        /// </summary>
        private double latitudeNorth = -90;
        private double latitudeSouth = 90;
        private double longitudeEast = -180;
        private double longitudeWest = 180;

        /// <summary>
        /// 「戻る」ボタンの色
        /// </summary>
        private static Color previousButtonColor = Color.LightPink;
        /// <summary>
        /// 「次へ」ボタンの色
        /// </summary>
        private static Color nextButtonColor = Color.PaleGreen;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormLayer()
        {
            InitializeComponent();

            //エンコーディング名の初期化
            this.encodeWebNames = resources.GetString("EncodeWebNames").Split(',');
            // The two resource lists are parallel and joined only by index. EncodsList holds the
            // names shown in comboBoxEncoding, and EncodeWebNames holds the names passed to
            // Encoding.GetEncoding, so both need the same count and order.
            this.encodsList = resources.GetString("EncodsList").Split(',');
            if (encodsList == null || encodsList.Length == 0 || encodsList.Length != encodeWebNames.Length)
            {
                Close();
            }
            for (int i = 0; i < encodsList.Length; i++)
            {
                this.comboBoxEncoding.Items.Add(encodsList[i]);
            }
            //初期値＝UTF-8
            comboBoxEncoding.SelectedIndex = 0;
        }

        /// <summary>
        /// フォーム初期化時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLayer_Load(object sender, EventArgs e)
        {
            textBoxLoadFolder.Text = appSettings.LoadFolder;
            textBoxSaveFolder.Text = appSettings.SaveFolder;
            this.openFileDialogConvert.FilterIndex = appSettings.LoadFileType;

            // The encoding is saved as its web name, so this loop finds that name's index in
            // encodeWebNames and selects the display entry at the same index. If nothing matches,
            // the constructor's index 0 stays.
            for (int i = 0; i < comboBoxEncoding.Items.Count; i++)
            {
                if (encodeWebNames[i] == appSettings.Encode)
                {
                    comboBoxEncoding.SelectedIndex = i;
                    break;
                }
            }
            this.checkBoxErrorLog.Checked = appSettings.ErrorLog;

            // A saved location of (0,0) counts as no saved location, and the form is centred on
            // the primary screen. For example, a 1920-pixel-wide screen and an 800-pixel form give
            // X = (1920 - 800) / 2 = 560.
            if ((appSettings.FormLayerLocation) == new Point(0, 0))
            {
                Location = new Point((Screen.PrimaryScreen.Bounds.Width - this.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            }
            else
            {
                Location = appSettings.FormLayerLocation;
            }
            // Saved sizes below the designer minimum are ignored, so a zero width or height from a
            // first run keeps the designer size.
            if (appSettings.FormLayerWidth >= this.MinimumSize.Width)
            {
                this.Width = appSettings.FormLayerWidth;
            }
            if (appSettings.FormLayerHeight >= this.MinimumSize.Height)
            {
                this.Height = appSettings.FormLayerHeight;
            }

            // The window state is applied last, after the normal-mode location and size have been
            // set.
            WindowState = appSettings.FormLayerWindowState;

            this.comboBoxCalendar.SelectedIndex = appSettings.Calendar;

            // Starts on the load tab: the first step is highlighted and its preview refreshed.
            // Previous is disabled, and Next stays enabled because the load tab is not the last of
            // the four.
            updateStepLabel(0);
            this.tabControlLayerMain.SelectedIndex = tabLoad;
            updateTabLoad();

            // A disabled navigation button falls back to the default control colour, and an
            // enabled one gets its pink or green highlight. The same rule is repeated after every
            // tab move.
            buttonPrevious.Enabled = !(tabControlLayerMain.SelectedIndex == tabLoad);
            buttonPrevious.BackColor = (buttonPrevious.Enabled)? previousButtonColor : Control.DefaultBackColor;
            buttonNext.Enabled = !(tabControlLayerMain.SelectedIndex == tabControlLayerMain.TabCount - 1);
            buttonNext.BackColor = (buttonNext.Enabled) ? nextButtonColor : Control.DefaultBackColor;

            //データ定義タブの初期化
            groupBoxTime.Height = groupBoxTimeOriginalHeight;
            //このgroupBoxTime.SizeChanged以下の処理でとりあえず反映させる
            groupBoxDatasets.Visible = true;

        }

        /// <summary>
        /// TabControlのページ推移に連動して行われる処理
        /// Tabを変更したときに起動するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlLayerMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes whichever page becomes active. The per-tab updates therefore also run when
            // the user clicks a tab header directly instead of using Next or Previous.
            switch (tabControlLayerMain.SelectedIndex)
            {
                case tabLoad:
                    updateTabLoad();
                    break;
                case tabData:
                    updateTabData();
                    break;
                case tabStyle:
                    updateTabStyle();
                    break;
                case tabSave:
                    updateTabSave();
                    break;
            }
        }

        /// <summary>
        /// 「戻る」ボタンを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            switch (tabControlLayerMain.SelectedIndex)
            {
                // Leaving the data tab asks whether to discard the layer definition. Yes replaces
                // layer with a fresh LayerSetting that keeps the chosen type and reapplies its
                // data items. No keeps everything. Cancel stays on the data tab.
                case tabData:
                    DialogResult result;
                    result = MessageBox.Show(this, resources.GetString("InitLayerSetting_Text"), resources.GetString("InitLayerSetting_Title"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            layer = new LayerSetting();
                            layer.LayerType = comboBoxLayerType.SelectedIndex;
                            updateItemSettings();
                            break;
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                    break;
                case tabStyle:
                    break;
                case tabSave:
                    break;
            }
            // Changing SelectedIndex raises tabControlLayerMain_SelectedIndexChanged, which
            // refreshes the newly shown page before the step labels and buttons are updated here.
            if (tabControlLayerMain.SelectedIndex > 0)
            {
                tabControlLayerMain.SelectedIndex -= 1;
                updateStepLabel(tabControlLayerMain.SelectedIndex);
                buttonPrevious.Enabled = !(tabControlLayerMain.SelectedIndex == tabLoad);
                buttonPrevious.BackColor = (buttonPrevious.Enabled) ? previousButtonColor : Control.DefaultBackColor;
                buttonNext.Enabled = !(tabControlLayerMain.SelectedIndex == tabControlLayerMain.TabCount - 1);
                buttonNext.BackColor = (buttonNext.Enabled) ? nextButtonColor : Control.DefaultBackColor;

            }
        }

        /// <summary>
        /// 「次へ」ボタンを押したときの処理
        /// TabControlのページ推移を行い、
        /// そのページに連動して行われる処理を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            switch (tabControlLayerMain.SelectedIndex)
            {
                case tabLoad:
                    // Moving on from the load tab is blocked unless the joined folder and file
                    // name point to an existing file.
                    if (!File.Exists(loadFilePath))
                    {
                        MessageBox.Show(this, "\"" + loadFilePath + "\" " + resources.GetString("FileNotFound_Text"), resources.GetString("FileNotFound_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    break;
                case tabStyle:
                    // An empty layer title only produces a warning; the move to the save tab still
                    // happens.
                    if (String.IsNullOrEmpty(textBoxLayerTitle.Text))
                    {
                        MessageBox.Show(this, resources.GetString("NoLayerTitle_Text"), resources.GetString("NoLayerTitle_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
            }
            if (tabControlLayerMain.SelectedIndex < tabControlLayerMain.TabCount - 1)
            {
                tabControlLayerMain.SelectedIndex += 1;
                updateStepLabel(tabControlLayerMain.SelectedIndex);
                buttonPrevious.Enabled = !(tabControlLayerMain.SelectedIndex == tabLoad);
                buttonPrevious.BackColor = (buttonPrevious.Enabled) ? previousButtonColor : Control.DefaultBackColor;
                buttonNext.Enabled = !(tabControlLayerMain.SelectedIndex == tabControlLayerMain.TabCount - 1);
                buttonNext.BackColor = (buttonNext.Enabled) ? nextButtonColor : Control.DefaultBackColor;
            }
        }

        /// <summary>
        /// 強調表示するステップを変える
        /// </summary>
        /// <param name="step"></param>
        private void updateStepLabel(int step)
        {
            // The four labels follow the tab order, so step is a tab index. Every label is reset
            // to black regular text before the current one turns red and bold.
            Label[] labels = new Label[]{
                labelTabFile,
                labelTabData,
                labelTabStyle,
                labelTabSave
            };
            foreach (Label label in labels)
            {
                label.ForeColor = Color.Black;
                label.Font = new Font(labels[step].Font.FontFamily, labels[step].Font.Size, FontStyle.Regular, labels[step].Font.Unit);
            }
            labels[step].ForeColor = Color.Red;
            labels[step].Font = new Font(labels[step].Font.FontFamily, labels[step].Font.Size, FontStyle.Bold, labels[step].Font.Unit);
        }

        #endregion

        #region ウィンドウ操作イベント処理

        /// <summary>
        /// フォームサイズ変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLayer_Resize(object sender, EventArgs e)
        {
            // The grid grows by exactly how far the form exceeds its minimum size. A form 100
            // pixels taller than its minimum gives a grid height of 181 + 100 = 281; width works
            // the same way from 657.
            this.dataGridViewFile.Height = 181 + this.Height - this.MinimumSize.Height;
            this.dataGridViewFile.Width = 657 + this.Width - this.MinimumSize.Width;

            //フォームが通常サイズの場合その値を保管する
            if (WindowState == FormWindowState.Normal)
            {
                // Bounds are recorded only in the normal state, and this handler also runs on
                // Move. A form closed while maximized or minimized therefore still saves its last
                // restore bounds.
                normalLocation = this.Location;
                this.normalWidth = this.Width;
                this.normalHeight = this.Height;
            }
        }

        /// <summary>
        /// フォーム終了時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            //アプリケーション設定の記録
            appSettings.LoadFolder = textBoxLoadFolder.Text;
            // Stores the session for the next FormLayer_Load and writes it with appSettings.Save.
            // The window size and position saved are the normal-mode values kept by
            // FormLayer_Resize, not the current ones.
            appSettings.LoadFileName = textBoxLoadFileName.Text;
            appSettings.SaveFolder = textBoxSaveFolder.Text;

            this.appSettings.LoadFileType = this.openFileDialogConvert.FilterIndex;
            this.appSettings.Encode = this.encodeWebNames[comboBoxEncoding.SelectedIndex];
            this.appSettings.ErrorLog = this.checkBoxErrorLog.Checked;

            //フォームのサイズ・位置
            appSettings.FormLayerWindowState = WindowState;
            appSettings.FormLayerLocation = normalLocation;
            appSettings.FormLayerWidth = normalWidth;
            appSettings.FormLayerHeight = normalHeight;
            appSettings.Calendar = this.comboBoxCalendar.SelectedIndex;
            // 保存する
            appSettings.Save();

        }

        /// <summary>
        /// メニューの「新規」がクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a new layer. It replaces the layer definition, keeps the selected layer type,
            // returns to the load tab, and clears the file name, skip count and title-row option.
            layer = new LayerSetting();
            tabControlLayerMain.SelectedIndex = tabLoad;
            layer.LayerType = comboBoxLayerType.SelectedIndex;
            updateItemSettings();

            updateStepLabel(0);
            buttonPrevious.Enabled = false;
            buttonPrevious.BackColor = Control.DefaultBackColor;
            buttonNext.Enabled = true;
            buttonNext.BackColor = nextButtonColor;
            textBoxLoadFileName.Text = "";
            // Setting these controls fires their change handlers only when a value actually
            // changes, and those handlers call loadPreview. The final call covers the case where
            // neither value changed.
            this.numericUpDownSkipRows.Value = 0;
            checkBoxTitleRow.Checked = false;
            loadPreview();

        }

        /// <summary>
        /// メニューの「終了」がクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// メニューの「PelneNor®Data Editorについて」がクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.ShowDialog(this);
        }

        /// <summary>
        /// メニューの「PelneNor Webサイトへ」がクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pelneNorWebSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a help document beside the executable. Under a ja-JP UI culture the Japanese
            // PDF is tried, otherwise the general PDF. If the PDF is missing, the matching web
            // page is opened with Process.Start instead.
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (Thread.CurrentThread.CurrentUICulture.Name == @"ja-JP")
            {
                if (File.Exists(folder + "\\" + "PelneNorDataEditor_Manual-ja.pdf"))
                {
                    Process.Start(folder + "\\" + "PelneNorDataEditor_Manual-ja.pdf");
                    return;
                }
                else
                {
                    Process.Start("http://ja.timeline-editor.example/");
                    return;
                }
            }
            if (File.Exists(folder + "\\" + "PelneNorDataEditor_Manual.pdf"))
            {
                Process.Start(folder + "\\" + "PelneNorDataEditor_Manual.pdf");
                return;
            }
            Process.Start("http://www.timeline-editor.example/");
        }

        #endregion

        #region ファイル読み込みタブ処理

        /// <summary>
        /// 読み込むファイルのパス
        /// </summary>
        private string loadFilePath
        {
            get
            {
                // Joins folder and name with a backslash: folder "C:\data" and name "a.csv" give
                // "C:\data\a.csv". An empty name yields a path ending in a backslash, which
                // File.Exists reports as missing.
                return textBoxLoadFolder.Text + "\\" + textBoxLoadFileName.Text;
            }
        }

        private void updateTabLoad()
        {
            // The load tab only needs its preview rebuilt, since its settings live in the controls
            // themselves.
            loadPreview();
        }

        /// <summary>
        /// ファイルプレビュー処理
        /// </summary>
        private void loadPreview()
        {
            // dataArray grows by one row per record read and holds the raw values of up to
            // previewRowCount records. col tracks the widest record seen.
            string[][] dataArray = new string[0][];
            int row = 0;
            int col = 0;
            // When no file exists, the settings group is disabled and the grid emptied. Every
            // handler can therefore call loadPreview without checking the path first.
            if (!File.Exists(loadFilePath))
            {
                this.groupBoxLoadSettings.Enabled = false;
                dataGridViewFile.Columns.Clear();
                return;
            }
            this.groupBoxLoadSettings.Enabled = true;

            // countLines counts text lines or asks the worksheet for its end row. The count is
            // kept in totalLineCount for resetSaveResult, and a count of zero leaves an empty
            // grid.
            totalLineCount = countLines(loadFilePath);
            if (totalLineCount == 0)
            {
                this.dataGridViewFile.Columns.Clear();
                return;
            }

            //入力ファイルを開く
            DataStreamReader reader = null;
            try
            {
                // CSV and TSV share the text reader and differ only in the delimiter, with the
                // encoding taken from the web name at the combo index. When no file type is
                // checked (-1), the grid is cleared.
                switch (selectedFileType)
                {
                    case ((int)DataStreamFileTypeEnum.CSV):
                        reader = TextDataStreamReader.Create(loadFilePath, System.Text.Encoding.GetEncoding(encodeWebNames[comboBoxEncoding.SelectedIndex]));
                        ((TextDataStreamReader)reader).Delimiter = ",";
                        break;

                    case ((int)DataStreamFileTypeEnum.TSV):
                        reader = TextDataStreamReader.Create(loadFilePath, System.Text.Encoding.GetEncoding(encodeWebNames[comboBoxEncoding.SelectedIndex]));
                        ((TextDataStreamReader)reader).Delimiter = "\t";
                        break;

                    case ((int)DataStreamFileTypeEnum.EXCEL):
                        // The worksheet is passed as the combo index plus one, so the first listed
                        // sheet is sent as 1.
                        reader = ExcelDataStreamReader.Create(loadFilePath, comboBoxWorksheet.SelectedIndex + 1);
                        break;

                    default:
                        dataGridViewFile.Columns.Clear();
                        return;
                }
            }
            catch (Exception ex)
            {
                // If opening fails, the exception message is shown and the method returns before
                // touching the grid, so the earlier preview stays.
                if (reader != null)
                {
                    reader.Close();
                }
                MessageBox.Show(this,ex.Message, resources.GetString("FileCouldNotOpen_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //ファイルデータの読み込み
            reader.MoveToFirst((int)numericUpDownSkipRows.Value);

            // After skipping numericUpDownSkipRows records, at most previewRowCount (20) records
            // are read, or fewer at end of data. row ends as the number actually read.
            for (row = 0; row < previewRowCount && !reader.EOF; row++)
            {
                reader.ReadRecord();
                // The array is replaced by a copy one element longer on each pass. After three
                // records it has length 3, and dataArray[row] is the slot just added.
                dataArray.CopyTo(dataArray = new string[dataArray.Length + 1][], 0);
                dataArray[dataArray.Length - 1] = new string[reader.Values.Count];
                for (int colCount = 0; colCount < reader.Values.Count; colCount++)
                {
                    dataArray[row][colCount] = reader.Values[colCount];
                }
                if (col < reader.Values.Count)
                {
                    col = reader.Values.Count;
                }

            }
            // The reader is closed before the grid is filled; only dataArray is used from here on.
            reader.Close();
            // At most 100 columns are shown. Values beyond the hundredth column are read but not
            // displayed.
            if (col > 100)
            {
                col = 100;
            }
            //ファイルの列数分の配列を確保
            titleData = new string[col];
            //列名を作成
            for (int colCount = 0; colCount < col; colCount++)
            {
                // With the title-row option, headers come from the first record read. Columns that
                // record lacks, and all columns without the option, are numbered from 1, so three
                // untitled columns get "1", "2", "3". titleData also names mapped columns in
                // updatePreviewColumn and updateListViewItems.
                if (checkBoxTitleRow.Checked && colCount < dataArray[0].Length)
                {
                    titleData[colCount] = dataArray[0][colCount];
                }
                else
                {
                    titleData[colCount] = (colCount + 1).ToString();
                }
            }

            //DataGridViewのカラムを用意
            dataGridViewFile.Columns.Clear();
            for (int colCount = 0; colCount < col; colCount++)
            {
                // Columns are 75 pixels wide, wrap their text and cannot be sorted, so a grid
                // column index always equals its file column index.
                DataGridViewColumn column = new DataGridViewColumn(new DataGridViewTextBoxCell());
                column.HeaderText = titleData[colCount];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = 75;
                column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dataGridViewFile.Columns.Add(column);
            }
            // When every record was skipped, the headers stay but no rows are added.
            if (row < 1)
            {
                return;
            }

            //DataGridViewに書き込み
            dataGridViewFile.RowCount = row;
            // Copies each value into the grid, cutting text longer than 100 characters to its
            // first 100 plus "...". A 250-character value therefore shows as 103 characters.
            for (int rowCount = 0; rowCount < row && rowCount < dataArray.Length; rowCount++)
            {
                for (int colCount = 0; colCount < col && colCount < dataArray[rowCount].Length; colCount++)
                {
                    if (!String.IsNullOrEmpty(dataArray[rowCount][colCount]) && dataArray[rowCount][colCount].Length > 100)
                    {
                        dataGridViewFile.Rows[rowCount].Cells[colCount].Value = dataArray[rowCount][colCount].Substring(0, 100) + "...";
                    }
                    else
                    {
                        dataGridViewFile.Rows[rowCount].Cells[colCount].Value = dataArray[rowCount][colCount];
                    }
                }
                dataGridViewFile.Rows[rowCount].Selected = false;
            }

            // The title record was also written as row 0, so it is removed here. When it is the
            // only row, the grid is simply cleared.
            if (checkBoxTitleRow.Checked)
            {
                if (dataGridViewFile.Rows.Count > 1)
                {
                    dataGridViewFile.Rows.RemoveAt(0);
                }
                else
                {
                    dataGridViewFile.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// フォルダパスのテキストボックスからフォーカスが離れたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxLoadFolder_Leave(object sender, EventArgs e)
        {
            // Leaving either path box detects the file type from the extension again before
            // previewing, so typing a name behaves like picking it in the dialog.
            updateFileType();
            loadPreview();
        }

        /// <summary>
        /// ファイル名のテキストボックスからフォーカスが離れたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxLoadFileName_Leave(object sender, EventArgs e)
        {
            updateFileType();
            loadPreview();
        }

        /// <summary>
        /// スキップ行数が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownSkipRows_ValueChanged(object sender, EventArgs e)
        {
            loadPreview();
        }

        /// <summary>
        /// タイトル行チェックボックがチェックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxTitleRow_CheckedChanged(object sender, System.EventArgs e)
        {
            loadPreview();
        }

        /// <summary>
        /// エンコードコンボボックスの選択項目が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadPreview();
        }

        /// <summary>
        /// 「CSVで読み込む」のラジオボタンが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonCSV_CheckedChanged(object sender, EventArgs e)
        {
            // The preview reloads only when the user clicked this button. Programmatic changes
            // from updateFileType leave the reload to their caller, and unchecking the previous
            // button does not reload a second time.
            if (radioButtonCSV.Checked && radioButtonCSV.Focused)
            {
                loadPreview();
            }
        }

        /// <summary>
        /// 「TSVで読み込む」のラジオボタンが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonTSV_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTSV.Checked && radioButtonTSV.Focused)
            {
                loadPreview();
            }
        }

        /// <summary>
        /// 「Excelファイルで読み込む」のラジオボタンが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonExcel_CheckedChanged(object sender, EventArgs e)
        {
            // The enabling and the worksheet refill run on every change, programmatic or not. The
            // list is emptied, then filled with the file's sheet names when Excel is chosen and
            // the file exists, selecting the first sheet. Encoding does not apply to Excel and is
            // disabled.
            this.comboBoxWorksheet.Enabled = radioButtonExcel.Checked;

            this.comboBoxEncoding.Enabled = !radioButtonExcel.Checked;

            this.comboBoxWorksheet.Items.Clear();
            if (radioButtonExcel.Checked && File.Exists(loadFilePath))
            {
                string[] worksheets = ExcelDataStreamReader.GetWorksheetNames(loadFilePath);
                for (int i = 0; i < worksheets.Length; i++)
                {
                    this.comboBoxWorksheet.Items.Add(worksheets[i]);
                }
                // Selecting index 0 raises comboBoxWorksheet_SelectedIndexChanged, which does
                // nothing unless that combo has focus.
                this.comboBoxWorksheet.SelectedIndex = 0;
            }
            if (radioButtonExcel.Checked && radioButtonExcel.Focused)
            {
                loadPreview();
            }
        }

        /// <summary>
        /// ワークシートリストのアイテムが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxWorksheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a sheet chosen by the user reloads the preview; the refill in
            // radioButtonExcel_CheckedChanged does not.
            if (comboBoxWorksheet.Focused)
            {
                loadPreview();
            }
        }

        /// <summary>
        /// 読み込むファイル選択ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The filter order fixes FilterIndex values 1 to 4 as CSV, TSV, Excel and all files.
            // The chosen index is saved on close and restored on load.
            openFileDialogConvert.Filter = "CSV files (*.csv)|*.csv|TSV files (*.txt)|*.txt|Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            // Opens in the current load folder if it exists, otherwise on the desktop.
            if (Directory.Exists(this.textBoxLoadFolder.Text))
            {
                this.openFileDialogConvert.InitialDirectory = textBoxLoadFolder.Text;
            }
            else
            {
                this.openFileDialogConvert.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            }
            // A confirmed choice is split back into the folder and file name boxes. Type detection
            // and preview then run as after manual entry.
            if (openFileDialogConvert.ShowDialog(this) != DialogResult.Cancel && !String.IsNullOrEmpty(this.openFileDialogConvert.FileName))
            {
                textBoxLoadFolder.Text = Path.GetDirectoryName(openFileDialogConvert.FileName);
                textBoxLoadFileName.Text = Path.GetFileName(openFileDialogConvert.FileName);
                updateFileType();
                loadPreview();
            }
        }

        /// <summary>
        /// 行数の取得
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private int countLines(string file)
        {
            // Excel files report the worksheet's end row instead of a line count. Text files are
            // counted by reading every line with a StreamReader. If the file cannot be opened, the
            // error is shown and the count is zero.
            if (selectedFileType == ((int)DataStreamFileTypeEnum.EXCEL))
            {
                return ExcelDataStreamReader.GetEndRow(file, comboBoxWorksheet.SelectedIndex + 1);
            }
            int count = 0;
            StreamReader reader;
            try
            {
                reader = new StreamReader(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,ex.Message, resources.GetString("FileCouldNotOpen_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 0;
            }

            // Each ReadLine counts one line, so a last line without a trailing newline still
            // counts, and a three-line file gives 3.
            while (!reader.EndOfStream)
            {
                reader.ReadLine();
                count++;
            }
            reader.Close();
            return count;

        }

        /// <summary>
        /// 拡張子でファイルタイプの設定
        /// </summary>
        /// <param name="file"></param>
        private string getFileType(string file)
        {
            // Maps extensions case-insensitively. ".CSV" gives CSV, the four Excel extensions give
            // EXCEL, and anything else, including ".txt" and no extension, gives TSV.
            switch (Path.GetExtension(file).ToLower())
            {
                case ".csv":
                    return "CSV";
                case ".xls":
                case ".xlsx":
                case ".xlsm":
                case ".xlsb":
                    return "EXCEL";
                default:
                    break;
            }
            return "TSV";
        }

        /// <summary>
        /// 選択されているファイルタイプ
        /// </summary>
        private int selectedFileType
        {
            get
            {
                // Returns the DataStreamFileTypeEnum value of the checked button as an int. When
                // none is checked it returns -1, which loadPreview and buttonSave_Click treat as
                // nothing to read.
                if (radioButtonCSV.Checked)
                {
                    return ((int)DataStreamFileTypeEnum.CSV);
                }
                if (radioButtonTSV.Checked)
                {
                    return ((int)DataStreamFileTypeEnum.TSV);
                }
                if (radioButtonExcel.Checked)
                {
                    return ((int)DataStreamFileTypeEnum.EXCEL);
                }
                return -1;
            }
        }

        /// <summary>
        /// ファイル名の拡張子でファイルタイプを自動設定
        /// </summary>
        private void updateFileType()
        {
            // For an existing file, all three buttons are cleared first and then the one matching
            // the extension is checked. These changes are programmatic, so the CSV and TSV
            // handlers do not preview; callers follow with loadPreview.
            if (File.Exists(loadFilePath))
            {
                radioButtonCSV.Checked = false;
                radioButtonTSV.Checked = false;
                radioButtonExcel.Checked = false;
                switch (getFileType(loadFilePath))
                {
                    case "CSV":
                        radioButtonCSV.Checked = true;
                        break;
                    case "TSV":
                        radioButtonTSV.Checked = true;
                        break;
                    case "EXCEL":
                        radioButtonExcel.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region ドラッグアンドドロップイベント処理

        /// <summary>
        /// フォームにDragEnterしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLayer_DragEnter(object sender, DragEventArgs e)
        {
            // Files are accepted only on the load tab; leaving e.Effect untouched refuses the
            // drop.
            if (tabControlLayerMain.SelectedIndex != tabLoad)
            {
                return;
            }

            //ドラッグアンドドロップされたのがファイルであるか
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドラッグしているファイル名の取得
                string[] filePath = (string[])e.Data.GetData(DataFormats.FileDrop);
                //ドラッグされているのがファイルであって、ディレクトリではないか
                if (filePath.Length < 1 || !File.Exists(filePath[0]))
                {
                    // Only the first dragged path is checked. A folder or a missing path leaves
                    // the drop refused.
                    return;
                }

                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// フォームにDragDropしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLayer_DragDrop(object sender, DragEventArgs e)
        {
            // Uses the first dropped file exactly as the browse dialog would: split into folder
            // and name, detect the type, preview.
            if (tabControlLayerMain.SelectedIndex != tabLoad)
            {
                return;
            }

            //ドラッグアンドドロップされたファイル名の取得
            string[] filePath = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (filePath.Length < 1)
            {
                return;
            }

            //ファイル名設定
            textBoxLoadFolder.Text = Path.GetDirectoryName(filePath[0]);
            textBoxLoadFileName.Text = Path.GetFileName(filePath[0]);
            updateFileType();
            loadPreview();
        }

        #endregion

        #region データ定義タブ処理

        /// <summary>
        /// データ定義タブアクティブ時の処理
        /// </summary>
        private void updateTabData()
        {
            // Rebuilds the dataset list and selects dataset 0. The selection handler refreshes
            // only while the list has focus, so the refreshes run explicitly here.
            updateListViewDataset();

            this.listViewDataset.SelectedItems.Clear();
            this.listViewDataset.Items[0].Selected = true;

            // Setting the combo from layer.LayerType may raise
            // comboBoxLayerType_SelectedIndexChanged, which reapplies the type's data items. The
            // calls that follow refresh the time options, item list, column menu and grid headers
            // for the current dataset.
            comboBoxLayerType.SelectedIndex = layer.LayerType;

            updateTimeSetting();
            updateListViewItems();

            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// レイヤータイプを変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxLayerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new layer type selects dataset 0 and reapplies the type's data items to every
            // dataset. The list, menu and grid are refreshed here only for a user change, since
            // updateTabData refreshes them itself.
            this.listViewDataset.SelectedItems.Clear();
            this.listViewDataset.Items[0].Selected = true;

            layer.LayerType = comboBoxLayerType.SelectedIndex;
            updateItemSettings();

            if (comboBoxLayerType.Focused)
            {
                updateListViewItems();

                updateContextMenuStripColumnHeader();
                updatePreviewColumn(this.currentDataset);
            }
        }

        /// <summary>
        /// データセットレイヤータイプ変更に伴うデータ定義処理
        /// </summary>
        private void updateItemSettings()
        {
            // Ruler layers allow only time points. Dataset 0 is forced to a single time and both
            // time radio buttons are locked; other types unlock them.
            if (layer.LayerType == ((int)LayerTypeEnum.Ruler))
            {
                layer.Datasets[0].IsTimeSpan = false;
                radioButtonTimeSpan.Checked = false;
                radioButtonTimePoint.Checked = true;
                radioButtonTimeSpan.Enabled = false;
                radioButtonTimePoint.Enabled = false;
            }
            else
            {
                radioButtonTimeSpan.Enabled = true;
                radioButtonTimePoint.Enabled = true;
            }

            //各レイヤーで必要なデータ要素を追加
            for (int i = 0; i < layer.Datasets.Length; i++)
            {
                // Each dataset first gets the time items matching its IsTimeSpan flag, then the
                // switch adds and removes type-specific keys. A bar chart, for example, gains
                // Value, Latitude and Longitude, and drops Ruler, ResolutionMin, ResolutionMax and
                // Detail.
                if (!layer.Datasets[i].IsTimeSpan)
                {
                    layer.Datasets[i].DataItems.Add("Time");
                }
                else
                {
                    layer.Datasets[i].DataItems.Add("TimeFrom");
                    layer.Datasets[i].DataItems.Add("TimeTo");
                }
                switch (layer.LayerType)
                {
                    case ((int)LayerTypeEnum.ChronologicalTable):
                        layer.Datasets[i].DataItems.Add("Value");
                        layer.Datasets[i].DataItems.Remove("Ruler");
                        layer.Datasets[i].DataItems.Add("Latitude");
                        layer.Datasets[i].DataItems.Add("Longitude");
                        layer.Datasets[i].DataItems.Add("ResolutionMin");
                        layer.Datasets[i].DataItems.Add("ResolutionMax");
                        layer.Datasets[i].DataItems.Add("Detail");
                        groupBoxDatasets.Enabled = true;
                        break;

                    case ((int)LayerTypeEnum.LineChart):
                    case ((int)LayerTypeEnum.PlotChart):
                    case ((int)LayerTypeEnum.BarChart):
                        layer.Datasets[i].DataItems.Add("Value");
                        layer.Datasets[i].DataItems.Remove("Ruler");
                        layer.Datasets[i].DataItems.Add("Latitude");
                        layer.Datasets[i].DataItems.Add("Longitude");
                        layer.Datasets[i].DataItems.Remove("ResolutionMin");
                        layer.Datasets[i].DataItems.Remove("ResolutionMax");
                        layer.Datasets[i].DataItems.Remove("Detail");
                        groupBoxDatasets.Enabled = true;
                        break;

                    // Masks keep only their time items and disable the dataset group, matching
                    // outputDataFile, which writes only the first dataset for them.
                    case ((int)LayerTypeEnum.Mask):
                        layer.Datasets[i].DataItems.Remove("Value");
                        layer.Datasets[i].DataItems.Remove("Ruler");
                        layer.Datasets[i].DataItems.Remove("Latitude");
                        layer.Datasets[i].DataItems.Remove("Longitude");
                        layer.Datasets[i].DataItems.Remove("ResolutionMin");
                        layer.Datasets[i].DataItems.Remove("ResolutionMax");
                        layer.Datasets[i].DataItems.Remove("Detail");
                        groupBoxDatasets.Enabled = false;
                        break;

                    // Ruler and simulation-event layers take their label from the Ruler item and
                    // carry ResolutionMin and ResolutionMax. The two types differ here only in
                    // that the ruler disables the dataset group.
                    case ((int)LayerTypeEnum.Ruler):
                        layer.Datasets[i].DataItems.Remove("Value");
                        layer.Datasets[i].DataItems.Add("Ruler");
                        layer.Datasets[i].DataItems.Remove("Latitude");
                        layer.Datasets[i].DataItems.Remove("Longitude");
                        layer.Datasets[i].DataItems.Add("ResolutionMin");
                        layer.Datasets[i].DataItems.Add("ResolutionMax");
                        layer.Datasets[i].DataItems.Remove("Detail");
                        groupBoxDatasets.Enabled = false;
                        break;


                    case ((int)LayerTypeEnum.SimulationEventLayer):
                        layer.Datasets[i].DataItems.Remove("Value");
                        layer.Datasets[i].DataItems.Add("Ruler");
                        layer.Datasets[i].DataItems.Remove("Latitude");
                        layer.Datasets[i].DataItems.Remove("Longitude");
                        layer.Datasets[i].DataItems.Add("ResolutionMin");
                        layer.Datasets[i].DataItems.Add("ResolutionMax");
                        layer.Datasets[i].DataItems.Remove("Detail");
                        groupBoxDatasets.Enabled = true;
                        break;


                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 時間指定のラジオボタンがクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonTimeSpan_CheckedChanged(object sender, EventArgs e)
        {
            //データ要素の再表示
            if (this.radioButtonTimeSpan.Checked)
            {
                // Switching between a time point and a span swaps the Time item for TimeFrom and
                // TimeTo on the current dataset only; other datasets keep their own setting.
                currentDataset.DataItems.Remove("Time");
                currentDataset.DataItems.Add("TimeFrom");
                currentDataset.DataItems.Add("TimeTo");
            }
            else
            {
                currentDataset.DataItems.Remove("TimeFrom");
                currentDataset.DataItems.Remove("TimeTo");
                currentDataset.DataItems.Add("Time");
            }

            // The edge controls are updated before IsTimeSpan is stored. updateTimeEdgeSetting
            // reads only the radio button, so this order does not change the result.
            updateTimeEdgeSetting();
            currentDataset.IsTimeSpan = radioButtonTimeSpan.Checked;

            // Only a user click refreshes the lists. updateTimeSetting sets these buttons in code,
            // and its callers refresh afterwards.
            if (radioButtonTimeSpan.Focused || radioButtonTimePoint.Focused)
            {
                updateListViewItems();

                updateContextMenuStripColumnHeader();
                updatePreviewColumn(this.currentDataset);
            }

        }

        /// <summary>
        /// 両端を「...から」「...まで」に設定を反映するのチェックボックスのチェック状態が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxTimeEdge_CheckedChanged(object sender, EventArgs e)
        {
            // The from/to edge choices apply only while the edge option is checked. The flag is
            // stored on the current dataset and copied to each record by setTimeData.
            this.labelTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
            this.labelTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;
            this.comboBoxTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
            this.comboBoxTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;
            currentDataset.ExistTimeEdge = this.checkBoxTimeEdge.Checked;
        }

        /// <summary>
        /// 「...から」コンボボックスのアイテムが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTimeEdgeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 sets IsTimeEdgeFromOpen to true and any other index sets it to false; the
            // "to" combo below works the same way.
            currentDataset.IsTimeEdgeFromOpen = (this.comboBoxTimeEdgeFrom.SelectedIndex == 0);
        }

        /// <summary>
        /// 「...まで」コンボボックスのアイテムが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTimeEdgeTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentDataset.IsTimeEdgeToOpen = (this.comboBoxTimeEdgeTo.SelectedIndex == 0);
        }

        /// <summary>
        /// 時間指定オプションの開閉ボタンがクリックされたときの処理
        /// TimeOptionの折りたたみ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTimeOption_Click(object sender, EventArgs e)
        {
            // Toggles between the two heights. The resulting SizeChanged event relabels the button
            // and moves the items group.
            if (this.groupBoxTime.Height == groupBoxTimeOriginalHeight)
            {
                this.groupBoxTime.Height = groupBoxTimeOptionHeight;
                return;
            }
            this.groupBoxTime.Height = groupBoxTimeOriginalHeight;
        }

        /// <summary>
        /// 時間指定オプションのグループの大きさを変更したことに連動した処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupBoxTime_SizeChanged(object sender, EventArgs e)
        {
            // Lays out the items group under the time group. At the collapsed height of 40, the
            // group starts 46 pixels below the time group's top and is 150 high, its list 127 and
            // its Add button at Y 125. The option height of 70 gives 120, 97 and 95.
            if (this.groupBoxTime.Height == groupBoxTimeOriginalHeight)
            {
                this.buttonTimeOption.Text = resources.GetString("Label_TimeOptionClose");
            }
            else
            {
                this.buttonTimeOption.Text = resources.GetString("Label_TimeOptionOpen");
            }
            this.groupBoxItems.Location = new Point(this.groupBoxItems.Location.X, this.groupBoxTime.Location.Y + 6 + this.groupBoxTime.Height);
            this.groupBoxItems.Height = 190 - this.groupBoxTime.Height;
            this.listViewItems.Height = this.groupBoxItems.Height - 23;
            this.buttonOtherItemAdd.Location = new Point(this.buttonOtherItemAdd.Location.X, this.groupBoxItems.Height - 25);
        }

        /// <summary>
        /// 時間指定オプションの値が保持しているデータ要素から設定を反映させる
        /// </summary>
        private void updateTimeSetting()
        {
            //日付指定・期間指定
            this.radioButtonTimeSpan.Checked = currentDataset.IsTimeSpan;
            // Copies the current dataset's time settings into the controls. Setting the radio
            // buttons can raise radioButtonTimeSpan_CheckedChanged, which makes the dataset's time
            // items match the flag.
            this.radioButtonTimePoint.Checked = !radioButtonTimeSpan.Checked;

            //期間指定の両端を値に反映させる
            this.checkBoxTimeEdge.Checked = currentDataset.ExistTimeEdge;
            // IsTimeEdgeFromOpen true selects index 0 and false selects index 1, mirroring
            // comboBoxTimeEdgeFrom_SelectedIndexChanged.
            this.comboBoxTimeEdgeFrom.SelectedIndex = (currentDataset.IsTimeEdgeFromOpen) ? 0 : 1;
            this.comboBoxTimeEdgeTo.SelectedIndex = (currentDataset.IsTimeEdgeToOpen) ? 0 : 1;
            this.labelTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
            this.labelTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;
            this.comboBoxTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
            this.comboBoxTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;
            updateTimeEdgeSetting();

        }

        /// <summary>
        /// 期間指定の両端を表示を期間指定の日付の指定できるかどうかに応じて変更する
        /// </summary>
        private void updateTimeEdgeSetting()
        {
            // Edge options apply only to spans. With a time point every edge control is disabled.
            // With a span the checkbox is enabled and the rest follow its checked state.
            if (!this.radioButtonTimeSpan.Checked)
            {
                this.checkBoxTimeEdge.Enabled = false;
                this.labelTimeEdgeFrom.Enabled = false;
                this.labelTimeEdgeTo.Enabled = false;
                this.comboBoxTimeEdgeTo.Enabled = false;
                this.comboBoxTimeEdgeFrom.Enabled = false;
            }
            else
            {
                this.checkBoxTimeEdge.Enabled = true;
                this.labelTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
                this.labelTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;
                this.comboBoxTimeEdgeFrom.Enabled = this.checkBoxTimeEdge.Checked;
                this.comboBoxTimeEdgeTo.Enabled = this.checkBoxTimeEdge.Checked;

            }
        }


        /// <summary>
        /// データセットをプレビューに反映させる
        /// </summary>
        /// <param name="dataset">プレビューに反映させるデータセット</param>
        private void updatePreviewColumn(DatasetSetting dataset)
        {
            // Rebuilds every grid header from titleData and appends, on its own line, the label of
            // each item mapped to that column. A column mapped by both TimeFrom and Value shows
            // its title and then both labels. Cells take the colour of the first mapped item, or
            // the window colour when none is mapped.
            Color columnColor = SystemColors.Window;

            for (int col = 0; col < this.dataGridViewFile.ColumnCount; col++)
            {
                //カラム名を初期化
                dataGridViewFile.Columns[col].HeaderCell.Value = titleData[col];

                //データ要素列を代入している列を初期化
                columnColor = SystemColors.Window;

                //現在セットしているデータの追加
                for (int i = 0; i < dataset.DataItems.Count; i++)
                {
                    // Only column-type items with a matching index count. Fixed values and
                    // unmapped items (negative Column) leave a header untouched.
                    if (dataset.DataItems[i].ValueType == "column" && dataset.DataItems[i].Column == col)
                    {
                        dataGridViewFile.Columns[col].HeaderCell.Value += "\r\n" + dataset.DataItems[i].Label;
                        if (columnColor == SystemColors.Window)
                        {
                            //列の色をデータ要素の色にする
                            columnColor = dataset.DataItems[i].ItemColor;
                        }
                    }
                }
                //色を反映
                for (int i = 0; i < this.dataGridViewFile.RowCount; i++)
                {
                    dataGridViewFile.Rows[i].Cells[col].Style.BackColor = columnColor;
                }
                //プレビューのセルの選択状態を解除
                dataGridViewFile.ClearSelection();
            }
        }

        /// <summary>
        /// プレビューでカラムが選択されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewFile_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The menu is disabled while the selected dataset's items cannot be edited (any
            // dataset other than the first in name mode), so right-clicks then do nothing.
            if (!contextMenuStripColumnHeader.Enabled)
            {
                return;
            }
            if (tabControlLayerMain.SelectedIndex == tabData && e.Button == MouseButtons.Right)
            {
                //カラムの選択状態を解除してから選択する
                dataGridViewFile.ClearSelection();
                // A right-click on the data tab selects that whole column, which
                // columnHeaderToolStripMenuItem_Click reads later. The menu then opens three
                // quarters across and half way down the header cell.
                dataGridViewFile.Columns[e.ColumnIndex].Selected = true;
                Rectangle rect = dataGridViewFile.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                contextMenuStripColumnHeader.Show(dataGridViewFile, (rect.X + ((rect.Width * 3) / 4)), (rect.Y + (rect.Height / 2)));
            }
        }

        /// <summary>
        /// 登録データアイテムからコンテキストメニューを作る
        /// </summary>
        private void updateContextMenuStripColumnHeader()
        {
            // Builds the header menu from the current dataset's items, expected in the order
            // essential, optional, user. Leading essential items become top-level entries, the
            // following optional ones go under the Option submenu, and everything after goes under
            // User. Each entry's ImageKey holds the item key for the click handler.
            ToolStripItem converterItem;
            ToolStripMenuItem optionItem;

            //アイテムを削除
            contextMenuStripColumnHeader.Items.Clear();

            int i = 0;
            //必須アイテム
            for (i = 0; i < currentDataset.DataItems.Count; i++)
            {
                if (currentDataset.DataItems[i].Type == "essential")
                {
                    converterItem = contextMenuStripColumnHeader.Items.Add(currentDataset.DataItems[i].Label, null, new EventHandler(columnHeaderToolStripMenuItem_Click));
                    converterItem.BackColor = currentDataset.DataItems[i].ItemColor;
                    converterItem.ImageKey = currentDataset.DataItems[i].Key;
                    continue;
                }
                break;
            }
            //オプションアイテム
            optionItem = new ToolStripMenuItem(resources.GetString("Label_Option"));

            // The first non-optional item ends this loop, so any optional item placed after a user
            // item would be listed in the User submenu.
            for (; i < currentDataset.DataItems.Count; i++)
            {
                if (currentDataset.DataItems[i].Type == "optional")
                {
                    converterItem = optionItem.DropDownItems.Add(currentDataset.DataItems[i].Label, null, new EventHandler(columnHeaderToolStripMenuItem_Click));
                    converterItem.BackColor = currentDataset.DataItems[i].ItemColor;
                    converterItem.ImageKey = currentDataset.DataItems[i].Key;
                    continue;
                }
                break;
            }
            contextMenuStripColumnHeader.Items.Add(optionItem);

            //カスタムアイテム
            optionItem = new ToolStripMenuItem(resources.GetString("Label_User"));
            for (; i < currentDataset.DataItems.Count; i++)
            {
                converterItem = optionItem.DropDownItems.Add(currentDataset.DataItems[i].Label, null, new EventHandler(columnHeaderToolStripMenuItem_Click));
                converterItem.BackColor = currentDataset.DataItems[i].ItemColor;
                converterItem.ImageKey = currentDataset.DataItems[i].Key;
            }
            contextMenuStripColumnHeader.Items.Add(optionItem);
        }

        /// <summary>
        /// コンテキストメニューからデータ要素の列が設定されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void columnHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked entry's ImageKey names the data item, which is then mapped to the column
            // selected by the right-click, turning a fixed value into a column mapping.
            string selectedDataItemKey = ((ToolStripDropDownItem)sender).ImageKey;
            int selectedColumn = dataGridViewFile.SelectedColumns[0].HeaderCell.ColumnIndex;

            //選択されている入力ファイルの列をセット
            currentDataset.DataItems[selectedDataItemKey].ValueType = "column";
            currentDataset.DataItems[selectedDataItemKey].Column = selectedColumn;

            updateListViewItems();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// ユーザーが「追加」のボタンをクリックしたとき、
        /// 選択されている記録設定群にデータ要素を追加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOtherItemAdd_Click(object sender, EventArgs e)
        {
            // Offers only unused optional items: fixed with no value, or column-type with Column
            // below -1 (the -999 marker set by the Delete key). The dialog receives copies, not
            // the dataset's own items.
            FormDataItem formDataItem;
            DataItemSetting itemSetting = new DataItemSetting();
            DataItemSetting[] availableItemSettings = new DataItemSetting[0];
            for (int i = 0; i < currentDataset.DataItems.Count; i++)
            {
                if (currentDataset.DataItems[i].Type == "optional")
                {
                    if ((currentDataset.DataItems[i].ValueType == "fix" && currentDataset.DataItems[i].Value == null) || (currentDataset.DataItems[i].ValueType == "column" && currentDataset.DataItems[i].Column < -1))
                    {
                        availableItemSettings.CopyTo(availableItemSettings = new DataItemSetting[availableItemSettings.Length + 1], 0);
                        availableItemSettings[availableItemSettings.Length - 1] = new DataItemSetting();
                        currentDataset.DataItems[i].CopyTo(availableItemSettings[availableItemSettings.Length - 1]);
                    }
                }
            }

            formDataItem = new FormDataItem(FormDataItem.FormDataItemMode.Add, availableItemSettings, itemSetting);
            // The dialog reopens until it is cancelled or returns a user item whose key is not
            // already in use.
            while (true)
            {
                if (formDataItem.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                if (formDataItem.ItemSetting.Type == "user" && currentDataset.DataItems[formDataItem.ItemSetting.Key] != null)
                {
                    MessageBox.Show(this, resources.GetString("SameKey_Text"), resources.GetString("InvalidOperation"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                break;
            }

            formDataItem.ItemSetting.CopyTo(itemSetting);

            // A user item is appended. A chosen optional item overwrites the existing item with
            // that key and gets Column -1, which updateListViewItems shows as "N/D" until a column
            // is mapped.
            if (itemSetting.Type == "user")
            {
                currentDataset.DataItems.Add(itemSetting);
            }
            else
            {
                itemSetting.CopyTo(currentDataset.DataItems[itemSetting.Key]);
                currentDataset.DataItems[itemSetting.Key].Column = -1;
            }
            updateListViewItems();
            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// 記録設定群の列が編集されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewItems_DoubleClick(object sender, EventArgs e)
        {
            // The edited row is painted highlighted while the dialog is open, and gets its item
            // colour back on cancel.
            if (this.listViewItems.SelectedItems.Count == 0)
            {
                return;
            }

            listViewItems.SelectedItems[0].BackColor = SystemColors.MenuHighlight;
            listViewItems.SelectedItems[0].ForeColor = SystemColors.HighlightText;

            int selectedIndex = listViewItems.SelectedItems[0].Index;
            FormDataItem formDataItem;
            DataItemSetting itemSetting = new DataItemSetting();
            // Each list row's ImageKey is a data item key. The item is copied, so a cancelled
            // dialog leaves the dataset unchanged.
            currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].CopyTo(itemSetting);
            formDataItem = new FormDataItem(FormDataItem.FormDataItemMode.Edit, null, itemSetting);
            while (true)
            {
                if (formDataItem.ShowDialog(this) == DialogResult.Cancel)
                {
                    listViewItems.SelectedItems[0].BackColor = itemSetting.ItemColor;
                    listViewItems.SelectedItems[0].ForeColor = SystemColors.MenuText;
                    listViewItems.Focus();
                    return;
                }

                // The duplicate check applies only when a user item's key is changed to one
                // already present; keeping the same key is allowed.
                if (formDataItem.ItemSetting.Type == "user" && formDataItem.ItemSetting.Key != itemSetting.Key && currentDataset.DataItems[formDataItem.ItemSetting.Key] != null)
                {
                    MessageBox.Show(this, resources.GetString("SameKey_Text"), resources.GetString("InvalidOperation"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                break;
            }
            formDataItem.ItemSetting.CopyTo(itemSetting);
            itemSetting = formDataItem.ItemSetting;
            // The new settings are copied into the item under its old key before ChangeKey renames
            // it. In the other order, the old key would no longer find the item.
            itemSetting.CopyTo(this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey]);
            this.currentDataset.DataItems.ChangeKey(listViewItems.SelectedItems[0].ImageKey, itemSetting.Key);

            updateListViewItems();
            // The list was rebuilt, so the same row index is selected again.
            listViewItems.Items[selectedIndex].Selected = true;
            listViewItems.Focus();

            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// 記録設定群リストにてキーが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete depends on the item's kind. Essential items ask for confirmation first.
            // Essential and optional items stay in the dataset but are unmapped with Column -999
            // and no value, so optional ones vanish from the list and return to the Add dialog.
            // User items are removed.
            if (e.KeyData != Keys.Delete)
            {
                return;
            }
            if (listViewItems.SelectedItems.Count == 0)
            {
                return;
            }

            if (this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "essential")
            {
                if (MessageBox.Show(this, resources.GetString("EssentialDataRemove_Text"), resources.GetString("InvalidOperation"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    listViewItems.Focus();
                    return;
                }
            }
            int selectedIndex = listViewItems.SelectedItems[0].Index;

            if (this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "essential" || this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "optional")
            {
                //このデータ要素を使わないように指定する
                this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].ValueType = "column";
                this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Value = null;
                this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Column = -999;
            }
            else
            {
                this.currentDataset.DataItems.Remove(listViewItems.SelectedItems[0].ImageKey);
            }
            updateListViewItems();
            listViewItems.SelectedItems.Clear();
            // Selects the row that moved into the deleted position, or the last row if the deleted
            // one was last.
            if (selectedIndex < listViewItems.Items.Count)
            {
                listViewItems.Items[selectedIndex].Selected = true;
            }
            else
            {
                listViewItems.Items[listViewItems.Items.Count - 1].Selected = true;
            }
            listViewItems.Focus();

            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// 上へボタン
        /// 選択されている記録設定群を上に１つ移動し、リストボックスを再描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOtherItemUp_Click(object sender, EventArgs e)
        {
            // Only user items can be moved; essential and optional ones give a warning. A user
            // item also cannot rise above an essential or optional item, which keeps the three
            // kinds in menu order.
            if (this.listViewItems.SelectedItems.Count == 0)
            {
                return;
            }
            int selectedIndex = this.listViewItems.SelectedItems[0].Index;
            if (selectedIndex == 0)
            {
                this.listViewItems.Focus();
                return;
            }
            if (this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "essential" || this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "optional")
            {
                MessageBox.Show(this, resources.GetString("InvalidOperation_DataItemMove"), resources.GetString("InvalidOperation"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.listViewItems.Focus();
                return;
            }
            // List rows and data items are numbered differently because unused optional items are
            // hidden, so the dataset index is looked up by key. With two hidden optional items
            // above it, list row 4 is item 6.
            int itemIndex = this.currentDataset.DataItems.GetIndex(this.listViewItems.SelectedItems[0].ImageKey);
            if (this.currentDataset.DataItems[itemIndex - 1].Type == "essential" || this.currentDataset.DataItems[itemIndex - 1].Type == "optional")
            {
                this.listViewItems.Focus();
                return;
            }
            this.currentDataset.DataItems.ExchangeIndex(itemIndex, itemIndex - 1);

            updateListViewItems();
            this.listViewItems.SelectedItems.Clear();
            this.listViewItems.Items[selectedIndex - 1].Selected = true;
            this.listViewItems.Focus();

            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// 下へボタン
        /// 選択されている記録設定群を下に１つ移動し、リストボックスを再描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOtherItemDown_Click(object sender, EventArgs e)
        {
            // Moving down needs no neighbour check. User items follow every essential and optional
            // item and are always listed, so the next row is another user item.
            if (this.listViewItems.SelectedItems.Count == 0)
            {
                return;
            }
            int selectedIndex = this.listViewItems.SelectedItems[0].Index;
            if (selectedIndex == this.listViewItems.Items.Count - 1)
            {
                this.listViewItems.Focus();
                return;
            }
            if (this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "essential" || this.currentDataset.DataItems[listViewItems.SelectedItems[0].ImageKey].Type == "optional")
            {
                MessageBox.Show(this, resources.GetString("InvalidOperation_DataItemMove"), resources.GetString("InvalidOperation"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.listViewItems.Focus();
                return;
            }
            int itemIndex = this.currentDataset.DataItems.GetIndex(this.listViewItems.SelectedItems[0].ImageKey);
            this.currentDataset.DataItems.ExchangeIndex(itemIndex, itemIndex + 1);

            updateListViewItems();
            this.listViewItems.SelectedItems.Clear();
            this.listViewItems.Items[selectedIndex + 1].Selected = true;
            this.listViewItems.Focus();

            updateContextMenuStripColumnHeader();
            updatePreviewColumn(this.currentDataset);
        }

        /// <summary>
        /// 記録設定群リストを設定して表示する
        /// </summary>
        private void updateListViewItems()
        {
            // Lists essential and user items always, and optional items only while in use
            // (column-type with Column of -1 or more, or holding a fixed value). The third column
            // shows the mapped column's title, "N/D" for a negative column, or the fixed value.
            this.listViewItems.Items.Clear();
            for (int i = 0; i < currentDataset.DataItems.Count; i++)
            {
                if (currentDataset.DataItems[i].Type != "optional" || (currentDataset.DataItems[i].ValueType == "column" && currentDataset.DataItems[i].Column >= -1)
                    || (currentDataset.DataItems[i].ValueType == "fix" && currentDataset.DataItems[i].Value != null))
                {
                    ListViewItem item = listViewItems.Items.Add(currentDataset.DataItems[i].Label);
                    item.SubItems.Add(currentDataset.DataItems[i].ValueType == "column" ? resources.GetString("Label_Column") : resources.GetString("Label_FixedValue"));
                    if (currentDataset.DataItems[i].ValueType == "column")
                    {
                        item.SubItems.Add(currentDataset.DataItems[i].Column < 0 ? "N/D" : titleData[currentDataset.DataItems[i].Column]);
                    }
                    else
                    {
                        item.SubItems.Add(currentDataset.DataItems[i].Value);
                    }
                    item.ImageKey = currentDataset.DataItems[i].Key;
                    item.BackColor = currentDataset.DataItems[i].ItemColor;
                }
            }
        }

        #endregion

        #region データ定義タブ データセット処理

        /// <summary>
        /// 現在表示中のデータセットの設定を返すプロパティ
        /// </summary>
        private DatasetSetting currentDataset
        {
            get
            {
                // In column mode, the dataset selected in listViewDataset is the one edited. In
                // name mode, dataset 0 is always edited, since its Dataset item supplies each
                // row's group name.
                if (radioButtonDatasetColumn.Checked)
                {
                    return currentDatasetValue;
                }
                else
                {
                    return layer.Datasets[0];
                }
            }
        }

        /// <summary>
        /// 新規追加用のデータセットの名前を返す
        /// </summary>
        private string getNewDatasetName()
        {
            // Returns the lowest unused "Dataset n", trying n from 1 to Length - 1, or "Dataset
            // Length" when all of those are taken. It runs after the new dataset is appended, so
            // with datasets default, "Dataset 1" and the new copy, Length is 3 and the result is
            // "Dataset 2".
            int i = 1;
            for (; i < layer.Datasets.Length; i++)
            {
                bool nameInUse = false;
                for (int j = 0; j < layer.Datasets.Length; j++)
                {
                    if (layer.Datasets[j].Name == "Dataset " + i)
                    {
                        nameInUse = true;
                        break;
                    }
                }
                if (!nameInUse)
                {
                    break;
                }
            }
            return "Dataset " + i;
        }

        /// <summary>
        /// データセットの「＋」ボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDatasetAdd_Click(object sender, EventArgs e)
        {
            // Appends a copy of dataset 0 so the new dataset starts from its settings. The copy
            // loses any per-row Dataset item, gets a new name, is selected, and opens for in-place
            // renaming.
            layer.Datasets.CopyTo(layer.Datasets = new DatasetSetting[layer.Datasets.Length + 1], 0);
            layer.Datasets[layer.Datasets.Length - 1] = new DatasetSetting();
            layer.Datasets[layer.Datasets.Length - 1] = layer.Datasets[0].Clone();
            layer.Datasets[layer.Datasets.Length - 1].DataItems.Remove(datasetItemKey);
            layer.Datasets[layer.Datasets.Length - 1].Name = getNewDatasetName();
            updateListViewDataset();
            listViewDataset.SelectedItems.Clear();
            listViewDataset.Items[listViewDataset.Items.Count - 1].Selected = true;
            listViewDataset.Focus();
            listViewDataset.Items[listViewDataset.Items.Count - 1].BeginEdit();
        }

        private void listViewDataset_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Dataset 0 cannot be renamed in name mode, where it is fixed as "default".
            if (listViewDataset.SelectedItems[0].Index == 0 && !layer.IsDatasetsColumn)
            {
                e.CancelEdit = true;
            }
        }
        private void listViewDataset_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit was cancelled, and nothing changes.
            if (e.Label == null)
            {
                return;
            }
            // For dataset 0, an empty name or any casing of "default" resets it to "default" in
            // italics, and a real name removes the italics. Other rows take the new name as typed.
            if (listViewDataset.SelectedItems[0].Index == 0)
            {
                if (e.Label == "" || e.Label.ToLower() == "default")
                {
                    e.CancelEdit = true;
                    listViewDataset.Items[0].Text = "default";
                    layer.Datasets[0].Name = "default";
                    listViewDataset.Items[0].Font = new Font(listViewDataset.Items[0].Font, FontStyle.Italic);
                    return;
                }
                layer.Datasets[0].Name = e.Label;
                listViewDataset.Items[0].Font = new Font(listViewDataset.Items[0].Font, FontStyle.Regular);
                return;
            }
            layer.Datasets[listViewDataset.SelectedItems[0].Index].Name = e.Label;
        }
        private void listViewDataset_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete && listViewDataset.SelectedItems.Count > 0)
            {
                int selectedIndex = listViewDataset.SelectedItems[0].Index;
                // Dataset 0 cannot be deleted. Others are removed by copying around the gap: with
                // four datasets and index 2 selected, items 0 and 1 are copied, then item 3 into
                // slot 2, leaving three.
                if (selectedIndex == 0)
                {
                    return;
                }
                listViewDataset.Items.RemoveAt(selectedIndex);
                DatasetSetting[] buffer = new DatasetSetting[layer.Datasets.Length - 1];
                Array.Copy(layer.Datasets, buffer, selectedIndex);
                Array.Copy(layer.Datasets, selectedIndex + 1, buffer, selectedIndex, layer.Datasets.Length - selectedIndex - 1);
                buffer.CopyTo(layer.Datasets = new DatasetSetting[buffer.Length], 0);
                updateListViewDataset();
                listViewDataset.SelectedItems.Clear();
                if (selectedIndex < listViewDataset.Items.Count)
                {
                    listViewDataset.Items[selectedIndex].Selected = true;
                }
                else
                {
                    listViewDataset.Items[listViewDataset.Items.Count - 1].Selected = true;
                }
                listViewDataset.Focus();
            }
            if (e.KeyData == Keys.F2 && listViewDataset.SelectedItems.Count > 0)
            {
                listViewDataset.SelectedItems[0].BeginEdit();
            }
        }
        private void buttonDatasetUp_Click(object sender, EventArgs e)
        {
            int selectedIndex = listViewDataset.SelectedItems[0].Index;
            // Dataset 0 always stays first: it cannot move, and dataset 1 cannot move above it.
            if (selectedIndex == 0 || selectedIndex == 1)
            {
                listViewDataset.Focus();
                return;
            }
            DatasetSetting buffer = layer.Datasets[selectedIndex - 1];
            layer.Datasets[selectedIndex - 1] = layer.Datasets[selectedIndex];
            layer.Datasets[selectedIndex] = buffer;
            updateListViewDataset();
            listViewDataset.SelectedItems.Clear();
            listViewDataset.Items[selectedIndex - 1].Selected = true;
            listViewDataset.Focus();
        }
        private void buttonDatasetDown_Click(object sender, EventArgs e)
        {
            int selectedIndex = listViewDataset.SelectedItems[0].Index;
            // The default dataset and the last dataset cannot move down.
            if (selectedIndex == 0 || selectedIndex == listViewDataset.Items.Count - 1)
            {
                listViewDataset.Focus();
                return;
            }
            DatasetSetting buffer = layer.Datasets[selectedIndex + 1];
            layer.Datasets[selectedIndex + 1] = layer.Datasets[selectedIndex];
            layer.Datasets[selectedIndex] = buffer;
            updateListViewDataset();
            listViewDataset.SelectedItems.Clear();
            listViewDataset.Items[selectedIndex + 1].Selected = true;
            listViewDataset.Focus();
        }

        private void updateListViewDataset()
        {
            // Rebuilds the list from layer.Datasets, then syncs the mode radio buttons and dataset
            // 0's Dataset item with IsDatasetsColumn. Setting the radios may raise
            // radioButtonDatasetColumn_CheckedChanged, which without focus changes only layer
            // state.
            listViewDataset.Items.Clear();
            for (int i = 0; i < layer.Datasets.Length; i++)
            {
                listViewDataset.Items.Add(layer.Datasets[i].Name);
            }
            //defaultの書式
            if (listViewDataset.Items[0].Text == "default")
            {
                listViewDataset.Items[0].Font = new Font(listViewDataset.Items[0].Font, FontStyle.Italic);
            }
            radioButtonDatasetColumn.Checked = layer.IsDatasetsColumn;
            radioButtonDatasetName.Checked = !layer.IsDatasetsColumn;
            if (layer.IsDatasetsColumn)
            {
                layer.Datasets[0].DataItems.Remove(datasetItemKey);
                return;
            }
            layer.Datasets[0].DataItems.Add(datasetItemKey);
        }

        private void radioButtonDatasetColumn_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the mode on the layer and renames dataset 0. Name mode saves its name in
            // datasetNameBackup and calls it "default"; column mode restores the saved name. The
            // Dataset item is removed or added to match.
            layer.IsDatasetsColumn = this.radioButtonDatasetColumn.Checked;
            if (radioButtonDatasetColumn.Checked)
            {
                layer.Datasets[0].DataItems.Remove(datasetItemKey);
                layer.Datasets[0].Name = datasetNameBackup;
            }
            else
            {
                layer.Datasets[0].DataItems.Add(datasetItemKey);
                datasetNameBackup = layer.Datasets[0].Name;
                layer.Datasets[0].Name = "default";
            }
            // Only a user click rebuilds the list, selects dataset 0 again and refreshes the
            // items, menu and grid; programmatic changes skip this.
            if (radioButtonDatasetColumn.Focused || radioButtonDatasetName.Focused)
            {
                updateListViewDataset();
                listViewDataset.SelectedItems.Clear();
                listViewDataset.Items[0].Selected = true;
                updateListViewItems();
                updateContextMenuStripColumnHeader();
                updatePreviewColumn(this.currentDataset);
            }
        }
        private void listViewDataset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewDataset.SelectedItems.Count == 0)
            {
                return;
            }
            // Items are editable for every dataset in column mode but only for dataset 0 in name
            // mode. The column header menu follows the same rule.
            currentDatasetValue = layer.Datasets[listViewDataset.SelectedItems[0].Index];
            if (radioButtonDatasetColumn.Checked || listViewDataset.SelectedItems[0].Index == 0)
            {
                groupBoxItems.Enabled = true;
                contextMenuStripColumnHeader.Enabled = true;
            }
            else
            {
                groupBoxItems.Enabled = false;
                contextMenuStripColumnHeader.Enabled = false;
            }
            // Selection is shown by painting colours on the item itself, after every row is reset
            // to the window colour.
            for (int i = 0; i < listViewDataset.Items.Count; i++)
            {
                listViewDataset.Items[i].BackColor = SystemColors.Window;
                listViewDataset.Items[i].ForeColor = SystemColors.MenuText;
            }
            listViewDataset.SelectedItems[0].BackColor = SystemColors.MenuHighlight;
            listViewDataset.SelectedItems[0].ForeColor = SystemColors.HighlightText;
            // Only a user selection refreshes the time options, item list, menu and grid. Code
            // that selects an item itself does these refreshes afterwards.
            if (listViewDataset.Focused)
            {
                updateTimeSetting();
                updateListViewItems();
                updateContextMenuStripColumnHeader();
                updatePreviewColumn(this.currentDataset);
            }
        }
        private void listViewItems_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Dragging an item row hands the selected-items collection to the preview grid, whose
            // drop handler maps that item to the column under the cursor.
            DoDragDrop(listViewItems.SelectedItems, DragDropEffects.Copy);
        }

        private void dataGridViewFile_DragEnter(object sender, DragEventArgs e)
        {
            // On the load tab the grid behaves like the form and accepts a file. On the data tab
            // it accepts only item rows dragged from listViewItems.
            if (tabControlLayerMain.SelectedIndex == tabLoad)
            {
                FormLayer_DragEnter(sender, e);
                return;
            }
            if (tabControlLayerMain.SelectedIndex != tabData)
            {
                return;
            }
            if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        private void dataGridViewFile_DragDrop(object sender, DragEventArgs e)
        {
            if (tabControlLayerMain.SelectedIndex == tabLoad)
            {
                FormLayer_DragDrop(sender, e);
                return;
            }
            if (tabControlLayerMain.SelectedIndex != tabData)
            {
                return;
            }
            // The drop point is converted to grid coordinates and hit-tested. A drop outside any
            // column gives index -1, which leaves the item unmapped and shown as "N/D". A
            // fixed-value item becomes a column mapping.
            ListView.SelectedListViewItemCollection items = (ListView.SelectedListViewItemCollection)e.Data.GetData(listViewItems.SelectedItems.GetType());
            Point formPoint = dataGridViewFile.PointToClient(new Point(e.X, e.Y));
            int column = dataGridViewFile.HitTest(formPoint.X, formPoint.Y).ColumnIndex;
            if (currentDataset.DataItems[items[0].ImageKey].ValueType == "fix")
            {
                currentDataset.DataItems[items[0].ImageKey].ValueType = "column";
            }
            currentDataset.DataItems[items[0].ImageKey].Column = column;
            updateListViewItems();
            updatePreviewColumn(this.currentDataset);
        }

        #endregion

        #region スタイルタブ処理


        /// <summary>
        /// スタイルタブのアクティブ化処理
        /// </summary>
        private void updateTabStyle()
        {
            // Each layer type needs a matching style class on its datasets: ChartLayerStyleSetting
            // for charts, RulerLayerStyleSetting for rulers, LayerStyleSetting for the rest.
            // InitDatasetsStyle replaces the styles only when dataset 0's style has another type,
            // so edits survive revisiting the tab.
            switch (layer.LayerType)
            {
                case ((int)LayerTypeEnum.ChronologicalTable):
                    if (layer.Datasets[0].Style.GetType() != typeof(LayerStyleSetting))
                    {
                        layer.InitDatasetsStyle(typeof(LayerStyleSetting));
                    }
                    listViewDatasetStyle.Enabled = true;
                    panelLayerHeight.Enabled = true;
                    panelHighlight.Enabled = true;

                    break;

                case ((int)LayerTypeEnum.LineChart):
                case ((int)LayerTypeEnum.PlotChart):
                case ((int)LayerTypeEnum.BarChart):
                    if (layer.Datasets[0].Style.GetType() != typeof(ChartLayerStyleSetting))
                    {
                        layer.InitDatasetsStyle(typeof(ChartLayerStyleSetting));
                    }
                    listViewDatasetStyle.Enabled = true;
                    panelLayerHeight.Enabled = true;
                    panelHighlight.Enabled = true;

                    break;

                case ((int)LayerTypeEnum.Mask):
                    if (layer.Datasets[0].Style.GetType() != typeof(LayerStyleSetting))
                    {
                        layer.InitDatasetsStyle(typeof(LayerStyleSetting));
                    }
                    listViewDatasetStyle.Enabled = false;
                    layer.Height = LayerHeightMin;
                    panelLayerHeight.Enabled = false;
                    panelHighlight.Enabled = false;

                    break;

                case ((int)LayerTypeEnum.Ruler):
                    if (layer.Datasets[0].Style.GetType() != typeof(RulerLayerStyleSetting))
                    {
                        layer.InitDatasetsStyle(typeof(RulerLayerStyleSetting));
                    }
                    listViewDatasetStyle.Enabled = false;
                    layer.Height = LayerHeightMin;
                    panelLayerHeight.Enabled = false;
                    panelHighlight.Enabled = false;
                    break;

                case ((int)LayerTypeEnum.SimulationEventLayer):
                    if (layer.Datasets[0].Style.GetType() != typeof(LayerStyleSetting))
                    {
                        layer.InitDatasetsStyle(typeof(LayerStyleSetting));
                    }
                    listViewDatasetStyle.Enabled = true;
                    layer.Height = LayerHeightMin;
                    panelLayerHeight.Enabled = false;
                    panelHighlight.Enabled = false;
                    break;

                default:
                    break;

            }

            // Rebuilds the style dataset list, selects dataset 0 and shows its style with the
            // layer-wide settings. Assigning the controls may raise their change handlers, which
            // write the same values back to layer and redraw the preview.
            this.comboBoxLayerTypeStyle.SelectedIndex = this.comboBoxLayerType.SelectedIndex;
            listViewDatasetStyle.Items.Clear();
            for (int i = 0; i < layer.Datasets.Length; i++)
            {
                listViewDatasetStyle.Items.Add(layer.Datasets[i].Name);
            }

            //defaultの書式
            if (listViewDatasetStyle.Items[0].Text == "default")
            {
                listViewDatasetStyle.Items[0].Font = new Font(listViewDatasetStyle.Items[0].Font, FontStyle.Italic);
            }

            listViewDatasetStyle.SelectedIndices.Clear();
            listViewDatasetStyle.Items[0].Selected = true;
            listViewDatasetStyle.Focus();

            currentStyleSetting = layer.Datasets[0].Style;

            buttonBackgroundColor.BackColor = layer.BackgroundColor;
            checkBoxBackgroundColorTransparent.Checked = layer.IsBackgroundColorTransparent;
            buttonHighlightColor.BackColor = layer.HighlightColor;
            checkBoxHighlightColorTransparent.Checked = layer.IsHighlightColorTransparent;
            numericUpDownLayerHeight.Value = layer.Height;
            // A missing title defaults to the load file name without its extension, so "rain.csv"
            // gives "rain".
            if (String.IsNullOrEmpty(layer.Title))
            {
                layer.Title = Path.GetFileNameWithoutExtension(textBoxLoadFileName.Text);
            }
            textBoxLayerTitle.Text = layer.Title;
            UpdateStylePreview();
        }

        #region スタイルタブ レイヤー設定

        /// <summary>
        /// 背景矩形の大きさをプロパティで返す
        /// </summary>
        private Size backgroundSize
        {
            get
            {
                // Masks draw a 60-pixel background band whatever the layer height, which
                // updateTabStyle pins at 70. Other types fill the full layer height.
                if (layer.LayerType == ((int)LayerTypeEnum.Mask))
                {
                    return new Size(pictureBoxPreview.Width, 60);
                }
                else
                {
                    return new Size(pictureBoxPreview.Width, layer.Height);
                }
            }
        }

        /// <summary>
        /// 背景矩形の開始座標をプロパティで返す
        /// </summary>
        private Point backgroundLocation
        {
            get
            {
                // Always the bitmap's top-left corner; the drawing code adds its offsets to it.
                return new Point(0, 0);
            }
        }

        /// <summary>
        /// データのテキストのオフセットを返すプロパティ
        /// </summary>
        private int offsetString
        {
            get
            {
                // Vertical offset of sample text below a band, shrinking as the font grows. A
                // 9-point font gives 12 - 9 / 2 = 12 - 4 = 8 pixels, since the cast and division
                // work on integers.
                return (maskHeight - (int)currentStyleSetting.Font.Size / 2);
            }
        }

        /// <summary>
        /// 外観の変更でスタイルプレビューを書き換える
        /// </summary>
        public void UpdateStylePreview()
        {
            // Redraws a bitmap as wide as pictureBoxPreview and as tall as layer.Height. It fills
            // the whole area in the control colour, then the layer background unless transparent,
            // writes the title at (3, 7), and draws the sample for the layer type.
            if (String.IsNullOrEmpty(StylePreviewSampleText))
            {
                StylePreviewSampleText = resources.GetString("LayerStyleSampleText");
            }

            Bitmap buffer = new Bitmap(pictureBoxPreview.Width, layer.Height);
            Graphics g = Graphics.FromImage(buffer);
            g.PageUnit = GraphicsUnit.Pixel;
            // 像全体の背景を描画
            g.FillRectangle(new SolidBrush(SystemColors.Control), new Rectangle(0, 0, buffer.Width, buffer.Height));
            // レイヤーの背景
            Rectangle rect = new Rectangle(backgroundLocation, backgroundSize);
            if (!layer.IsBackgroundColorTransparent)
            {
                g.FillRectangle(new SolidBrush(layer.BackgroundColor), rect);
            }
            // レイヤータイトル文字描画
            Font previewTitleFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Point titleLocation = new Point(backgroundLocation.X + offsetTitleX, backgroundLocation.Y + offsetTitleY);
            g.DrawString(layer.Title, previewTitleFont, new SolidBrush(Color.Black), titleLocation);
            previewTitleFont.Dispose();

            //レイヤーのタイプ応じて個別の描画処理
            switch (layer.LayerType)
            {
                //継続帯レイヤータイプのスタイルプレビュー描画メソッド
                case ((int)LayerTypeEnum.ChronologicalTable):
                    drawChronologicalTableLayerStylePreview(g);
                    break;
                //折れ線グラフレイヤータイプのスタイルプレビュー描画メソッド
                case ((int)LayerTypeEnum.LineChart):
                    drawLineChartLayerStylePreview(g);
                    break;
                //プロットチャートレイヤータイプのスタイルプレビュー描画メソッド
                case ((int)LayerTypeEnum.PlotChart):
                    drawLineChartLayerStylePreview(g);
                    break;
                //棒グラフレイヤータイプのスタイルプレビュー描画メソッド
                case ((int)LayerTypeEnum.BarChart):
                    drawBarChartLayerStylePreview(g);
                    break;
                //背景レイヤータイプのスタイルプレビュー描画メソッド
                case ((int)LayerTypeEnum.Mask):
                    drawMaskLayerStylePreview(g);
                    break;

                case ((int)LayerTypeEnum.Ruler):
                    drawRulerTickLayerStylePreview(g);
                    break;

                case ((int)LayerTypeEnum.SimulationEventLayer):
                    drawChronologicalTableLayerStylePreview(g);
                    break;

                default:
                    break;
            }

            g.Dispose();

            // The bitmap replaced here is shown nowhere else once both windows hold the new one.
            Image oldBuffer = pictureBoxPreview.Image;
            pictureBoxPreview.Image = buffer;
            // An open preview window is given the same bitmap, so both show one image.
            if (previewForm != null && !previewForm.IsDisposed)
            {
                previewForm.UpdateStylePreview(buffer);
            }
            if (oldBuffer != null) { oldBuffer.Dispose(); }
        }

        /// <summary>
        /// 継続帯レイヤータイプのスタイルプレビュー描画メソッド
        /// </summary>
        /// <param name="graphics">画像のGraphicsオブジェクト</param>
        private void drawChronologicalTableLayerStylePreview(Graphics graphics)
        {
            LayerStyleSetting style = currentStyleSetting; //プレビューに表示させる線のスタイル
            //スタイルを表示する目盛帯の数を求める
            int bandCount = (int)Math.Floor((double)(((layer.Height - LayerHeightMin) + intervalBand) / intervalBand));
            for (int i = 0; i < bandCount; i++)
            {
                // Rows shift right by 0, 30 or 60 pixels in turn (i % 3) and sit 30 pixels apart,
                // starting 32 pixels from the top. Within a row the four bands use bandLocations
                // and bandWidths.
                Point gapBandLocation = new Point(bandLocations[0] + gapBand * (i % 3), backgroundLocation.Y + offsetBand + intervalBand * i);
                //目盛帯の座標
                Point bandLocation;
                //目盛帯を描画
                for (int j = 0; j < bandLocations.Length; j++)
                {
                    //バンドを形作っている座標のY座標要素を設定し、背景中央寄せにする
                    bandLocation = new Point(bandLocations[j] + gapBand * (i % 3), backgroundLocation.Y + offsetBand + intervalBand * i);
                    drawBandStylePreview(graphics, bandLocation, style.FillColor, style.IsFillColorTransparent, style.EdgeColor, style.IsEdgeColorTransparent, bandWidths[j]);
                }
                //サンプル文字描画
                Point stringLocation = new Point(bandLocations[0] + gapBand * (i % 3), (gapBandLocation.Y + offsetString));
                // The sample text starts at the row's first band and offsetString pixels below the
                // band's centre line.
                graphics.DrawString(StylePreviewSampleText, style.Font, new SolidBrush(style.FontColor), stringLocation);
            }
            // Only chronological tables draw the highlight, as a filled first band of the first
            // row over the style's band. Simulation-event layers share this drawing but not the
            // highlight.
            if (layer.LayerType == ((int)LayerTypeEnum.ChronologicalTable) && !layer.IsHighlightColorTransparent)
            {
                drawBandStylePreview(graphics, new Point(bandLocations[0], backgroundLocation.Y + offsetBand), layer.HighlightColor, false, layer.HighlightColor, false, bandWidths[0]);
            }
        }

        /// <summary>
        /// 折れ線グラフレイヤータイプのスタイルプレビュー描画メソッド
        /// </summary>
        /// <param name="graphics">画像のGraphicsオブジェクト</param>
        private void drawLineChartLayerStylePreview(Graphics graphics)
        {
            ChartLayerStyleSetting style = (ChartLayerStyleSetting)currentStyleSetting; //プレビューに表示させる線の

            // Symbols sit at fifths of the width, with symbolLocations scaled as percentages of
            // the plot height between 35-pixel margins. At width 400 and height 100 they sit at X
            // 80, 160, 240 and 320, and the first at Y 65 - 20 * 30 / 100 = 59.
            int symbolWidth = backgroundSize.Width / (symbolLocations.Length + 1);
            int graphHeight = backgroundSize.Height - (marginTop + marginBottom);
            int symbolYBase = backgroundLocation.Y + marginTop + graphHeight;

            for (int i = 0; i < symbolLocations.Length; i++)
            {
                // Line charts join each symbol to the previous one before drawing it, so symbols
                // cover the line ends. Plot charts draw symbols only.
                if (layer.LayerType == ((int)LayerTypeEnum.LineChart) && i > 0)
                {
                    graphics.DrawLine(new Pen(style.LineColor, style.LineWidth),
                        new Point(symbolWidth * (i + 0), symbolYBase - symbolLocations[i - 1] * graphHeight / 100),
                        new Point(symbolWidth * (i + 1), symbolYBase - symbolLocations[i - 0] * graphHeight / 100));
                }
                drawSymbolStylePreview(graphics, new Point(symbolWidth * (i + 1), symbolYBase - symbolLocations[i] * graphHeight / 100), style.FillColor, style.IsFillColorTransparent, style.EdgeColor, style.IsEdgeColorTransparent, style.SymbolType, new Size(style.SymbolSize, style.SymbolSize));
            }
            // The highlight redraws the first symbol in the highlight colour.
            if (!layer.IsHighlightColorTransparent)
            {
                drawSymbolStylePreview(graphics, new Point(symbolWidth * (0 + 1), symbolYBase - symbolLocations[0] * graphHeight / 100), layer.HighlightColor, false, layer.HighlightColor, false, style.SymbolType, new Size(style.SymbolSize, style.SymbolSize));
            }
        }

        /// <summary>
        /// 棒グラフレイヤータイプのスタイルプレビュー描画メソッド
        /// </summary>
        /// <param name="graphics">画像のGraphicsオブジェクト</param>
        private void drawBarChartLayerStylePreview(Graphics graphics)
        {
            ChartLayerStyleSetting style = (ChartLayerStyleSetting)currentStyleSetting; //プレビューに表示させる線の

            // Bars use the same spacing and baseline as the line preview, rising symbolLocations
            // percent of the plot height; 85 percent of 30 pixels gives 25.
            int symbolWidth = backgroundSize.Width / (symbolLocations.Length + 1);
            int graphHeight = backgroundSize.Height - (marginTop + marginBottom);
            int symbolYBase = backgroundLocation.Y + marginTop + graphHeight;

            for (int i = 0; i < symbolLocations.Length; i++)
            {
                drawBarStylePreview(graphics, new Point(symbolWidth * (i + 1), symbolYBase), style.FillColor, style.IsFillColorTransparent, style.EdgeColor, style.IsEdgeColorTransparent, symbolLocations[i] * graphHeight / 100);
            }
            if (!layer.IsHighlightColorTransparent)
            {
                drawBarStylePreview(graphics, new Point(symbolWidth * (0 + 1), symbolYBase), layer.HighlightColor, false, layer.HighlightColor, false, symbolLocations[0] * graphHeight / 100);
            }
        }

        /// <summary>
        /// 背景レイヤータイプのスタイルプレビュー描画メソッド
        /// </summary>
        /// <param name="graphics">画像のGraphicsオブジェクト</param>
        private void drawMaskLayerStylePreview(Graphics graphics)
        {
            LayerStyleSetting style = currentStyleSetting; //プレビューに表示させる線のスタイル

            for (int i = 0; i < bandLocations.Length; i++)
            {
                //バンドを形作っている座標のY座標要素を設置
                drawMaskStylePreview(graphics, new Point(bandLocations[i], backgroundLocation.Y + offsetMask), style.FillColor, style.IsFillColorTransparent, style.FillColor, style.IsFillColorTransparent, bandWidths[i]);
            }
        }

        /// <summary>
        /// タイムルーラータイプのスタイルプレビュー描画メソッド
        /// </summary>
        /// <param name="graphics">画像のGraphicsオブジェクト</param>
        private void drawRulerTickLayerStylePreview(Graphics graphics)
        {
            RulerLayerStyleSetting style = (RulerLayerStyleSetting)currentStyleSetting; //プレビューに表示させる線のスタイル

            //目盛描画連座標
            int bufX = backgroundLocation.X + offsetBaseX;
            // The tick baseline sits 15 pixels above the bottom, which is 55 for the 70-pixel
            // ruler height, and starts 40 pixels from the left. The sample label is centred on the
            // first main tick, above the ticks.
            int bufY = backgroundLocation.Y + backgroundSize.Height - offsetBaseY;
            //サンプル文字描画
            Point bufStringLocation = new Point(bufX - (int)graphics.MeasureString(StylePreviewSampleText, style.Font).Width / 2, bufY - offsetStringLabel - offsetBaseY - (int)style.Font.Size);
            graphics.DrawString(StylePreviewSampleText, style.Font, new SolidBrush(style.FontColor), bufStringLocation);
            //主目盛描画
            if (!style.IsMainTickColorTransparent)
            {
                // Two main ticks 15 pixels high, placed (intervalTicks / 2) * intervalTicks = 50
                // pixels apart at X 40 and 90.
                for (int i = 0; i < 2; i++)
                {
                    graphics.DrawLine(new Pen(style.MainTickColor, 1), bufX + i * (intervalTicks / 2) * intervalTicks, bufY, bufX + i * (intervalTicks / 2) * intervalTicks, bufY - mainTickHeight);
                }
            }
            //副目盛
            if (!style.IsSubTickColorTransparent)
            {
                // Sub-ticks 10 pixels high every 10 pixels from X 50 to 130, skipping i = 5 where
                // the second main tick stands.
                for (int i = 1; i < intervalTicks; i++)
                {
                    if (i % (intervalTicks / 2) == 0)
                    {
                        continue;
                    }
                    graphics.DrawLine(new Pen(style.SubTickColor, 1), bufX + i * intervalTicks, bufY, bufX + i * intervalTicks, bufY - subTickHeight);
                }
            }
        }
        #endregion

        #region スタイルタブ データセット設定

        #region 描画メソッド群

        /// <summary>
        /// 時間目盛帯描画メソッド
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="location">図形を描画する座標</param>
        /// <param name="edgeColor">縁線の色</param>
        /// <param name="isEdgeColorTransparent">縁線を透明にしているかどうか</param>
        /// <param name="fillColor">塗り色</param>
        /// <param name="isFillColorTransparent">塗り色を透明にしているかどうか</param>
        /// <param name="width">図形の横幅</param>
        private void drawBandStylePreview(Graphics graphics, Point location, Color fillColor, bool isFillColorTransparent, Color edgeColor, bool isEdgeColorTransparent, int width)
        {
            // The band is 6 pixels high, vertically centred on location, with its left edge at
            // location.X. The fill and the one-pixel edge are each skipped when marked
            // transparent.
            Size size = new Size(width, bandHeight);
            Point buf = new Point(location.X, location.Y - bandHeight / 2);
            Rectangle rect = new Rectangle(buf, size);	//矩形オブジェクトrectを(x,y)起点に大きさwidth × heightで生成

            if (!isFillColorTransparent)
            {
                graphics.FillRectangle(new SolidBrush(fillColor), rect);
            }
            if (!isEdgeColorTransparent)
            {
                graphics.DrawRectangle(new Pen(edgeColor, 1), rect);
            }
        }

        /// <summary>
        /// 背景帯描画メソッド
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="location">図形を描画する座標</param>
        /// <param name="edgeColor">縁線の色</param>
        /// <param name="isEdgeColorTransparent">縁線を透明にしているかどうか</param>
        /// <param name="fillColor">塗り色</param>
        /// <param name="isFillColorTransparent">塗り色を透明にしているかどうか</param>
        /// <param name="width">図形の横幅</param>
        private void drawMaskStylePreview(Graphics graphics, Point location, Color fillColor, bool isFillColorTransparent, Color edgeColor, bool isEdgeColorTransparent, int width)
        {
            // Same drawing as drawBandStylePreview but 12 pixels high, for mask bands.
            Size size = new Size(width, maskHeight);
            Point buf = new Point(location.X, location.Y - maskHeight / 2);
            Rectangle rect = new Rectangle(buf, size);	//矩形オブジェクトrectを(x,y)起点に大きさwidth × heightで生成
            if (!isFillColorTransparent)
            {
                graphics.FillRectangle(new SolidBrush(fillColor), rect);
            }
            if (!isEdgeColorTransparent)
            {
                graphics.DrawRectangle(new Pen(edgeColor, 1), rect);
            }
        }

        /// <summary>
        /// 折れ線用シンボル描画メソッド
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="edgeColor">縁線の色</param>
        /// <param name="isEdgeColorTransparent">縁線を透明にしているかどうか</param>
        /// <param name="fillColor">塗り色</param>
        /// <param name="isFillColorTransparent">塗り色を透明にしているかどうか</param>
        /// <param name="symbolType">シンボルのタイプ</param>
        /// <param name="location">図形を描画する座標</param>
        /// <param name="size">図形の大きさ</param>
        private void drawSymbolStylePreview(Graphics graphics, Point location, Color fillColor, bool isFillColorTransparent, Color edgeColor, bool isEdgeColorTransparent, int symbolType, Size size)
        {
            // The symbol is centred on location. The triangle points up, with its apex at the top
            // middle and its base along the bottom of the bounding square. An unknown symbol type
            // draws nothing.
            Size symbolSize = new Size(size.Width, size.Height);
            Point symbolLocation = new Point(location.X - symbolSize.Width / 2, location.Y - symbolSize.Height / 2);
            Rectangle rect = new Rectangle(symbolLocation, symbolSize);
            Point[] pt = new Point[3]
            {
                       new Point(symbolLocation.X+symbolSize.Width/2,symbolLocation.Y),
                       new Point(symbolLocation.X,symbolLocation.Y+symbolSize.Height),
                       new Point(symbolLocation.X+symbolSize.Width,symbolLocation.Y+symbolSize.Height)
            };
            switch (symbolType)
            {
                case ((int)SymbolTypeEnum.Circle):
                    if (!isFillColorTransparent)
                    {
                        graphics.FillEllipse(new SolidBrush(fillColor), rect);
                    }
                    if (!isEdgeColorTransparent)
                    {
                        graphics.DrawEllipse(new Pen(edgeColor, 1), rect);
                    }
                    break;
                case ((int)SymbolTypeEnum.Rectangle):
                    if (!isFillColorTransparent)
                    {
                        graphics.FillRectangle(new SolidBrush(fillColor), rect);
                    }
                    if (!isEdgeColorTransparent)
                    {
                        graphics.DrawRectangle(new Pen(edgeColor, 1), rect);
                    }
                    break;
                case ((int)SymbolTypeEnum.Triangle):
                    if (!isFillColorTransparent)
                    {
                        graphics.FillPolygon(new SolidBrush(fillColor), pt);
                    }
                    if (!isEdgeColorTransparent)
                    {
                        graphics.DrawPolygon(new Pen(edgeColor, 1), pt);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 棒用シンボル描画メソッド
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="edgeColor">縁線の色</param>
        /// <param name="isEdgeColorTransparent">縁線を透明にしているかどうか</param>
        /// <param name="fillColor">塗り色</param>
        /// <param name="isFillColorTransparent">塗り色を透明にしているかどうか</param>
        /// <param name="height">図形の縦幅</param>
        /// <param name="location">図形を描画する座標</param>
        private void drawBarStylePreview(Graphics graphics, Point location, Color fillColor, bool isFillColorTransparent, Color edgeColor, bool isEdgeColorTransparent, int height)
        {
            // Bars are barWidth (20) pixels wide, centred on location.X, and rise height pixels
            // above location.Y.
            Size symbolSize = new Size(barWidth, height);
            Point symbolLocation = new Point(location.X - symbolSize.Width / 2, location.Y - symbolSize.Height);
            Rectangle rect = new Rectangle(symbolLocation, symbolSize);
            if (!isFillColorTransparent)
            {
                graphics.FillRectangle(new SolidBrush(fillColor), rect);
            }
            if (!isEdgeColorTransparent)
            {
                graphics.DrawRectangle(new Pen(edgeColor, 1), rect);
            }
        }

        #endregion

        /// <summary>
        /// レイヤーの高さ変更に伴うスタイルプレビュー更新処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownLayerHeight_ValueChanged(object sender, EventArgs e)
        {
            // The spin box keeps the height between 70 and 1000, and each change redraws the
            // preview at the new height.
            layer.Height = Decimal.ToInt32(numericUpDownLayerHeight.Value);
            UpdateStylePreview();
        }

        /// <summary>
        /// レイヤーの背景色を変えるためのボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBackgroundColor_Click(object sender, EventArgs e)
        {
            // The dialog starts from the button's colour. The ShowDialog result is not checked:
            // the button and layer take whatever Color the dialog holds afterwards.
            colorDialogLayerSetting.Color = buttonBackgroundColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonBackgroundColor.BackColor = colorDialogLayerSetting.Color;
            layer.BackgroundColor = colorDialogLayerSetting.Color;
            UpdateStylePreview();
        }

        /// <summary>
        /// レイヤーの背景色を全て透明色に設定するチェックボックが
        /// チェックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxBackgroundColorTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // A transparent background disables the colour button and skips the background fill in
            // UpdateStylePreview.
            buttonBackgroundColor.Enabled = !checkBoxBackgroundColorTransparent.Checked;
            layer.IsBackgroundColorTransparent = checkBoxBackgroundColorTransparent.Checked;
            UpdateStylePreview();
        }

        /// <summary>
        /// レイヤーのタイトルのハイライト色を変えるためのボタンが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHighlightColor_Click(object sender, EventArgs e)
        {
            colorDialogLayerSetting.Color = buttonHighlightColor.BackColor;
            colorDialogLayerSetting.ShowDialog(this);
            buttonHighlightColor.BackColor = colorDialogLayerSetting.Color;
            layer.HighlightColor = colorDialogLayerSetting.Color;
            UpdateStylePreview();
        }

        /// <summary>
        /// レイヤーのタイトルのハイライト色を全て透明色に指定するチェックブックスが
        /// チェックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxHighlightColorTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // A transparent highlight disables its button and hides the highlight marks in the
            // chronological, line and bar previews.
            buttonHighlightColor.Enabled = !checkBoxHighlightColorTransparent.Checked;
            layer.IsHighlightColorTransparent = checkBoxHighlightColorTransparent.Checked;
            UpdateStylePreview();
        }

        /// <summary>
        /// データ要素リストにて新しいデータセットが選択されたときの処理
        /// デフォルトの値を表示に反映させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDatasetStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewDatasetStyle.SelectedItems.Count == 0)
            {
                return;
            }

            // Shows the chosen dataset's style and repaints the selection colours. It then redraws
            // the preview and colours the grid by that dataset's mappings, or by dataset 0's in
            // name mode.
            currentStyleSetting = layer.Datasets[listViewDatasetStyle.SelectedItems[0].Index].Style;

            for (int i = 0; i < listViewDataset.Items.Count; i++)
            {
                listViewDatasetStyle.Items[i].BackColor = SystemColors.Window;
                listViewDatasetStyle.Items[i].ForeColor = SystemColors.MenuText;
            }
            listViewDatasetStyle.SelectedItems[0].BackColor = SystemColors.MenuHighlight;
            listViewDatasetStyle.SelectedItems[0].ForeColor = SystemColors.HighlightText;

            UpdateStylePreview();

            if (layer.IsDatasetsColumn)
            {
                updatePreviewColumn(layer.Datasets[listViewDatasetStyle.SelectedItems[0].Index]);
            }
            else
            {
                updatePreviewColumn(layer.Datasets[0]);
            }
        }

        /// <summary>
        /// レイヤーのタイトル文字列が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxLayerTitle_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke updates the layer title and redraws the preview title.
            layer.Title = textBoxLayerTitle.Text;
            UpdateStylePreview();
        }

        /// <summary>
        /// データセットの名前編集時処理
        /// ダイレクトに現在表示しているデータセットの名前が変わる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDatasetStyle_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Same rule as on the data tab: dataset 0 is fixed in name mode.
            if (listViewDatasetStyle.SelectedItems[0].Index == 0 && !layer.IsDatasetsColumn)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// データセットの名前編集終了時処理
        /// ダイレクトに現在表示しているデータセットの名前が変わる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDatasetStyle_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Follows the same renaming rules as listViewDataset_AfterLabelEdit. Both lists write
            // to the shared layer.Datasets, so a name set on either tab applies to both.
            if (e.Label == null)
            {
                return;
            }
            if (listViewDatasetStyle.SelectedItems[0].Index == 0)
            {
                if (e.Label == "" || e.Label.ToLower() == "default")
                {
                    e.CancelEdit = true;
                    listViewDatasetStyle.Items[0].Text = "default";
                    layer.Datasets[0].Name = "default";
                    listViewDatasetStyle.Items[0].Font = new Font(listViewDatasetStyle.Items[0].Font, FontStyle.Italic);
                    return;
                }
                layer.Datasets[0].Name = e.Label;
                listViewDatasetStyle.Items[0].Font = new Font(listViewDatasetStyle.Items[0].Font, FontStyle.Regular);
                return;
            }
            layer.Datasets[listViewDatasetStyle.SelectedItems[0].Index].Name = e.Label;
        }

        /// <summary>
        /// データセットリストにてキーが押されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDatasetStyle_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 starts renaming the selected dataset.
            if (e.KeyData == Keys.F2 && listViewDatasetStyle.SelectedItems.Count > 0)
            {
                this.listViewDatasetStyle.SelectedItems[0].BeginEdit();
            }
        }

        /// <summary>
        ///  レイヤーリストの列が編集されたとき
        ///  のすぐ下のボタンが押されたときと同じ挙動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewDatasetStyle_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewDatasetStyle.SelectedItems.Count == 0)
            {
                return;
            }
            // A double-click opens the same style dialog as the style settings button.
            buttonStyleSettig_Click(null, null);
        }

        #endregion

        /// <summary>
        /// スタイル設定ボタンが押されたときの処理
        /// 現在設定画面に映っているレイヤータイプのスタイル設定フォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStyleSettig_Click(object sender, EventArgs e)
        {
            // Picks the style dialog by the type shown in comboBoxLayerTypeStyle, passing the
            // current style and this form. The style is cloned first, and a cancelled dialog
            // copies the clone back and redraws, undoing whatever the dialog changed.
            Form styleSettingForm=null;

            switch (comboBoxLayerTypeStyle.SelectedIndex)
            {
                case (int)LayerTypeEnum.ChronologicalTable:
                    styleSettingForm = new FormStyleDefault(currentStyleSetting,this);
                    break;
                case (int)LayerTypeEnum.PlotChart:
                    styleSettingForm = new FormStylePlotChart((ChartLayerStyleSetting)currentStyleSetting,this);
                    break;
                case (int)LayerTypeEnum.LineChart:
                    styleSettingForm=new FormStyleLineChart((ChartLayerStyleSetting)currentStyleSetting,this);
                    break;
                case (int)LayerTypeEnum.BarChart:
                    styleSettingForm = new FormStyleBarChart((ChartLayerStyleSetting)currentStyleSetting, this);
                    break;

                case (int)LayerTypeEnum.Mask:
                    styleSettingForm = new FormStyleMask(currentStyleSetting, this);
                    break;
                case (int)LayerTypeEnum.Ruler:
                    styleSettingForm = new FormStyleRuler((RulerLayerStyleSetting)currentStyleSetting, this);
                    break;
                case (int)LayerTypeEnum.SimulationEventLayer:
                    styleSettingForm = new FormStyleDefault(currentStyleSetting, this);
                    break;
                default:
                    break;

            }
            originalStyleSetting = currentStyleSetting.Clone();
            if (styleSettingForm.ShowDialog(this) == DialogResult.Cancel)
            {
                originalStyleSetting.CopyTo(currentStyleSetting);
                UpdateStylePreview();
            }
        }

        /// <summary>
        /// その他設定ボタンが押されたときの処理
        /// その他の設定フォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStyleOption_Click(object sender, EventArgs e)
        {
            // Only the detail font, outline mode, outline threshold and dataset name visibility
            // are backed up; a cancelled option dialog restores these four on the layer.
            FormLayerStyleOption formLayerStyleOption = new FormLayerStyleOption(layer); 
            LayerSetting backupLayer=new LayerSetting();

            backupLayer.DetailWindowFont = (Font)layer.DetailWindowFont.Clone();
            backupLayer.IsOutlineMode = layer.IsOutlineMode;
            backupLayer.OutlineModeThreshold = layer.OutlineModeThreshold;
            backupLayer.DatasetNameVisible = layer.DatasetNameVisible;
            if (formLayerStyleOption.ShowDialog(this) == DialogResult.Cancel)
            {
                layer.DetailWindowFont = (Font)backupLayer.DetailWindowFont.Clone();
                layer.IsOutlineMode = backupLayer.IsOutlineMode;
                layer.OutlineModeThreshold = backupLayer.OutlineModeThreshold;
                layer.DatasetNameVisible = backupLayer.DatasetNameVisible;
            }
        }

        /// <summary>
        /// スタイルプレビューボタンが押されたときの処理
        /// スタイルプレビューフォームを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLayerStylePreview_Click(object sender, EventArgs e)
        {
            // Reuses the preview window while it is open, creates a new one after it has been
            // closed, then pushes the current bitmap to it.
            if (previewForm == null || previewForm.IsDisposed)
            {
                previewForm = new FormLayerStylePreview();
            }
            previewForm.Show(this);
            UpdateStylePreview();
        }
        #endregion

        #region 保存タブ処理

        private void updateTabSave()
        {
            // Each visit clears the last save result and fills any empty destination box from the
            // load file: the same folder, and the same name without its extension.
            resetSaveResult();
            if (String.IsNullOrEmpty(textBoxSaveFolder.Text))
            {
                textBoxSaveFolder.Text = this.textBoxLoadFolder.Text;
            }
            if (String.IsNullOrEmpty(textBoxSaveFileName.Text))
            {
                textBoxSaveFileName.Text = Path.GetFileNameWithoutExtension(this.textBoxLoadFileName.Text);
            }
        }

        /// <summary>
        /// 保存結果を表示するためのコントロールを初期化
        /// </summary>
        private void resetSaveResult()
        {
            //読み込み可能なデータ件数
            totalRecordCount = totalLineCount - (int)numericUpDownSkipRows.Value - ((checkBoxTitleRow.Checked) ? 1 : 0);
            // Expected records are lines minus skipped rows minus the title row: 1,000 lines, 2
            // skipped and a title give 997. In column mode each dataset of a multi-dataset type
            // reads the file again, so three datasets show 2,991.
            if (layer.LayerType == ((int)LayerTypeEnum.ChronologicalTable) || layer.LayerType == ((int)LayerTypeEnum.LineChart) || layer.LayerType == ((int)LayerTypeEnum.PlotChart) || layer.LayerType == ((int)LayerTypeEnum.BarChart) || layer.LayerType == ((int)LayerTypeEnum.SimulationEventLayer))
            {
                if (layer.IsDatasetsColumn)
                {
                    labelTotalValue.Text = (totalRecordCount * layer.Datasets.Length).ToString("#,#0");
                }
                else
                {
                    labelTotalValue.Text = totalRecordCount.ToString("#,#0");
                }
            }
            else
            {
                labelTotalValue.Text = totalRecordCount.ToString("#,#0");
            }
            labelTotalValue.Refresh();

            // The counters are zeroed and their labels blanked, and the detail panel stays
            // disabled until a save completes. Refresh repaints each label at once.
            panelRecordCount.Enabled = false;

            //読み込んだ行数
            readRecordCount = 0;
            labelReadValue.Text = "";
            labelReadValue.Refresh();
            //出力できた行数
            outputRecordCount = 0;
            labelOutputValue.Text = "";
            labelOutputValue.Refresh();

            outputRecordCountLocation = 0;
            labelLocationValue.Text = "";
            labelLocationValue.Refresh();
            //エラーの行数
            errorRecordCount = 0;
            labelErrorValue.Text = "";
            labelErrorValue.Refresh();
            //時間と場所の範囲
            fromMin = toMin = ExDateTime.MaxValue;
            fromMax = toMax = ExDateTime.MinValue;
            latitudeNorth = -90;
            latitudeSouth = 90;
            longitudeEast = -180;
            longitudeWest = 180;

            textBoxSaveStatus.ForeColor = Color.Black;
            textBoxSaveStatus.Text = "";
            textBoxSaveStatus.Refresh();
            //保存ボタンの色
            buttonSave.BackColor = nextButtonColor;
        }

        /// <summary>
        /// 空欄・型が正しいかチェック
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        private bool isValidTimeSetting(DatasetSetting dataset)
        {
            // Time settings are usable when each needed item (Time, or TimeFrom and TimeTo) is
            // mapped to a column or holds a fixed value ExDateTime can parse. The parsed values
            // are discarded.
            ExDateTime from = default(ExDateTime), to = default(ExDateTime);
            if (!dataset.IsTimeSpan)
            {
                if (dataset.DataItems["Time"].ValueType == "column" && dataset.DataItems["Time"].Column < 0)
                {
                    return false;
                }
                if (dataset.DataItems["Time"].ValueType == "fix" && !ExDateTime.TryParse(dataset.DataItems["Time"].Value, out from))
                {
                    return false;
                }
            }
            else
            {
                if (dataset.DataItems["TimeFrom"].ValueType == "column" && dataset.DataItems["TimeFrom"].Column < 0)
                {
                    return false;
                }
                if (dataset.DataItems["TimeFrom"].ValueType == "fix" && !ExDateTime.TryParse(dataset.DataItems["TimeFrom"].Value, out from))
                {
                    return false;
                }
                if (dataset.DataItems["TimeTo"].ValueType == "column" && dataset.DataItems["TimeTo"].Column < 0)
                {
                    return false;
                }
                if (dataset.DataItems["TimeTo"].ValueType == "fix" && !ExDateTime.TryParse(dataset.DataItems["TimeTo"].Value, out to))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 空欄・型が正しいかチェック
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        private bool isValidLocationSetting(DatasetSetting dataset)
        {
            //もし無かったりしたらfalse
            if (dataset.DataItems["Latitude"] == null)
            {
                // Location is used only when both items exist and each is mapped to a column or
                // holds a fixed number in range (latitude -90 to 90, longitude -180 to 180).
                // Otherwise outputDataFile skips location for the whole dataset without logging
                // anything.
                return false;
            }
            //とりあえず入っている場合true
            bool isValidLatitude = dataset.DataItems["Latitude"].ValueType == "column" && !(dataset.DataItems["Latitude"].Column < 0);
            //型はあってるか・範囲指定は正しいか
            if (!isValidLatitude && dataset.DataItems["Latitude"].ValueType == "fix")
            {
                double fix;
                if (double.TryParse(dataset.DataItems["Latitude"].Value, out fix))
                {
                    isValidLatitude = fix >= -90 && fix <= 90;
                }
            }

            if (dataset.DataItems["Longitude"] == null)
            {
                return false;
            }
            bool isValidLongitude = dataset.DataItems["Longitude"].ValueType == "column" && !(dataset.DataItems["Longitude"].Column < 0);
            if (!isValidLongitude && dataset.DataItems["Longitude"].ValueType == "fix")
            {
                double fix;
                if (double.TryParse(dataset.DataItems["Longitude"].Value, out fix))
                {
                    isValidLongitude = fix >= -180 && fix <= 180;
                }
            }
            return (isValidLatitude && isValidLongitude);
        }

        /// <summary>
        /// 状態表示レイヤーの代表値を表すレイヤーに特化した空欄のチェック
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        private bool isValidEventItemsSetting(DatasetSetting dataset)
        {
            // Checks the item that carries each record's main value. Value must not be an unmapped
            // column for chronological tables, and must also parse when fixed for charts. Rulers
            // and simulation-event layers need Ruler mapped; masks need nothing.
            switch (layer.LayerType)
            {
                case ((int)LayerTypeEnum.ChronologicalTable):
                    if (dataset.DataItems["Value"].ValueType == "column" && dataset.DataItems["Value"].Column < 0)
                    {
                        return false;
                    }
                    break;

                case ((int)LayerTypeEnum.LineChart):
                case ((int)LayerTypeEnum.PlotChart):
                case ((int)LayerTypeEnum.BarChart):
                    if (dataset.DataItems["Value"].ValueType == "column" && dataset.DataItems["Value"].Column < 0)
                    {
                        return false;
                    }
                    double fix;
                    if (dataset.DataItems["Value"].ValueType == "fix" && !double.TryParse(dataset.DataItems["Value"].Value, out fix))
                    {
                        return false;
                    }
                    break;

                case ((int)LayerTypeEnum.Ruler):
                    if (dataset.DataItems["Ruler"].ValueType == "column" && dataset.DataItems["Ruler"].Column < 0)
                    {
                        return false;
                    }
                    break;
                case ((int)LayerTypeEnum.SimulationEventLayer):
                    if (dataset.DataItems["Ruler"].ValueType == "column" && dataset.DataItems["Ruler"].Column < 0)
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// 状態表示レイヤーの代表値を表すレイヤーに特化したデータ要素の保存値の初期化
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="record"></param>
        private void initEventItems(DatasetSetting dataset, PelneNorDataRecord record)
        {
            // Prepares the record's event items once per dataset, all empty so setEventItems can
            // assign by key. There is one base key ("title" for chronological, ruler and
            // simulation-event layers, "number" for charts and masks), plus every user item key.
            record.EventItems.Clear();
            switch (layer.LayerType)
            {
                case ((int)LayerTypeEnum.ChronologicalTable):
                    record.EventItems.Add("title", "");
                    break;

                case ((int)LayerTypeEnum.LineChart):
                case ((int)LayerTypeEnum.PlotChart):
                case ((int)LayerTypeEnum.BarChart):
                    record.EventItems.Add("number", "");
                    break;
                case ((int)LayerTypeEnum.Mask):
                    record.EventItems.Add("number", "");
                    break;

                case ((int)LayerTypeEnum.Ruler):
                    record.EventItems.Add("title", "");
                    break;

                case ((int)LayerTypeEnum.SimulationEventLayer):
                    record.EventItems.Add("title", "");
                    break;

                default:
                    break;

            }
            for (int i = 0; i < dataset.DataItems.Count; i++)
            {
                if (dataset.DataItems[i].Type != "user")
                {
                    continue;
                }
                record.EventItems.Add(dataset.DataItems[i].Key, "");
            }
        }

        /// <summary>
        /// データ要素の値を得る
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dataset"></param>
        /// <param name="reader"></param>
        /// <returns></returns>      
        private string getItemData(string key, DatasetSetting dataset, DataStreamReader reader)
        {
            // Returns a data item's value for the current row. A missing key gives "", a fixed
            // item gives its text, and a column-type item gives the row's value at that column.
            if (dataset.DataItems[key] == null)
            {
                return "";
            }
            if (dataset.DataItems[key].ValueType == "fix")
            {
                return dataset.DataItems[key].Value;
            }
            // A row that ends before the mapped column holds an empty value there.
            if (dataset.DataItems[key].ValueType == "column" && dataset.DataItems[key].Column >= 0
                && dataset.DataItems[key].Column < reader.Values.Count)
            {
                return reader.Values[dataset.DataItems[key].Column];
            }
            return "";
        }

        /// <summary>
        /// 時間に関するデータ要素の値を得る
        /// </summary>
        /// <param name="record"></param>
        /// <param name="dataset"></param>
        /// <param name="reader"></param>
        /// <returns>正しく取得できたかどうか</returns>
        private bool setTimeData(PelneNorDataRecord record, DatasetSetting dataset, DataStreamReader reader)
        {
            // レイヤーデータの先頭日時
            
            if (dataset.IsTimeSpan)
            {
                // An empty start becomes ExDateTime.MinValue and an empty end ExDateTime.MaxValue,
                // so a span can be open on either side. Text that does not parse, or a start later
                // than the end, rejects the row.
                string buf = getItemData("TimeFrom", dataset, reader);
                if (String.IsNullOrEmpty(buf))
                {
                    record.TimeFrom = ExDateTime.MinValue;
                }
                else if (!ExDateTime.TryParse(buf, out record.TimeFrom))
                {
                    return false;
                }
                buf = getItemData("TimeTo", dataset, reader);
                if (String.IsNullOrEmpty(buf))
                {
                    record.TimeTo = ExDateTime.MaxValue;
                }
                else if (!ExDateTime.TryParse(buf, out record.TimeTo))
                {
                    return false;
                }
                if (record.TimeFrom > record.TimeTo)
                {
                    return false;
                }

                record.ExistTimeEdge = dataset.ExistTimeEdge;
                record.IsTimeEdgeFromOpen = dataset.IsTimeEdgeFromOpen;
                record.IsTimeEdgeToOpen = dataset.IsTimeEdgeToOpen;
            }
            else
            {
                // A time point must parse. It is stored as a zero-length span, with TimeTo equal
                // to TimeFrom.
                if (!ExDateTime.TryParse(getItemData("Time", dataset, reader), out record.TimeFrom))
                {
                    return false;
                }
                record.TimeTo = record.TimeFrom;
            }

            // Accepted times widen the save's bounds, so one open-start span sets fromMin to
            // ExDateTime.MinValue.
            if (record.TimeFrom < fromMin)
            {
                fromMin = record.TimeFrom;
            }
            if (record.TimeFrom > fromMax)
            {
                fromMax = record.TimeFrom;
            }
            if (record.TimeTo < toMin)
            {
                toMin = record.TimeTo;
            }
            if (record.TimeTo > toMax)
            {
                toMax = record.TimeTo;
            }
            return true;
        }

        /// <summary>
        /// 場所に関するデータ要素の値を得る
        /// </summary>
        /// <param name="record"></param>
        /// <param name="dataset"></param>
        /// <param name="reader"></param>
        /// <returns>正しく取得できるかどうか</returns>
        private bool setLocationData(PelneNorDataRecord record, DatasetSetting dataset, DataStreamReader reader)
        {
            // Latitude and longitude start as NaN on every call, so a row with bad location data
            // leaves none stored. Both must parse and be in range before either is set.
            record.Latitude = double.NaN;
            record.Longitude = double.NaN;
            double latitude;
            if (dataset.DataItems["Latitude"].ValueType == "fix")
            {
                if (!double.TryParse(dataset.DataItems["Latitude"].Value, out latitude))
                {
                    return false;
                }
            }
            else if (!double.TryParse(getItemData("Latitude", dataset, reader), out latitude))
            {
                return false;
            }
            if (latitude < -90 || latitude > 90)
            {
                return false;
            }
            double longitude;
            if (dataset.DataItems["Longitude"].ValueType == "fix")
            {
                if (!double.TryParse(dataset.DataItems["Longitude"].Value, out longitude))
                {
                    return false;
                }
            }
            else if (!double.TryParse(getItemData("Longitude", dataset, reader), out longitude))
            {
                return false;
            }
            if (longitude < -180 || longitude > 180)
            {
                return false;
            }
            record.Latitude = latitude;
            record.Longitude = longitude;

            // Each stored location widens the extent: after latitudes 10 and -5, north is 10 and
            // south is -5.
            if (latitude > this.latitudeNorth)
            {
                latitudeNorth = latitude;
            }
            if (latitude < this.latitudeSouth)
            {
                latitudeSouth = latitude;
            }
            if (longitude > this.longitudeEast)
            {
                longitudeEast = longitude;
            }
            if (longitude < this.longitudeWest)
            {
                longitudeWest = longitude;
            }
            return true;
        }

        /// <summary>
        /// 代表値及びデータ要素群関係の保存
        /// </summary>
        /// <param name="record"></param>
        /// <param name="dataset"></param>
        /// <param name="reader"></param>
        /// <returns>正しく保存できるかどうか</returns>
        private bool setEventItems(PelneNorDataRecord record, DatasetSetting dataset, DataStreamReader reader)
        {
            // Copies the main value by layer type. Chronological tables, rulers and
            // simulation-event layers take the text as is. Charts keep the original string only if
            // it parses as a double, and reject the row otherwise.
            switch (layer.LayerType)
            {
                case ((int)LayerTypeEnum.ChronologicalTable):
                    record.EventItems["title"] = getItemData("Value", dataset, reader);
                    break;
                case ((int)LayerTypeEnum.LineChart):
                case ((int)LayerTypeEnum.PlotChart):
                case ((int)LayerTypeEnum.BarChart):
                    double bufValue;
                    string valueNumberString = getItemData("Value", dataset, reader);
                    //保存する数値が無いとき
                    if (!double.TryParse(valueNumberString, out bufValue))
                    {
                        return false;
                    }
                    record.EventItems["number"] = valueNumberString;
                    break;
                case ((int)LayerTypeEnum.Mask):
                    break;
                case ((int)LayerTypeEnum.Ruler):
                    record.EventItems["title"] = getItemData("Ruler", dataset, reader);
                    break;
                case ((int)LayerTypeEnum.SimulationEventLayer):
                    record.EventItems["title"] = getItemData("Ruler", dataset, reader);
                    break;
                default:
                    break;
            }
            // Every user item is copied from the row into the event item with the same key. The
            // keys must already exist from initEventItems.
            for (int i = 0; i < dataset.DataItems.Count; i++)
            {
                if (dataset.DataItems[i].Type != "user")
                {
                    continue;
                }
                record.EventItems[dataset.DataItems[i].Key] = getItemData(dataset.DataItems[i].Key, dataset, reader);
            }
            return true;
        }

        /// <summary>
        /// 入力データファイルをHuTimeDataファイルに出力する
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="reader"></param>
        /// <param name="writer"></param>
        /// <param name="errorLog"></param>
        private void outputDataFile(DatasetSetting dataset, DataStreamReader reader, PelneNorDataWriter writer, StreamWriter errorLog)
        {
            // Writes each dataset's records in turn, rereading the whole file for each one; the
            // dataset parameter is overwritten by this loop.
            for (int i = 0; i < layer.Datasets.Length; i++)
            {
                //データセットごとの処理
                dataset = layer.Datasets[i];
                readLineCount = (int)numericUpDownSkipRows.Value + (checkBoxTitleRow.Checked ? 1 : 0);
                //時間設定が正しいかどうかを先に検証
                if (!isValidTimeSetting(dataset))
                {
                    // A dataset with unusable time or value settings writes nothing. All its
                    // expected records are counted as read and as errors, with one log line for
                    // the whole dataset.
                    errorRecordCount += totalRecordCount;
                    readRecordCount += totalRecordCount;
                    labelReadValue.Text = readRecordCount.ToString("#,#0");
                    labelReadValue.Refresh();
                    if (errorLog != null)
                    {
                        errorLog.WriteLine("Dataset \"" + dataset.Name + "\" - Invalid Time Setting");
                    }
                }
                //代表値が正しいかどうかを先に検証
                else if (!isValidEventItemsSetting(dataset))
                {
                    errorRecordCount += totalRecordCount;
                    readRecordCount += totalRecordCount;
                    labelReadValue.Text = readRecordCount.ToString("#,#0");
                    labelReadValue.Refresh();
                    if (errorLog != null)
                    {
                        errorLog.WriteLine("Dataset \"" + dataset.Name + "\" - Invalid Value Setting");
                    }
                }
                else
                {
                    // Location validity is checked once per dataset, and one record object with
                    // its event keys is reused for every row.
                    bool isValidLocationSetting = this.isValidLocationSetting(dataset);
                    PelneNorDataRecord record = new PelneNorDataRecord();
                    initEventItems(dataset, record);

                    // The reader is rewound past the skipped rows, and the title row is consumed,
                    // before records are read.
                    reader.MoveToFirst((int)numericUpDownSkipRows.Value);
                    if (this.checkBoxTitleRow.Checked)
                    {
                        reader.ReadRecord();
                    }
                    //入力ファイルから順番に読み込みながら書き込み
                    while (!reader.EOF)
                    {
                        reader.ReadRecord();
                        readRecordCount++;
                        readLineCount++;
                        labelReadValue.Text = readRecordCount.ToString("#,#0");
                        labelReadValue.Refresh();

                        //時間情報を保存
                        if (!this.setTimeData(record, dataset, reader))
                        {
                            // Rows with bad time data are counted as errors, logged with their
                            // line number, and skipped.
                            errorRecordCount++;
                            if (errorLog != null)
                            {
                                errorLog.WriteLine("Dataset \"" + dataset.Name + "\" Line " + readLineCount.ToString("#,#0") + " - Invalid Time Data");
                            }
                            continue;
                        }
                        //データセットを保存
                        if (layer.IsDatasetsColumn)
                        {
                            // In column mode, the dataset's own name becomes the record group,
                            // except "default", which sets none. In name mode, the group is read
                            // from the row's Dataset item.
                            if (dataset.Name != "default")
                            {
                                record.Group = dataset.Name;
                            }
                        }
                        else
                        {
                            if (dataset.DataItems[datasetItemKey] != null)
                            {
                                record.Group = getItemData(datasetItemKey, dataset, reader);
                            }
                        }

                        // Resolution bounds come from a fixed value or the mapped column. A
                        // missing or unparsable value becomes NaN and never rejects the row.
                        if (dataset.DataItems["ResolutionMin"] != null && dataset.DataItems["ResolutionMin"].ValueType == "fix")
                        {
                            if (!double.TryParse(dataset.DataItems["ResolutionMin"].Value, out record.ResolutionMin))
                            {
                                record.ResolutionMin = double.NaN;
                            }
                        }
                        else if (!double.TryParse(getItemData("ResolutionMin", dataset, reader), out record.ResolutionMin))
                        {
                            record.ResolutionMin = double.NaN;
                        }
                        if (dataset.DataItems["ResolutionMax"] != null && dataset.DataItems["ResolutionMax"].ValueType == "fix")
                        {
                            if (!double.TryParse(dataset.DataItems["ResolutionMax"].Value, out record.ResolutionMax))
                            {
                                record.ResolutionMax = double.NaN;
                            }
                        }
                        else if (!double.TryParse(getItemData("ResolutionMax", dataset, reader), out record.ResolutionMax))
                        {
                            record.ResolutionMax = double.NaN;
                        }

                        //代表値を保存
                        if (!this.setEventItems(record, dataset, reader))
                        {
                            // Rows whose main value fails are counted, logged and skipped, as with
                            // time.
                            errorRecordCount++;
                            if (errorLog != null)
                            {
                                errorLog.WriteLine("Dataset \"" + dataset.Name + "\" Line " + readLineCount.ToString("#,#0") + " - Invalid Value Data");
                            }
                            continue;
                        }

                        //場所情報を保存
                        if (isValidLocationSetting)
                        {
                            // A bad location only logs a warning. The record is still written,
                            // without coordinates, and only good locations add to the location
                            // count.
                            if (this.setLocationData(record, dataset, reader))
                            {
                                outputRecordCountLocation++;
                            }
                            else
                            {
                                if (errorLog != null)
                                {
                                    errorLog.WriteLine("Dataset \"" + dataset.Name + "\" Line " + readLineCount.ToString("#,#0") + " - Invalid Location Data (Warning)");
                                }
                            }
                        }

                        outputRecordCount++;

                        writer.WriteRecord(record);
                    }

                    // Only multi-dataset types in column mode go on to the next dataset. Masks,
                    // rulers and name mode stop after the first.
                    if (layer.LayerType != ((int)LayerTypeEnum.ChronologicalTable) && layer.LayerType != ((int)LayerTypeEnum.LineChart) && layer.LayerType != ((int)LayerTypeEnum.PlotChart) && layer.LayerType != ((int)LayerTypeEnum.BarChart) && layer.LayerType != ((int)LayerTypeEnum.SimulationEventLayer))
                    {
                        break;
                    }
                    if (!layer.IsDatasetsColumn)
                    {
                        break;
                    }
                }
            }
        }

        //gtmファイルを保存
        private void outputGTM(GTMDataWriter writer)
        {
            GTRange range;
            // The start is the earliest start time, falling back to the earliest end; the end is
            // the latest end, falling back to the latest start. Without records both keep their
            // sentinels. Location bounds are written as gathered.
            if (fromMin < ExDateTime.MaxValue)
            {
                range.TimeBegin = fromMin;
            }
            else if (toMin < ExDateTime.MaxValue)
            {
                range.TimeBegin = toMin;
            }
            else
            {
                range.TimeBegin = ExDateTime.MaxValue;
            }

            if (toMax > ExDateTime.MinValue)
            {
                range.TimeEnd = toMax;
            }
            else if (fromMax > ExDateTime.MinValue)
            {
                range.TimeEnd = fromMax;
            }
            else
            {
                range.TimeEnd = ExDateTime.MinValue;
            }

            range.LatitudeNorth = latitudeNorth;
            range.LatitudeSouth = latitudeSouth;
            range.LongitudeEast = longitudeEast;
            range.LongitudeWest = longitudeWest;

            // Writes the metadata, resource and application parts in that order.
            writer.WriteMetadata(range, layer.Title);
            writer.WriteResource();
            writer.WriteApplication(layer);
        }

        /// <summary>
        /// 保存先フォルダの「参照...」ボタンが押されたとき
        /// フォルダブラウザを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBrowseSaveFolder_Click(object sender, EventArgs e)
        {
            // Opens the folder browser in the current save folder if it exists, otherwise on the
            // desktop.
            if (Directory.Exists(this.textBoxSaveFolder.Text))
            {
                folderBrowserDialogSave.SelectedPath = this.textBoxSaveFolder.Text;
            }
            else
            {
                folderBrowserDialogSave.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

            }
            if (folderBrowserDialogSave.ShowDialog(this) != DialogResult.Cancel && folderBrowserDialogSave.SelectedPath != null)
            {
                this.textBoxSaveFolder.Text = folderBrowserDialogSave.SelectedPath;
            }
        }

        /// <summary>
        /// 「保存」ボタンが押されたとき
        /// したのレイヤー生成処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Resets the counters and checks that the input file and output folder exist. It then
            // opens the reader and output files and writes all records, closes the input, records
            // file and log, writes the .gtm file, and finally shows the counts.
            resetSaveResult();
            // 入力ファイル存在確認
            if (!File.Exists(this.textBoxLoadFolder.Text + "\\" + this.textBoxLoadFileName.Text))
            {
                MessageBox.Show(this, "\"" + loadFilePath + "\" " + resources.GetString("FileNotFound_Text"), resources.GetString("FileNotFound_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 出力先存在確認
            if (!Directory.Exists(this.textBoxSaveFolder.Text))
            {
                MessageBox.Show(this, "\"" + textBoxSaveFolder.Text + "\" " + resources.GetString("FolderNotFound_Text"), resources.GetString("FolderNotFound_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 入出力ファイルを開く
            DataStreamReader reader = null;
            GTMDataWriter gtmWriter = null;
            PelneNorDataWriter writer = null;
            StreamWriter errorLog = null;
            try
            {
                switch (selectedFileType)
                {
                    case ((int)(DataStreamFileTypeEnum.CSV)):
                        // Opens the input the same way loadPreview does, using the current file
                        // type, encoding and worksheet.
                        reader = TextDataStreamReader.Create(loadFilePath, System.Text.Encoding.GetEncoding(encodeWebNames[comboBoxEncoding.SelectedIndex]));
                        ((TextDataStreamReader)reader).Delimiter = ",";
                        break;

                    case ((int)(DataStreamFileTypeEnum.TSV)):
                        reader = TextDataStreamReader.Create(loadFilePath, System.Text.Encoding.GetEncoding(encodeWebNames[comboBoxEncoding.SelectedIndex]));
                        ((TextDataStreamReader)reader).Delimiter = "\t";
                        break;

                    case ((int)(DataStreamFileTypeEnum.EXCEL)):
                        reader = ExcelDataStreamReader.Create(loadFilePath, comboBoxWorksheet.SelectedIndex + 1);
                        break;

                    default:
                        return;
                }
                // All outputs share one base name in the save folder: folder "out" and name "rain"
                // give out\rain.xml and out\rain.gtm, plus out\rain_error.log when error logging
                // is on.
                writer = PelneNorDataWriter.Create(textBoxSaveFolder.Text + "\\" + textBoxSaveFileName.Text + ".xml");
                gtmWriter = GTMDataWriter.Create(textBoxSaveFolder.Text + "\\" + textBoxSaveFileName.Text + ".gtm");
                if (this.checkBoxErrorLog.Checked)
                {
                    errorLog = new StreamWriter(textBoxSaveFolder.Text + "\\" + textBoxSaveFileName.Text + "_error.log");
                }
            }
            catch (Exception ex)
            {
                // If any file fails to open, the message is shown and whatever did open is closed
                // before returning.
                MessageBox.Show(this, ex.Message, resources.GetString("FileCouldNotOpen_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (reader != null) { reader.Close(); }
                if (writer != null) { writer.Close(); }
                if (gtmWriter != null) { gtmWriter.Close(); }
                if (errorLog != null) { errorLog.Close(); }
                return;
            }

            //入力ファイルを1行ずつ読み込み、出力ファイルに書き込み
            textBoxSaveStatus.Text = resources.GetString("LayerSaveStatus_DataGaneration");
            textBoxSaveStatus.Refresh();

            //入出力ファイルから読み込む
            try
            {
                // outputDataFile receives the current dataset but replaces it with each dataset in
                // turn.
                outputDataFile(this.currentDataset, reader, writer, errorLog);
            }
            catch
            {
                // The records file comes last, as its document may not be endable.
                reader.Close();
                gtmWriter.Close();
                if (errorLog != null) { errorLog.Close(); }
                writer.Close();
                // The exception is rethrown after the files are closed, so no completion status or
                // counts are shown.
                throw;
            }

            // 入出力ファイルを閉じる
            reader.Close();
            // The records file and log are closed before the metadata is written, since outputGTM
            // needs only the bounds gathered while reading.
            writer.Close();
            if (errorLog != null) { errorLog.Close(); }

            textBoxSaveStatus.Text = resources.GetString("LayerSaveStatus_GTMGaneration");
            textBoxSaveStatus.Refresh();

            outputGTM(gtmWriter);
            gtmWriter.Close();

            //完了表示
            textBoxSaveStatus.Text = resources.GetString("LayerSaveStatus_Success");
            textBoxSaveStatus.Refresh();
            // The counts are shown with digit grouping, so 12345 appears as "12,345" under an
            // English culture. The detail panel is enabled once the save completes.
            labelOutputValue.Text = outputRecordCount.ToString("#,#0");
            labelOutputValue.Refresh();
            labelLocationValue.Text = outputRecordCountLocation.ToString("#,#0");
            labelLocationValue.Refresh();
            labelErrorValue.Text = errorRecordCount.ToString("#,#0");
            labelErrorValue.Refresh();
            panelRecordCount.Enabled = true;

            SystemSounds.Asterisk.Play();
        }

        #endregion
    }
}
