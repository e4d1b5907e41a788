/*
 * Lets the user pick one of five ways to create an .mxb task file for a new component, and turns
 * that choice into an MxbCreationInfo through CreationInfo. The constructor builds the controls
 * and then fills both task combo boxes from DaqUtility.GetMaxTaskNames, disabling the two MAX-task
 * options when no names come back. Entering a task combo box, the path box or the browse button
 * checks that control's radio button. Each option's checked change enables or disables its inputs.
 * Path edits, leaving the path box and toggling the copy-existing option all revalidate the path,
 * and that validation also enables or disables the wizard's Finish button.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NationalInstruments.DAQmx.ComponentModel.Design;

namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    #region DaqAddComponentWizardStepControl

    /// <summary>
    /// Represents the control that allows the user to select the creation mode for the MXB for a new component.
    /// </summary>
    internal class DaqAddComponentWizardStepControl : DaqWizardStepControl
    {
        #region Private Fields
        /// <summary>
        /// Owns the ErrorProvider, which is created with it; Dispose releases it through this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NationalInstruments.DAQmx.ComponentModel.Design.TaskComboBox _createCopyOfMaxTaskItems;
        private TextBox _createCopyOfExistingMxbPath;
        private Button _createCopyOfExistingMxbBrowse;
        private Label _labelCreateCopyOfExistingMxbDescription;
        private Label _labelCreateCopyOfGlobalTaskDescription;
        private Label _createNewGlobalTaskDescription;
        private Label _labelCreateNewProjectTaskDescription;
        private Label _labelCreateReferenceToGlobalTaskDescription;
        private NationalInstruments.DAQmx.ComponentModel.Design.TaskComboBox _createReferenceToMaxTaskItems;
        private RadioButton _optionCreateNewProjectTask;
        private RadioButton _optionCreateNewMaxTask;
        private RadioButton _optionCreateReferenceToMaxTask;
        private RadioButton _optionCreateCopyOfMaxTask;
        private RadioButton _optionCreateCopyOfExistingMxb;
        private OpenFileDialog _selectMxbDialog;
        /// <summary>
        /// Shows the invalid-path icon beside the path box; its error state is kept in step with
        /// the Finish button's enabled state.
        /// </summary>
        private System.Windows.Forms.ErrorProvider _error;
        /// <summary>
        /// Holding every radio button in one panel makes them a single exclusive group, so at most
        /// one option is checked at a time.
        /// </summary>
        private System.Windows.Forms.Panel radioButtonsPanel;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DaqAddComponentWizardStepControl"/> class.
        /// </summary>
        public DaqAddComponentWizardStepControl()
            : base()
        {
            // InitializeInterface uses controls that InitializeComponent creates, so this order
            // must not change.
            InitializeComponent();
            InitializeInterface();
        }

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="MxbCreationInfo" /> information based on the user's selection.
        /// </summary>
        /// <value>The mode creation information.</value>
        public MxbCreationInfo CreationInfo
        {
            get
            {
                // Stays null when the reference or copy MAX option is checked but its combo box
                // has no selection, so callers must handle a null result.
                MxbCreationInfo creationInfo = null;

                if (_optionCreateNewProjectTask.Checked)
                {
                    creationInfo = new MxbCreationInfo(MxbCreator.NewProjectTask, string.Empty);
                }
                else if (_optionCreateNewMaxTask.Checked)
                {
                    creationInfo = new MxbCreationInfo(MxbCreator.NewMaxTask, string.Empty);
                }
                else if (_optionCreateReferenceToMaxTask.Checked)
                {
                    if (_createReferenceToMaxTaskItems.SelectedIndex >= 0)
                    {
                        // The MAX task name comes from the combo box's selected item text.
                        creationInfo = new MxbCreationInfo(MxbCreator.ReferenceToMaxTask, _createReferenceToMaxTaskItems.SelectedItem.ToString());
                    }
                }
                else if (_optionCreateCopyOfMaxTask.Checked)
                {
                    if (_createCopyOfMaxTaskItems.SelectedIndex >= 0)
                    {
                        creationInfo = new MxbCreationInfo(MxbCreator.CopyOfMaxTask, _createCopyOfMaxTaskItems.SelectedItem.ToString());
                    }
                }
                else if (_optionCreateCopyOfExistingMxb.Checked)
                {
                    // The path text is passed through unchecked here; ValidateMxbPath is what
                    // keeps Finish disabled while the file does not exist.
                    creationInfo = new MxbCreationInfo(MxbCreator.CopyOfExistingMxb, _createCopyOfExistingMxbPath.Text);
                }
                else
                {
                    // Reached only when no radio button is checked, which InitializeInterface
                    // prevents by checking the first option.
                    throw ExceptionBuilder.UnaccountedMxbCreationOption();
                }

                return creationInfo;
            }
        }
        #endregion

        #region Public Interface
        private void InitializeInterface()
        {
            // Gives the radio group a starting selection so CreationInfo has an option to read.
            _optionCreateNewProjectTask.Checked = true;

            // Puts the error icon to the left of the path box, which keeps it clear of the browse
            // button at the box's right edge.
            _error.SetIconAlignment(_createCopyOfExistingMxbPath, ErrorIconAlignment.MiddleLeft);

            string[] taskNames = DaqUtility.GetMaxTaskNames();
            // A null or empty list of task names leaves both combo boxes empty and takes the else
            // branch.
            if (taskNames != null && taskNames.Length > 0)
            {
                foreach (string taskName in taskNames)
                {
                    _createCopyOfMaxTaskItems.Items.Add(taskName);
                    _createReferenceToMaxTaskItems.Items.Add(taskName);
                }

                // Preselects the first name so CreationInfo returns a value as soon as either MAX
                // option is chosen.
                _createCopyOfMaxTaskItems.SelectedIndex = 0;
                _createReferenceToMaxTaskItems.SelectedIndex = 0;
            }
            else
            {
                // With no MAX tasks, these options could only produce a null CreationInfo, so they
                // are made unavailable.
                _optionCreateCopyOfMaxTask.Enabled = false;
                _createCopyOfMaxTaskItems.Enabled = false;
                _optionCreateReferenceToMaxTask.Enabled = false;
                _createReferenceToMaxTaskItems.Enabled = false;
            }
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Shared Enter handler: focusing an input checks its radio button, which in turn runs that
        /// option's CheckedChanged handler to enable the input.
        /// </summary>
        private void OnTaskControlEnter(object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");

            if (sender == _createReferenceToMaxTaskItems)
            {
                _optionCreateReferenceToMaxTask.Checked = true;
            }
            else if (sender == _createCopyOfMaxTaskItems)
            {
                _optionCreateCopyOfMaxTask.Checked = true;
            }
            else if (sender == _createCopyOfExistingMxbPath || sender == _createCopyOfExistingMxbBrowse)
            {
                _optionCreateCopyOfExistingMxb.Checked = true;
            }
        }

        private void OnCreateCopyOfExistingMxbBrowseClick(object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");
            // Only an OK result copies the file name; setting the text raises TextChanged, which
            // revalidates the path.
            DialogResult result = _selectMxbDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                _createCopyOfExistingMxbPath.Text = _selectMxbDialog.FileName;
            }
        }

        private void OnCreateCopyOfExistingMxbPathLeave(object sender, EventArgs e)
        {
            ValidateMxbPath();
        }

        /// <summary>
        /// The path box and browse button follow this option's checked state, and validation runs
        /// again so that leaving the option clears any path error.
        /// </summary>
        private void OnOptionCreateCopyOfExistingMxbCheckedChanged(object sender, EventArgs e)
        {
            if (_optionCreateCopyOfExistingMxb.Checked)
            {
                _createCopyOfExistingMxbPath.Enabled = true;
                _createCopyOfExistingMxbBrowse.Enabled = true;
            }
            else
            {
                _createCopyOfExistingMxbPath.Enabled = false;
                _createCopyOfExistingMxbBrowse.Enabled = false;
            }

            ValidateMxbPath();
        }

        private void OnCreateCopyOfExistingMxbPathTextChanged(object sender, EventArgs e)
        {
            ValidateMxbPath();
        }

        /// <summary>
        /// An error is shown only while the copy-existing option is checked. For example, an empty
        /// or mistyped path fails File.Exists, so the error is set and Finish is disabled.
        /// </summary>
        private void ValidateMxbPath()
        {
            if (_optionCreateCopyOfExistingMxb.Checked)
            {
                string path = _createCopyOfExistingMxbPath.Text;
                if(!File.Exists(path))
                {
                    SetMxbPathError();
                }
                else
                {
                    ClearMxbPathError();
                }
            }
            else
            {
                ClearMxbPathError();
            }
        }

        private void SetMxbPathError()
        {
            _error.SetError(_createCopyOfExistingMxbPath, Resources.ErrorInvalidMxbPath);
            // Disabling Finish stops the wizard from completing while the path does not name an
            // existing file.
            this.WizardDialog.WizardFinishButton.Enabled = false;
        }

        private void ClearMxbPathError()
        {
            // An empty message removes the error icon. Finish is enabled again whenever this runs,
            // including when another option is selected.
            _error.SetError(_createCopyOfExistingMxbPath, string.Empty);
            this.WizardDialog.WizardFinishButton.Enabled = true;
        }

        private void OnOptionCreateReferenceToMaxTask_CheckedChanged(object sender, EventArgs e)
        {
            // The combo box is usable only while its option is selected.
            if (_optionCreateReferenceToMaxTask.Checked)
            {
                _createReferenceToMaxTaskItems.Enabled = true;
            }
            else
            {
                _createReferenceToMaxTaskItems.Enabled = false;
            }
        }

        private void OnOptionCreateCopyOfMaxTask_CheckedChanged(object sender, EventArgs e)
        {
            if (_optionCreateCopyOfMaxTask.Checked)
            {
                _createCopyOfMaxTaskItems.Enabled = true;
            }
            else
            {
                _createCopyOfMaxTaskItems.Enabled = false;
            }
        }

        #endregion
        #region Disposal

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; base disposal still runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._labelCreateCopyOfExistingMxbDescription = new System.Windows.Forms.Label();
            this._createCopyOfExistingMxbBrowse = new System.Windows.Forms.Button();
            this._createCopyOfExistingMxbPath = new System.Windows.Forms.TextBox();
            this._createCopyOfMaxTaskItems = new NationalInstruments.DAQmx.ComponentModel.Design.TaskComboBox();
            this._labelCreateNewProjectTaskDescription = new System.Windows.Forms.Label();
            this._labelCreateReferenceToGlobalTaskDescription = new System.Windows.Forms.Label();
            this._createReferenceToMaxTaskItems = new NationalInstruments.DAQmx.ComponentModel.Design.TaskComboBox();
            this._createNewGlobalTaskDescription = new System.Windows.Forms.Label();
            this._labelCreateCopyOfGlobalTaskDescription = new System.Windows.Forms.Label();
            this._optionCreateNewProjectTask = new System.Windows.Forms.RadioButton();
            this._optionCreateNewMaxTask = new System.Windows.Forms.RadioButton();
            this._optionCreateReferenceToMaxTask = new System.Windows.Forms.RadioButton();
            this._optionCreateCopyOfMaxTask = new System.Windows.Forms.RadioButton();
            this._optionCreateCopyOfExistingMxb = new System.Windows.Forms.RadioButton();
            this._selectMxbDialog = new System.Windows.Forms.OpenFileDialog();
            this._error = new System.Windows.Forms.ErrorProvider(this.components);
            this.radioButtonsPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._error)).BeginInit();
            this.radioButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelCreateCopyOfExistingMxbDescription
            // 
            this._labelCreateCopyOfExistingMxbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelCreateCopyOfExistingMxbDescription.Location = new System.Drawing.Point(215, 246);
            this._labelCreateCopyOfExistingMxbDescription.Name = "_labelCreateCopyOfExistingMxbDescription";
            this._labelCreateCopyOfExistingMxbDescription.Size = new System.Drawing.Size(384, 21);
            this._labelCreateCopyOfExistingMxbDescription.TabIndex = 8;
            this._labelCreateCopyOfExistingMxbDescription.Text = "Specify the path to an existing .mxb file to copy into your project.";
            // 
            // _createCopyOfExistingMxbBrowse
            // 
            this._createCopyOfExistingMxbBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._createCopyOfExistingMxbBrowse.Enabled = false;
            this._createCopyOfExistingMxbBrowse.Location = new System.Drawing.Point(576, 223);
            this._createCopyOfExistingMxbBrowse.Name = "_createCopyOfExistingMxbBrowse";
            this._createCopyOfExistingMxbBrowse.Size = new System.Drawing.Size(25, 20);
            this._createCopyOfExistingMxbBrowse.TabIndex = 9;
            this._createCopyOfExistingMxbBrowse.Text = "...";
            this._createCopyOfExistingMxbBrowse.Enter += new System.EventHandler(this.OnTaskControlEnter);
            this._createCopyOfExistingMxbBrowse.Click += new System.EventHandler(this.OnCreateCopyOfExistingMxbBrowseClick);
            // 
            // _createCopyOfExistingMxbPath
            // 
            this._createCopyOfExistingMxbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._createCopyOfExistingMxbPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this._createCopyOfExistingMxbPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this._createCopyOfExistingMxbPath.Enabled = false;
            this._createCopyOfExistingMxbPath.Location = new System.Drawing.Point(215, 223);
            this._createCopyOfExistingMxbPath.Name = "_createCopyOfExistingMxbPath";
            this._createCopyOfExistingMxbPath.Size = new System.Drawing.Size(358, 20);
            this._createCopyOfExistingMxbPath.TabIndex = 7;
            this._createCopyOfExistingMxbPath.Enter += new System.EventHandler(this.OnTaskControlEnter);
            this._createCopyOfExistingMxbPath.Leave += new System.EventHandler(this.OnCreateCopyOfExistingMxbPathLeave);
            this._createCopyOfExistingMxbPath.TextChanged += new System.EventHandler(this.OnCreateCopyOfExistingMxbPathTextChanged);
            // 
            // _createCopyOfMaxTaskItems
            // 
            this._createCopyOfMaxTaskItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._createCopyOfMaxTaskItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._createCopyOfMaxTaskItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._createCopyOfMaxTaskItems.Enabled = false;
            this._createCopyOfMaxTaskItems.FormattingEnabled = true;
            this._createCopyOfMaxTaskItems.ItemHeight = 16;
            this._createCopyOfMaxTaskItems.Location = new System.Drawing.Point(215, 157);
            this._createCopyOfMaxTaskItems.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this._createCopyOfMaxTaskItems.Name = "_createCopyOfMaxTaskItems";
            this._createCopyOfMaxTaskItems.Size = new System.Drawing.Size(385, 22);
            this._createCopyOfMaxTaskItems.TabIndex = 5;
            this._createCopyOfMaxTaskItems.Enter += new System.EventHandler(this.OnTaskControlEnter);
            // 
            // _labelCreateNewProjectTaskDescription
            // 
            this._labelCreateNewProjectTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelCreateNewProjectTaskDescription.Location = new System.Drawing.Point(215, 9);
            this._labelCreateNewProjectTaskDescription.Name = "_labelCreateNewProjectTaskDescription";
            this._labelCreateNewProjectTaskDescription.Size = new System.Drawing.Size(385, 20);
            this._labelCreateNewProjectTaskDescription.TabIndex = 1;
            this._labelCreateNewProjectTaskDescription.Text = "Create a new task that will be added to your project.";
            // 
            // _labelCreateReferenceToGlobalTaskDescription
            // 
            this._labelCreateReferenceToGlobalTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelCreateReferenceToGlobalTaskDescription.Location = new System.Drawing.Point(215, 115);
            this._labelCreateReferenceToGlobalTaskDescription.Name = "_labelCreateReferenceToGlobalTaskDescription";
            this._labelCreateReferenceToGlobalTaskDescription.Size = new System.Drawing.Size(385, 31);
            this._labelCreateReferenceToGlobalTaskDescription.TabIndex = 4;
            this._labelCreateReferenceToGlobalTaskDescription.Text = "Select the name of a task that is stored in Measurement and Automation Explorer " +
                "(MAX) to reference from your project.";
            // 
            // _createReferenceToMaxTaskItems
            // 
            this._createReferenceToMaxTaskItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._createReferenceToMaxTaskItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._createReferenceToMaxTaskItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._createReferenceToMaxTaskItems.Enabled = false;
            this._createReferenceToMaxTaskItems.FormattingEnabled = true;
            this._createReferenceToMaxTaskItems.ItemHeight = 16;
            this._createReferenceToMaxTaskItems.Location = new System.Drawing.Point(215, 87);
            this._createReferenceToMaxTaskItems.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this._createReferenceToMaxTaskItems.Name = "_createReferenceToMaxTaskItems";
            this._createReferenceToMaxTaskItems.Size = new System.Drawing.Size(385, 22);
            this._createReferenceToMaxTaskItems.TabIndex = 3;
            this._createReferenceToMaxTaskItems.Enter += new System.EventHandler(this.OnTaskControlEnter);
            // 
            // _createNewGlobalTaskDescription
            // 
            this._createNewGlobalTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._createNewGlobalTaskDescription.Location = new System.Drawing.Point(215, 42);
            this._createNewGlobalTaskDescription.Name = "_createNewGlobalTaskDescription";
            this._createNewGlobalTaskDescription.Size = new System.Drawing.Size(385, 33);
            this._createNewGlobalTaskDescription.TabIndex = 2;
            this._createNewGlobalTaskDescription.Text = "Create a new task that will be stored in Measurement and Automation Explorer (MAX" +
                ").";
            // 
            // _labelCreateCopyOfGlobalTaskDescription
            // 
            this._labelCreateCopyOfGlobalTaskDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._labelCreateCopyOfGlobalTaskDescription.Location = new System.Drawing.Point(215, 184);
            this._labelCreateCopyOfGlobalTaskDescription.Name = "_labelCreateCopyOfGlobalTaskDescription";
            this._labelCreateCopyOfGlobalTaskDescription.Size = new System.Drawing.Size(385, 30);
            this._labelCreateCopyOfGlobalTaskDescription.TabIndex = 6;
            this._labelCreateCopyOfGlobalTaskDescription.Text = "Select the name of a task that is stored in Measurement and Automation Explorer (" +
                "MAX) to copy to your project.";
            // 
            // _optionCreateNewProjectTask
            // 
            this._optionCreateNewProjectTask.AutoSize = true;
            this._optionCreateNewProjectTask.Location = new System.Drawing.Point(6, 7);
            this._optionCreateNewProjectTask.Name = "_optionCreateNewProjectTask";
            this._optionCreateNewProjectTask.Size = new System.Drawing.Size(146, 17);
            this._optionCreateNewProjectTask.TabIndex = 0;
            this._optionCreateNewProjectTask.Text = "Create a new project task";
            // 
            // _optionCreateNewMaxTask
            // 
            this._optionCreateNewMaxTask.AutoSize = true;
            this._optionCreateNewMaxTask.Location = new System.Drawing.Point(6, 40);
            this._optionCreateNewMaxTask.Name = "_optionCreateNewMaxTask";
            this._optionCreateNewMaxTask.Size = new System.Drawing.Size(140, 17);
            this._optionCreateNewMaxTask.TabIndex = 1;
            this._optionCreateNewMaxTask.Text = "Create a new MAX task.";
            // 
            // _optionCreateReferenceToMaxTask
            // 
            this._optionCreateReferenceToMaxTask.AutoSize = true;
            this._optionCreateReferenceToMaxTask.Location = new System.Drawing.Point(6, 88);
            this._optionCreateReferenceToMaxTask.Name = "_optionCreateReferenceToMaxTask";
            this._optionCreateReferenceToMaxTask.Size = new System.Drawing.Size(186, 17);
            this._optionCreateReferenceToMaxTask.TabIndex = 2;
            this._optionCreateReferenceToMaxTask.Text = "Create a reference to a MAX task:";
            this._optionCreateReferenceToMaxTask.CheckedChanged += new System.EventHandler(this.OnOptionCreateReferenceToMaxTask_CheckedChanged);
            // 
            // _optionCreateCopyOfMaxTask
            // 
            this._optionCreateCopyOfMaxTask.AutoSize = true;
            this._optionCreateCopyOfMaxTask.Location = new System.Drawing.Point(6, 158);
            this._optionCreateCopyOfMaxTask.Name = "_optionCreateCopyOfMaxTask";
            this._optionCreateCopyOfMaxTask.Size = new System.Drawing.Size(189, 17);
            this._optionCreateCopyOfMaxTask.TabIndex = 3;
            this._optionCreateCopyOfMaxTask.Text = "Copy a MAX task to a project task:";
            this._optionCreateCopyOfMaxTask.CheckedChanged += new System.EventHandler(this.OnOptionCreateCopyOfMaxTask_CheckedChanged);
            // 
            // _optionCreateCopyOfExistingMxb
            // 
            this._optionCreateCopyOfExistingMxb.AutoSize = true;
            this._optionCreateCopyOfExistingMxb.Location = new System.Drawing.Point(7, 224);
            this._optionCreateCopyOfExistingMxb.Name = "_optionCreateCopyOfExistingMxb";
            this._optionCreateCopyOfExistingMxb.Size = new System.Drawing.Size(130, 17);
            this._optionCreateCopyOfExistingMxb.TabIndex = 4;
            this._optionCreateCopyOfExistingMxb.Text = "Copy an existing .mxb:";
            this._optionCreateCopyOfExistingMxb.CheckedChanged += new System.EventHandler(this.OnOptionCreateCopyOfExistingMxbCheckedChanged);
            // 
            // _selectMxbDialog
            // 
            this._selectMxbDialog.Filter = "Task files (*.mxb)|*.mxb";
            this._selectMxbDialog.Title = "Browse to an existing .mxb file";
            // 
            // _error
            // 
            this._error.ContainerControl = this;
            // 
            // radioButtonsPanel
            // 
            this.radioButtonsPanel.Controls.Add(this._optionCreateNewProjectTask);
            this.radioButtonsPanel.Controls.Add(this._optionCreateCopyOfExistingMxb);
            this.radioButtonsPanel.Controls.Add(this._optionCreateNewMaxTask);
            this.radioButtonsPanel.Controls.Add(this._optionCreateCopyOfMaxTask);
            this.radioButtonsPanel.Controls.Add(this._optionCreateReferenceToMaxTask);
            this.radioButtonsPanel.Location = new System.Drawing.Point(3, 3);
            this.radioButtonsPanel.Name = "radioButtonsPanel";
            this.radioButtonsPanel.Size = new System.Drawing.Size(206, 264);
            this.radioButtonsPanel.TabIndex = 0;
            // 
            // DaqAddComponentWizardStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonsPanel);
            this.Controls.Add(this._createCopyOfExistingMxbBrowse);
            this.Controls.Add(this._labelCreateCopyOfExistingMxbDescription);
            this.Controls.Add(this._labelCreateCopyOfGlobalTaskDescription);
            this.Controls.Add(this._createNewGlobalTaskDescription);
            this.Controls.Add(this._createCopyOfExistingMxbPath);
            this.Controls.Add(this._createCopyOfMaxTaskItems);
            this.Controls.Add(this._labelCreateReferenceToGlobalTaskDescription);
            this.Controls.Add(this._labelCreateNewProjectTaskDescription);
            this.Controls.Add(this._createReferenceToMaxTaskItems);
            this.Name = "DaqAddComponentWizardStepControl";
            ((System.ComponentModel.ISupportInitialize)(this._error)).EndInit();
            this.radioButtonsPanel.ResumeLayout(false);
            this.radioButtonsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion

    #region MxbCreationInfo

    /// <summary>
    /// Represents an MXB creation mode and name.
    /// </summary>
    internal class MxbCreationInfo
    {
        private MxbCreator _creator;
        /// <summary>
        /// Holds the MAX task name for the reference and copy modes, the file path for the
        /// copy-existing mode, and an empty string for the two new-task modes.
        /// </summary>
        private string _name;

        /// <summary>
        /// Initializes a new instance of the MxbCreationInfo class.
        /// </summary>
        /// <param name="creator">The creation mode.</param>
        /// <param name="name">The name.</param>
        public MxbCreationInfo(MxbCreator creator, string name)
        {
            // Both values are checked as non-null, so Name is never null for an instance built
            // here.
            ParameterCheck.ValidateNotNull(creator, "creator");
            ParameterCheck.ValidateNotNull(name, "name");

            _creator = creator;
            _name = name;
        }

        /// <summary>
        /// Gets the creation mode.
        /// </summary>
        public MxbCreator Creator
        {
            get
            {
                return _creator;
            }
        }

        /// <summary>
        /// Gets the task or path.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }
    }
    #endregion
}
