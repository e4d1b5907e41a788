/*
 * A modal Windows Forms dialog edits a color scale's color map, high and low colors,
 * interpolation, scale type and range. All edits write straight onto the scale's element, and OK
 * and Cancel only set DialogResult and close. The constructor copies the element's state into the
 * controls. The preview panel paints each entry by mapping its value through the element's data
 * domain into a pixel domain lying between two end bands. Clicking near an entry opens an inline
 * edit panel placed at that entry's tick. Two fields are shared across handlers:
 * _selectedColorMapEntryIndex indexes FilteredColorMap, and _isInitialized gates RedrawColorScale
 * so that bulk updates repaint only once at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing;
using System.Globalization;

namespace NationalInstruments.UI.Internal.Design
{
	internal class IntensityColorMapEditorUI : Form
	{
		#region Data Members

		/// <summary>
		/// Range that Reset applies. Reset also forces a linear scale, so the 0 minimum is valid.
		/// </summary>
		private static readonly Range DefaultLinearRange = new Range(0, 10);
		private static readonly ScaleType DefaultScaleType = ScaleType.Linear;
		private static readonly Color TickColor = Color.Black;
		private static readonly Color EndTriangleColor = Color.Silver;
		private static readonly Color EndColor = Color.LightGray;
		private static readonly Color SelectedTriangleColor = Color.Black;
		private static readonly Color EditItemPanelBorderColor = Color.FromArgb(172, 168, 153);

		/// <summary>
		/// Static, so every editor instance shares one color dialog, and its last chosen color
		/// carries over between openings.
		/// </summary>
		private static ColorDialog _colorDialog = new ColorDialog();

		/// <summary>
		/// False during construction, Reset and entry removal. RedrawColorScale and the scale-type
		/// and interpolation handlers do nothing while it is false, so setting controls in code
		/// does not write back or repaint midway.
		/// </summary>
		private bool _isInitialized;

		/// <summary>
		/// Index into FilteredColorMap, not ColorMap. HideEditItemPanel resets it to 0 whenever the
		/// edit panel closes.
		/// </summary>
		private int _selectedColorMapEntryIndex;
		/// <summary>
		/// Pixel height of the high and low end bands. The value 50 holds only until the first
		/// paint recomputes it from the label layout.
		/// </summary>
		private int _endColorDimension = 50;
		/// <summary>
		/// Y of the last tick label drawn in the current paint. It is used to drop labels that
		/// would overlap, and DrawMiscellaneousItemsAtLowerEnd resets it to the panel height before
		/// the tick loop.
		/// </summary>
		private int _previousPosition;

		ColorScaleElement _colorScaleElement;
		
		private ColorScale _colorScale;

		/// <summary>
		/// Built from the panel bottom minus one band and from the band height. With a 399-pixel
		/// panel and 50-pixel bands, mapped values fall between y 349 and y 50, with high values at
		/// the top under the high label.
		/// </summary>
		private Domain _colorScaleDisplayPanelDomain;

		/// <summary>
		/// Strip of the preview between the two end bands. Hit testing and the hand cursor apply
		/// only inside it.
		/// </summary>
		private Rectangle _hoverArea;

		private NumericEdit _newItemValueNumericEdit;
		private NumericEdit _editItemValueNumericEdit;
		private PropertyEditor _rangePropertyEditor;
		private Button _editItemColorButton;
		private Button _lowColorButton;
		private Button _highColorButton;
		private Button _okButton;
		private Button _resetButton;
		private Button _cancelButton;
		private Button _newItemColorButton;
		private Button _removeItemButton;
		private Button _addButton;
		private CheckBox _interpolateCheckBox;
		private ComboBox _scaleTypeComboBox;
		private Panel _higherEndPanel;
		private Panel _lowerEndPanel;
		private ColorScalePreviewPanel _colorMapItemsPanel;
		private Panel _editItemPanel;
		private Label _highDisplayValueLabel;
		private Label _lowDisplayValueLabel;
		private Label _highColorLabel;
		private Label _lowColorLabel;
		private Label _scaleTypeLabel;
		private Label _rangeLabel;
		private GroupBox _colorScalePropertiesGroupBox;
		private GroupBox _addItemGroupBox;
		private Label _specifyColorLabel;
		private Label _specifyValueLabel;
		private GroupBox _quickTipsGroupBox;
		private RichTextBox _quickTipsRichTextBox;
		private System.ComponentModel.IContainer components;
		private ToolTip _editorToolTip;
		private ErrorProvider _errorProvider;
		private GroupBox _colorScalePreviewGroupBox;

		private const bool DefaultColorScaleInterpolation = true;

		/// <summary>
		/// These indices must match the order of the combo box items, "Linear" then "Logarithmic".
		/// </summary>
		private const int IndexForLinearScaleType = 0;
		private const int IndexForLogarithmicScaleType = 1;

		private const int TickDimension = 6;
		private const int SelectedTriangleDimension = 10;

		private const int ColorBarWidth = 30;

		private const int ErrorProviderIconPaddingDefault = 0;
		/// <summary>
		/// A negative padding moves the error icon 16 pixels back over the edit field, so it stays
		/// inside the narrow edit panel.
		/// </summary>
		private const int ErrorProviderIconPaddingEditValue = -16;
		private const string ErrorProviderMessageInvalidRange = "Invalid Range Format";
		private const string ErrorProviderMessageInvalidNumber = "Invalid Number Format";
		private const string ErrorProviderMessageOutOfRange = "Value out of Range";
		private const string ErrorProviderMessageValuePresent = "Value already present";

		private const string QuickTipsHeadingAdd = "Add Entries";
		private const string QuickTipsHeadingEditDelete = "Edit or Delete Entries";
		/// <summary>
		/// Headings are embedded in the text, and MakeQuickTipHeadingsBold finds them with IndexOf.
		/// Changing a heading constant therefore requires the same change here. Lines are separated
		/// by "\r".
		/// </summary>
		private static readonly string QuickTipsText = "Add Entries\r" +
			"Specify a value, specify a color, and click Add.\r" +
			"Edit or Delete Entries\r" +
			"   1. Click the preview to select an entry for editing.\r" +
			"   2. Specify a value and press Enter to update. \r" +
			"   3. Click on the color button to update the color.\r" +
			"   4. Click on the X button to delete the entry.\r" +
			"\r" +
			"Use the Up/Down arrow keys to navigate between entries.";

		#region Tool Tips

		private const string ToolTipAddValueNumericEdit = "Enter a valid value. The Add button is disabled if the specified value is already present in the color map, is out of range, or is invalid.";
		private const string ToolTipAddColorNumericEdit = "Click to launch the color picker to select a color.";
		private const string ToolTipAddButton = "Click to add the specified value and color to the color map. If the Add button is disabled, the specified value is already present in the color map, is out of range, or is invalid.";
		private const string ToolTipInterpolateColorCheckbox = "Check to enable the InterpolateColor property on the color scale.";
		private const string ToolTipScaleTypeComboBox = "Select a ScaleType property of the color scale.";
		private const string ToolTipRangeEditor = "Change the Range property of the color scale.";
		private const string ToolTipPreviewPanel = "Select entries by clicking on the preview. Entry nearest to the mouse click is selected for edit.";
		private const string ToolTipEditValueNumericEdit = "Specify a new value and press Enter to update. An appropriate error message is displayed if the specified value is already present in the color map, is out of range, or is invalid.";
		private const string ToolTipEditColorNumericEdit = "Launch the color picker to update to a new color.";
		private const string ToolTipRemoveItemButton = "Click to remove the selected entry.";
		private const string ToolTipHighColorButton = "Click to launch the color picker to update high color.";
		private const string ToolTipLowColorButton = "Click to launch the color picker to update low color.";
		private const string ToolTipResetButton = "Click to reset the color map, high color, low color, interpolate color, scale type, and range.";
		private const string ToolTipOkButton = "Click to save changes to the color scale.";
		private const string ToolTipCancelButton = "Click to cancel changes to the color scale.";

		#endregion

		#endregion //Data Members

		#region Public Methods

		/// <summary>
		/// Order matters here. The controls must exist before they are read. The pixel domain must
		/// exist before SetEditItemPosition maps values. ValidateColorMap must filter before
		/// anything indexes FilteredColorMap.
		/// </summary>
		public IntensityColorMapEditorUI(ColorScale colorScale)
		{
			InitializeComponent();

			_colorScale = colorScale;
			_colorScaleElement = ((ControlEntity)colorScale).Element as ColorScaleElement;

			_colorScaleDisplayPanelDomain = new LinearDomain(_colorMapItemsPanel.Height - _endColorDimension, _endColorDimension);

			_highColorButton.BackColor = _colorScaleElement.HighColor;
			_lowColorButton.BackColor = _colorScaleElement.LowColor;

			// CheckedChanged fires here but is ignored, because _isInitialized is still false.
			_interpolateCheckBox.Checked = _colorScaleElement.InterpolateColor;

			SetScaleTypeComboBox();

			ValidateColorMap();

			SetEditItemPosition();

			_hoverArea = new Rectangle(new Point(0, _endColorDimension),
				   new Size(_colorMapItemsPanel.Width, _colorMapItemsPanel.Height - (2 * _endColorDimension)));

			// The TextChanged handler is attached after the source is set, so filling in the
			// initial range text does not run ValidateAndUpdateRange.
			_rangePropertyEditor.Source = new PropertyEditorSource(this, "Range");
			_rangePropertyEditor.TextChanged += new EventHandler(OnRangePropertyEditorTextChanged);

			_newItemValueNumericEdit.FormatMode = NumericFormatMode.CreateGenericMode("0.###########", CultureInfo.CurrentCulture);
			_editItemValueNumericEdit.FormatMode = NumericFormatMode.CreateGenericMode("0.###########", CultureInfo.CurrentCulture);

			_highColorButton.Select();
			// Set only after the controls hold the element's values. From here on, control changes
			// write to the element.
			_isInitialized = true;

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			(_newItemValueNumericEdit as Control).Select();

			InitializeQuickTips();

			// Sets the Add button's initial enabled state from the new-value field's starting
			// value.
			ValidateValueForAddition();

			// Keeps the Add button's state in step when the range changes elsewhere. Dispose
			// removes this handler.
			_colorScaleElement.RangeChanged += new Restricted.ControlElementEventHandler(OnColorScaleElementRangeChanged);

			InitializeToolTips();
		}

		/// <summary>
		/// Enter in the edit-value field commits the edit and returns true, so the AcceptButton
		/// (OK) does not close the dialog. Escape inside the edit panel closes only the panel
		/// instead of reaching the CancelButton.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if ((_editItemValueNumericEdit as Control).Focused && keyData == Keys.Return)
			{
				// The value is captured before ValueEdited, which may rewrite the field's text.
				double newValue = _editItemValueNumericEdit.Value;
				bool editCommitted = ValueEdited(_editItemValueNumericEdit.Value);
				if (editCommitted && _colorScaleElement.FilteredColorMap.Contains(newValue))
				{
					// After a commit, the entry is located again by value, because adding and
					// removing entries shifts the indices.
					_selectedColorMapEntryIndex = _colorScaleElement.FilteredColorMap.IndexOf(newValue);
					ValidateValueForAddition();
					RedrawColorScale();
				}
				return true;
			}
			else if (_editItemColorButton.Focused || _removeItemButton.Focused || (_editItemValueNumericEdit as Control).Focused)
			{
				if (keyData == Keys.Escape)
				{
					HideEditItemPanel();
					ValidateValueForAddition();
					return true;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		private void InitializeToolTips()
		{
			_editorToolTip.SetToolTip(_addButton, ToolTipAddButton);
			_editorToolTip.SetToolTip(_newItemValueNumericEdit, ToolTipAddValueNumericEdit);
			_editorToolTip.SetToolTip(_newItemColorButton, ToolTipAddColorNumericEdit);
			_editorToolTip.SetToolTip(_colorMapItemsPanel, ToolTipPreviewPanel);
			_editorToolTip.SetToolTip(_interpolateCheckBox, ToolTipInterpolateColorCheckbox);
			_editorToolTip.SetToolTip(_scaleTypeComboBox, ToolTipScaleTypeComboBox);
			_editorToolTip.SetToolTip(_rangePropertyEditor, ToolTipRangeEditor);
			_editorToolTip.SetToolTip(_editItemValueNumericEdit, ToolTipEditValueNumericEdit);
			_editorToolTip.SetToolTip(_editItemColorButton, ToolTipEditColorNumericEdit);
			_editorToolTip.SetToolTip(_removeItemButton, ToolTipRemoveItemButton);
			_editorToolTip.SetToolTip(_highColorButton, ToolTipHighColorButton);
			_editorToolTip.SetToolTip(_lowColorButton, ToolTipLowColorButton);
			_editorToolTip.SetToolTip(_resetButton, ToolTipResetButton);
			_editorToolTip.SetToolTip(_okButton, ToolTipOkButton);
			_editorToolTip.SetToolTip(_cancelButton, ToolTipCancelButton);
		}

		/// <summary>
		/// False when the filtered map holds just two entries and these are the high-color and
		/// low-color end entries, meaning there is nothing the user can select.
		/// </summary>
		private bool DoesColorMapContainsItems
		{
			get
			{
				if (_colorScaleElement.FilteredColorMap.Count == 2
					&& _colorScaleElement.FilteredColorMapContainsHighColor
					&& _colorScaleElement.FilteredColorMapContainsLowColor)
				{
					return false;
				}
				return true;
			}
		}

		public Range Range
		{
			get
			{
				return _colorScaleElement.Range;
			}
			set
			{
				// A null, NaN or infinite range is dropped silently. The range editor's error icon
				// is handled separately in ValidateAndUpdateRange.
				if (value == null ||
					Double.IsNaN(value.Minimum) || Double.IsInfinity(value.Minimum) ||
					Double.IsNaN(value.Maximum) || Double.IsInfinity(value.Maximum))
				{
					return;
				}
				// Writes and repaints only when the new range differs from the current one.
				if (_colorScaleElement.Range != value)
				{
					_colorScaleElement.Range = value;
					RedrawColorScale();
				}
			}
		}

		public ColorScale ColorScale
		{
			get
			{
				return _colorScale;
			}
		}

		private bool IsEditItemPanelVisible
		{
			get
			{
				return _editItemPanel.Visible;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._rangePropertyEditor = new PropertyEditor();
			this._rangeLabel = new Label();
			this._interpolateCheckBox = new CheckBox();
			this._okButton = new Button();
			this._resetButton = new Button();
			this._cancelButton = new Button();
			this._scaleTypeComboBox = new ComboBox();
			this._scaleTypeLabel = new Label();
			this._newItemColorButton = new Button();
			this._newItemValueNumericEdit = new NumericEdit();
			this._addButton = new Button();
			this._colorScalePropertiesGroupBox = new GroupBox();
			this._colorScalePreviewGroupBox = new GroupBox();
			this._colorMapItemsPanel = new ColorScalePreviewPanel();
			this._editItemPanel = new Panel();
			this._editItemValueNumericEdit = new NumericEdit();
			this._removeItemButton = new Button();
			this._editItemColorButton = new Button();
			this._highDisplayValueLabel = new Label();
			this._lowDisplayValueLabel = new Label();
			this._higherEndPanel = new Panel();
			this._highColorLabel = new Label();
			this._highColorButton = new Button();
			this._lowerEndPanel = new Panel();
			this._lowColorLabel = new Label();
			this._lowColorButton = new Button();
			this._addItemGroupBox = new GroupBox();
			this._specifyColorLabel = new Label();
			this._specifyValueLabel = new Label();
			this._quickTipsGroupBox = new GroupBox();
			this._quickTipsRichTextBox = new RichTextBox();
			this._editorToolTip = new ToolTip(this.components);
			this._errorProvider = new ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this._newItemValueNumericEdit)).BeginInit();
			this._colorScalePropertiesGroupBox.SuspendLayout();
			this._colorScalePreviewGroupBox.SuspendLayout();
			this._colorMapItemsPanel.SuspendLayout();
			this._editItemPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._editItemValueNumericEdit)).BeginInit();
			this._higherEndPanel.SuspendLayout();
			this._lowerEndPanel.SuspendLayout();
			this._addItemGroupBox.SuspendLayout();
			this._quickTipsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// _rangePropertyEditor
			// 
			this._rangePropertyEditor.Location = new Point(149, 45);
			this._rangePropertyEditor.Name = "_rangePropertyEditor";
			this._rangePropertyEditor.Size = new Size(106, 20);
			this._rangePropertyEditor.TabIndex = 4;
			// 
			// _rangeLabel
			// 
			this._rangeLabel.AutoSize = true;
			this._rangeLabel.Location = new Point(50, 49);
			this._rangeLabel.Name = "_rangeLabel";
			this._rangeLabel.Size = new Size(45, 13);
			this._rangeLabel.TabIndex = 13;
			this._rangeLabel.Text = "Range :";
			// 
			// _interpolateCheckBox
			// 
			this._interpolateCheckBox.AutoSize = true;
			this._interpolateCheckBox.CausesValidation = false;
			this._interpolateCheckBox.Checked = true;
			this._interpolateCheckBox.CheckState = CheckState.Checked;
			this._interpolateCheckBox.Location = new Point(50, 19);
			this._interpolateCheckBox.Name = "_interpolateCheckBox";
			this._interpolateCheckBox.Size = new Size(180, 17);
			this._interpolateCheckBox.TabIndex = 3;
			this._interpolateCheckBox.Text = "Interpolate Colors on Color Scale";
			this._interpolateCheckBox.UseVisualStyleBackColor = true;
			this._interpolateCheckBox.CheckedChanged += new EventHandler(this.OnInterpolateCheckBoxCheckedChanged);
			// 
			// _okButton
			// 
			this._okButton.CausesValidation = false;
			this._okButton.Location = new Point(364, 413);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new Size(90, 24);
			this._okButton.TabIndex = 8;
			this._okButton.Text = "&OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new EventHandler(this.OnOKButtonClick);
			// 
			// _resetButton
			// 
			this._resetButton.CausesValidation = false;
			this._resetButton.Location = new Point(268, 413);
			this._resetButton.Name = "_resetButton";
			this._resetButton.Size = new Size(90, 24);
			this._resetButton.TabIndex = 7;
			this._resetButton.Text = "&Reset";
			this._resetButton.UseVisualStyleBackColor = true;
			this._resetButton.Click += new EventHandler(this.OnResetButtonClick);
			// 
			// _cancelButton
			// 
			this._cancelButton.CausesValidation = false;
			this._cancelButton.DialogResult = DialogResult.Cancel;
			this._cancelButton.Location = new Point(460, 413);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new Size(90, 24);
			this._cancelButton.TabIndex = 9;
			this._cancelButton.Text = "&Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new EventHandler(this.OnCancelButtonClick);
			// 
			// _scaleTypeComboBox
			// 
			this._scaleTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._scaleTypeComboBox.FormattingEnabled = true;
			this._scaleTypeComboBox.Items.AddRange(new object[] {
			"Linear",
			"Logarithmic"});
			this._scaleTypeComboBox.Location = new Point(149, 76);
			this._scaleTypeComboBox.Name = "_scaleTypeComboBox";
			this._scaleTypeComboBox.Size = new Size(106, 21);
			this._scaleTypeComboBox.TabIndex = 5;
			this._scaleTypeComboBox.SelectedIndexChanged += new EventHandler(this.OnScaleTypeComboBoxSelectedIndexChanged);
			// 
			// _scaleTypeLabel
			// 
			this._scaleTypeLabel.AutoSize = true;
			this._scaleTypeLabel.Location = new Point(50, 79);
			this._scaleTypeLabel.Name = "_scaleTypeLabel";
			this._scaleTypeLabel.Size = new Size(67, 13);
			this._scaleTypeLabel.TabIndex = 11;
			this._scaleTypeLabel.Text = "Scale Type :";
			// 
			// _newItemColorButton
			// 
			this._newItemColorButton.BackColor = Color.Red;
			this._newItemColorButton.CausesValidation = false;
			this._newItemColorButton.Location = new Point(149, 45);
			this._newItemColorButton.Name = "_newItemColorButton";
			this._newItemColorButton.Size = new Size(106, 23);
			this._newItemColorButton.TabIndex = 3;
			this._newItemColorButton.UseVisualStyleBackColor = false;
			this._newItemColorButton.Click += new EventHandler(this.OnNewItemColorButtonClick);
			// 
			// _newItemValueNumericEdit
			// 
			this._newItemValueNumericEdit.Location = new Point(149, 18);
			this._newItemValueNumericEdit.Name = "_newItemValueNumericEdit";
			this._newItemValueNumericEdit.Size = new Size(106, 20);
			this._newItemValueNumericEdit.TabIndex = 2;
			this._newItemValueNumericEdit.TextChanged += new EventHandler(this.OnNewItemValueNumericEditTextChanged);
			// 
			// _addButton
			// 
			this._addButton.CausesValidation = false;
			this._addButton.Location = new Point(109, 81);
			this._addButton.Name = "_addButton";
			this._addButton.Size = new Size(90, 24);
			this._addButton.TabIndex = 4;
			this._addButton.Text = "&Add";
			this._addButton.UseVisualStyleBackColor = true;
			this._addButton.Click += new EventHandler(this.OnAddButtonClick);
			// 
			// _colorScalePropertiesGroupBox
			// 
			this._colorScalePropertiesGroupBox.Controls.Add(this._scaleTypeComboBox);
			this._colorScalePropertiesGroupBox.Controls.Add(this._rangePropertyEditor);
			this._colorScalePropertiesGroupBox.Controls.Add(this._interpolateCheckBox);
			this._colorScalePropertiesGroupBox.Controls.Add(this._scaleTypeLabel);
			this._colorScalePropertiesGroupBox.Controls.Add(this._rangeLabel);
			this._colorScalePropertiesGroupBox.Location = new Point(253, 138);
			this._colorScalePropertiesGroupBox.Name = "_colorScalePropertiesGroupBox";
			this._colorScalePropertiesGroupBox.Size = new Size(297, 109);
			this._colorScalePropertiesGroupBox.TabIndex = 2;
			this._colorScalePropertiesGroupBox.TabStop = false;
			this._colorScalePropertiesGroupBox.Text = "Color Scale Properties";
			// 
			// _colorScalePreviewGroupBox
			// 
			this._colorScalePreviewGroupBox.Controls.Add(this._colorMapItemsPanel);
			this._colorScalePreviewGroupBox.Location = new Point(12, 12);
			this._colorScalePreviewGroupBox.Name = "_colorScalePreviewGroupBox";
			this._colorScalePreviewGroupBox.Size = new Size(235, 424);
			this._colorScalePreviewGroupBox.TabIndex = 0;
			this._colorScalePreviewGroupBox.TabStop = false;
			this._colorScalePreviewGroupBox.Text = "Edit Color Map Entries";
			// 
			// _colorMapItemsPanel
			// 
			this._colorMapItemsPanel.BorderStyle = BorderStyle.FixedSingle;
			this._colorMapItemsPanel.Controls.Add(this._editItemPanel);
			this._colorMapItemsPanel.Controls.Add(this._highDisplayValueLabel);
			this._colorMapItemsPanel.Controls.Add(this._lowDisplayValueLabel);
			this._colorMapItemsPanel.Controls.Add(this._higherEndPanel);
			this._colorMapItemsPanel.Controls.Add(this._lowerEndPanel);
			this._colorMapItemsPanel.Location = new Point(16, 19);
			this._colorMapItemsPanel.Name = "_colorMapItemsPanel";
			this._colorMapItemsPanel.Size = new Size(203, 399);
			this._colorMapItemsPanel.TabIndex = 0;
			this._colorMapItemsPanel.Tag = "";
			this._colorMapItemsPanel.Paint += new PaintEventHandler(this.OnColorMapItemsPanelPaint);
			this._colorMapItemsPanel.Leave += new EventHandler(this.OnColorMapItemsPanelLeave);
			this._colorMapItemsPanel.MouseDown += new MouseEventHandler(this.OnColorMapItemsPanelMouseDown);
			this._colorMapItemsPanel.MouseLeave += new EventHandler(this.OnColorMapItemsPanelMouseLeave);
			this._colorMapItemsPanel.MouseMove += new MouseEventHandler(this.OnColorMapItemsPanelMouseMove);
			// 
			// _editItemPanel
			// 
			this._editItemPanel.BackColor = Color.Gainsboro;
			this._editItemPanel.Controls.Add(this._editItemValueNumericEdit);
			this._editItemPanel.Controls.Add(this._removeItemButton);
			this._editItemPanel.Controls.Add(this._editItemColorButton);
			this._editItemPanel.Location = new Point(45, 41);
			this._editItemPanel.Name = "_editItemPanel";
			this._editItemPanel.Size = new Size(154, 24);
			this._editItemPanel.TabIndex = 8;
			this._editItemPanel.Visible = false;
			this._editItemPanel.Paint += new PaintEventHandler(this.OnEditItemPanelPaint);
			// 
			// _editItemValueNumericEdit
			// 
			this._editItemValueNumericEdit.InteractionMode = NumericEditInteractionModes.Text;
			this._editItemValueNumericEdit.Location = new Point(2, 2);
			this._editItemValueNumericEdit.Name = "_editItemValueNumericEdit";
			this._editItemValueNumericEdit.Size = new Size(77, 20);
			this._editItemValueNumericEdit.TabIndex = 2;
			this._editItemValueNumericEdit.TextChanged += new EventHandler(this.OnEditItemValueNumericEditTextChanged);
			this._editItemValueNumericEdit.KeyDown += new KeyEventHandler(this.OnEditItemValueNumericEditKeyDown);
			// 
			// _removeItemButton
			// 
			this._removeItemButton.BackColor = SystemColors.Control;
			this._removeItemButton.Font = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this._removeItemButton.ForeColor = Color.Red;
			this._removeItemButton.Location = new Point(125, 2);
			this._removeItemButton.Name = "_removeItemButton";
			this._removeItemButton.Size = new Size(26, 20);
			this._removeItemButton.TabIndex = 4;
			this._removeItemButton.Text = "X";
			this._removeItemButton.UseVisualStyleBackColor = false;
			this._removeItemButton.Click += new EventHandler(this.OnRemoveItemButtonClick);
			this._removeItemButton.MouseEnter += new EventHandler(this.OnMouseEnter);
			this._removeItemButton.MouseLeave += new EventHandler(this.OnMouseLeave);
			// 
			// _editItemColorButton
			// 
			this._editItemColorButton.BackColor = Color.Red;
			this._editItemColorButton.Location = new Point(81, 2);
			this._editItemColorButton.Name = "_editItemColorButton";
			this._editItemColorButton.Size = new Size(44, 20);
			this._editItemColorButton.TabIndex = 3;
			this._editItemColorButton.UseVisualStyleBackColor = false;
			this._editItemColorButton.Click += new EventHandler(this.OnEditItemColorButtonClick);
			this._editItemColorButton.MouseEnter += new EventHandler(this.OnMouseEnter);
			this._editItemColorButton.MouseLeave += new EventHandler(this.OnMouseLeave);
			// 
			// _highDisplayValueLabel
			// 
			this._highDisplayValueLabel.AutoSize = true;
			this._highDisplayValueLabel.BackColor = Color.LightGray;
			this._highDisplayValueLabel.Location = new Point(47, 25);
			this._highDisplayValueLabel.Name = "_highDisplayValueLabel";
			this._highDisplayValueLabel.Size = new Size(59, 13);
			this._highDisplayValueLabel.TabIndex = 11;
			this._highDisplayValueLabel.Text = "High Value";
			// 
			// _lowDisplayValueLabel
			// 
			this._lowDisplayValueLabel.AutoSize = true;
			this._lowDisplayValueLabel.BackColor = Color.LightGray;
			this._lowDisplayValueLabel.Location = new Point(47, 362);
			this._lowDisplayValueLabel.Name = "_lowDisplayValueLabel";
			this._lowDisplayValueLabel.Size = new Size(57, 13);
			this._lowDisplayValueLabel.TabIndex = 11;
			this._lowDisplayValueLabel.Text = "Low Value";
			// 
			// _higherEndPanel
			// 
			this._higherEndPanel.BackColor = Color.LightGray;
			this._higherEndPanel.Controls.Add(this._highColorLabel);
			this._higherEndPanel.Controls.Add(this._highColorButton);
			this._higherEndPanel.Location = new Point(45, 3);
			this._higherEndPanel.Name = "_higherEndPanel";
			this._higherEndPanel.Size = new Size(154, 22);
			this._higherEndPanel.TabIndex = 1;
			// 
			// _highColorLabel
			// 
			this._highColorLabel.AutoSize = true;
			this._highColorLabel.Location = new Point(3, 5);
			this._highColorLabel.Name = "_highColorLabel";
			this._highColorLabel.Size = new Size(62, 13);
			this._highColorLabel.TabIndex = 13;
			this._highColorLabel.Text = "High Color :";
			// 
			// _highColorButton
			// 
			this._highColorButton.BackColor = Color.White;
			this._highColorButton.Location = new Point(81, 1);
			this._highColorButton.Name = "_highColorButton";
			this._highColorButton.Size = new Size(44, 20);
			this._highColorButton.TabIndex = 0;
			this._highColorButton.UseVisualStyleBackColor = false;
			this._highColorButton.Click += new EventHandler(this.OnHighColorButtonClick);
			this._highColorButton.MouseEnter += new EventHandler(this.OnMouseEnter);
			this._highColorButton.MouseLeave += new EventHandler(this.OnMouseLeave);
			// 
			// _lowerEndPanel
			// 
			this._lowerEndPanel.BackColor = Color.LightGray;
			this._lowerEndPanel.Controls.Add(this._lowColorLabel);
			this._lowerEndPanel.Controls.Add(this._lowColorButton);
			this._lowerEndPanel.Location = new Point(44, 372);
			this._lowerEndPanel.Name = "_lowerEndPanel";
			this._lowerEndPanel.Size = new Size(154, 22);
			this._lowerEndPanel.TabIndex = 2;
			// 
			// _lowColorLabel
			// 
			this._lowColorLabel.AutoSize = true;
			this._lowColorLabel.Location = new Point(3, 5);
			this._lowColorLabel.Name = "_lowColorLabel";
			this._lowColorLabel.Size = new Size(60, 13);
			this._lowColorLabel.TabIndex = 11;
			this._lowColorLabel.Text = "Low Color :";
			// 
			// _lowColorButton
			// 
			this._lowColorButton.BackColor = Color.Black;
			this._lowColorButton.Location = new Point(81, 1);
			this._lowColorButton.Name = "_lowColorButton";
			this._lowColorButton.Size = new Size(44, 20);
			this._lowColorButton.TabIndex = 1;
			this._lowColorButton.UseVisualStyleBackColor = false;
			this._lowColorButton.Click += new EventHandler(this.OnLowColorButtonClick);
			this._lowColorButton.MouseEnter += new EventHandler(this.OnMouseEnter);
			this._lowColorButton.MouseLeave += new EventHandler(this.OnMouseLeave);
			// 
			// _addItemGroupBox
			// 
			this._addItemGroupBox.Controls.Add(this._specifyColorLabel);
			this._addItemGroupBox.Controls.Add(this._specifyValueLabel);
			this._addItemGroupBox.Controls.Add(this._newItemColorButton);
			this._addItemGroupBox.Controls.Add(this._addButton);
			this._addItemGroupBox.Controls.Add(this._newItemValueNumericEdit);
			this._addItemGroupBox.Location = new Point(253, 12);
			this._addItemGroupBox.Name = "_addItemGroupBox";
			this._addItemGroupBox.Size = new Size(297, 120);
			this._addItemGroupBox.TabIndex = 1;
			this._addItemGroupBox.TabStop = false;
			this._addItemGroupBox.Text = "Add Color Map Entries";
			// 
			// _specifyColorLabel
			// 
			this._specifyColorLabel.AutoSize = true;
			this._specifyColorLabel.Location = new Point(50, 50);
			this._specifyColorLabel.Name = "_specifyColorLabel";
			this._specifyColorLabel.Size = new Size(75, 13);
			this._specifyColorLabel.TabIndex = 13;
			this._specifyColorLabel.Text = "Specify Color :";
			// 
			// _specifyValueLabel
			// 
			this._specifyValueLabel.AutoSize = true;
			this._specifyValueLabel.Location = new Point(50, 21);
			this._specifyValueLabel.Name = "_specifyValueLabel";
			this._specifyValueLabel.Size = new Size(78, 13);
			this._specifyValueLabel.TabIndex = 12;
			this._specifyValueLabel.Text = "Specify Value :";
			// 
			// _quickTipsGroupBox
			// 
			this._quickTipsGroupBox.Controls.Add(this._quickTipsRichTextBox);
			this._quickTipsGroupBox.Location = new Point(253, 254);
			this._quickTipsGroupBox.Name = "_quickTipsGroupBox";
			this._quickTipsGroupBox.Size = new Size(297, 154);
			this._quickTipsGroupBox.TabIndex = 6;
			this._quickTipsGroupBox.TabStop = false;
			this._quickTipsGroupBox.Text = "Quick Tips";
			// 
			// _quickTipsRichTextBox
			// 
			this._quickTipsRichTextBox.BorderStyle = BorderStyle.None;
			this._quickTipsRichTextBox.Location = new Point(7, 15);
			this._quickTipsRichTextBox.Name = "_quickTipsRichTextBox";
			this._quickTipsRichTextBox.ReadOnly = true;
			this._quickTipsRichTextBox.ScrollBars = RichTextBoxScrollBars.Vertical;
			this._quickTipsRichTextBox.Size = new Size(284, 136);
			this._quickTipsRichTextBox.TabIndex = 0;
			this._quickTipsRichTextBox.TabStop = false;
			this._quickTipsRichTextBox.Text = "";
			// 
			// _errorProvider
			// 
			this._errorProvider.ContainerControl = this;
			// 
			// IntensityColorMapEditorUI
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new Size(562, 448);
			this.Controls.Add(this._quickTipsGroupBox);
			this.Controls.Add(this._colorScalePreviewGroupBox);
			this.Controls.Add(this._addItemGroupBox);
			this.Controls.Add(this._colorScalePropertiesGroupBox);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._resetButton);
			this.Controls.Add(this._cancelButton);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new Size(578, 486);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(578, 486);
			this.Name = "IntensityColorMapEditorUI";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ColorMap Editor";
			((System.ComponentModel.ISupportInitialize)(this._newItemValueNumericEdit)).EndInit();
			this._colorScalePropertiesGroupBox.ResumeLayout(false);
			this._colorScalePropertiesGroupBox.PerformLayout();
			this._colorScalePreviewGroupBox.ResumeLayout(false);
			this._colorMapItemsPanel.ResumeLayout(false);
			this._colorMapItemsPanel.PerformLayout();
			this._editItemPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._editItemValueNumericEdit)).EndInit();
			this._higherEndPanel.ResumeLayout(false);
			this._higherEndPanel.PerformLayout();
			this._lowerEndPanel.ResumeLayout(false);
			this._lowerEndPanel.PerformLayout();
			this._addItemGroupBox.ResumeLayout(false);
			this._addItemGroupBox.PerformLayout();
			this._quickTipsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Painting

		/// <summary>
		/// Paints the end bands first, then the entry segments, then the separator at x =
		/// ColorBarWidth between the bar and the tick area.
		/// </summary>
		private void DrawColorBar(PaintEventArgs e)
		{
			DrawHighColor(e);
			DrawLowColor(e);
			DrawColors(e);

			e.Graphics.DrawLine(Pens.Black, new Point(ColorBarWidth, 0), new Point(ColorBarWidth, _colorMapItemsPanel.Height));
		}

		private void DrawHighColor(PaintEventArgs e)
		{
			Rectangle highColorRectangle = new Rectangle(new Point(0, 0), new Size(ColorBarWidth, _endColorDimension));
			e.Graphics.FillRectangle(new SolidBrush(_colorScaleElement.HighColor), highColorRectangle);
		}

		private void DrawLowColor(PaintEventArgs e)
		{
			// Subtracts 2 so the low band ends inside the client area, which the FixedSingle
			// border makes 2 pixels shorter than Height.
			Rectangle lowColorRectangle = new Rectangle(new Point(0, _colorMapItemsPanel.Height - _endColorDimension - 2), new Size(ColorBarWidth, _endColorDimension));
			e.Graphics.FillRectangle(new SolidBrush(_colorScaleElement.LowColor), lowColorRectangle);
		}

		/// <summary>
		/// Each adjacent pair (i, i+1) fills the segment from the y of entry i+1 down to the y of
		/// entry i. "previous" names the next entry up the bar. For example, value 2 at y 300 and
		/// value 8 at y 100 give Y = 100 and Height = 200.
		/// </summary>
		private void DrawColors(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			ColorMapEntry currentColorMapEntry = null;
			ColorMapEntry previousColorMapEntry = null;

			int currentMapping = 0;
			int previousMapping = 0;

			for (int i = 0; i < _colorScaleElement.FilteredColorMap.Count - 1; i++)
			{
				Brush brush = null;
				Rectangle rectangle = Rectangle.Empty;

				currentColorMapEntry = _colorScaleElement.FilteredColorMap[i];
				previousColorMapEntry = _colorScaleElement.FilteredColorMap[i + 1];

				Color currentColor = currentColorMapEntry.Color;
				Color previousColor = previousColorMapEntry.Color;

				currentMapping = (int)_colorScaleElement.DataDomain.Map(currentColorMapEntry.Value, _colorScaleDisplayPanelDomain);
				previousMapping = (int)_colorScaleElement.DataDomain.Map(previousColorMapEntry.Value, _colorScaleDisplayPanelDomain);

				rectangle.Y = previousMapping;
				rectangle.Width = ColorBarWidth;

				if (previousMapping - currentMapping != 0)
				{
					rectangle.Height = Math.Abs(previousMapping - currentMapping);
				}
				else
				{
					// Entries that map to the same pixel still get a 1-pixel-high segment.
					rectangle.Height = 1;
				}

				if (_interpolateCheckBox.Checked)
				{
					// The gradient runs from the upper entry's color to the lower entry's color.
					// It is stretched 1 pixel past each edge so the fill does not pick up the
					// brush's wrapped color at the borders.
					brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, rectangle.Top - 1), new Point(0, rectangle.Bottom + 1), previousColor, currentColor);
				}
				else
				{
					// Without interpolation, the whole segment takes the lower entry's color.
					brush = new SolidBrush(currentColor);
				}

				g.FillRectangle(brush, rectangle);
				brush.Dispose();
			}

			// Handle the special case of a 1 color color map
			if (_interpolateCheckBox.Checked && currentColorMapEntry.Value == previousColorMapEntry.Value)
			{
				// After the loop, the two variables hold the last pair. Equal values mean both
				// mapped to one y, so a line marks that color.
				g.DrawLine(new Pen(currentColorMapEntry.Color), new Point(0, previousMapping), new Point(ColorBarWidth, previousMapping));
			}
		}

		private void DrawEndRegionBackgrounds(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// Starts at x 31, one pixel past the separator line, and fills the label side of both
			// end bands.
			g.FillRectangle(new SolidBrush(EndColor), 31, _colorMapItemsPanel.Height - _endColorDimension , _colorMapItemsPanel.Width, _endColorDimension);
			g.FillRectangle(new SolidBrush(EndColor), 31, 0, _colorMapItemsPanel.Width, _endColorDimension);
		}

		private void DrawMiscellaneousItemsAtLowerEnd()
		{
			// Resets the label-overlap tracker to the panel bottom. OnColorMapItemsPanelPaint
			// calls this before its tick loop for that reason.
			_previousPosition = _colorMapItemsPanel.Height;
			if (_colorScaleElement.FilteredColorMapContainsLowColor)
			{
				// "<=" when a low-color entry exists in the filtered map, and "<" otherwise. The
				// label always shows ActualRange, not Range.
				_lowDisplayValueLabel.Text = "<= " + _colorScaleElement.ActualRange.Minimum.ToString(CultureInfo.CurrentCulture);
			}
			else
			{
				_lowDisplayValueLabel.Text = "< " + _colorScaleElement.ActualRange.Minimum.ToString(CultureInfo.CurrentCulture);
			}
		}

		private void DrawMiscellaneousItemsAtHigherEnd()
		{
			if (_colorScaleElement.FilteredColorMapContainsHighColor)
			{
				_highDisplayValueLabel.Text = ">= " + _colorScaleElement.ActualRange.Maximum.ToString(CultureInfo.CurrentCulture);
			}
			else
			{
				_highDisplayValueLabel.Text = "> " + _colorScaleElement.ActualRange.Maximum.ToString(CultureInfo.CurrentCulture);
			}
		}
		
		/// <summary>
		/// Draws a horizontal tick size pixels long, starting at the bar edge.
		/// </summary>
		private void DrawTick(PaintEventArgs e, double value, int position, Color color, int size, bool drawLabel)
		{
			e.Graphics.DrawLine(new Pen(color), new Point(ColorBarWidth, position), new Point(ColorBarWidth + size, position));
			if (drawLabel)
			{
				DrawTickLabel(e, value, position, color, size);
			}
		}

		private void DrawTickLabel(PaintEventArgs e, double value, int position, Color color, int size)
		{
			PointF stringDrawPoint = PointF.Empty;

			stringDrawPoint.X = ColorBarWidth + size + 5;
			// Centers the label text vertically on the tick.
			stringDrawPoint.Y = position - (this.Font.Height / 2);

			e.Graphics.DrawString(value.ToString(CultureInfo.CurrentCulture),
				this.Font, new SolidBrush(color), stringDrawPoint);
		}

		/// <summary>
		/// Apex at the bar edge, with the base size pixels to the right and half of size above and
		/// below. For size 10 at y 200, the points are (30,200), (40,195) and (40,205).
		/// </summary>
		private static void DrawTriangle(PaintEventArgs e, int position, Color color, int size)
		{
			Graphics graphics = e.Graphics;
			int height = size;
			int width = height / 2;

			using (System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
			{
				Point start = new Point(ColorBarWidth, position);
				Point upperVertex = new Point(ColorBarWidth + height, start.Y - width);
				Point lowerVertex = new Point(ColorBarWidth + height, start.Y + width);

				graphicsPath.AddLine(start, upperVertex);
				graphicsPath.AddLine(upperVertex, lowerVertex);
				graphicsPath.AddLine(lowerVertex, start);

				SolidBrush fillBrush = new SolidBrush(color);

				graphics.FillPath(fillBrush, graphicsPath);
				graphics.DrawPath(Pens.Black, graphicsPath);
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Refilters before SetEditItemPosition indexes FilteredColorMap, then repaints. Does
		/// nothing until construction finishes.
		/// </summary>
		private void RedrawColorScale()
		{
			if (_isInitialized)
			{
				ValidateColorMap();
				SetEditItemPosition();
				Refresh();
			}
		}

		private void OnAddButtonClick(object sender, EventArgs e)
		{
			AddNewItem(_newItemValueNumericEdit.Value, _newItemColorButton.BackColor);
			// The value just added is now in the map, so it cannot be added again.
			_addButton.Enabled = false;
		}

		private void SetEditItemValue(double value)
		{
			_editItemValueNumericEdit.Text = (value.ToString(CultureInfo.CurrentCulture));
		}

		private void OnOKButtonClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OnColorMapItemsPanelPaint(object sender, PaintEventArgs e)
		{
			// Band height follows the high label. A label bottom of 38 with a 13-pixel button font
			// gives 38 + 6 + 2 = 46.
			_endColorDimension = _highDisplayValueLabel.Bottom + (_highColorButton.Font.Height / 2) + 2;
			_colorScaleDisplayPanelDomain = new LinearDomain(_colorMapItemsPanel.Height - _endColorDimension, _endColorDimension);
			_hoverArea = new Rectangle(new Point(0, _endColorDimension),
					   new Size(_colorMapItemsPanel.Width, _colorMapItemsPanel.Height - (2 * _endColorDimension)));

			int previousMapping = 0;

			DrawColorBar(e);
			DrawEndRegionBackgrounds(e);
			DrawMiscellaneousItemsAtHigherEnd();
			DrawMiscellaneousItemsAtLowerEnd();

			if (_colorScaleElement.FilteredColorMap.Count != 0)
			{
				// Without a high-color entry, the topmost entry's y is used as the reference.
				// Interior entries within one font height below it lose their label. With a
				// high-color entry, the reference stays 0.
				if (!_colorScaleElement.FilteredColorMapContainsHighColor)
				{
					previousMapping = (int)_colorScaleElement.DataDomain.Map(_colorScaleElement.FilteredColorMap[_colorScaleElement.FilteredColorMap.Count - 1].Value, _colorScaleDisplayPanelDomain);
				}

				//Loop through and draw all colormap entries.
				for (int i = 0; i < _colorScaleElement.FilteredColorMap.Count; i++)
				{
					ColorMapEntry currentColorMapEntry = _colorScaleElement.FilteredColorMap[i];

					// While the edit panel is open, the selected entry gets a triangle instead of
					// a tick.
					if (i != _selectedColorMapEntryIndex || !IsEditItemPanelVisible)
					{
						int currentMapping = (int)_colorScaleElement.DataDomain.Map(currentColorMapEntry.Value, _colorScaleDisplayPanelDomain);

						int difference = (_previousPosition - currentMapping);

						//display a tick for each entry.
						bool drawTick = true;
						// The low-color entry at index 0 and the high-color entry at the last
						// index get no tick, since the end bands show them.
						if (i == 0 && _colorScaleElement.FilteredColorMapContainsLowColor ||
							(i == _colorScaleElement.FilteredColorMap.Count - 1 && _colorScaleElement.FilteredColorMapContainsHighColor))
						{
							drawTick = false;
						}

						if (drawTick)
						{
							// A label is drawn only when at least one font height below the last
							// label. For example, a last label at y 349 and an entry at y 340
							// differ by 9, which is less than 13, so there is no label.
							bool drawLabel = difference > Font.Height;
							if (drawLabel)
							{
								if (i != 0 && i != _colorScaleElement.FilteredColorMap.Count - 1 && currentMapping - previousMapping < Font.Height)
								{
									drawLabel = false;
								}
								else
								{
									// Only labels actually drawn move the reference point.
									_previousPosition = currentMapping;
								}
							}
							DrawTick(e, currentColorMapEntry.Value, currentMapping, TickColor, TickDimension, drawLabel);
						}
					}
				}

				if (IsEditItemPanelVisible)
				{
					DrawTriangle(e,
						(int)_colorScaleElement.DataDomain.Map(_colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value, _colorScaleDisplayPanelDomain),
						SelectedTriangleColor, SelectedTriangleDimension);
				}
			}

			// The silver triangles point at the vertical centers of the high and low end panels.
			DrawTriangle(e, _higherEndPanel.Location.Y + (_higherEndPanel.Height / 2), EndTriangleColor, SelectedTriangleDimension);
			DrawTriangle(e, _lowerEndPanel.Location.Y + (_lowerEndPanel.Height / 2), EndTriangleColor, SelectedTriangleDimension);
		}
		
		private void OnMouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Arrow;
		}

		private void OnColorMapItemsPanelMouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Only the left button selects. A click that finds no entry leaves the selection and panel
		/// as they were.
		/// </summary>
		private void OnColorMapItemsPanelMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int selectedIndex = HitTest(e.X, e.Y);
				if (selectedIndex != -1)
				{
					_selectedColorMapEntryIndex = selectedIndex;
					SetEditItemPosition();
					ShowEditItemPanel();	
				}
			}
		}

		/// <summary>
		/// Up moves to higher values, which appear higher on the bar. The index is stepped back if
		/// it lands on the high-color end entry. Down does the same for the low end. With five
		/// entries including both ends, Up from index 3 reaches 4 and returns to 3.
		/// </summary>
		private void OnEditItemValueNumericEditKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				if (e.KeyCode == Keys.Up && _selectedColorMapEntryIndex < _colorScaleElement.FilteredColorMap.Count - 1)
				{
					_selectedColorMapEntryIndex++;

					if (_selectedColorMapEntryIndex == _colorScaleElement.FilteredColorMap.Count - 1 && _colorScaleElement.FilteredColorMapContainsHighColor)
					{
						_selectedColorMapEntryIndex--;
					}
				}
				else if (e.KeyCode == Keys.Down && _selectedColorMapEntryIndex > 0)
				{
					_selectedColorMapEntryIndex--;

					if (_selectedColorMapEntryIndex == 0 && _colorScaleElement.FilteredColorMapContainsLowColor)
					{
						_selectedColorMapEntryIndex++;
					}
				}
				RedrawColorScale();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Inside the strip, the cursor becomes a hand only when there are selectable entries.
		/// Otherwise the cursor is left unchanged.
		/// </summary>
		private void OnColorMapItemsPanelMouseMove(object sender, MouseEventArgs e)
		{
			if (_hoverArea.Contains(e.X, e.Y))
			{
				if (DoesColorMapContainsItems)
				{
					Cursor = Cursors.Hand;
				}
			}
			else
			{
				Cursor = Cursors.Arrow;
			}
		}
		
		private void OnResetButtonClick(object sender, EventArgs e)
		{
			Reset();
		}

		private void OnScaleTypeComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isInitialized)
			{
				if (_scaleTypeComboBox.SelectedIndex == IndexForLinearScaleType)
				{
					_colorScaleElement.ScaleType = ScaleType.Linear;
				}
				else
				{
					_colorScaleElement.ScaleType = ScaleType.Logarithmic;
				}
				ValidateValueForAddition();
				RedrawColorScale();
			}
		}

		/// <summary>
		/// Clearing _isInitialized blocks any redraw reached while the entry is removed and the
		/// panel hides. The single redraw afterwards runs with index 0, which HideEditItemPanel
		/// sets, instead of a stale index.
		/// </summary>
		private void OnRemoveItemButtonClick(object sender, EventArgs e)
		{
			if (_colorScaleElement.FilteredColorMap.Count != 0)
			{
				_isInitialized = false;
				// The entry is looked up in the filtered list but removed from the full ColorMap.
				ColorMapEntry itemToRemove = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex];
				_colorScaleElement.ColorMap.Remove(itemToRemove);
				HideEditItemPanel();
				_isInitialized = true;
				RedrawColorScale();
			}
			ValidateValueForAddition(); 
		}

		private void OnNewItemColorButtonClick(object sender, EventArgs e)
		{
			Color selectedColor = Color.Empty;
			DialogResult dialogResult = GetColor(out selectedColor);

			if (dialogResult == DialogResult.OK)
			{
				_newItemColorButton.BackColor = selectedColor;
			}
			// Repaints whether or not a color was chosen.
			Refresh();
		}

		private void OnLowColorButtonClick(object sender, EventArgs e)
		{
			// Closing the edit panel first resets the selection before the end color changes.
			HideEditItemPanel();
			Color selectedColor = Color.Empty;
			DialogResult dialogResult = GetColor(out selectedColor);

			if (dialogResult == DialogResult.OK)
			{
				_colorScaleElement.LowColor = selectedColor;
				_lowColorButton.BackColor = _colorScaleElement.LowColor;
				RedrawColorScale();
			}
		}

		private void OnHighColorButtonClick(object sender, EventArgs e)
		{
			HideEditItemPanel();
			Color selectedColor = Color.Empty;
			DialogResult dialogResult = GetColor(out selectedColor);

			if (dialogResult == DialogResult.OK)
			{
				_colorScaleElement.HighColor = selectedColor;
				_highColorButton.BackColor = _colorScaleElement.HighColor;
				RedrawColorScale();
			}
		}

		private void OnEditItemColorButtonClick(object sender, EventArgs e)
		{
			Color selectedColor = Color.Empty;
			DialogResult dialogResult = GetColor(out selectedColor);

			if (dialogResult == DialogResult.OK)
			{
				_editItemColorButton.BackColor = selectedColor;
				// Passes the selected entry's value with the new color to ColorMap.Add. The Add
				// button's state is then rechecked against the changed map.
				_colorScaleElement.ColorMap.Add(_colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value, selectedColor);
				ValidateValueForAddition();

				RedrawColorScale();
			}
		}

		private void OnEditItemPanelPaint(object sender, PaintEventArgs e)
		{
			// The panel's border is drawn around the panel's client area, minus one pixel on width and
			// height so the right and bottom edges stay visible.
			e.Graphics.DrawRectangle(new Pen(EditItemPanelBorderColor), 0, 0, _editItemPanel.ClientSize.Width - 1, _editItemPanel.ClientSize.Height - 1);
		}

		/// <summary>
		/// Leaving the preview panel closes the inline editor.
		/// </summary>
		private void OnColorMapItemsPanelLeave(object sender, EventArgs e)
		{
			HideEditItemPanel();
		}

		private void ValidateValueForAddition()
		{
			ValidateValueForAddition(_newItemValueNumericEdit.Value);
		}

		/// <summary>
		/// Disables Add when the value is already in the full ColorMap, is not positive on a
		/// logarithmic scale, or is outside Range (not ActualRange). For example, 0 on a log scale
		/// and 12 with range 0..10 are both rejected.
		/// </summary>
		private void ValidateValueForAddition(double value)
		{
			if (_colorScaleElement.ColorMap.Contains(value) ||
				(_colorScaleElement.ScaleType == ScaleType.Logarithmic && value <= 0.0) ||
				!_colorScaleElement.Range.Contains(value))
			{
				_addButton.Enabled = false;
			}
			else
			{
				_addButton.Enabled = true;
			}
		}

		private void OnInterpolateCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			if (_isInitialized)
			{
				// Writes and repaints only on a real change, so setting the box to its current
				// value does nothing.
				if (_colorScaleElement.InterpolateColor != _interpolateCheckBox.Checked)
				{
					_colorScaleElement.InterpolateColor = _interpolateCheckBox.Checked;
					RedrawColorScale();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the handler attached in the constructor, so the element no longer holds
				// or calls this form after disposal.
				_colorScaleElement.RangeChanged -= new Restricted.ControlElementEventHandler(OnColorScaleElementRangeChanged);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A new range can move the pending value in or out of range, so the Add button's state is
		/// rechecked.
		/// </summary>
		private void OnColorScaleElementRangeChanged(object sender, Restricted.ControlElementEventArgs e)
		{
			ValidateValueForAddition();
		}

		private void InitializeQuickTips()
		{
			// Matches the form background so the read-only tips read as plain text.
			_quickTipsRichTextBox.BackColor = BackColor;
			_quickTipsRichTextBox.Text = QuickTipsText;
			MakeQuickTipHeadingsBold();
		}

		private void MakeQuickTipHeadingsBold()
		{
			// Selects each heading by its position in QuickTipsText and bolds it. The selection is
			// left on the second heading.
			_quickTipsRichTextBox.Select(QuickTipsText.IndexOf(QuickTipsHeadingAdd, StringComparison.CurrentCulture), QuickTipsHeadingAdd.Length);
			_quickTipsRichTextBox.SelectionFont = new Font(_quickTipsRichTextBox.Font, FontStyle.Bold);

			_quickTipsRichTextBox.Select(QuickTipsText.IndexOf(QuickTipsHeadingEditDelete, StringComparison.CurrentCulture), QuickTipsHeadingEditDelete.Length);
			_quickTipsRichTextBox.SelectionFont = new Font(_quickTipsRichTextBox.Font, FontStyle.Bold);
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Refilters the map against the range. When only the two end entries remain, there is
		/// nothing to edit, so the panel is closed.
		/// </summary>
		private void ValidateColorMap()
		{
			_colorScaleElement.FilterColorMapWithRange();
			if (_colorScaleElement.FilteredColorMap.Count == 2 &&
					_colorScaleElement.FilteredColorMapContainsHighColor &&
					_colorScaleElement.FilteredColorMapContainsLowColor)
			{
				HideEditItemPanel();
			}
		}

		/// <summary>
		/// Runs only when a selectable entry exists. It centers the edit panel on the selected
		/// entry's tick: a tick at y 200 with a 24-pixel panel gives a top of 188. It then loads
		/// the entry's value and color into the panel.
		/// </summary>
		private void SetEditItemPosition()
		{
			if (_colorScaleElement.FilteredColorMap.Count > 2
					|| !_colorScaleElement.FilteredColorMapContainsHighColor
					|| !_colorScaleElement.FilteredColorMapContainsLowColor)
			{
				int tickLocation = (int)_colorScaleElement.DataDomain.Map(_colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value, _colorScaleDisplayPanelDomain);
				tickLocation = tickLocation - (_editItemPanel.Height / 2);

				int editPanelX = _editItemPanel.Location.X;

				_editItemPanel.Location = new Point(editPanelX, tickLocation);

				//Set the editItemValueNumericEdit to display the selected value
				SetEditItemValue(_colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value);

				//Set the color button to the selected color.
				_editItemColorButton.BackColor = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Color;

				// Focus moves only when the panel is already open, so repositioning a hidden panel
				// does not steal focus.
				if (IsEditItemPanelVisible)
				{
					(_editItemValueNumericEdit as Control).Select();
				}
			}
			else
			{
				HideEditItemPanel();
			}
		}

		/// <summary>
		/// Returns the index of the entry nearest y, skipping the low and high end entries. Because
		/// the test is "&lt;=", ties go to the higher index. Returns -1 for an empty map, a point
		/// outside the strip, or a map with only end entries.
		/// </summary>
		private int HitTest(int x, int y)
		{
			if (_colorScaleElement.FilteredColorMap.Count > 0)
			{
				if (_hoverArea.Contains(new Point(x, y)))
				{
					double minDistance = double.PositiveInfinity;
					int index = -1;

					int currentYPosition = y;
					double entryYPosition;

					for (int i = 0; i < _colorScaleElement.FilteredColorMap.Count; i++)
					{
						//skip high and low entries if they exist
						if ((i == 0 && _colorScaleElement.FilteredColorMapContainsLowColor)
							|| (i == _colorScaleElement.FilteredColorMap.Count - 1 && _colorScaleElement.FilteredColorMapContainsHighColor))
						{
							continue;
						}
						entryYPosition = _colorScaleElement.DataDomain.Map(_colorScaleElement.FilteredColorMap[i].Value, _colorScaleDisplayPanelDomain);

						if (Math.Abs(currentYPosition - entryYPosition) <= minDistance)
						{
							minDistance = Math.Abs(currentYPosition - entryYPosition);
							index = i;
						}
					}
					if (index >= 0 && index < _colorScaleElement.FilteredColorMap.Count)
					{
						return index;
					}
				}
			}
			return -1;
		}

		private DialogResult GetColor(out Color selectedColor)
		{
			DialogResult dialogResult = _colorDialog.ShowDialog(this);
			// The color is read even when the dialog was cancelled. Callers use it only when the
			// result is OK.
			selectedColor = _colorDialog.Color;
			return dialogResult;
		}
		
		/// <summary>
		/// Add a new item to the color scale which will be drawn on the panel (on paint event).
		/// </summary>
		private void AddNewItem(double value, Color color)
		{
			// Nothing here checks for duplicates. The Add button's enabled state, kept by
			// ValidateValueForAddition, is the only gate.
			_colorScaleElement.ColorMap.Add(new ColorMapEntry(value, color));
			
			_newItemValueNumericEdit.Focus();
			RedrawColorScale();
		}

		/// <summary>
		/// Edit the value of the item which is being edited via the settings panel.
		/// </summary>
		private bool ValueEdited(double value)
		{
			bool commit = false;

			if (_colorScaleElement.FilteredColorMap.Count >= 2)
			{
				ColorMapEntry itemToEdit = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex];

				if (value <= 0 && _colorScaleElement.ScaleType == ScaleType.Logarithmic)
				{
					_editItemValueNumericEdit.Text = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value.ToString(CultureInfo.CurrentCulture);
					_editItemValueNumericEdit.Focus();
				}
				else if (!Range.Contains(value))
				{
					_editItemValueNumericEdit.Text = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value.ToString(CultureInfo.CurrentCulture);
					_editItemValueNumericEdit.Focus();
				}
				else if (!_colorScaleElement.ColorMap.Contains(value))
				{
					commit = true;
					_colorScaleElement.ColorMap.Add(value, itemToEdit.Color);
					_colorScaleElement.ColorMap.Remove(itemToEdit);
					_colorScaleElement.FilterColorMapWithRange();
					_selectedColorMapEntryIndex = _colorScaleElement.FilteredColorMap.IndexOf(value);
				}
				 else if (_colorScaleElement.ColorMap.Contains(value) && itemToEdit.Value != value)
				{
					SetEditItemValue(_colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex].Value);
				}
				 
				RedrawColorScale();
			}
			return commit;
		}
		
		/// <summary>
		/// With _isInitialized cleared, setting the checkbox, combo box and Range applies the
		/// defaults without per-step repaints. A single redraw follows at the end.
		/// </summary>
		private void Reset()
		{
			_isInitialized = false;

			_colorScaleElement.ColorMap.Clear();
			_selectedColorMapEntryIndex = 0;

			_colorScaleElement.LowColor = ColorScaleElement.DefaultLowColor;
			_colorScaleElement.HighColor = ColorScaleElement.DefaultHighColor;

			_lowColorButton.BackColor = ColorScaleElement.DefaultLowColor;
			_highColorButton.BackColor = ColorScaleElement.DefaultHighColor;

			_interpolateCheckBox.Checked = true;
			_colorScaleElement.InterpolateColor = DefaultColorScaleInterpolation;
			_colorScaleElement.ScaleType = DefaultScaleType;
			SetScaleTypeComboBox();

			Range = DefaultLinearRange;
			// Writing this text fires TextChanged, which parses "0, 10" and sets the same Range
			// again.
			_rangePropertyEditor.Text = Range.Minimum.ToString(CultureInfo.CurrentCulture) + ", " + Range.Maximum.ToString(CultureInfo.CurrentCulture);

			_isInitialized = true;

			_newItemValueNumericEdit.Focus();

			ValidateValueForAddition();

			RedrawColorScale();
		}

		private void SetScaleTypeComboBox()
		{
			if (_colorScaleElement.ScaleType == ScaleType.Linear)
			{
				_scaleTypeComboBox.SelectedIndex = IndexForLinearScaleType;
			}
			else
			{
				_scaleTypeComboBox.SelectedIndex = IndexForLogarithmicScaleType;
			}
		}

		private void ShowEditItemPanel()
		{
			// Invalidate repaints the preview so the selected tick turns into a triangle.
			_editItemPanel.Visible = true;
			_colorMapItemsPanel.Invalidate();
			(_editItemValueNumericEdit as Control).Focus();
		}
		
		/// <summary>
		/// Acts only when the panel is open. It resets the selection to 0 and returns focus to the
		/// new-value field.
		/// </summary>
		private void HideEditItemPanel()
		{
			if (IsEditItemPanelVisible)
			{
				_selectedColorMapEntryIndex = 0;
				_editItemPanel.Visible = false;
				_colorMapItemsPanel.Invalidate();
				(_newItemValueNumericEdit as Control).Focus();
			}
		}

		#endregion

		private void OnNewItemValueNumericEditTextChanged(object sender, EventArgs e)
		{
			_errorProvider.SetIconPadding(_newItemValueNumericEdit, ErrorProviderIconPaddingDefault);
			
			double value;
			// Validates with the parsed text rather than the control's Value. On unparsable text,
			// the error shows but the Add button keeps its previous state.
			if (Double.TryParse(_newItemValueNumericEdit.Text, out value))
			{
				_errorProvider.SetError(_newItemValueNumericEdit, string.Empty);
				ValidateValueForAddition(value);
			}
			else
			{
				_errorProvider.SetError(_newItemValueNumericEdit, ErrorProviderMessageInvalidNumber);
			}
		}

		private void OnRangePropertyEditorTextChanged(object sender, EventArgs e)
		{
			ValidateAndUpdateRange(_rangePropertyEditor.Text);
		}

		private void ValidateAndUpdateRange(string rangeString)
		{
			try
			{
				_errorProvider.SetIconPadding(_rangePropertyEditor, ErrorProviderIconPaddingDefault);
				// Both a parse exception and an empty result show the range error. A parsed range
				// still passes through the Range setter, which ignores NaN or infinite bounds
				// silently.
				Range rangeValue = Range.Parse(rangeString);
				if (rangeValue != Range.Empty)
				{
					_errorProvider.SetError(_rangePropertyEditor, string.Empty);
					Range = rangeValue;
				}
				else
				{
					_errorProvider.SetError(_rangePropertyEditor, ErrorProviderMessageInvalidRange);
				}
			}
			catch
			{
				_errorProvider.SetError(_rangePropertyEditor, ErrorProviderMessageInvalidRange);
			}
		}

		private void OnEditItemValueNumericEditTextChanged(object sender, EventArgs e)
		{
			_errorProvider.SetIconPadding(_editItemValueNumericEdit, ErrorProviderIconPaddingEditValue);
			
			double editedValue;
			if (double.TryParse(_editItemValueNumericEdit.Text, out editedValue))
			{
				ValidateValueForEdit(editedValue);
			}
			else
			{
				_errorProvider.SetError(_editItemValueNumericEdit, ErrorProviderMessageInvalidNumber);
			}
		}
		
		/// <summary>
		/// Applies the same rules as ValueEdited but only sets or clears the error message, leaving
		/// the map unchanged. The entry's own current value passes as valid.
		/// </summary>
		private void ValidateValueForEdit(double editedValue)
		{
			if (_colorScaleElement.FilteredColorMap.Count >= 2)
			{
				ColorMapEntry itemToEdit = _colorScaleElement.FilteredColorMap[_selectedColorMapEntryIndex];

				if (editedValue <= 0 && _colorScaleElement.ScaleType == ScaleType.Logarithmic)
				{
					_errorProvider.SetError(_editItemValueNumericEdit, ErrorProviderMessageOutOfRange);
				}
				else if (!Range.Contains(editedValue))
				{
					_errorProvider.SetError(_editItemValueNumericEdit, ErrorProviderMessageOutOfRange);
				}
				else if (_colorScaleElement.ColorMap.Contains(editedValue) && itemToEdit.Value != editedValue)
				{
					_errorProvider.SetError(_editItemValueNumericEdit, ErrorProviderMessageValuePresent);
				}
				else
				{
					_errorProvider.SetError(_editItemValueNumericEdit, string.Empty);
				}
			}
		}
	}
}
