/*
 * Modal dialog for picking or typing an elapsed-time format string while previewing it against a
 * sample value. Preset rows come from the single entry in FormatStringCategories, and each row
 * shows a format beside that format applied to the sample. _currentValue holds the last sample
 * that parsed, and every preview goes through FormatValue. Editing the sample refreshes both the
 * rows and the preview label, while editing or picking a format refreshes only the label. A
 * FormatException from the typed format disables OK until it previews cleanly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using NationalInstruments.Internal;

namespace NationalInstruments.UI.Internal.Design
{
	internal class ElapsedTimeFormatEditorDialog : ModalEditorDialog
	{
		#region Private data

		/// <summary>
		/// Sub-item positions within a list row: column 0 holds the format text and column 1 its
		/// preview.
		/// </summary>
		private const int FormatStringIndex = 0;
		private const int FormatPreviewIndex = 1;

		private object _currentValue;
		private FormatString _defaultFormatter;

		private Label _formatLabel;
		private ColumnHeader _formatPreviewColumn;
		private ColumnHeader _formatStringColumn;
		private Label _formatStringLabel;
		private TextBox _formatString;
		private Label _sampleValueLabel;
		private TextBox _sampleValue;
		private GroupBox _samplePreviewGroup;
		private Label _previewLabel;
		private ListView _formatStrings;
		private ErrorProvider _error;
		private IContainer components;
		#endregion

		#region Format strings and categories data
		/// <summary>
		/// The opening sample is built once from the current clock ticks, when the class is first
		/// used.
		/// </summary>
		private static readonly TimeSpan DefaultTimeSpan = new TimeSpan(System.DateTime.Now.Ticks);
		
		private static readonly ElapsedTimeFormatEditorDialog.FormatStringCategory[] FormatStringCategories =
			new ElapsedTimeFormatEditorDialog.FormatStringCategory[]
				{
					new ElapsedTimeFormatStrings(),
				};

		/// <summary>
		/// A named group of preset format strings; the sealed ToString returns the name, so the
		/// object displays by its name wherever ToString is used.
		/// </summary>
		private abstract class FormatStringCategory
		{
			public abstract string CategoryName { get; }
			public abstract FormatStringMode Mode { get; }
			public abstract string[] GetFormatStrings();
			public sealed override string ToString()
			{
				return CategoryName;
			}
		}
		
		private class ElapsedTimeFormatStrings : FormatStringCategory
		{
			/// <summary>
			/// GetFormatStrings hands back this same array on every call, so a change made to it by
			/// one caller would appear in later listings.
			/// </summary>
			private static readonly string[] FormatStringItems = ElapsedTimeHelper.DefaultFormatsForDesigners;

			public override string CategoryName
			{
				get
				{
					return UIDesignStrings.FormatStringEditorCategoryListboxItemTime;
				}
			}

			public override FormatStringMode Mode
			{
				get
				{
					return FormatStringMode.ElapsedTime;
				}
			}

			public override string[] GetFormatStrings()
			{
				return FormatStringItems;
			}
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Order matters here. Setting the sample text raises OnSampleValueTextChanged, which
		/// parses the text into _currentValue before any rows exist. PopulateFormatCategoryItems
		/// then adds the rows with their previews and puts the first preset into the format box.
		/// </summary>
		public ElapsedTimeFormatEditorDialog()
		{
			InitializeComponent();
			_currentValue = DefaultTimeSpan;
			_sampleValue.Text = DefaultTimeSpan.ToString();
			PopulateFormatCategoryItems();
		}

		/// <summary>
		/// formatter must not be null, because its Format is read at once; its text replaces the
		/// preset that the chained constructor placed in the format box.
		/// </summary>
		public ElapsedTimeFormatEditorDialog(FormatString formatter, Array formatStringModeCollection)
			: this()
		{
			_defaultFormatter = formatter;
			_formatString.Text = formatter.Format;
			return;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// If the initial format is empty, selecting the first row makes
		/// OnFormatStringsSelectedIndexChanged copy that preset into the format box.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_defaultFormatter != null)
			{
				_formatString.Text = _defaultFormatter.Format;

				if ((_formatString.Text.Length == 0) && (_formatStrings.Items.Count > 0))
				{
					_formatStrings.Items[(int)FormatStringIndex].Selected = true;
				}
			}
			return;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Creates and lays out the controls and wires the four event handlers; _okButton,
		/// _cancelButton and _separator come from the base dialog and only get tab indices here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			_formatLabel = new Label();
			_formatStrings = new ListView();
			_formatStringColumn = new ColumnHeader();
			_formatPreviewColumn = new ColumnHeader();
			_formatStringLabel = new Label();
			_formatString = new TextBox();
			_sampleValueLabel = new Label();
			_sampleValue = new TextBox();
			_samplePreviewGroup = new GroupBox();
			_previewLabel = new Label();
			_error = new ErrorProvider(components);
			_samplePreviewGroup.SuspendLayout();
			((ISupportInitialize)_error).BeginInit();
			this.SuspendLayout();
			//
			// _okButton
			//
			_okButton.TabIndex = 11;
			//
			// _cancelButton
			//
			_cancelButton.TabIndex = 12;
			//
			// _separator
			//
			_separator.TabIndex = 10;
			//
			// _formatLabel
			//
			_formatLabel.AutoSize = true;
			_formatLabel.Location = new Point(10, 8);
			_formatLabel.Margin = new Padding(4, 0, 4, 0);
			_formatLabel.Name = "_formatLabel";
			_formatLabel.Size = new Size(44, 13);
			_formatLabel.TabIndex = 3;
			_formatLabel.Text = "Formats";
			//
			// _formatStrings
			//
			_formatStrings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_formatStrings.Columns.AddRange(new ColumnHeader[] { _formatStringColumn, _formatPreviewColumn });
			_formatStrings.FullRowSelect = true;
			_formatStrings.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			_formatStrings.HideSelection = false;
			_formatStrings.Location = new Point(13, 26);
			_formatStrings.Margin = new Padding(4, 3, 4, 3);
			_formatStrings.MultiSelect = false;
			_formatStrings.Name = "_formatStrings";
			_formatStrings.Size = new Size(502, 152);
			_formatStrings.TabIndex = 4;
			_formatStrings.UseCompatibleStateImageBehavior = false;
			_formatStrings.View = View.Details;
			_formatStrings.SelectedIndexChanged += new EventHandler(OnFormatStringsSelectedIndexChanged);
			//
			// _formatStringColumn
			//
			_formatStringColumn.Text = "Format String";
			_formatStringColumn.Width = 120;
			//
			// _formatPreviewColumn
			//
			_formatPreviewColumn.Text = "Preview";
			_formatPreviewColumn.Width = 377;
			//
			// _formatStringLabel
			//
			_formatStringLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_formatStringLabel.AutoSize = true;
			_formatStringLabel.Location = new Point(10, 184);
			_formatStringLabel.Margin = new Padding(4, 0, 4, 0);
			_formatStringLabel.Name = "_formatStringLabel";
			_formatStringLabel.Size = new Size(72, 13);
			_formatStringLabel.TabIndex = 5;
			_formatStringLabel.Text = "Format String:";
			//
			// _formatString
			//
			_formatString.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_formatString.Location = new Point(10, 204);
			_formatString.Margin = new Padding(4, 3, 4, 3);
			_formatString.Name = "_formatString";
			_formatString.Size = new Size(210, 20);
			_formatString.TabIndex = 6;
			_formatString.TextChanged += new EventHandler(OnFormatStringTextChanged);
			_formatString.Enter += new EventHandler(OnFormatStringEnter);
			//
			// _sampleValueLabel
			//
			_sampleValueLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_sampleValueLabel.AutoSize = true;
			_sampleValueLabel.Location = new Point(10, 228);
			_sampleValueLabel.Margin = new Padding(4, 0, 4, 0);
			_sampleValueLabel.Name = "_sampleValueLabel";
			_sampleValueLabel.Size = new Size(72, 13);
			_sampleValueLabel.TabIndex = 7;
			_sampleValueLabel.Text = "Sample Value";
			//
			// _sampleValue
			//
			_sampleValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_sampleValue.Location = new Point(10, 248);
			_sampleValue.Margin = new Padding(4, 3, 4, 3);
			_sampleValue.Name = "_sampleValue";
			_sampleValue.Size = new Size(210, 20);
			_sampleValue.TabIndex = 8;
			_sampleValue.TextChanged += new EventHandler(OnSampleValueTextChanged);
			//
			// _samplePreviewGroup
			//
			_samplePreviewGroup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_samplePreviewGroup.Controls.Add(_previewLabel);
			_samplePreviewGroup.Location = new Point(226, 184);
			_samplePreviewGroup.Margin = new Padding(4, 3, 4, 3);
			_samplePreviewGroup.Name = "_samplePreviewGroup";
			_samplePreviewGroup.Padding = new Padding(4, 3, 4, 3);
			_samplePreviewGroup.Size = new Size(293, 84);
			_samplePreviewGroup.TabIndex = 9;
			_samplePreviewGroup.TabStop = false;
			_samplePreviewGroup.Text = "Sample Preview";
			//
			// _previewLabel
			//
			_previewLabel.Dock = DockStyle.Fill;
			_previewLabel.Location = new Point(4, 16);
			_previewLabel.Margin = new Padding(4, 0, 4, 0);
			_previewLabel.Name = "_previewLabel";
			_previewLabel.Size = new Size(285, 65);
			_previewLabel.TabIndex = 0;
			_previewLabel.TextAlign = ContentAlignment.MiddleCenter;
			//
			// _error
			//
			_error.ContainerControl = this;
			_error.DataMember = "";
			//
			// ElapsedTimeFormatEditorDialog
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(530, 323);
			this.Controls.Add(_sampleValueLabel);
			this.Controls.Add(_formatStringLabel);
			this.Controls.Add(_sampleValue);
			this.Controls.Add(_formatString);
			this.Controls.Add(_samplePreviewGroup);
			this.Controls.Add(_formatLabel);
			this.Controls.Add(_formatStrings);
			this.Margin = new Padding(5, 3, 5, 3);
			this.MinimumSize = new Size(537, 350);
			this.Name = "ElapsedTimeFormatEditorDialog";
			this.Text = "Elapsed Time Format Editor";
			this.Controls.SetChildIndex(_formatStrings, 0);
			this.Controls.SetChildIndex(_formatLabel, 0);
			this.Controls.SetChildIndex(_samplePreviewGroup, 0);
			this.Controls.SetChildIndex(_formatString, 0);
			this.Controls.SetChildIndex(_sampleValue, 0);
			this.Controls.SetChildIndex(_formatStringLabel, 0);
			this.Controls.SetChildIndex(_sampleValueLabel, 0);
			this.Controls.SetChildIndex(_okButton, 0);
			this.Controls.SetChildIndex(_cancelButton, 0);
			this.Controls.SetChildIndex(_separator, 0);
			_samplePreviewGroup.ResumeLayout(false);
			((ISupportInitialize)_error).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The raw text of the format box, whether typed or picked, read by the property editor
		/// after OK.
		/// </summary>
		public string FormatString
		{
			get { return _formatString.Text; }
		}

		public FormatStringMode FormatMode
		{
			get { return FormatStringMode.ElapsedTime; }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Rows are added with empty previews first, then filled in one pass by
		/// UpdateFormatCategoryItemsPreview.
		/// </summary>
		private void PopulateFormatCategoryItems(FormatStringCategory formatCategory, object formatValue)
		{
			foreach (string formatString in formatCategory.GetFormatStrings())
			{
				_formatStrings.Items.Add(new ListViewItem(new string[] { formatString, string.Empty }));
			}

			UpdateFormatCategoryItemsPreview(formatValue);

			return;
		}

		private void PopulateFormatCategoryItems()
		{
			_formatStrings.Items.Clear();
			FormatStringCategory category = FormatStringCategories[0];
			PopulateFormatCategoryItems(category, _currentValue);

			if (_formatStrings.Items.Count > 0)
			{
				_formatString.Text = _formatStrings.Items[0].SubItems[0].Text;
			}
			return;
		}

		private void UpdateFormatCategoryItemsPreview(object formatValue)
		{
			foreach (ListViewItem item in _formatStrings.Items)
			{
				string formatString = item.SubItems[FormatStringIndex].Text;
				item.SubItems[FormatPreviewIndex].Text = FormatValue(formatString, formatValue);
			}
			return;
		}

		private void UpdatePreview(string formatString, object formatValue)
		{
			_previewLabel.Text = FormatValue(formatString, formatValue);
			return;
		}

		private void UpdatePreview(object formatValue)
		{
			UpdatePreview(_formatString.Text, formatValue);
			return;
		}

		/// <summary>
		/// A TimeSpan is converted to a double by DataConverter and then formatted in elapsed-time
		/// mode; any other value previews as 0.0.
		/// </summary>
		private string FormatValue(string format, object formatValue)
		{
			double val = 0.0;
			if (formatValue is TimeSpan)			
				val = (double)DataConverter.Convert((TimeSpan)formatValue, typeof(double));

			return (new FormatString(FormatMode, format)).FormatDouble(val);
		}

		private void OnFormatStringsSelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselecting, as OnFormatStringEnter does, also raises this event with nothing
			// selected; returning here keeps the typed text from being overwritten.
			if (_formatStrings.SelectedIndices.Count == 0)
			{
				return;
			}

			string formatString = 
				_formatStrings.Items[_formatStrings.SelectedIndices[0]].SubItems[FormatStringIndex].Text;

			_formatString.Text = formatString;
			UpdatePreview(formatString, _currentValue);
			
			return;
		}

		/// <summary>
		/// On a parse failure the error icon shows on the sample box, and _currentValue keeps the
		/// last good sample, so the previews stay as they were.
		/// </summary>
		private void OnSampleValueTextChanged(object sender, EventArgs e)
		{
			try
			{
				ClearError(_sampleValue);
				string text = _sampleValue.Text.Trim();
				_currentValue = ElapsedTimeHelper.Parse(text, System.Globalization.CultureInfo.CurrentCulture );
				UpdateFormatCategoryItemsPreview(_currentValue);
				OnFormatStringTextChanged(sender, e);
			}
			catch (FormatException ex)
			{
				SetError(_sampleValue, ex.Message);
			}
			catch (OverflowException ex)
			{
				SetError(_sampleValue, ex.Message);
			}
			return;
		}

		private void OnFormatStringTextChanged(object sender, EventArgs e)
		{
			try
			{
				ClearError(_formatString);
				UpdatePreview(_formatString.Text, _currentValue);
				OkButton.Enabled = true;
			}
			catch (FormatException ex)
			{
				SetError(_formatString, ex.Message);
				OkButton.Enabled = false;
			}
			return;
		}

		private void SetError(Control control, string message)
		{
			_error.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
			// Negative padding moves the icon eight pixels in over the control's right edge.
			_error.SetIconPadding(control, -8);
			_error.SetError(control, message);
			return;
		}

		private void ClearError(Control control)
		{
			// An empty message removes the icon for that control.
			_error.SetError(control, String.Empty);
			return;
		}

		private void OnFormatStringEnter(object sender, EventArgs e)
		{
			// This makes sure no sample items are selected when the FormatString
			// text box is entered.
			foreach (ListViewItem item in _formatStrings.SelectedItems)
			{
				item.Selected = false;
			}
			return;
		}

		#endregion
    }
}
