/*
 * Lets the user pick a numeric format mode type from a list, edit that type's parameters on its
 * own page and see a live preview of a fixed sample value. The constructor stores the initial mode
 * and maps each mode type to its parameter page. OnLoad fills the list from the enum and then
 * copies the initial mode's descriptor into the controls. Choosing a list item switches the page
 * and refreshes the preview, and the change handlers of all parameter controls except the
 * engineering WYSIWYG check box refresh it too. SelectedMode builds a new mode from the current
 * selection and control values on each read.
 */
namespace NationalInstruments.UI.Internal.Design
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using NationalInstruments.Restricted;
    using NationalInstruments.UI;

    /// <summary>
    /// The tab pages act as swappable parameter panels: the tab strip is shrunk to a one-pixel
    /// button row, so the page shown is driven only by the list selection.
    /// </summary>
    internal class NumericFormatModeEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
    {
        /// <summary>
        /// Used by the parameterless constructor and as the fallback result of
        /// GetSelectedFormatMode when the selected type matches no case.
        /// </summary>
        private static readonly NumericFormatMode DefaultFormatMode = NumericFormatMode.CreateSimpleDoubleMode();
        /// <summary>
        /// Sample value formatted in the Display state to fill the preview label.
        /// </summary>
        private const double PreviewValue = 123.45;
        /// <summary>
        /// Read once, in HandleInitialFormatModeSetup during OnLoad, and never updated afterwards.
        /// </summary>
        private NumericFormatMode _initialMode;
        /// <summary>
        /// Keys are NumericFormatModeType values and values are the matching TabPage, so a list
        /// selection can be turned into a page without a switch.
        /// </summary>
        private System.Collections.Hashtable _modeParameterMap;
        private System.Windows.Forms.Label _modeEngineeringFormatLabel;
        private System.Windows.Forms.TextBox _modeEngineeringFormat;
        private System.Windows.Forms.Label _modeGenericFormatLabel;
        private System.Windows.Forms.Label _modeBinaryPaddingLabel;
        private System.Windows.Forms.NumericUpDown _modeBinaryPadding;
        private System.Windows.Forms.CheckBox _modeHexadecimalUppercase;
        private System.Windows.Forms.NumericUpDown _modeHexadecimalPadding;
        private System.Windows.Forms.Label _modeHexadecimalPaddingLabel;
        private System.Windows.Forms.NumericUpDown _modeSimpleDoublePrecision;
        private System.Windows.Forms.Label _modeSimpleDoublePrecisionLabel;
        private System.Windows.Forms.TextBox _modeGenericFormat;
        private System.Windows.Forms.Label _modeLabel;
        private System.Windows.Forms.ListBox _mode;
        private System.Windows.Forms.TabControl _tabModeParameters;
        private System.Windows.Forms.TabPage _tabModeParametersBinary;
        private System.Windows.Forms.TabPage _tabModeParametersEngineering;
        private System.Windows.Forms.TabPage _tabModeParametersScientific;
        private System.Windows.Forms.TabPage _tabModeParametersGeneric;
        private System.Windows.Forms.TabPage _tabModeParametersHexadecimal;
        private System.Windows.Forms.TabPage _tabModeParametersSimpleDouble;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.NumericUpDown _modeScientificPrecision;
        private System.Windows.Forms.Label _modeScientificPrecisionLabel;
        private System.Windows.Forms.CheckBox _modeScientificUppercase;
        private System.Windows.Forms.Button _modeEngineeringEdit;
        private System.Windows.Forms.Button _modeGenericEdit;
        private System.Windows.Forms.GroupBox _previewGroupBox;
        private System.Windows.Forms.Label _preview;
        private System.Windows.Forms.CheckBox _modeEngineeringWysiwyg;

        /// <summary>
        /// Opens the editor on a simple double mode.
        /// </summary>
        public NumericFormatModeEditorDialog()
            : this(DefaultFormatMode)
        {
        }

        /// <summary>
        /// Replaces the designer's fixed English texts with localized strings, so it has to run
        /// after InitializeComponent has created the controls.
        /// </summary>
        private void SetLocalizedItems()
        {
            _modeBinaryPaddingLabel.Text = UIDesignStrings.NumericFormatModeEditorModeBinaryPaddingLabel;
            _modeEngineeringFormatLabel.Text = UIDesignStrings.NumericFormatModeEditorModeEngineeringFormatLabel;                
            _modeScientificPrecisionLabel.Text = UIDesignStrings.NumericFormatModeEditorModeScientificPrecisionLabel;                
            _modeGenericFormatLabel.Text = UIDesignStrings.NumericFormatModeEditorModeGenericFormatLabel;              
            _modeScientificUppercase.Text = UIDesignStrings.NumericFormatModeEditorModeScientificUppercase;
            _modeHexadecimalUppercase.Text = UIDesignStrings.NumericFormatModeEditorModeHexadecimalUppercase;
            _modeHexadecimalPaddingLabel.Text = UIDesignStrings.NumericFormatModeEditorModeHexadecimalPaddingLabel;                
            _modeSimpleDoublePrecisionLabel.Text = UIDesignStrings.NumericFormatModeEditorModeSimpleDoublePrecisionLabel;
            _modeLabel.Text = UIDesignStrings.NumericFormatModeEditorModeLabel;
            _modeEngineeringWysiwyg.Text = UIDesignStrings.NumericFormatModeEditorModeEngineeringWysiwyg;           
            _previewGroupBox.Text = UIDesignStrings.NumericFormatModeEditorPreviewGroupBox;      
            Text = UIDesignStrings.NumericFormatModeEditorDialogTitle;
        }

        public NumericFormatModeEditorDialog(NumericFormatMode initialMode)
        {           
            // Must come first, because the map entries and localized texts below refer to controls
            // created here; before this call those fields are still null.
            InitializeComponent();           
            _initialMode = initialMode;            
            // Hashtable.Add throws on a duplicate key, so each mode type can be mapped to only one
            // page.
            _modeParameterMap = new System.Collections.Hashtable();
            _modeParameterMap.Add(NumericFormatModeType.Binary, _tabModeParametersBinary);
            _modeParameterMap.Add(NumericFormatModeType.Engineering, _tabModeParametersEngineering);
            _modeParameterMap.Add(NumericFormatModeType.Scientific, _tabModeParametersScientific);
            _modeParameterMap.Add(NumericFormatModeType.Generic, _tabModeParametersGeneric);
            _modeParameterMap.Add(NumericFormatModeType.Hexadecimal, _tabModeParametersHexadecimal);
            _modeParameterMap.Add(NumericFormatModeType.SimpleDouble, _tabModeParametersSimpleDouble);
            SetLocalizedItems();            
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._modeBinaryPaddingLabel = new System.Windows.Forms.Label();
            this._modeBinaryPadding = new System.Windows.Forms.NumericUpDown();
            this._modeEngineeringFormatLabel = new System.Windows.Forms.Label();
            this._modeEngineeringFormat = new System.Windows.Forms.TextBox();
            this._modeScientificPrecision = new System.Windows.Forms.NumericUpDown();
            this._modeScientificPrecisionLabel = new System.Windows.Forms.Label();
            this._modeGenericFormat = new System.Windows.Forms.TextBox();
            this._modeGenericFormatLabel = new System.Windows.Forms.Label();
            this._modeScientificUppercase = new System.Windows.Forms.CheckBox();
            this._modeHexadecimalUppercase = new System.Windows.Forms.CheckBox();
            this._modeHexadecimalPadding = new System.Windows.Forms.NumericUpDown();
            this._modeHexadecimalPaddingLabel = new System.Windows.Forms.Label();
            this._modeSimpleDoublePrecision = new System.Windows.Forms.NumericUpDown();
            this._modeSimpleDoublePrecisionLabel = new System.Windows.Forms.Label();
            this._mode = new System.Windows.Forms.ListBox();
            this._modeLabel = new System.Windows.Forms.Label();
            this._tabModeParameters = new System.Windows.Forms.TabControl();
            this._tabModeParametersBinary = new System.Windows.Forms.TabPage();
            this._tabModeParametersEngineering = new System.Windows.Forms.TabPage();
            this._modeEngineeringWysiwyg = new System.Windows.Forms.CheckBox();
            this._modeEngineeringEdit = new System.Windows.Forms.Button();
            this._tabModeParametersGeneric = new System.Windows.Forms.TabPage();
            this._modeGenericEdit = new System.Windows.Forms.Button();
            this._tabModeParametersHexadecimal = new System.Windows.Forms.TabPage();
            this._tabModeParametersScientific = new System.Windows.Forms.TabPage();
            this._tabModeParametersSimpleDouble = new System.Windows.Forms.TabPage();
            this._previewGroupBox = new System.Windows.Forms.GroupBox();
            this._preview = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._modeBinaryPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeScientificPrecision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeHexadecimalPadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeSimpleDoublePrecision)).BeginInit();
            this._tabModeParameters.SuspendLayout();
            this._tabModeParametersBinary.SuspendLayout();
            this._tabModeParametersEngineering.SuspendLayout();
            this._tabModeParametersGeneric.SuspendLayout();
            this._tabModeParametersHexadecimal.SuspendLayout();
            this._tabModeParametersScientific.SuspendLayout();
            this._tabModeParametersSimpleDouble.SuspendLayout();
            this._previewGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(187, 160);
            this._okButton.TabIndex = 4;
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(267, 160);
            this._cancelButton.TabIndex = 5;
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 144);
            this._separator.Size = new System.Drawing.Size(335, 8);
            this._separator.TabIndex = 3;
            // 
            // _modeBinaryPaddingLabel
            // 
            this._modeBinaryPaddingLabel.Location = new System.Drawing.Point(4, 4);
            this._modeBinaryPaddingLabel.Name = "_modeBinaryPaddingLabel";
            this._modeBinaryPaddingLabel.Size = new System.Drawing.Size(79, 23);
            this._modeBinaryPaddingLabel.TabIndex = 0;
            this._modeBinaryPaddingLabel.Text = "Padding:";
            this._modeBinaryPaddingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modeBinaryPadding
            // 
            this._modeBinaryPadding.Location = new System.Drawing.Point(87, 5);
            this._modeBinaryPadding.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this._modeBinaryPadding.Name = "_modeBinaryPadding";
            this._modeBinaryPadding.Size = new System.Drawing.Size(112, 20);
            this._modeBinaryPadding.TabIndex = 1;
            this._modeBinaryPadding.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this._modeBinaryPadding.ValueChanged += new System.EventHandler(this.OnModeBinaryPaddingChanged);
            this._modeBinaryPadding.Leave += new System.EventHandler(this.OnModeBinaryPaddingLeave);
            // 
            // _modeEngineeringFormatLabel
            // 
            this._modeEngineeringFormatLabel.Location = new System.Drawing.Point(4, 4);
            this._modeEngineeringFormatLabel.Name = "_modeEngineeringFormatLabel";
            this._modeEngineeringFormatLabel.Size = new System.Drawing.Size(68, 23);
            this._modeEngineeringFormatLabel.TabIndex = 0;
            this._modeEngineeringFormatLabel.Text = "Format:";
            this._modeEngineeringFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modeEngineeringFormat
            // 
            this._modeEngineeringFormat.Location = new System.Drawing.Point(76, 5);
            this._modeEngineeringFormat.Name = "_modeEngineeringFormat";
            this._modeEngineeringFormat.Size = new System.Drawing.Size(84, 20);
            this._modeEngineeringFormat.TabIndex = 1;
            this._modeEngineeringFormat.TextChanged += new System.EventHandler(this.OnModeEngineeringFormatTextChanged);
            // 
            // _modeScientificPrecision
            // 
            this._modeScientificPrecision.Location = new System.Drawing.Point(76, 5);
            this._modeScientificPrecision.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._modeScientificPrecision.Name = "_modeScientificPrecision";
            this._modeScientificPrecision.Size = new System.Drawing.Size(112, 20);
            this._modeScientificPrecision.TabIndex = 1;
            this._modeScientificPrecision.ValueChanged += new System.EventHandler(this.OnModeScientificPrecisionValueChanged);
            this._modeScientificPrecision.Leave += new System.EventHandler(this.OnModeScientificPrecisionLeave);
            // 
            // _modeScientificPrecisionLabel
            // 
            this._modeScientificPrecisionLabel.Location = new System.Drawing.Point(4, 4);
            this._modeScientificPrecisionLabel.Name = "_modeScientificPrecisionLabel";
            this._modeScientificPrecisionLabel.Size = new System.Drawing.Size(68, 23);
            this._modeScientificPrecisionLabel.TabIndex = 0;
            this._modeScientificPrecisionLabel.Text = "Precision:";
            this._modeScientificPrecisionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modeGenericFormat
            // 
            this._modeGenericFormat.Location = new System.Drawing.Point(76, 5);
            this._modeGenericFormat.Name = "_modeGenericFormat";
            this._modeGenericFormat.Size = new System.Drawing.Size(84, 20);
            this._modeGenericFormat.TabIndex = 1;
            this._modeGenericFormat.TextChanged += new System.EventHandler(this.OnModeGenericFormatTextChanged);
            // 
            // _modeGenericFormatLabel
            // 
            this._modeGenericFormatLabel.Location = new System.Drawing.Point(4, 4);
            this._modeGenericFormatLabel.Name = "_modeGenericFormatLabel";
            this._modeGenericFormatLabel.Size = new System.Drawing.Size(68, 23);
            this._modeGenericFormatLabel.TabIndex = 0;
            this._modeGenericFormatLabel.Text = "Format:";
            this._modeGenericFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modeScientificUppercase
            // 
            this._modeScientificUppercase.Location = new System.Drawing.Point(4, 28);
            this._modeScientificUppercase.Name = "_modeScientificUppercase";
            this._modeScientificUppercase.Size = new System.Drawing.Size(176, 24);
            this._modeScientificUppercase.TabIndex = 2;
            this._modeScientificUppercase.Text = "Uppercase";
            this._modeScientificUppercase.CheckedChanged += new System.EventHandler(this.OnModeScientificUppercaseCheckedChanged);
            // 
            // _modeHexadecimalUppercase
            // 
            this._modeHexadecimalUppercase.Location = new System.Drawing.Point(4, 28);
            this._modeHexadecimalUppercase.Name = "_modeHexadecimalUppercase";
            this._modeHexadecimalUppercase.Size = new System.Drawing.Size(184, 24);
            this._modeHexadecimalUppercase.TabIndex = 2;
            this._modeHexadecimalUppercase.Text = "Uppercase";
            this._modeHexadecimalUppercase.CheckedChanged += new System.EventHandler(this.OnModeHexadecimalUppercaseCheckedChanged);
            // 
            // _modeHexadecimalPadding
            // 
            this._modeHexadecimalPadding.Location = new System.Drawing.Point(87, 5);
            this._modeHexadecimalPadding.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this._modeHexadecimalPadding.Name = "_modeHexadecimalPadding";
            this._modeHexadecimalPadding.Size = new System.Drawing.Size(112, 20);
            this._modeHexadecimalPadding.TabIndex = 1;
            this._modeHexadecimalPadding.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this._modeHexadecimalPadding.ValueChanged += new System.EventHandler(this.OnModeHexadecimalPaddingValueChanged);
            this._modeHexadecimalPadding.Leave += new System.EventHandler(this.OnModeHexadecimalPaddingLeave);
            // 
            // _modeHexadecimalPaddingLabel
            // 
            this._modeHexadecimalPaddingLabel.Location = new System.Drawing.Point(4, 4);
            this._modeHexadecimalPaddingLabel.Name = "_modeHexadecimalPaddingLabel";
            this._modeHexadecimalPaddingLabel.Size = new System.Drawing.Size(79, 23);
            this._modeHexadecimalPaddingLabel.TabIndex = 0;
            this._modeHexadecimalPaddingLabel.Text = "Padding:";
            this._modeHexadecimalPaddingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _modeSimpleDoublePrecision
            // 
            this._modeSimpleDoublePrecision.Location = new System.Drawing.Point(76, 5);
            this._modeSimpleDoublePrecision.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this._modeSimpleDoublePrecision.Name = "_modeSimpleDoublePrecision";
            this._modeSimpleDoublePrecision.Size = new System.Drawing.Size(112, 20);
            this._modeSimpleDoublePrecision.TabIndex = 1;
            this._modeSimpleDoublePrecision.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._modeSimpleDoublePrecision.ValueChanged += new System.EventHandler(this.OnModeSimpleDoublePrecisionValueChanged);
            this._modeSimpleDoublePrecision.Leave += new System.EventHandler(this.OnModeSimpleDoublePrecisionLeave);
            // 
            // _modeSimpleDoublePrecisionLabel
            // 
            this._modeSimpleDoublePrecisionLabel.Location = new System.Drawing.Point(4, 4);
            this._modeSimpleDoublePrecisionLabel.Name = "_modeSimpleDoublePrecisionLabel";
            this._modeSimpleDoublePrecisionLabel.Size = new System.Drawing.Size(68, 23);
            this._modeSimpleDoublePrecisionLabel.TabIndex = 0;
            this._modeSimpleDoublePrecisionLabel.Text = "Precision:";
            this._modeSimpleDoublePrecisionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _mode
            // 
            this._mode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._mode.Location = new System.Drawing.Point(8, 28);
            this._mode.Name = "_mode";
            this._mode.Size = new System.Drawing.Size(124, 108);
            this._mode.TabIndex = 1;
            this._mode.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectedIndexChanged);
            // 
            // _modeLabel
            // 
            this._modeLabel.Location = new System.Drawing.Point(8, 4);
            this._modeLabel.Name = "_modeLabel";
            this._modeLabel.Size = new System.Drawing.Size(124, 20);
            this._modeLabel.TabIndex = 0;
            this._modeLabel.Text = "Mode:";
            this._modeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // _tabModeParameters
            // 
            this._tabModeParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabModeParameters.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this._tabModeParameters.Controls.Add(this._tabModeParametersBinary);
            this._tabModeParameters.Controls.Add(this._tabModeParametersEngineering);
            this._tabModeParameters.Controls.Add(this._tabModeParametersGeneric);
            this._tabModeParameters.Controls.Add(this._tabModeParametersHexadecimal);
            this._tabModeParameters.Controls.Add(this._tabModeParametersScientific);
            this._tabModeParameters.Controls.Add(this._tabModeParametersSimpleDouble);
            this._tabModeParameters.ItemSize = new System.Drawing.Size(0, 1);
            this._tabModeParameters.Location = new System.Drawing.Point(136, 12);
            this._tabModeParameters.Name = "_tabModeParameters";
            this._tabModeParameters.SelectedIndex = 0;
            this._tabModeParameters.Size = new System.Drawing.Size(211, 60);
            this._tabModeParameters.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this._tabModeParameters.TabIndex = 2;
            this._tabModeParameters.Enter += new System.EventHandler(this.OnTabModeParametersEnter);
            // 
            // _tabModeParametersBinary
            // 
            this._tabModeParametersBinary.Controls.Add(this._modeBinaryPaddingLabel);
            this._tabModeParametersBinary.Controls.Add(this._modeBinaryPadding);
            this._tabModeParametersBinary.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersBinary.Name = "_tabModeParametersBinary";
            this._tabModeParametersBinary.Size = new System.Drawing.Size(203, 51);
            this._tabModeParametersBinary.TabIndex = 0;
            // 
            // _tabModeParametersEngineering
            // 
            this._tabModeParametersEngineering.Controls.Add(this._modeEngineeringWysiwyg);
            this._tabModeParametersEngineering.Controls.Add(this._modeEngineeringEdit);
            this._tabModeParametersEngineering.Controls.Add(this._modeEngineeringFormatLabel);
            this._tabModeParametersEngineering.Controls.Add(this._modeEngineeringFormat);
            this._tabModeParametersEngineering.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersEngineering.Name = "_tabModeParametersEngineering";
            this._tabModeParametersEngineering.Size = new System.Drawing.Size(192, 51);
            this._tabModeParametersEngineering.TabIndex = 1;
            // 
            // _modeEngineeringWysiwyg
            // 
            this._modeEngineeringWysiwyg.Checked = true;
            this._modeEngineeringWysiwyg.CheckState = System.Windows.Forms.CheckState.Checked;
            this._modeEngineeringWysiwyg.Location = new System.Drawing.Point(4, 28);
            this._modeEngineeringWysiwyg.Name = "_modeEngineeringWysiwyg";
            this._modeEngineeringWysiwyg.Size = new System.Drawing.Size(176, 24);
            this._modeEngineeringWysiwyg.TabIndex = 0;
            this._modeEngineeringWysiwyg.Text = "WYSIWYG Editing";
            // 
            // _modeEngineeringEdit
            // 
            this._modeEngineeringEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._modeEngineeringEdit.Location = new System.Drawing.Point(164, 4);
            this._modeEngineeringEdit.Name = "_modeEngineeringEdit";
            this._modeEngineeringEdit.Size = new System.Drawing.Size(24, 20);
            this._modeEngineeringEdit.TabIndex = 2;
            this._modeEngineeringEdit.Text = "...";
            this._modeEngineeringEdit.Click += new System.EventHandler(this.OnModeEngineeringEditClick);
            // 
            // _tabModeParametersGeneric
            // 
            this._tabModeParametersGeneric.Controls.Add(this._modeGenericEdit);
            this._tabModeParametersGeneric.Controls.Add(this._modeGenericFormatLabel);
            this._tabModeParametersGeneric.Controls.Add(this._modeGenericFormat);
            this._tabModeParametersGeneric.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersGeneric.Name = "_tabModeParametersGeneric";
            this._tabModeParametersGeneric.Size = new System.Drawing.Size(192, 51);
            this._tabModeParametersGeneric.TabIndex = 3;
            // 
            // _modeGenericEdit
            // 
            this._modeGenericEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._modeGenericEdit.Location = new System.Drawing.Point(164, 4);
            this._modeGenericEdit.Name = "_modeGenericEdit";
            this._modeGenericEdit.Size = new System.Drawing.Size(24, 20);
            this._modeGenericEdit.TabIndex = 2;
            this._modeGenericEdit.Text = "...";
            this._modeGenericEdit.Click += new System.EventHandler(this.OnModeGenericEditClick);
            // 
            // _tabModeParametersHexadecimal
            // 
            this._tabModeParametersHexadecimal.Controls.Add(this._modeHexadecimalUppercase);
            this._tabModeParametersHexadecimal.Controls.Add(this._modeHexadecimalPadding);
            this._tabModeParametersHexadecimal.Controls.Add(this._modeHexadecimalPaddingLabel);
            this._tabModeParametersHexadecimal.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersHexadecimal.Name = "_tabModeParametersHexadecimal";
            this._tabModeParametersHexadecimal.Size = new System.Drawing.Size(203, 51);
            this._tabModeParametersHexadecimal.TabIndex = 4;
            // 
            // _tabModeParametersScientific
            // 
            this._tabModeParametersScientific.Controls.Add(this._modeScientificUppercase);
            this._tabModeParametersScientific.Controls.Add(this._modeScientificPrecision);
            this._tabModeParametersScientific.Controls.Add(this._modeScientificPrecisionLabel);
            this._tabModeParametersScientific.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersScientific.Name = "_tabModeParametersScientific";
            this._tabModeParametersScientific.Size = new System.Drawing.Size(192, 51);
            this._tabModeParametersScientific.TabIndex = 2;
            // 
            // _tabModeParametersSimpleDouble
            // 
            this._tabModeParametersSimpleDouble.Controls.Add(this._modeSimpleDoublePrecisionLabel);
            this._tabModeParametersSimpleDouble.Controls.Add(this._modeSimpleDoublePrecision);
            this._tabModeParametersSimpleDouble.Location = new System.Drawing.Point(4, 5);
            this._tabModeParametersSimpleDouble.Name = "_tabModeParametersSimpleDouble";
            this._tabModeParametersSimpleDouble.Size = new System.Drawing.Size(192, 51);
            this._tabModeParametersSimpleDouble.TabIndex = 5;
            // 
            // _previewGroupBox
            // 
            this._previewGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._previewGroupBox.Controls.Add(this._preview);
            this._previewGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._previewGroupBox.Location = new System.Drawing.Point(140, 72);
            this._previewGroupBox.Name = "_previewGroupBox";
            this._previewGroupBox.Size = new System.Drawing.Size(203, 64);
            this._previewGroupBox.TabIndex = 6;
            this._previewGroupBox.TabStop = false;
            this._previewGroupBox.Text = "Preview";
            // 
            // _preview
            // 
            this._preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._preview.Location = new System.Drawing.Point(3, 16);
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(197, 45);
            this._preview.TabIndex = 0;
            this._preview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumericFormatModeEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 192);
            this.Controls.Add(this._previewGroupBox);
            this.Controls.Add(this._tabModeParameters);
            this.Controls.Add(this._modeLabel);
            this.Controls.Add(this._mode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NumericFormatModeEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Numeric Format Mode Editor";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._mode, 0);
            this.Controls.SetChildIndex(this._modeLabel, 0);
            this.Controls.SetChildIndex(this._tabModeParameters, 0);
            this.Controls.SetChildIndex(this._previewGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this._modeBinaryPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeScientificPrecision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeHexadecimalPadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._modeSimpleDoublePrecision)).EndInit();
            this._tabModeParameters.ResumeLayout(false);
            this._tabModeParametersBinary.ResumeLayout(false);
            this._tabModeParametersEngineering.ResumeLayout(false);
            this._tabModeParametersEngineering.PerformLayout();
            this._tabModeParametersGeneric.ResumeLayout(false);
            this._tabModeParametersGeneric.PerformLayout();
            this._tabModeParametersHexadecimal.ResumeLayout(false);
            this._tabModeParametersScientific.ResumeLayout(false);
            this._tabModeParametersSimpleDouble.ResumeLayout(false);
            this._previewGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // The list items are the boxed enum values in enum order, which is what lets
            // GetSelectedFormatModeType cast SelectedItem straight back to the enum.
            foreach (NumericFormatModeType type in Enum.GetValues(typeof(NumericFormatModeType)))
            {
                _mode.Items.Add(type);
            }

            // Has to follow the filling of the list, because setting SelectedItem finds nothing to
            // select in an empty list.
            HandleInitialFormatModeSetup();
        }

        /// <summary>
        /// Nothing is cached and the dialog result is not checked, so reading this after Cancel
        /// still returns a mode built from the controls as they stand.
        /// </summary>
        public NumericFormatMode SelectedMode
        {
            get 
            {
                return GetSelectedFormatMode();
            }
        }

        /// <include file='Dialog.doc.xml' path='docs/members[@name="Dialog"]/Dispose/*' />
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        private void OnModeSelectedIndexChanged(object sender, System.EventArgs e)
        {           
            // Also fires when HandleInitialFormatModeSetup sets the initial selection, so the
            // first preview is computed before that method applies the descriptor's parameter
            // values.
            HandleModeTypeSelection(GetSelectedFormatModeType());
        }

        private void HandleModeTypeSelection(NumericFormatModeType type)
        {                      
            // select correct page
            Control tab = _modeParameterMap[type] as Control;
            _tabModeParameters.SelectedTab = tab as TabPage;       
            // Keeps keyboard focus in the list, so arrow keys keep moving through mode types after
            // the page switch.
            _mode.Focus();
            UpdatePreview();
        }

        private NumericFormatMode GetSelectedFormatMode()
        {
            // For example, Binary with padding 8 gives CreateBinaryMode(8), and Scientific with
            // precision 3 and Uppercase checked gives CreateScientificMode(3, true).
            NumericFormatMode mode = DefaultFormatMode;
            switch (GetSelectedFormatModeType())
            {
                case NumericFormatModeType.Binary:
                    // The decimal-to-int casts lose nothing because the up-down boxes keep the
                    // default of zero decimal places.
                    mode = NumericFormatMode.CreateBinaryMode((int)_modeBinaryPadding.Value);
                    break;                    
                case NumericFormatModeType.Engineering:
                    mode = NumericFormatMode.CreateEngineeringMode(_modeEngineeringFormat.Text, _modeEngineeringWysiwyg.Checked);
                    break;
                case NumericFormatModeType.Scientific:
                    mode = NumericFormatMode.CreateScientificMode((int)_modeScientificPrecision.Value, _modeScientificUppercase.Checked);
                    break;
                case NumericFormatModeType.Generic:
                    mode = NumericFormatMode.CreateGenericMode(_modeGenericFormat.Text);
                    break;
                case NumericFormatModeType.Hexadecimal:
                    mode = NumericFormatMode.CreateHexadecimalMode((int)_modeHexadecimalPadding.Value, _modeHexadecimalUppercase.Checked);
                    break;
                case NumericFormatModeType.SimpleDouble:
                    mode = NumericFormatMode.CreateSimpleDoubleMode((int)_modeSimpleDoublePrecision.Value);
                    break;
            }

            return mode;
        }
        
        /// <summary>
        /// Only properties the descriptor reports as set overwrite a control; the rest keep their
        /// designer defaults, such as binary padding 8, hexadecimal padding 4, simple double
        /// precision 1 and WYSIWYG checked.
        /// </summary>
        private void HandleInitialFormatModeSetup()
        {
            NumericFormatModeDescriptor descriptor = GetDescriptor(_initialMode);            
            // Raises SelectedIndexChanged, which switches the page and refreshes the preview; the
            // value assignments below then raise their own change events, which refresh it again,
            // except for the WYSIWYG check box.
            _mode.SelectedItem = descriptor.Type;

            switch (descriptor.Type)
            {
                case NumericFormatModeType.Binary:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                    {
                        // The descriptor may hold a value outside the box's range, so SetValue
                        // clamps it rather than assigning it directly.
                        SetValue(_modeBinaryPadding, descriptor.Padding);
                    }
                    break;                    
                case NumericFormatModeType.Engineering:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Format))
                    {
                        _modeEngineeringFormat.Text = descriptor.Format;
                    }

                    if (descriptor.IsPropertySet(NumericFormatModeProperties.WysiwygEditing))
                    {
                        _modeEngineeringWysiwyg.Checked = descriptor.WysiwygEditing;           
                    }
                    break;                                       
                case NumericFormatModeType.Scientific:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                    {
                        SetValue(_modeScientificPrecision, descriptor.Precision);
                    }

                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                    {
                        _modeScientificUppercase.Checked = descriptor.Uppercase;
                    }                    
                    break;                    
                case NumericFormatModeType.Generic:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Format))
                    {
                        _modeGenericFormat.Text = descriptor.Format;
                    }                   
                    break;                    
                case NumericFormatModeType.Hexadecimal:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
                    {
                        SetValue(_modeHexadecimalPadding, descriptor.Padding);
                    }

                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
                    {
                        _modeHexadecimalUppercase.Checked = descriptor.Uppercase;
                    }    
                    break;                    
                case NumericFormatModeType.SimpleDouble:
                    if (descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
                    {
                        SetValue(_modeSimpleDoublePrecision, descriptor.Precision);
                    }
                    break;                    
                default:
                    break;
            }

            _mode.Focus();
        }

        private NumericFormatModeType GetSelectedFormatModeType()
        {
            // An item must be selected: unboxing a null SelectedItem to the enum throws
            // NullReferenceException.
            object selectedItem = _mode.SelectedItem;
            return (NumericFormatModeType)selectedItem;
        }

        private static NumericFormatModeDescriptor GetDescriptor(NumericFormatMode mode)
        {   
            // The mode must implement IServiceProvider and return a NumericFormatModeDescriptor.
            // If the cast fails the GetService call throws, and if the service is missing the
            // caller fails when it reads descriptor.Type.
            IServiceProvider serviceProvider = mode as IServiceProvider;
            NumericFormatModeDescriptor descriptor = serviceProvider.GetService(typeof(NumericFormatModeDescriptor)) as NumericFormatModeDescriptor;
            return descriptor;                     
        }

        /// <summary>
        /// Clamps into Minimum..Maximum because assigning NumericUpDown.Value outside that range
        /// throws ArgumentOutOfRangeException. For example, 40 into the binary box (maximum 32)
        /// becomes 32, and -1 becomes the default minimum of 0.
        /// </summary>
        private static void SetValue(NumericUpDown numeric, int value)
        {
            if (value < numeric.Minimum)
            {
                value = (int)numeric.Minimum;
            }
            else if (value > numeric.Maximum)
            {
                value = (int)numeric.Maximum;
            }

            numeric.Value = value;
        }

        private string EditFormatString(FormatStringMode mode, string format)
        {
            // Starts as the caller's string, so cancelling the sub-dialog leaves the format
            // unchanged; the using block disposes the dialog on every path.
            string edited = format;            
            using (FormatStringEditorDialog dialog = new FormatStringEditorDialog(mode, format))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    edited = dialog.FormatString;
                }
            }

            return edited;
        }

        private void OnModeEngineeringEditClick(object sender, System.EventArgs e)
        {
            // The result goes back into the text box, whose TextChanged handler then refreshes the
            // preview.
            _modeEngineeringFormat.Text = EditFormatString(FormatStringMode.Engineering, _modeEngineeringFormat.Text);
        }

        private void OnModeGenericEditClick(object sender, System.EventArgs e)
        {
            _modeGenericFormat.Text = EditFormatString(FormatStringMode.Numeric, _modeGenericFormat.Text);
        }

        private void OnTabModeParametersEnter(object sender, System.EventArgs e)
        {
            // The tab control itself offers nothing useful to focus, since its strip is
            // effectively hidden.
            if (_tabModeParameters.SelectedTab != null)
            {                       
                // Moves focus forward to the first tab-stop control nested inside the selected
                // page, wrapping if needed, so tabbing into the panel lands on a parameter field.
                _tabModeParameters.SelectNextControl(_tabModeParameters, true, true, true, true);
            }            
        }

        private void UpdatePreview()
        {
            // A format string still being typed can make building or formatting the mode throw.
            // The exception is swallowed here, leaving a blank preview instead of an error
            // escaping a UI event handler.
            try
            {
                NumericFormatModeArgs args = new NumericFormatModeArgs(PreviewValue, NumericFormatState.Display);                
                // Goes through SelectedMode, so the preview always reflects the exact mode the
                // dialog would return at this moment.
                _preview.Text = SelectedMode.FormatValue(null, args); 
            }
            catch (Exception)
            {
                _preview.Text = string.Empty;
            }
        }

        #region Event Handlers
        /// <summary>
        /// Each parameter control maps to a handler that does nothing but recompute the preview
        /// from the current control values.
        /// </summary>
        private void OnModeBinaryPaddingChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// The up-down boxes refresh the preview on Leave as well as on ValueChanged, so a value
        /// typed by hand is reflected once focus moves away.
        /// </summary>
        private void OnModeBinaryPaddingLeave(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// Fires on every keystroke, so partly typed formats reach UpdatePreview, whose catch
        /// blanks the preview while the format cannot be used.
        /// </summary>
        private void OnModeEngineeringFormatTextChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        private void OnModeGenericFormatTextChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        private void OnModeHexadecimalPaddingValueChanged(object sender, System.EventArgs e)
        {
            UpdatePreview();
        }

        private void OnModeHexadecimalPaddingLeave(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        /// <summary>
        /// Uppercase changes the case of the hexadecimal digits produced for the sample value.
        /// </summary>
        private void OnModeHexadecimalUppercaseCheckedChanged(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        private void OnModeScientificPrecisionValueChanged(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        private void OnModeScientificPrecisionLeave(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        /// <summary>
        /// Shares the Scientific page with the precision box; either change rebuilds the whole
        /// scientific mode.
        /// </summary>
        private void OnModeScientificUppercaseCheckedChanged(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        private void OnModeSimpleDoublePrecisionValueChanged(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }

        /// <summary>
        /// Precision here is limited to 0..15 by the box's designer maximum, and SetValue enforces
        /// the same limit for incoming descriptor values.
        /// </summary>
        private void OnModeSimpleDoublePrecisionLeave(object sender, System.EventArgs e)
        {
           UpdatePreview();
        }
        #endregion
    }
}
