/*
 * Runs a dialog that builds or edits one DataItemSetting. The user either picks one of a list of
 * preset option settings or types a user label, then chooses whether the value comes from a column
 * or is fixed text. The constructor copies the options and the given setting into objects of its
 * own. currentSetting is the one object every handler reads and writes. Edits to an option are
 * saved back into optionSettings when the user switches away, and the last user entry waits in
 * userSettingBackup while an option is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
    public partial class FormDataItem : Form
    {
        /// <summary>
        /// Returns the working object itself rather than a copy.
        /// </summary>
        public DataItemSetting ItemSetting { get { return this.currentSetting; } }

        /// <summary>
        /// Supplies the localized captions Label_Option, Label_User and Label_Essential for the
        /// type combo box.
        /// </summary>
        private System.Resources.ResourceManager resources = new System.Resources.ResourceManager("PelneNor.DataEditor.Properties.Resources",
                System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// The setting being edited; every change goes through CopyTo or property writes and the
        /// field is never reassigned, so ItemSetting always returns the same object.
        /// </summary>
        private DataItemSetting currentSetting = new DataItemSetting();
        /// <summary>
        /// Holds the last user entry while an option is shown, so switching the type back to user
        /// restores it.
        /// </summary>
        private DataItemSetting userSettingBackup = new DataItemSetting();

        /// <summary>
        /// Item indices of comboBoxType in Add mode, matching the order in which the constructor
        /// adds Option and then User.
        /// </summary>
        private const int typeUnknown = -1;
        private const int typeOptional = 0;
        private const int typeUser = 1;

        /// <summary>
        /// ComboBox index for no selection, used when the label box holds free text.
        /// </summary>
        private const int optionUnknown = -1;

        public enum FormDataItemMode
        {
            Add = 0,
            Edit = 1
        }

        /// <summary>
        /// Option copies indexed like the label combo box items; stays null when no options were
        /// passed.
        /// </summary>
        private DataItemSetting[] optionSettings = null;
        /// <summary>
        /// Index of the option last shown, so returning to option mode reselects it and edits are
        /// saved to the right slot.
        /// </summary>
        private int currentOptionBackup;

        private FormDataItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In Add mode with options, the dialog starts on the first option and that option
        /// overwrites the passed setting. In Edit mode the type box only shows the type as text.
        /// </summary>
        public FormDataItem(FormDataItemMode mode, DataItemSetting[] options, DataItemSetting setting)
        {
            InitializeComponent();

            //copy
            if (options != null)
            {
                optionSettings = new DataItemSetting[options.Length];
                for (int i = 0; i < options.Length; i++)
                {
                    // Each option gets its own new instance to receive the copy, so the dialog
                    // edits its own objects rather than the caller's.
                    optionSettings[i] = new DataItemSetting();
                    options[i].CopyTo(optionSettings[i]);
                }
            }
            if (setting != null)
            {
                setting.CopyTo(this.currentSetting);
            }

            if (mode == FormDataItemMode.Add)
            { //added from option sets
                comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxType.Items.Clear();
                comboBoxType.Items.Add(resources.GetString("Label_Option"));
                comboBoxType.Items.Add(resources.GetString("Label_User"));

                comboBoxLabel.Enabled = true;

                if (optionSettings!=null && optionSettings.Length > 0)
                {
                    comboBoxType.Enabled = true;
                    // Setting the index in code fires comboBoxType_SelectedIndexChanged, but that
                    // handler returns at once without focus, so the setup below is done
                    // explicitly.
                    comboBoxType.SelectedIndex = typeOptional;// option is given priority

                    refreshLabel(typeOptional);
                    comboBoxLabel.SelectedIndex = 0;
                    currentOptionBackup = 0;
                    optionSettings[0].CopyTo(this.currentSetting);

                    refreshControlsValues();
                }
                else
                {
                    // Without options the type is locked to user and the label box takes free
                    // text.
                    comboBoxType.Enabled = false;
                    comboBoxType.SelectedIndex = typeUser;// only custom

                    refreshLabel(typeUser);
                    comboBoxLabel.SelectedIndex = optionUnknown;
                    comboBoxLabel.Text = this.currentSetting.Label;

                    refreshControlsValues();
                }
            }
            else
            { // edit selected value
                comboBoxType.Enabled = false;
                // DropDown style with an empty list lets Text show a caption that is not one of
                // the items.
                comboBoxType.DropDownStyle = ComboBoxStyle.DropDown;
                comboBoxType.Items.Clear();
                
                switch (this.currentSetting.Type)
                {
                    case "optional":
                        comboBoxType.Text = resources.GetString("Label_Option");
                        break;
                    case "essential":
                        comboBoxType.Text = resources.GetString("Label_Essential");
                        break;
                    default:
                        comboBoxType.Text = resources.GetString("Label_User");
                        break;
                }

                comboBoxLabel.DropDownStyle = ComboBoxStyle.DropDown;
                comboBoxLabel.Items.Clear();
                comboBoxLabel.Text = this.currentSetting.Label;
                // Only user entries may be relabelled; option and essential labels stay as given.
                comboBoxLabel.Enabled = (this.currentSetting.Type == "user");

                refreshControlsValues();
            }
        }

        private void refreshControlsValues()
        {
            this.radioButtonColumn.Checked = (this.currentSetting.ValueType == "column");
            // Changing this state raises radioButtonFix_CheckedChanged, which has no focus guard,
            // so it writes ValueType back as "fix" or "column".
            this.radioButtonFix.Checked = !this.radioButtonColumn.Checked;
            this.textBoxValue.Text = this.currentSetting.Value;
            this.textBoxValue.Enabled = this.radioButtonFix.Checked;
            this.textBoxValue.Refresh();
        }

        /// <summary>
        /// For the optional type the label list follows optionSettings order, so a label index is
        /// also an optionSettings index; any other type clears the list for free text.
        /// </summary>
        private void refreshLabel(int type)
        {
            if (type == typeOptional)
            {
                comboBoxLabel.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxLabel.Items.Clear();
                if (optionSettings != null && optionSettings.Length > 0)
                {
                    for (int i = 0; i < optionSettings.Length; i++)
                    {
                        comboBoxLabel.Items.Add(optionSettings[i].Label);
                    }
                }
            }
            else
            {
                comboBoxLabel.DropDownStyle = ComboBoxStyle.DropDown;
                comboBoxLabel.Items.Clear();
            }
        }

        #region 【窗体基本事件处理】

        #region【 comboBoxType 】
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes made by code; only user picks are handled.
            if (!this.comboBoxType.Focused) { return; }
            if (this.comboBoxType.SelectedIndex == typeOptional)
            { // option
                if(this.currentSetting.Type=="user")
                {//previous settings
                    this.currentSetting.CopyTo(this.userSettingBackup);
                }
                optionSettings[this.currentOptionBackup].CopyTo(this.currentSetting);

                this.refreshLabel(typeOptional);
                this.comboBoxLabel.SelectedIndex = this.currentOptionBackup;
                this.refreshControlsValues();
            }
            else
            { // user
                // Saves edits to the shown option into its slot before leaving option mode.
                if (this.currentSetting.Type == "optional")
                {
                    this.currentSetting.CopyTo(this.optionSettings[this.comboBoxLabel.SelectedIndex]);
                }
                this.currentOptionBackup = this.comboBoxLabel.SelectedIndex;
                // Before the first switch from option mode this backup is a fresh DataItemSetting,
                // so the user fields start from its defaults.
                this.userSettingBackup.CopyTo(this.currentSetting);

                this.refreshLabel(typeUser);
                this.comboBoxLabel.SelectedIndex = optionUnknown;
                this.comboBoxLabel.Text = this.currentSetting.Label;
                this.refreshControlsValues();
            }
        }
        #endregion

        #region【 comboBoxLabel 】
        private void comboBoxLabel_Leave(object sender, EventArgs e)
        {
            // Option entries keep their preset label and key; for other entries the typed text
            // becomes both.
            if (this.currentSetting.Type == "optional")
            { return; }
            this.currentSetting.Label = comboBoxLabel.Text;
            this.currentSetting.Key = this.currentSetting.Label;
        }

        private void comboBoxLabel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.comboBoxLabel.Focused) { return; }
            // Index -1 means free text, which comboBoxLabel_Leave handles.
            if (this.comboBoxLabel.SelectedIndex != optionUnknown)
            { // option
                if(this.currentSetting.Type=="optional")
                {
                    // Stores edits to the previous option before loading the new pick, so each
                    // option keeps its own changes while the dialog is open.
                    this.currentSetting.CopyTo(this.optionSettings[this.currentOptionBackup]);
                }
                this.currentOptionBackup = this.comboBoxLabel.SelectedIndex;
                this.optionSettings[this.comboBoxLabel.SelectedIndex].CopyTo(this.currentSetting);

                this.refreshControlsValues();
            }
        }
        #endregion

        #region【 radioButtonColumn / radioButtonFix 】
        private void radioButtonFix_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxValue.Enabled = this.radioButtonFix.Checked;
            this.currentSetting.ValueType = this.radioButtonFix.Checked ? "fix" : "column";
            if (this.radioButtonFix.Checked)
            {
                // Turns a null Value into an empty string in fixed mode; switching to column mode
                // leaves Value unchanged.
                if (string.IsNullOrEmpty(currentSetting.Value))
                {
                    this.textBoxValue.Text = "";
                    this.currentSetting.Value = "";
                }
            }
        }
        #endregion

        #region【 textBoxValue 】
        private void textBoxValue_Leave(object sender, EventArgs e)
        {
            // Typed text is stored only in fixed mode.
            if (this.currentSetting.ValueType == "fix")
            {
                this.currentSetting.Value = this.textBoxValue.Text;
            }
        }
        #endregion

        #endregion
    }
}
