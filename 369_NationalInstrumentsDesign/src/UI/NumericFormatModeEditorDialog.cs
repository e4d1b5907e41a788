/*
 * Runs a modal dialog in which the user picks a numeric format mode type from a list, sets that
 * type's parameters and sees a live preview. On load the list is filled from the enum, and the
 * initial mode's descriptor chooses the selected type and copies its set properties into the
 * matching controls. Choosing a type shows the tab page mapped to it in _modeParameterMap and
 * refreshes the preview. Most parameter controls also refresh the preview, which formats a fixed
 * sample value with a mode rebuilt from the current control values. SelectedMode rebuilds that
 * mode the same way each time it is read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;


namespace NationalInstruments.Design.UI
{
	internal class NumericFormatModeEditorDialog : ModalEditorDialog
	{
		/// <summary>
		/// Sample number that UpdatePreview formats with the current mode to fill the preview
		/// label.
		/// </summary>
		const double PreviewValue = 123.45;

		/// <summary>
		/// Used for the parameterless constructor and as the fallback in GetSelectedFormatMode when
		/// no case of its switch matches.
		/// </summary>
		static readonly NumericFormatMode DefaultFormatMode = 
			NumericFormatMode.CreateSimpleDoubleMode();

		/// <summary>
		/// Only read in OnLoad, so the controls are filled from it after construction rather than
		/// in the constructor.
		/// </summary>
		NumericFormatMode _initialMode;
		/// <summary>
		/// Keys are NumericFormatModeType values and values are their tab pages; a type missing
		/// from the map makes HandleModeTypeSelection set a null SelectedTab.
		/// </summary>
		Hashtable _modeParameterMap;

		Label _modeEngineeringFormatLabel;
		TextBox _modeEngineeringFormat;
		Label _modeGenericFormatLabel;
		Label _modeBinaryPaddingLabel;
		NumericUpDown _modeBinaryPadding;
		CheckBox _modeHexadecimalUppercase;
		NumericUpDown _modeHexadecimalPadding;
		Label _modeHexadecimalPaddingLabel;
		NumericUpDown _modeSimpleDoublePrecision;
		Label _modeSimpleDoublePrecisionLabel;
		TextBox _modeGenericFormat;
		Label _modeLabel;
		ListBox _mode;
		TabControl _tabModeParameters;
		TabPage _tabModeParametersBinary;
		TabPage _tabModeParametersEngineering;
		TabPage _tabModeParametersScientific;
		TabPage _tabModeParametersGeneric;
		TabPage _tabModeParametersHexadecimal;
		TabPage _tabModeParametersSimpleDouble;
		private System.ComponentModel.Container components = null;
		NumericUpDown _modeScientificPrecision;
		Label _modeScientificPrecisionLabel;
		CheckBox _modeScientificUppercase;
		Button _modeEngineeringEdit;
		Button _modeGenericEdit;
		GroupBox _previewGroupBox;
		Label _preview;
		CheckBox _modeEngineeringWysiwyg;

		public NumericFormatModeEditorDialog() : this(DefaultFormatMode)
		{
		}

		public NumericFormatModeEditorDialog(NumericFormatMode initialMode)
		{
			// Must run before the map is built, because the tab pages are created there; built
			// earlier, the map would hold nulls.
			InitializeComponent();
			InitializeAutoScale();
			_initialMode = initialMode;
			
			_modeParameterMap = new Hashtable();
			_modeParameterMap.Add(NumericFormatModeType.Binary, _tabModeParametersBinary);
			_modeParameterMap.Add(NumericFormatModeType.Engineering, _tabModeParametersEngineering);
			_modeParameterMap.Add(NumericFormatModeType.Scientific, _tabModeParametersScientific);
			_modeParameterMap.Add(NumericFormatModeType.Generic, _tabModeParametersGeneric);
			_modeParameterMap.Add(NumericFormatModeType.Hexadecimal, _tabModeParametersHexadecimal);
			_modeParameterMap.Add(NumericFormatModeType.SimpleDouble, _tabModeParametersSimpleDouble);
		}

		/// <summary>
		/// The tab control uses button appearance with a fixed item size of height 1, so its
		/// headers are hidden and pages change only through the mode list.
		/// </summary>
		void InitializeComponent()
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
			this._okButton.Location = new System.Drawing.Point(176, 160);
			this._okButton.Name = "_okButton";
			this._okButton.TabIndex = 4;
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(256, 160);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.TabIndex = 5;
			// 
			// _separator
			// 
			this._separator.Location = new System.Drawing.Point(8, 144);
			this._separator.Name = "_separator";
			this._separator.Size = new System.Drawing.Size(324, 8);
			this._separator.TabIndex = 3;
			// 
			// _modeBinaryPaddingLabel
			// 
			this._modeBinaryPaddingLabel.Location = new System.Drawing.Point(4, 4);
			this._modeBinaryPaddingLabel.Name = "_modeBinaryPaddingLabel";
			this._modeBinaryPaddingLabel.Size = new System.Drawing.Size(68, 23);
			this._modeBinaryPaddingLabel.TabIndex = 0;
			this._modeBinaryPaddingLabel.Text = "Padding:";
			this._modeBinaryPaddingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _modeBinaryPadding
			// 
			this._modeBinaryPadding.Location = new System.Drawing.Point(76, 5);
			this._modeBinaryPadding.Maximum = new System.Decimal(new int[] {
																			   32,
																			   0,
																			   0,
																			   0});
			this._modeBinaryPadding.Name = "_modeBinaryPadding";
			this._modeBinaryPadding.Size = new System.Drawing.Size(112, 20);
			this._modeBinaryPadding.TabIndex = 1;
			this._modeBinaryPadding.Value = new System.Decimal(new int[] {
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
			this._modeEngineeringFormat.Text = "";
			this._modeEngineeringFormat.TextChanged += new System.EventHandler(this.OnModeEngineeringFormatTextChanged);
			// 
			// _modeScientificPrecision
			// 
			this._modeScientificPrecision.Location = new System.Drawing.Point(76, 5);
			this._modeScientificPrecision.Maximum = new System.Decimal(new int[] {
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
			this._modeGenericFormat.Text = "";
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
			this._modeHexadecimalPadding.Location = new System.Drawing.Point(76, 5);
			this._modeHexadecimalPadding.Maximum = new System.Decimal(new int[] {
																					16,
																					0,
																					0,
																					0});
			this._modeHexadecimalPadding.Name = "_modeHexadecimalPadding";
			this._modeHexadecimalPadding.Size = new System.Drawing.Size(112, 20);
			this._modeHexadecimalPadding.TabIndex = 1;
			this._modeHexadecimalPadding.Value = new System.Decimal(new int[] {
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
			this._modeHexadecimalPaddingLabel.Size = new System.Drawing.Size(68, 23);
			this._modeHexadecimalPaddingLabel.TabIndex = 0;
			this._modeHexadecimalPaddingLabel.Text = "Padding:";
			this._modeHexadecimalPaddingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _modeSimpleDoublePrecision
			// 
			this._modeSimpleDoublePrecision.Location = new System.Drawing.Point(76, 5);
			this._modeSimpleDoublePrecision.Maximum = new System.Decimal(new int[] {
																					   15,
																					   0,
																					   0,
																					   0});
			this._modeSimpleDoublePrecision.Name = "_modeSimpleDoublePrecision";
			this._modeSimpleDoublePrecision.Size = new System.Drawing.Size(112, 20);
			this._modeSimpleDoublePrecision.TabIndex = 1;
			this._modeSimpleDoublePrecision.Value = new System.Decimal(new int[] {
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
			this._tabModeParameters.Size = new System.Drawing.Size(200, 60);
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
			this._tabModeParametersBinary.Size = new System.Drawing.Size(192, 51);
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
			this._tabModeParametersHexadecimal.Size = new System.Drawing.Size(192, 51);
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
			this._previewGroupBox.Size = new System.Drawing.Size(192, 64);
			this._previewGroupBox.TabIndex = 6;
			this._previewGroupBox.TabStop = false;
			this._previewGroupBox.Text = "Preview";
			// 
			// _preview
			// 
			this._preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this._preview.Location = new System.Drawing.Point(3, 16);
			this._preview.Name = "_preview";
			this._preview.Size = new System.Drawing.Size(186, 45);
			this._preview.TabIndex = 0;
			this._preview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NumericFormatModeEditorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(338, 192);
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
			this._tabModeParametersGeneric.ResumeLayout(false);
			this._tabModeParametersHexadecimal.ResumeLayout(false);
			this._tabModeParametersScientific.ResumeLayout(false);
			this._tabModeParametersSimpleDouble.ResumeLayout(false);
			this._previewGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Matches the 5x13 AutoScaleBaseSize set in InitializeComponent.
		/// </summary>
		void InitializeAutoScale()
		{
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Items must exist before HandleInitialFormatModeSetup, because it selects the initial
			// type by value.
			foreach (object o in Enum.GetValues(typeof(NumericFormatModeType)))
				_mode.Items.Add(o);
			
			HandleInitialFormatModeSetup();
		}

		/// <summary>
		/// Builds a new mode from the controls on each read; before OnLoad nothing is selected, and
		/// unboxing the null SelectedItem throws.
		/// </summary>
		public NumericFormatMode SelectedMode
		{
			get{return GetSelectedFormatMode();}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		void OnModeSelectedIndexChanged(object sender, EventArgs e)
		{	
			HandleModeTypeSelection(GetSelectedFormatModeType());
			
		}

		void HandleModeTypeSelection(NumericFormatModeType type)
		{
			TabPage page = _modeParameterMap[type] as TabPage;
			_tabModeParameters.SelectedTab = page;
			// Keeps focus on the list after switching pages, so arrow keys go on changing the
			// type.
			_mode.Focus();
			UpdatePreview();
		}

		NumericFormatMode GetSelectedFormatMode()
		{
			NumericFormatMode mode  = DefaultFormatMode;
			switch(GetSelectedFormatModeType())
			{
				case NumericFormatModeType.Binary:
					// Each decimal Value is cast to int. The designer sets the ranges: binary
					// padding 0 to 32, hex padding 0 to 16, and both precisions 0 to 15.
					mode =  NumericFormatMode.CreateBinaryMode((int)_modeBinaryPadding.Value);
					break;
				case NumericFormatModeType.Engineering:
					mode =  NumericFormatMode.CreateEngineeringMode(_modeEngineeringFormat.Text, _modeEngineeringWysiwyg.Checked);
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

		void HandleInitialFormatModeSetup()
		{
			NumericFormatModeDescriptor descriptor = GetDescriptor(_initialMode);
			// Selecting the type fires SelectedIndexChanged, which switches the page and updates
			// the preview before the parameters below are copied in. Those later control changes
			// raise their own handlers and refresh it again.
			_mode.SelectedItem = descriptor.Type;
			
			switch(descriptor.Type)
			{
				case NumericFormatModeType.Binary:
					// Properties that are not set keep the designer defaults: binary padding 8,
					// hex padding 4, simple double precision 1 and WYSIWYG checked.
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
						SetValue(_modeBinaryPadding, descriptor.Padding);
					break;
				case NumericFormatModeType.Engineering:
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Format))
						_modeEngineeringFormat.Text = descriptor.Format;
					if(descriptor.IsPropertySet(NumericFormatModeProperties.WysiwygEditing))
						_modeEngineeringWysiwyg.Checked = descriptor.WysiwygEditing;
					break;
				case NumericFormatModeType.Scientific:
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
						SetValue(_modeScientificPrecision, descriptor.Precision);
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
						_modeScientificUppercase.Checked = descriptor.Uppercase;
					break;
				case NumericFormatModeType.Generic:
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Format))
						_modeGenericFormat.Text = descriptor.Format;
					break;
				case NumericFormatModeType.Hexadecimal:
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Padding))
						SetValue( _modeHexadecimalPadding, descriptor.Padding);
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Uppercase))
						_modeHexadecimalUppercase.Checked = descriptor.Uppercase;
					break;
				case NumericFormatModeType.SimpleDouble:
					if(descriptor.IsPropertySet(NumericFormatModeProperties.Precision))
						SetValue(_modeSimpleDoublePrecision, descriptor.Precision);
					break;
			}
			_mode.Focus();
		}

		NumericFormatModeType GetSelectedFormatModeType()
		{
			object type = _mode.SelectedItem;
			return (NumericFormatModeType)type;
		}

		NumericFormatModeDescriptor GetDescriptor(NumericFormatMode mode)
		{
			// The assignment shows NumericFormatMode is an IServiceProvider; the descriptor comes
			// from asking it for that service, and the result is null if the service returns any
			// other type.
			IServiceProvider provider = mode;
			return provider.GetService(typeof(NumericFormatModeDescriptor)) as NumericFormatModeDescriptor;
		}
 
		/// <summary>
		/// Clamps before assigning, because NumericUpDown.Value throws ArgumentOutOfRangeException
		/// outside Minimum..Maximum. For example, padding 40 on the binary control (max 32) becomes
		/// 32, and -3 becomes the minimum of 0.
		/// </summary>
		void SetValue(NumericUpDown numeric, int value)
		{
			
			if(value < numeric.Minimum)
				value = (int)numeric.Minimum;
			else if (value > numeric.Maximum)
				value = (int)numeric.Maximum;

			numeric.Value = value;
		}
	
	
		/// <summary>
		/// Returns the incoming format unchanged when the dialog is not closed with OK, so the
		/// caller's text box keeps its value on Cancel.
		/// </summary>
		string EditFormatString(FormatStringMode mode, string format)
		{
			string result = format;
			using(FormatStringEditorDialog dialog = new FormatStringEditorDialog(mode, format))
			{
				if(dialog.ShowDialog(this) == DialogResult.OK)
					result = dialog.FormatString;
			}
			return result;
		}
		
		void OnModeEngineeringEditClick(object sender, EventArgs e)
		{
			_modeEngineeringFormat.Text = 
				EditFormatString(FormatStringMode.Engineering, _modeEngineeringFormat.Text);
		}

		void OnModeGenericEditClick(object sender, EventArgs e)
		{
			_modeGenericFormat.Text = 
				EditFormatString(FormatStringMode.Numeric, _modeGenericFormat.Text);
		}

		void OnTabModeParametersEnter(object sender, EventArgs e)
		{
			// When focus enters the tab control, it is moved forward to the first tab-stop control
			// in the shown page, searching nested controls and wrapping.
			if(_tabModeParameters.SelectedTab != null)
				_tabModeParameters.SelectNextControl(_tabModeParameters, true, true, true, true);
		}
		/// <summary>
		/// Any exception from FormatValue, such as one from a format string that is still half
		/// typed, blanks the preview instead of escaping the event handler.
		/// </summary>
		void UpdatePreview()
		{
			try
			{
				NumericFormatModeArgs args =  new NumericFormatModeArgs(PreviewValue, NumericFormatState.Display);
				_preview.Text = SelectedMode.FormatValue(null, args);
			}
			catch(Exception)
			{
				_preview.Text = string.Empty;
			}
		}

		void OnModeBinaryPaddingChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}
		
		/// <summary>
		/// The refresh runs both on each value change and when focus leaves the control.
		/// </summary>
		void OnModeBinaryPaddingLeave(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeEngineeringFormatTextChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeGenericFormatTextChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}
		
		void OnModeHexadecimalPaddingValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeHexadecimalPaddingLeave(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeHexadecimalUppercaseCheckedChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeScientificPrecisionValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeScientificPrecisionLeave(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeScientificUppercaseCheckedChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeSimpleDoublePrecisionValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		void OnModeSimpleDoublePrecisionLeave(object sender, EventArgs e)
		{
			UpdatePreview();
		}			
	}

}
