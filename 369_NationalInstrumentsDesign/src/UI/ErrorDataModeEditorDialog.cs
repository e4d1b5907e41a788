/*
 * Lets the user pick one of five error modes (none, symmetric constant, constant, symmetric
 * percent, percent), edit that mode's offsets, and see the high and low values they give for a
 * sample value. The constructor gets a descriptor from the supplied service provider, derives one
 * descriptor per mode radio button from it, and maps each button to the label and edit controls it
 * uses. OnLoad copies the initial descriptor's offsets into the edits, puts that descriptor in its
 * button's map slot and checks the button. From then on the CheckedChanged handler swaps
 * _selectedModeDescriptor and enables controls, and offset handlers write into that descriptor and
 * refresh the preview. SelectedMode builds a mode from whichever descriptor is selected at the
 * time it is read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Restricted;
using System.Globalization;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Summary description for ErrorDataModeEditorDialog.
    /// </summary>
    internal class ErrorDataModeEditorDialog : ModalEditorDialog
    {
        #region Data Members

        // property editor controls
        private System.Windows.Forms.GroupBox _errorModeGroupBox;
        private System.Windows.Forms.GroupBox _previewGroupBox;
        private System.Windows.Forms.Label _sampleValueLabel;
        private NumericEdit _sampleValueNumericEdit;
        private System.Windows.Forms.Label _sampleHighValueLabel;
        private NumericEdit _sampleHighValueNumericEdit;
        private NumericEdit _sampleLowValueNumericEdit;
        private System.Windows.Forms.Label _sampleLowValueLabel;
        private System.Windows.Forms.RadioButton _noneModeRadioButton;
        private System.Windows.Forms.RadioButton _symmetricConstantModeRadioButton;
        private System.Windows.Forms.RadioButton _constantModeRadioButton;
        private System.Windows.Forms.RadioButton _percentModeRadioButton;
        private System.Windows.Forms.RadioButton _symmetricPercentModeRadioButton;
        private System.Windows.Forms.Label _symmetricConstantOffsetLabel;
        private NumericEdit _symmetricConstantOffsetNumericEdit;
        private NumericEdit _constantHighOffsetNumericEdit;
        private System.Windows.Forms.Label _constantHighOffsetLabel;
        private NumericEdit _constantLowOffsetNumericEdit;
        private System.Windows.Forms.Label _constantLowOffsetLabel;
        private NumericEdit _percentLowOffsetNumericEdit;
        private System.Windows.Forms.Label _percentLowOffsetLabel;
        private NumericEdit _percentHighOffsetNumericEdit;
        private System.Windows.Forms.Label _percentHighOffsetLabel;
        private NumericEdit _symmetricPercentOffsetNumericEdit;
        private System.Windows.Forms.Label _symmetricPercentOffsetLabel;
        private System.ComponentModel.IContainer components;

        // property editor data
        private ErrorDataModeDescriptor _selectedModeDescriptor;
        /// <summary>
        /// One descriptor per mode button, so offsets typed under one mode stay in its descriptor
        /// while the user tries other modes and comes back.
        /// </summary>
        private readonly System.Collections.Hashtable _modeDescriptorMap;
        /// <summary>
        /// Holds the labels and edits that are enabled only while their button is checked; None
        /// maps to an empty array so the enable loop does nothing for it.
        /// </summary>
        private readonly System.Collections.Hashtable _modeControlsMap;

        // constants
        private const double DefaultExampleValue = 100.0; // value = 100
        private const double DefaultOffset = 0.0; // value = 0
        private const int MaximumDoublePrecision = 16;
        /// <summary>
        /// Shows up to six decimals with no trailing zeros, so 2.5 reads "2.5" and 3 reads "3".
        /// </summary>
        private static readonly NumericFormatMode DoubleFormatMode = NumericFormatMode.CreateGenericMode("0.######", CultureInfo.CurrentCulture);
        /// <summary>
        /// The quoted '%' is a literal suffix, so an offset of 5 shows as "5%" rather than being
        /// scaled by 100 as an unquoted percent sign would be.
        /// </summary>
        private static readonly NumericFormatMode PercentFormatMode = NumericFormatMode.CreateGenericMode("0.####'%'", CultureInfo.CurrentCulture);

        #endregion

        #region Construction and disposal

        /// <summary>
        /// Initializes a new instance of the ErrorDataModeEditorDialog class.
        /// </summary>
        public ErrorDataModeEditorDialog(IServiceProvider initialMode)
        {
            // Required designer initialization. 
            InitializeComponent();

            // Runs after InitializeComponent so the scaling reference applies to the fully built
            // control tree.
            InitializeAutoScale();

            // Additional member variable initialization.
            foreach (NumericEdit editControl in new NumericEdit[] {
                this._sampleValueNumericEdit, 
                this._sampleHighValueNumericEdit,
                this._sampleLowValueNumericEdit,
                this._symmetricConstantOffsetNumericEdit,
                this._constantHighOffsetNumericEdit,
                this._constantLowOffsetNumericEdit, })
            {
                // The sample value, both preview displays and the constant offsets share the plain
                // number format.
                editControl.FormatMode = DoubleFormatMode;
            }

            foreach (NumericEdit editControl in new NumericEdit[] {
                this._symmetricPercentOffsetNumericEdit,
                this._percentHighOffsetNumericEdit,
                this._percentLowOffsetNumericEdit, })
            {
                editControl.FormatMode = PercentFormatMode;
            }

            // The argument must be an IServiceProvider that supplies an ErrorDataModeDescriptor;
            // the result is used below without a null check.
            ErrorDataModeDescriptor descriptor = GetDescriptor(initialMode);
            // The initial descriptor stays selected until OnLoad checks a button, so value-change
            // events raised before then write into it.
            this._selectedModeDescriptor = descriptor;

            #region Setup Descriptor Map

            // Map radio buttons to descriptors.
            this._modeDescriptorMap = new System.Collections.Hashtable();
            // Each mode gets a fresh descriptor made from the initial one, with offsets reset to
            // DefaultOffset, so modes other than the initial one start at 0.
            ErrorDataModeDescriptor noneModeDescriptor =
                descriptor.CreateDescriptor(ErrorDataModeType.None);
            this._modeDescriptorMap.Add(this._noneModeRadioButton, noneModeDescriptor);
            ErrorDataModeDescriptor symmetricConstantModeDescriptor =
                descriptor.CreateDescriptor(ErrorDataModeType.Constant);
            symmetricConstantModeDescriptor.IsSymmetric = true;
            symmetricConstantModeDescriptor.SymmetricOffset = DefaultOffset;
            this._modeDescriptorMap.Add(this._symmetricConstantModeRadioButton, symmetricConstantModeDescriptor);
            ErrorDataModeDescriptor constantModeDescriptor =
                descriptor.CreateDescriptor(ErrorDataModeType.Constant);
            constantModeDescriptor.IsSymmetric = false;
            // The chained assignment sets both high and low offsets to 0 in one statement.
            constantModeDescriptor.HighOffset = constantModeDescriptor.LowOffset = DefaultOffset;
            this._modeDescriptorMap.Add(this._constantModeRadioButton, constantModeDescriptor);
            ErrorDataModeDescriptor symmetricPercentModeDescriptor =
                descriptor.CreateDescriptor(ErrorDataModeType.Percent);
            symmetricPercentModeDescriptor.IsSymmetric = true;
            symmetricPercentModeDescriptor.SymmetricOffset = DefaultOffset;
            this._modeDescriptorMap.Add(this._symmetricPercentModeRadioButton, symmetricPercentModeDescriptor);
            ErrorDataModeDescriptor percentModeDescriptor =
                descriptor.CreateDescriptor(ErrorDataModeType.Percent);
            percentModeDescriptor.IsSymmetric = false;
            percentModeDescriptor.HighOffset = percentModeDescriptor.LowOffset = DefaultOffset;
            this._modeDescriptorMap.Add(this._percentModeRadioButton, percentModeDescriptor);

            #endregion
                        
            #region Setup Controls Map

            // Map radio buttons to controls.
            this._modeControlsMap = new System.Collections.Hashtable();
            // None needs no extra inputs, so its entry is empty rather than absent;
            // EnableModeControls would throw on a missing entry.
            this._modeControlsMap.Add(this._noneModeRadioButton, new Control[] {});
            this._modeControlsMap.Add(this._symmetricConstantModeRadioButton, new Control[] {
                                                                                    this._symmetricConstantOffsetLabel,
                                                                                    this._symmetricConstantOffsetNumericEdit});
            this._modeControlsMap.Add(this._constantModeRadioButton, new Control[] {
                                                                                        this._constantHighOffsetLabel,
                                                                                        this._constantHighOffsetNumericEdit,
                                                                                        this._constantLowOffsetLabel,
                                                                                        this._constantLowOffsetNumericEdit});
            this._modeControlsMap.Add(this._symmetricPercentModeRadioButton, new Control[] {
                                                                                  this._symmetricPercentOffsetLabel,
                                                                                  this._symmetricPercentOffsetNumericEdit});
            this._modeControlsMap.Add(this._percentModeRadioButton, new Control[] {
                                                                                this._percentHighOffsetLabel,
                                                                                this._percentHighOffsetNumericEdit,
                                                                                this._percentLowOffsetLabel,
                                                                                this._percentLowOffsetNumericEdit});

            #endregion
        }

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._errorModeGroupBox = new System.Windows.Forms.GroupBox();
            this._percentLowOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._percentLowOffsetLabel = new System.Windows.Forms.Label();
            this._percentHighOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._percentHighOffsetLabel = new System.Windows.Forms.Label();
            this._symmetricPercentOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._symmetricPercentOffsetLabel = new System.Windows.Forms.Label();
            this._constantLowOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._constantLowOffsetLabel = new System.Windows.Forms.Label();
            this._constantHighOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._constantHighOffsetLabel = new System.Windows.Forms.Label();
            this._symmetricConstantOffsetNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._symmetricConstantOffsetLabel = new System.Windows.Forms.Label();
            this._percentModeRadioButton = new System.Windows.Forms.RadioButton();
            this._symmetricPercentModeRadioButton = new System.Windows.Forms.RadioButton();
            this._constantModeRadioButton = new System.Windows.Forms.RadioButton();
            this._symmetricConstantModeRadioButton = new System.Windows.Forms.RadioButton();
            this._noneModeRadioButton = new System.Windows.Forms.RadioButton();
            this._previewGroupBox = new System.Windows.Forms.GroupBox();
            this._sampleLowValueNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._sampleLowValueLabel = new System.Windows.Forms.Label();
            this._sampleHighValueNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._sampleHighValueLabel = new System.Windows.Forms.Label();
            this._sampleValueNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._sampleValueLabel = new System.Windows.Forms.Label();
            this._errorModeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._percentLowOffsetNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._percentHighOffsetNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._symmetricPercentOffsetNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._constantLowOffsetNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._constantHighOffsetNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._symmetricConstantOffsetNumericEdit)).BeginInit();
            this._previewGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._sampleLowValueNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sampleHighValueNumericEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._sampleValueNumericEdit)).BeginInit();
            this.SuspendLayout();
            this._okButton.Location = new System.Drawing.Point(394, 283);
            this._cancelButton.Location = new System.Drawing.Point(482, 283);
            this._separator.Location = new System.Drawing.Point(8, 264);
            this._separator.Size = new System.Drawing.Size(555, 8);
            this._errorModeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._errorModeGroupBox.Controls.Add(this._percentLowOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._percentLowOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._percentHighOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._percentHighOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._symmetricPercentOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._symmetricPercentOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._constantLowOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._constantLowOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._constantHighOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._constantHighOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._symmetricConstantOffsetNumericEdit);
            this._errorModeGroupBox.Controls.Add(this._symmetricConstantOffsetLabel);
            this._errorModeGroupBox.Controls.Add(this._percentModeRadioButton);
            this._errorModeGroupBox.Controls.Add(this._symmetricPercentModeRadioButton);
            this._errorModeGroupBox.Controls.Add(this._constantModeRadioButton);
            this._errorModeGroupBox.Controls.Add(this._symmetricConstantModeRadioButton);
            this._errorModeGroupBox.Controls.Add(this._noneModeRadioButton);
            this._errorModeGroupBox.Location = new System.Drawing.Point(8, 3);
            this._errorModeGroupBox.Name = "_errorModeGroupBox";
            this._errorModeGroupBox.Size = new System.Drawing.Size(555, 174);
            this._errorModeGroupBox.TabIndex = 3;
            this._errorModeGroupBox.TabStop = false;
            this._errorModeGroupBox.Text = "Error Mode";
            this._percentLowOffsetNumericEdit.Enabled = false;
            this._percentLowOffsetNumericEdit.Location = new System.Drawing.Point(468, 141);
            this._percentLowOffsetNumericEdit.Name = "_percentLowOffsetNumericEdit";
            this._percentLowOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._percentLowOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._percentLowOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._percentLowOffsetNumericEdit.TabIndex = 16;
            this._percentLowOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._percentLowOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnLowOffsetValueChanged);
            this._percentLowOffsetLabel.Enabled = false;
            this._percentLowOffsetLabel.Location = new System.Drawing.Point(356, 141);
            this._percentLowOffsetLabel.Name = "_percentLowOffsetLabel";
            this._percentLowOffsetLabel.Size = new System.Drawing.Size(109, 20);
            this._percentLowOffsetLabel.TabIndex = 15;
            this._percentLowOffsetLabel.Text = "&Low Offset:";
            this._percentLowOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._percentHighOffsetNumericEdit.Enabled = false;
            this._percentHighOffsetNumericEdit.Location = new System.Drawing.Point(272, 141);
            this._percentHighOffsetNumericEdit.Name = "_percentHighOffsetNumericEdit";
            this._percentHighOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._percentHighOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._percentHighOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._percentHighOffsetNumericEdit.TabIndex = 14;
            this._percentHighOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._percentHighOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnHighOffsetValueChanged);
            this._percentHighOffsetLabel.Enabled = false;
            this._percentHighOffsetLabel.Location = new System.Drawing.Point(160, 141);
            this._percentHighOffsetLabel.Name = "_percentHighOffsetLabel";
            this._percentHighOffsetLabel.Size = new System.Drawing.Size(109, 20);
            this._percentHighOffsetLabel.TabIndex = 13;
            this._percentHighOffsetLabel.Text = "&High Offset:";
            this._percentHighOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._symmetricPercentOffsetNumericEdit.Enabled = false;
            this._symmetricPercentOffsetNumericEdit.Location = new System.Drawing.Point(272, 110);
            this._symmetricPercentOffsetNumericEdit.Name = "_symmetricPercentOffsetNumericEdit";
            this._symmetricPercentOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._symmetricPercentOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._symmetricPercentOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._symmetricPercentOffsetNumericEdit.TabIndex = 12;
            this._symmetricPercentOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._symmetricPercentOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnSymmetricOffsetValueChanged);
            this._symmetricPercentOffsetLabel.Enabled = false;
            this._symmetricPercentOffsetLabel.Location = new System.Drawing.Point(197, 110);
            this._symmetricPercentOffsetLabel.Name = "_symmetricPercentOffsetLabel";
            this._symmetricPercentOffsetLabel.Size = new System.Drawing.Size(72, 20);
            this._symmetricPercentOffsetLabel.TabIndex = 11;
            this._symmetricPercentOffsetLabel.Text = "O&ffset:";
            this._symmetricPercentOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._constantLowOffsetNumericEdit.Enabled = false;
            this._constantLowOffsetNumericEdit.Location = new System.Drawing.Point(468, 79);
            this._constantLowOffsetNumericEdit.Name = "_constantLowOffsetNumericEdit";
            this._constantLowOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._constantLowOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._constantLowOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._constantLowOffsetNumericEdit.TabIndex = 10;
            this._constantLowOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._constantLowOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnLowOffsetValueChanged);
            this._constantLowOffsetLabel.Enabled = false;
            this._constantLowOffsetLabel.Location = new System.Drawing.Point(353, 79);
            this._constantLowOffsetLabel.Name = "_constantLowOffsetLabel";
            this._constantLowOffsetLabel.Size = new System.Drawing.Size(112, 20);
            this._constantLowOffsetLabel.TabIndex = 9;
            this._constantLowOffsetLabel.Text = "&Low Offset:";
            this._constantLowOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._constantHighOffsetNumericEdit.Enabled = false;
            this._constantHighOffsetNumericEdit.Location = new System.Drawing.Point(272, 79);
            this._constantHighOffsetNumericEdit.Name = "_constantHighOffsetNumericEdit";
            this._constantHighOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._constantHighOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._constantHighOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._constantHighOffsetNumericEdit.TabIndex = 8;
            this._constantHighOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._constantHighOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnHighOffsetValueChanged);
            this._constantHighOffsetLabel.Enabled = false;
            this._constantHighOffsetLabel.Location = new System.Drawing.Point(157, 79);
            this._constantHighOffsetLabel.Name = "_constantHighOffsetLabel";
            this._constantHighOffsetLabel.Size = new System.Drawing.Size(112, 20);
            this._constantHighOffsetLabel.TabIndex = 7;
            this._constantHighOffsetLabel.Text = "&High Offset:";
            this._constantHighOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._symmetricConstantOffsetNumericEdit.Enabled = false;
            this._symmetricConstantOffsetNumericEdit.Location = new System.Drawing.Point(272, 50);
            this._symmetricConstantOffsetNumericEdit.Name = "_symmetricConstantOffsetNumericEdit";
            this._symmetricConstantOffsetNumericEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this._symmetricConstantOffsetNumericEdit.Range = new NationalInstruments.UI.Range(0, Double.PositiveInfinity);
            this._symmetricConstantOffsetNumericEdit.Size = new System.Drawing.Size(72, 22);
            this._symmetricConstantOffsetNumericEdit.TabIndex = 6;
            this._symmetricConstantOffsetNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._symmetricConstantOffsetNumericEdit.ValueChanged += new System.EventHandler(this.OnSymmetricOffsetValueChanged);
            this._symmetricConstantOffsetLabel.Enabled = false;
            this._symmetricConstantOffsetLabel.Location = new System.Drawing.Point(197, 50);
            this._symmetricConstantOffsetLabel.Name = "_symmetricConstantOffsetLabel";
            this._symmetricConstantOffsetLabel.Size = new System.Drawing.Size(72, 20);
            this._symmetricConstantOffsetLabel.TabIndex = 5;
            this._symmetricConstantOffsetLabel.Text = "O&ffset:";
            this._symmetricConstantOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._percentModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._percentModeRadioButton.Location = new System.Drawing.Point(12, 141);
            this._percentModeRadioButton.Name = "_percentModeRadioButton";
            this._percentModeRadioButton.Size = new System.Drawing.Size(128, 20);
            this._percentModeRadioButton.TabIndex = 4;
            this._percentModeRadioButton.Text = "&Percent";
            this._percentModeRadioButton.CheckedChanged += new System.EventHandler(this.OnModeButtonCheckedChanged);
            this._symmetricPercentModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._symmetricPercentModeRadioButton.Location = new System.Drawing.Point(12, 110);
            this._symmetricPercentModeRadioButton.Name = "_symmetricPercentModeRadioButton";
            this._symmetricPercentModeRadioButton.Size = new System.Drawing.Size(173, 20);
            this._symmetricPercentModeRadioButton.TabIndex = 3;
            this._symmetricPercentModeRadioButton.Text = "S&ymmetric Percent";
            this._symmetricPercentModeRadioButton.CheckedChanged += new System.EventHandler(this.OnModeButtonCheckedChanged);
            this._constantModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._constantModeRadioButton.Location = new System.Drawing.Point(12, 79);
            this._constantModeRadioButton.Name = "_constantModeRadioButton";
            this._constantModeRadioButton.Size = new System.Drawing.Size(128, 20);
            this._constantModeRadioButton.TabIndex = 2;
            this._constantModeRadioButton.Text = "Cons&tant";
            this._constantModeRadioButton.CheckedChanged += new System.EventHandler(this.OnModeButtonCheckedChanged);
            this._symmetricConstantModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._symmetricConstantModeRadioButton.Location = new System.Drawing.Point(12, 50);
            this._symmetricConstantModeRadioButton.Name = "_symmetricConstantModeRadioButton";
            this._symmetricConstantModeRadioButton.Size = new System.Drawing.Size(173, 20);
            this._symmetricConstantModeRadioButton.TabIndex = 1;
            this._symmetricConstantModeRadioButton.Text = "&Symmetric Constant";
            this._symmetricConstantModeRadioButton.CheckedChanged += new System.EventHandler(this.OnModeButtonCheckedChanged);
            this._noneModeRadioButton.Checked = true;
            this._noneModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._noneModeRadioButton.Location = new System.Drawing.Point(12, 19);
            this._noneModeRadioButton.Name = "_noneModeRadioButton";
            this._noneModeRadioButton.Size = new System.Drawing.Size(128, 20);
            this._noneModeRadioButton.TabIndex = 0;
            this._noneModeRadioButton.TabStop = true;
            this._noneModeRadioButton.Text = "&None";
            this._noneModeRadioButton.CheckedChanged += new System.EventHandler(this.OnModeButtonCheckedChanged);
            this._previewGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._previewGroupBox.Controls.Add(this._sampleLowValueNumericEdit);
            this._previewGroupBox.Controls.Add(this._sampleLowValueLabel);
            this._previewGroupBox.Controls.Add(this._sampleHighValueNumericEdit);
            this._previewGroupBox.Controls.Add(this._sampleHighValueLabel);
            this._previewGroupBox.Controls.Add(this._sampleValueNumericEdit);
            this._previewGroupBox.Controls.Add(this._sampleValueLabel);
            this._previewGroupBox.Location = new System.Drawing.Point(8, 180);
            this._previewGroupBox.Name = "_previewGroupBox";
            this._previewGroupBox.Size = new System.Drawing.Size(555, 80);
            this._previewGroupBox.TabIndex = 4;
            this._previewGroupBox.TabStop = false;
            this._previewGroupBox.Text = "Sample Preview";
            this._sampleLowValueNumericEdit.BackColor = System.Drawing.SystemColors.Control;
            this._sampleLowValueNumericEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this._sampleLowValueNumericEdit.Location = new System.Drawing.Point(405, 47);
            this._sampleLowValueNumericEdit.Name = "_sampleLowValueNumericEdit";
            this._sampleLowValueNumericEdit.Size = new System.Drawing.Size(64, 22);
            this._sampleLowValueNumericEdit.TabIndex = 5;
            this._sampleLowValueNumericEdit.TabStop = false;
            this._sampleLowValueLabel.Location = new System.Drawing.Point(316, 47);
            this._sampleLowValueLabel.Name = "_sampleLowValueLabel";
            this._sampleLowValueLabel.Size = new System.Drawing.Size(86, 20);
            this._sampleLowValueLabel.TabIndex = 4;
            this._sampleLowValueLabel.Text = "Low value:";
            this._sampleLowValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._sampleHighValueNumericEdit.BackColor = System.Drawing.SystemColors.Control;
            this._sampleHighValueNumericEdit.InteractionMode = NationalInstruments.UI.NumericEditInteractionModes.None;
            this._sampleHighValueNumericEdit.Location = new System.Drawing.Point(405, 15);
            this._sampleHighValueNumericEdit.Name = "_sampleHighValueNumericEdit";
            this._sampleHighValueNumericEdit.Size = new System.Drawing.Size(64, 22);
            this._sampleHighValueNumericEdit.TabIndex = 3;
            this._sampleHighValueNumericEdit.TabStop = false;
            this._sampleHighValueLabel.Location = new System.Drawing.Point(313, 15);
            this._sampleHighValueLabel.Name = "_sampleHighValueLabel";
            this._sampleHighValueLabel.Size = new System.Drawing.Size(89, 20);
            this._sampleHighValueLabel.TabIndex = 2;
            this._sampleHighValueLabel.Text = "High value:";
            this._sampleHighValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._sampleValueNumericEdit.Location = new System.Drawing.Point(190, 32);
            this._sampleValueNumericEdit.Name = "_sampleValueNumericEdit";
            this._sampleValueNumericEdit.Size = new System.Drawing.Size(80, 22);
            this._sampleValueNumericEdit.TabIndex = 1;
            this._sampleValueNumericEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._sampleValueNumericEdit.ValueChanged += new System.EventHandler(this.OnExampleValueChanged);
            this._sampleValueLabel.Location = new System.Drawing.Point(71, 32);
            this._sampleValueLabel.Name = "_sampleValueLabel";
            this._sampleValueLabel.Size = new System.Drawing.Size(116, 20);
            this._sampleValueLabel.TabIndex = 0;
            this._sampleValueLabel.Text = "Sample &value:";
            this._sampleValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ClientSize = new System.Drawing.Size(571, 314);
            this.Controls.Add(this._errorModeGroupBox);
            this.Controls.Add(this._previewGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ErrorDataModeEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Error Data Mode Editor";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this._previewGroupBox, 0);
            this.Controls.SetChildIndex(this._errorModeGroupBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this._errorModeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._percentLowOffsetNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._percentHighOffsetNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._symmetricPercentOffsetNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._constantLowOffsetNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._constantHighOffsetNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._symmetricConstantOffsetNumericEdit)).EndInit();
            this._previewGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._sampleLowValueNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sampleHighValueNumericEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._sampleValueNumericEdit)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The layout in InitializeComponent assumes a 5 by 13 pixel average character; WinForms
        /// scales the form when the runtime font differs.
        /// </summary>
        void InitializeAutoScale()
        {
            this.AutoScaleDimensions = new SizeF(5.0F, 13.0F);
        }

        /// <summary>
        /// Dispose of this ErrorDataModeEditorDialog.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed, false if managed resources
        /// are disposed elsewhere. Unmanaged resources are always disposable here.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Base disposal runs whether or not managed resources are being released.
            base.Dispose(disposing);
        }
        #endregion

        #region Protected Methods
        private void OnLoad(object sender, EventArgs e)
        {
            // Setting the sample value raises ValueChanged, so the preview is first drawn with the
            // initial descriptor before any button changes.
            this._sampleValueNumericEdit.Value = DefaultExampleValue;

            RadioButton selectedButton;

            // Only None and Constant are tested; any other mode type takes the percent branch.
            if (this._selectedModeDescriptor.ModeType == ErrorDataModeType.None)
            {
                selectedButton = this._noneModeRadioButton;
            }
            else
            {
                if (this._selectedModeDescriptor.ModeType == ErrorDataModeType.Constant)
                {
                    if (this._selectedModeDescriptor.IsSymmetric)
                    {
                        selectedButton = _symmetricConstantModeRadioButton;
                        // Assigning an edit's Value raises its ValueChanged handler, which writes
                        // the same offset back into _selectedModeDescriptor; that is still the
                        // initial descriptor here, so nothing else changes.
                        this._symmetricConstantOffsetNumericEdit.Value = this._selectedModeDescriptor.SymmetricOffset;
                    }
                    else
                    {
                        selectedButton = _constantModeRadioButton;
                        this._constantHighOffsetNumericEdit.Value = this._selectedModeDescriptor.HighOffset;
                        this._constantLowOffsetNumericEdit.Value = this._selectedModeDescriptor.LowOffset;
                    }
                }
                else
                {
                    if (this._selectedModeDescriptor.IsSymmetric)
                    {
                        selectedButton = this._symmetricPercentModeRadioButton;
                        this._symmetricPercentOffsetNumericEdit.Value = this._selectedModeDescriptor.SymmetricOffset;
                    }
                    else
                    {
                        selectedButton = this._percentModeRadioButton;
                        this._percentHighOffsetNumericEdit.Value = this._selectedModeDescriptor.HighOffset;
                        this._percentLowOffsetNumericEdit.Value = this._selectedModeDescriptor.LowOffset;
                    }
                }
            }

            // Update the mode descriptor map.
            this._modeDescriptorMap[selectedButton] = this._selectedModeDescriptor;
            // When the initial mode is None, that button is already checked from the designer, so
            // no CheckedChanged fires and the preview from the sample value stays. For other modes
            // the event enables that mode's controls and selects the descriptor just put in the
            // map.
            selectedButton.Checked = true;
        }

        /// <summary>
        /// Moving focus to the OK button makes a NumericEdit holding typed but uncommitted text
        /// commit it and raise ValueChanged, so the descriptor has the last offset before the
        /// dialog closes.
        /// </summary>
        protected override void OnOk()
        {
            // Force commit a pending edits.
            this.OkButton.Focus();

            base.OnOk ();
        }
        #endregion
        
        #region Public Properties
        /// <summary>
        /// A new mode object is built on each read from the current descriptor; the getter does not
        /// look at how the dialog was closed, so edits made before Cancel are also reflected.
        /// </summary>
        public object SelectedMode
        {
            get
            {
                return this._selectedModeDescriptor.CreateMode();
            }
        }
        #endregion

        #region Private helpers

        /// <summary>
        /// The as cast gives null for an argument that is not a provider, and the GetService call
        /// then throws NullReferenceException.
        /// </summary>
        private static ErrorDataModeDescriptor GetDescriptor(object mode)
        {
            IServiceProvider provider = mode as IServiceProvider;
            ErrorDataModeDescriptor descriptor =
                provider.GetService(typeof(ErrorDataModeDescriptor)) as ErrorDataModeDescriptor;

            return descriptor;
        }

        /// <summary>
        /// CheckedChanged fires both on the button losing its check and on the one gaining it, so
        /// the button's current Checked state decides whether its controls are enabled or disabled.
        /// </summary>
        private void EnableModeControls(RadioButton modeButton)
        {
            Control[] controls = this._modeControlsMap[modeButton] as Control[];
            bool enableControls = modeButton.Checked;
            foreach (Control control in controls)
            {
                control.Enabled = enableControls;
            }
        }

        /// <summary>
        /// Asks the selected descriptor for the high and low offsets at the sample value, then adds
        /// and subtracts their magnitudes to get the displayed values.
        /// </summary>
        private void UpdatePreview()
        {
            double exampleValue = (double)this._sampleValueNumericEdit.Value;
            double exampleLowValue = exampleValue, exampleHighValue = exampleValue;
            this._selectedModeDescriptor.GetExampleOffsets(
                exampleValue, out exampleHighValue, out exampleLowValue);

            // Math.Abs keeps the high value at or above the sample and the low value at or below
            // it whatever sign the offsets have; with sample 100 and offsets -3 and 2, high is 103
            // and low is 98.
            exampleHighValue = exampleValue + Math.Abs(exampleHighValue);
            exampleLowValue = exampleValue - Math.Abs(exampleLowValue);

            // The high and low values are written as text in the current culture, since the
            // preview edits are display-only, with interaction set to None.
            IFormatProvider provider = CultureInfo.CurrentCulture;
            this._sampleHighValueNumericEdit.Text = exampleHighValue.ToString(provider);
            this._sampleLowValueNumericEdit.Text = exampleLowValue.ToString(provider);
        }

        #endregion
        
        #region Event Handlers
        /// <summary>
        /// Shared by all five mode buttons and also runs for the button being unchecked.
        /// </summary>
        private void OnModeButtonCheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton modeButton = sender as RadioButton;

            // Enables/disables relevant controls.
            this.EnableModeControls(modeButton);

            // The descriptor is taken from the sender's map entry, so the offsets shown in that
            // mode's edits and the descriptor stay paired.
            this._selectedModeDescriptor = this._modeDescriptorMap[modeButton] as ErrorDataModeDescriptor;

            // Update the mode preview.
            this.UpdatePreview();
        }

        /// <summary>
        /// Shared by the symmetric constant and symmetric percent edits; only the checked mode's
        /// edit is enabled, so user edits reach that mode's descriptor.
        /// </summary>
        private void OnSymmetricOffsetValueChanged(object sender, System.EventArgs e)
        {
            NumericEdit numericEdit = (NumericEdit)sender;
            this._selectedModeDescriptor.SymmetricOffset = numericEdit.Value;
            this.UpdatePreview();
        }

        /// <summary>
        /// Shared by the constant and percent high-offset edits; the value goes to whichever
        /// descriptor is selected when the event fires.
        /// </summary>
        private void OnHighOffsetValueChanged(object sender, System.EventArgs e)
        {
            NumericEdit numericEdit = (NumericEdit)sender;
            this._selectedModeDescriptor.HighOffset = numericEdit.Value;
            this.UpdatePreview();
        }

        /// <summary>
        /// Shared by the constant and percent low-offset edits, writing to the selected descriptor
        /// just as the high-offset handler does.
        /// </summary>
        private void OnLowOffsetValueChanged(object sender, System.EventArgs e)
        {
            NumericEdit numericEdit = (NumericEdit)sender;
            this._selectedModeDescriptor.LowOffset = numericEdit.Value;
            this.UpdatePreview();
        }

        /// <summary>
        /// The sample value only drives the preview and is never stored in a descriptor.
        /// </summary>
        private void OnExampleValueChanged(object sender, System.EventArgs e)
        {
            this.UpdatePreview();
        }
        #endregion
    }
}
