/*
 * A modal editor lets the user choose a format mode, then a category of preset format strings,
 * then a preset or a hand-typed format, and previews each one against a sample value. The mode
 * combo box filters the static category table into the category list. Selecting a category fills
 * the format list with each format and its preview. Selecting a format copies it into the text
 * box, which renders the main preview and enables or disables OK. Text typed as the sample value
 * is parsed according to the current mode into one shared current value that every preview reads.
 * The constructor builds the Numeric categories, and OnLoad later fills the mode combo and applies
 * any default formatter.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Enables selection of .NET format strings to be used to format data.
    /// </summary>
    internal class FormatStringEditorDialog : ModalEditorDialog
    {
        /// <summary>
        /// Both sample times are captured once, when the class is first initialized, so every
        /// dialog opened in the process starts from those moments rather than from the time it was
        /// opened.
        /// </summary>
        private static readonly DateTime DefaultTime = DateTime.Now;
        private static readonly DateTime DefaultDateTime = DateTime.Now;
        /// <summary>
        /// Sample value used for the Numeric and Engineering modes, both at construction and
        /// whenever one of those modes is chosen.
        /// </summary>
        private const double DefaultSampleValue = 1234.567;

        /// <summary>
        /// Each subclass supplies a display name, the mode its formats belong to, and a fixed array
        /// of formats. ToString is sealed to return CategoryName, because the ListBox shows each
        /// item by its ToString text.
        /// </summary>
        private abstract class FormatStringCategory
        {
            public abstract string CategoryName { get; }
            public abstract FormatStringMode Mode { get; }
            public abstract string[] GetFormatStrings();
            public sealed override string ToString()
            {
                return this.CategoryName;
            }
        }

        private class NumberFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemNumber; }
            }

            /// <summary>
            /// GetFormatStrings returns this same array instance on every call, so callers must not
            /// modify it; the same holds for every category below.
            /// </summary>
            private static readonly string[] FormatStringItems =
                new string[] {
                    "F0",
                    "F3",
                    "0.###",
                    "F6",
                    "0.######",
                    "X",
                    "x5"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Numeric; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class ScientificFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemScientific; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "e0",
                    "E0",
                    "e3",
                    "E3",
                    "e6",
                    "E6"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Numeric; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class PercentageFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemPercentage; }
            }

            /// <summary>
            /// Each pattern appears with a quoted '%' and with a bare %. In .NET custom numeric
            /// format strings, the quoted form is a literal sign, while the bare one also scales
            /// the value by 100.
            /// </summary>
            private static readonly string[] FormatStringItems =
                new string[] {
                    "0.###'%'",
                    "0.#0'%'",
                    "0.###%",
                    "0.#0%"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Numeric; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class CurrencyFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemCurrency; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "C0",
                    "C2"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Numeric; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class SpecialFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemSpecial; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "0.00 °F",
                    "0.00 °C"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Numeric; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class ElapsedTimeFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                // This category uses the same display name as the Time category, but the two never
                // appear together, because the category list holds only categories whose Mode
                // matches the selected mode.
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemTime; }
            }

            /// <summary>
            /// Taken as is from ElapsedTimeHelper and handed out directly by GetFormatStrings.
            /// </summary>
            private static readonly string[] FormatStringItems = ElapsedTimeHelper.DefaultFormatsForDesigners;

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.ElapsedTime; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class TimeFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemTime; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "h:mm",
                    "m:ss",
                    "s.fff",
                    "h'h':m'm':s's'",
                    "h:mm:ss tt",
                    "h:mm:ss t"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.DateTime; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class DateFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemDate; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "M/d",
                    "M/d/yy",
                    "MM/dd/yy",
                    "MMM d, yyyy",
                    "MMM d",
                    "MMMM d",
                    "ddd",
                    "dddd"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.DateTime; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class EngineeringNotationFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemEngineeringNotation; }
            }

            /// <summary>
            /// This is the first of three categories sharing the Engineering mode, so choosing
            /// Engineering lists Notation, SI units and Symbolic together.
            /// </summary>
            private static readonly string[] FormatStringItems =
                new string[] {
                    "ee0",
                    "EE0",
                    "eee0",
                    "EEE0",
                    "ee",
                    "EE",
                    "eee",
                    "EEE"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Engineering; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class EngineeringSIFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemSIUnits; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "s0",
                    "ss0",
                    "S0",
                    "SS0",
                    "s",
                    "ss",
                    "S",
                    "SS"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Engineering; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        private class EngineeringSymbolicFormatStrings : FormatStringCategory
        {
            public override string CategoryName
            {
                get { return UIDesignStrings.FormatStringEditorCategoryListboxItemSymbolic; }
            }

            private static readonly string[] FormatStringItems =
                new string[] {
                    "S'm'",
                    "S'g'",
                    "S'A'",
                    "S'Hz'",
                    "S'W'",
                    "S'V'"
                };

            public override FormatStringMode Mode
            {
                get { return FormatStringMode.Engineering; }
            }

            public override string[] GetFormatStrings()
            {
                return FormatStringItems;
            }
        }

        /// <summary>
        /// Array order sets the order in the category list for each mode, and the first match is
        /// auto-selected. For example, Numeric lists Number, Scientific, Percentage, Currency and
        /// Special, and selects Number; DateTime lists Time, then Date; ElapsedTime lists only the
        /// elapsed-time category.
        /// </summary>
        private static readonly FormatStringCategory[] FormatStringCategories =
            new FormatStringCategory[] {
                new NumberFormatStrings(),
                new ScientificFormatStrings(),
                new PercentageFormatStrings(),
                new CurrencyFormatStrings(),
                new SpecialFormatStrings(),
                new TimeFormatStrings(),
                new DateFormatStrings(),
                new EngineeringNotationFormatStrings(),
                new EngineeringSIFormatStrings(),
                new EngineeringSymbolicFormatStrings(),
                new ElapsedTimeFormatStrings()
            };

        /// <summary>
        /// InitializeComponent must run first, because it creates the controls and hooks their
        /// events. After that, every Text or selection change below runs the matching handler.
        /// </summary>
        public FormatStringEditorDialog()
        {
            this.InitializeComponent();
            // The current value is set before the sample text, because assigning the text runs
            // OnSampleValueTextChanged, whose preview refresh reads the current value. That
            // handler parses with FormatMode, which is Numeric while the mode combo is empty.
            // ToString and Double.Parse both use the current culture, so the text parses back.
            m_currentValue = DefaultSampleValue;
            m_sampleValue.Text = DefaultSampleValue.ToString();
            // By default every FormatStringMode value is offered. The two-argument constructor
            // replaces this after this() returns, which still takes effect, because the combo is
            // filled only in OnLoad.
            m_formatStringModeCollection = Enum.GetValues(typeof(FormatStringMode));

            // Selecting the first Numeric category inside this call already fills the format list
            // through the category selection event.
            PopulateFormatCategories(FormatStringMode.Numeric);
            // Clears and refills the format list for the selected category, and copies its first
            // format into the text box.
            PopulateFormatCategoryItems();

            this.SetLocalizedItems();
        }

        /// <summary>
        /// Overwrites the designer's English captions with resource strings. This runs last in the
        /// constructor, so it replaces whatever InitializeComponent assigned.
        /// </summary>
        private void SetLocalizedItems()
        {
            m_categoryLabel.Text = UIDesignStrings.FormatStringEditorCategoryLabel;
            m_formatLabel.Text = UIDesignStrings.FormatStringEditorFormatLabel;
            m_formatStringColumn.Text = UIDesignStrings.FormatStringEditorFormatStringColumn;
            m_formatPreviewColumn.Text = UIDesignStrings.FormatStringEditorFormatPreviewColumn;
            m_formatStringLabel.Text = UIDesignStrings.FormatStringEditorFormatStringLabel;
            m_sampleValueLabel.Text = UIDesignStrings.FormatStringEditorSampleValueLabel;
            m_samplePreviewGroup.Text = UIDesignStrings.FormatStringEditorSamplePreviewGroup;
            this.Text = UIDesignStrings.FormatStringEditorDialogTitle;
        }

        /// <summary>
        /// The formatter is only stored here and applied in OnLoad, once the mode combo has items
        /// to select.
        /// </summary>
        public FormatStringEditorDialog(FormatString formatter)
            : this()
        {
            m_defaultFormatter = formatter;
        }

        /// <summary>
        /// Each element of the collection must be a FormatStringMode, because the typed foreach in
        /// OnLoad casts every element and would throw on any other type.
        /// </summary>
        public FormatStringEditorDialog(FormatString formatter, Array formatStringModeCollection)
            : this()
        {
            m_defaultFormatter = formatter;
            m_formatStringModeCollection = formatStringModeCollection;
        }

        /// <summary>
        /// This constructor does not permit change of the mode.
        /// </summary>
        public FormatStringEditorDialog(FormatStringMode filter, string format)
            : this(new FormatString(filter, format))
        {
            // The hidden combo is still filled and given the formatter's mode in OnLoad, so
            // FormatMode keeps working. The category list moves up into the freed space, and its
            // height is matched to the format list.
            this.m_formatMode.Visible = false;
            this.m_categoryList.Top = this.m_formatMode.Top;
            this.m_categoryList.Height = m_formatStrings.Height;
        }

        /// <summary>
        /// After the base load, the mode combo is filled from the stored collection. When a default
        /// formatter exists, its mode and format are applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (FormatStringMode mode in m_formatStringModeCollection)
            {
                m_formatMode.Items.Add(mode);
            }

            if (m_defaultFormatter != null)
            {
                // Selecting the mode runs OnFormatTypeSelectedIndexChanged. That handler rebuilds
                // the categories and formats, puts the first format into the text box, and resets
                // the sample value for the mode. The next line then replaces that format with the
                // formatter's own.
                m_formatMode.SelectedItem = m_defaultFormatter.Mode;
                m_formatString.Text = m_defaultFormatter.Format;
                // With an empty stored format, the first preset is selected instead. Its selection
                // handler copies the preset's text back into the text box and previews it.
                if (m_formatString.Text.Length == 0 && m_formatStrings.Items.Count > 0)
                {
                    m_formatStrings.Items[0].Selected = true;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and lays out the controls and wires their events. Tab order runs from the mode
        /// combo and lists to the text boxes, with the inherited OK, Cancel and separator last.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_categoryLabel = new System.Windows.Forms.Label();
            this.m_categoryList = new System.Windows.Forms.ListBox();
            this.m_formatLabel = new System.Windows.Forms.Label();
            this.m_formatStrings = new System.Windows.Forms.ListView();
            this.m_formatStringColumn = new System.Windows.Forms.ColumnHeader();
            this.m_formatPreviewColumn = new System.Windows.Forms.ColumnHeader();
            this.m_formatStringLabel = new System.Windows.Forms.Label();
            this.m_formatString = new System.Windows.Forms.TextBox();
            this.m_sampleValueLabel = new System.Windows.Forms.Label();
            this.m_sampleValue = new System.Windows.Forms.TextBox();
            this.m_samplePreviewGroup = new System.Windows.Forms.GroupBox();
            this.m_previewLabel = new System.Windows.Forms.Label();
            this.m_error = new System.Windows.Forms.ErrorProvider();
            this.m_formatMode = new System.Windows.Forms.ComboBox();
            this.m_samplePreviewGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Name = "_okButton";
            this._okButton.TabIndex = 11;
            // 
            // _cancelButton
            // 
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.TabIndex = 12;
            // 
            // _separator
            // 
            this._separator.Name = "_separator";
            this._separator.TabIndex = 10;
            // 
            // _categoryLabel
            // 
            this.m_categoryLabel.AutoSize = true;
            this.m_categoryLabel.Location = new System.Drawing.Point(8, 8);
            this.m_categoryLabel.Name = "_categoryLabel";
            this.m_categoryLabel.Size = new System.Drawing.Size(53, 16);
            this.m_categoryLabel.TabIndex = 0;
            this.m_categoryLabel.Text = "Category:";
            // 
            // _categoryList
            // 
            this.m_categoryList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_categoryList.Location = new System.Drawing.Point(8, 56);
            this.m_categoryList.Name = "_categoryList";
            this.m_categoryList.Size = new System.Drawing.Size(176, 121);
            this.m_categoryList.TabIndex = 2;
            this.m_categoryList.SelectedIndexChanged += new System.EventHandler(this.OnCategoryListSelectedIndexChanged);
            // 
            // _formatLabel
            // 
            this.m_formatLabel.AutoSize = true;
            this.m_formatLabel.Location = new System.Drawing.Point(188, 8);
            this.m_formatLabel.Name = "_formatLabel";
            this.m_formatLabel.Size = new System.Drawing.Size(49, 16);
            this.m_formatLabel.TabIndex = 3;
            this.m_formatLabel.Text = "Formats:";
            // 
            // _formatStrings
            // 
            this.m_formatStrings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_formatStrings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_formatStringColumn,
            this.m_formatPreviewColumn});
            this.m_formatStrings.FullRowSelect = true;
            this.m_formatStrings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_formatStrings.HideSelection = false;
            this.m_formatStrings.Location = new System.Drawing.Point(188, 28);
            this.m_formatStrings.MultiSelect = false;
            this.m_formatStrings.Name = "_formatStrings";
            this.m_formatStrings.Size = new System.Drawing.Size(244, 152);
            this.m_formatStrings.TabIndex = 4;
            this.m_formatStrings.View = System.Windows.Forms.View.Details;
            this.m_formatStrings.SelectedIndexChanged += new System.EventHandler(this.OnFormatStringsSelectedIndexChanged);
            // 
            // _formatStringColumn
            // 
            this.m_formatStringColumn.Text = "Format String";
            this.m_formatStringColumn.Width = 120;
            // 
            // _formatPreviewColumn
            // 
            this.m_formatPreviewColumn.Text = "Preview";
            this.m_formatPreviewColumn.Width = 120;
            // 
            // _formatStringLabel
            // 
            this.m_formatStringLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_formatStringLabel.AutoSize = true;
            this.m_formatStringLabel.Location = new System.Drawing.Point(8, 184);
            this.m_formatStringLabel.Name = "_formatStringLabel";
            this.m_formatStringLabel.Size = new System.Drawing.Size(76, 16);
            this.m_formatStringLabel.TabIndex = 5;
            this.m_formatStringLabel.Text = "Format String:";
            // 
            // _formatString
            // 
            this.m_formatString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_formatString.Location = new System.Drawing.Point(8, 204);
            this.m_formatString.Name = "_formatString";
            this.m_formatString.Size = new System.Drawing.Size(176, 20);
            this.m_formatString.TabIndex = 6;
            this.m_formatString.Text = "";
            this.m_formatString.TextChanged += new System.EventHandler(this.OnFormatStringTextChanged);
            this.m_formatString.Enter += new System.EventHandler(this.OnFormatStringEnter);
            // 
            // _sampleValueLabel
            // 
            this.m_sampleValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_sampleValueLabel.AutoSize = true;
            this.m_sampleValueLabel.Location = new System.Drawing.Point(8, 228);
            this.m_sampleValueLabel.Name = "_sampleValueLabel";
            this.m_sampleValueLabel.Size = new System.Drawing.Size(75, 16);
            this.m_sampleValueLabel.TabIndex = 7;
            this.m_sampleValueLabel.Text = "Sample Value";
            // 
            // _sampleValue
            // 
            this.m_sampleValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_sampleValue.Location = new System.Drawing.Point(8, 248);
            this.m_sampleValue.Name = "_sampleValue";
            this.m_sampleValue.Size = new System.Drawing.Size(176, 20);
            this.m_sampleValue.TabIndex = 8;
            this.m_sampleValue.Text = "";
            this.m_sampleValue.TextChanged += new System.EventHandler(this.OnSampleValueTextChanged);
            // 
            // _samplePreviewGroup
            // 
            this.m_samplePreviewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_samplePreviewGroup.Controls.Add(this.m_previewLabel);
            this.m_samplePreviewGroup.Location = new System.Drawing.Point(188, 184);
            this.m_samplePreviewGroup.Name = "_samplePreviewGroup";
            this.m_samplePreviewGroup.Size = new System.Drawing.Size(244, 84);
            this.m_samplePreviewGroup.TabIndex = 9;
            this.m_samplePreviewGroup.TabStop = false;
            this.m_samplePreviewGroup.Text = "Sample Preview";
            // 
            // _previewLabel
            // 
            this.m_previewLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_previewLabel.Location = new System.Drawing.Point(3, 16);
            this.m_previewLabel.Name = "_previewLabel";
            this.m_previewLabel.Size = new System.Drawing.Size(238, 65);
            this.m_previewLabel.TabIndex = 0;
            this.m_previewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _error
            // 
            this.m_error.ContainerControl = this;
            this.m_error.DataMember = "";
            // 
            // _formatMode
            // 
            this.m_formatMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_formatMode.Location = new System.Drawing.Point(8, 28);
            this.m_formatMode.Name = "_formatMode";
            this.m_formatMode.Size = new System.Drawing.Size(176, 21);
            this.m_formatMode.TabIndex = 1;
            this.m_formatMode.SelectedIndexChanged += new System.EventHandler(this.OnFormatTypeSelectedIndexChanged);
            // 
            // FormatStringEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 323);
            this.Controls.Add(this.m_sampleValueLabel);
            this.Controls.Add(this.m_formatStringLabel);
            this.Controls.Add(this.m_categoryLabel);
            this.Controls.Add(this.m_formatLabel);
            this.Controls.Add(this.m_sampleValue);
            this.Controls.Add(this.m_formatString);
            this.Controls.Add(this.m_formatMode);
            this.Controls.Add(this.m_samplePreviewGroup);
            this.Controls.Add(this.m_formatStrings);
            this.Controls.Add(this.m_categoryList);
            this.MinimumSize = new System.Drawing.Size(450, 350);
            this.Name = "FormatStringEditorDialog";
            this.Text = "Format String Editor";
            this.Controls.SetChildIndex(this.m_categoryList, 0);
            this.Controls.SetChildIndex(this.m_formatStrings, 0);
            this.Controls.SetChildIndex(this.m_samplePreviewGroup, 0);
            this.Controls.SetChildIndex(this.m_formatMode, 0);
            this.Controls.SetChildIndex(this.m_formatString, 0);
            this.Controls.SetChildIndex(this.m_sampleValue, 0);
            this.Controls.SetChildIndex(this.m_formatLabel, 0);
            this.Controls.SetChildIndex(this.m_categoryLabel, 0);
            this.Controls.SetChildIndex(this.m_formatStringLabel, 0);
            this.Controls.SetChildIndex(this.m_sampleValueLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.m_samplePreviewGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Dispose

        /// <summary>
        /// The ErrorProvider is created directly rather than through the components container,
        /// which stays null in the code here, so it is disposed explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_error != null)
                {
                    m_error.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the raw text box contents. OK is disabled while formatting the sample with this
        /// text throws a FormatException.
        /// </summary>
        public string FormatString
        {
            get { return m_formatString.Text; }
        }

        public FormatStringMode FormatMode
        {
            // Falls back to Numeric while the combo has no selection: during construction, and
            // after loading without a default formatter. FormatValue and the sample parser both
            // depend on this value.
            get { return m_formatMode.SelectedItem == null ? FormatStringMode.Numeric : (FormatStringMode)m_formatMode.SelectedItem; }
        }

        #endregion

        #region Private Methods / Helpers / Event Handlers

        /// <summary>
        /// Populates the format categories with the available formats for a particular mode.
        /// </summary>
        private void PopulateFormatCategories(FormatStringMode mode)
        {
            // The finally block makes EndUpdate run even if a handler triggered by the selection
            // below throws, so the list never stays frozen.
            try
            {
                m_categoryList.BeginUpdate();
                m_categoryList.Items.Clear();
                foreach (FormatStringCategory category in FormatStringCategories)
                {
                    if (category.Mode == mode)
                        m_categoryList.Items.Add(category);
                }
                if (m_categoryList.Items.Count > 0)
                {
                    // Setting the index runs OnCategoryListSelectedIndexChanged, which rebuilds
                    // the format list for that category.
                    m_categoryList.SelectedIndex = 0;
                }
            }
            finally
            {
                m_categoryList.EndUpdate();
            }
        }

        /// <summary>
        /// Populates the format category items.
        /// </summary>
        /// <param name="formatCategory">The format category.</param>
        /// <param name="formatValue">The format value.</param>
        private void PopulateFormatCategoryItems(FormatStringCategory formatCategory, object formatValue)
        {
            // formatCategory must not be null, because GetFormatStrings is called on it directly.
            // Rows are appended, so the caller clears the list first. Each row starts with an
            // empty preview cell, which is filled by the call below.
            foreach(string formatStringItem in formatCategory.GetFormatStrings())
            {
                m_formatStrings.Items.Add(new ListViewItem(new string[] { formatStringItem, string.Empty }));
            }
            this.UpdateFormatCategoryItemsPreview(formatValue);
        }

        private void PopulateFormatCategoryItems()
        {
            m_formatStrings.Items.Clear();
            // The cast yields null when no category is selected, and that null is passed straight
            // on.
            FormatStringCategory category = m_categoryList.SelectedItem as FormatStringCategory;
            this.PopulateFormatCategoryItems(category, m_currentValue);
            if (m_formatStrings.Items.Count > 0)
            {
                // Writing the first format into the text box runs OnFormatStringTextChanged, which
                // updates the main preview and the OK button.
                m_formatString.Text = m_formatStrings.Items[0].SubItems[0].Text;
            }
        }

        private void UpdateFormatCategoryItemsPreview(object formatValue)
        {
            foreach (ListViewItem item in m_formatStrings.Items)
            {
                string formatString = item.SubItems[0].Text;
                // A FormatException from any listed format is not caught here but propagates to
                // the caller.
                item.SubItems[1].Text = this.FormatValue(formatString, formatValue);
            }
        }

        private void UpdatePreview(string formatString, object formatValue)
        {
            m_previewLabel.Text = this.FormatValue(formatString, formatValue);
        }

        private void UpdatePreview(object formatValue)
        {
            // Previews whatever is currently typed in the format text box.
            this.UpdatePreview(m_formatString.Text, formatValue);
        }

        /// <summary>
        /// The value is reduced to a double before formatting. A double is used as is, and a
        /// DateTime or TimeSpan goes through DataConverter. Anything else, including null, formats
        /// as 0.0.
        /// </summary>
        private string FormatValue(string format, object formatValue)
        {
            double value = 0.0;
            if (formatValue is double)
            {
                value = (double)formatValue;
            }
            else if (formatValue is DateTime || formatValue is TimeSpan)
            {
                value = (double)DataConverter.Convert(formatValue, typeof(double));
            }
            // The formatter uses the dialog's current mode, not the category's. For example, a
            // double still held from Numeric mode is formatted as a date while the mode is
            // DateTime.
            FormatString formatter = new FormatString(this.FormatMode, format);
            return formatter.FormatDouble(value);
        }

        private void SyncFormatMode()
        {
            // With no category selected, this falls back to Numeric. Setting a mode different from
            // the combo's current selection runs OnFormatTypeSelectedIndexChanged, which rebuilds
            // the category and format lists and resets the sample value.
            FormatStringMode mode = m_categoryList.SelectedItem != null ? ((FormatStringCategory)m_categoryList.SelectedItem).Mode : FormatStringMode.Numeric;
            m_formatMode.SelectedItem = mode;
        }

        private void OnFormatStringsSelectedIndexChanged(object sender, EventArgs e)
        {
            // The change event also fires when the selection is cleared, as in
            // OnFormatStringEnter. With no selected index there is nothing to copy, so the guard
            // skips it.
            if (m_formatStrings.SelectedIndices.Count > 0)
            {
                this.SyncFormatMode();
                string formatSpecifier = m_formatStrings.Items[m_formatStrings.SelectedIndices[0]].SubItems[0].Text;
                m_formatString.Text = formatSpecifier;
                this.UpdatePreview(formatSpecifier, m_currentValue);
            }
        }

        private void OnCategoryListSelectedIndexChanged(object sender, EventArgs e)
        {
            this.PopulateFormatCategoryItems();
        }

        private void OnSampleValueTextChanged(object sender, EventArgs e)
        {
            try
            {
                this.ClearError(m_sampleValue);
                // An empty or whitespace-only sample fails to parse and is reported through the
                // FormatException handler below.
                string text = m_sampleValue.Text.Trim();
                // Modes not named here leave the current value unchanged but still refresh the
                // previews.
                switch (this.FormatMode)
                {
                    case FormatStringMode.DateTime:
                        // The parse uses the current culture, matching the
                        // DefaultDateTime.ToString() text set when DateTime mode is chosen.
                        m_currentValue = DateTime.Parse(text, CultureInfo.CurrentCulture);
                        break;
                    case FormatStringMode.ElapsedTime:
                        m_currentValue = ElapsedTimeHelper.Parse(text, CultureInfo.CurrentCulture);
                        break;
                    case FormatStringMode.Numeric:
                    case FormatStringMode.Engineering:
                        m_currentValue = System.Double.Parse(text);
                        break;
                }
                // The list previews are refreshed first. Then the format handler re-renders the
                // main preview and re-checks whether OK may be enabled with the new value.
                this.UpdateFormatCategoryItemsPreview(m_currentValue);
                this.OnFormatStringTextChanged(sender, e);
            }
            catch (FormatException exception)
            {
                // On a parse failure, the previous current value and previews are kept, and only
                // the error icon is shown.
                this.SetError(m_sampleValue, exception.Message);
            }
        }
        
        private void OnFormatStringTextChanged(object sender, EventArgs e)
        {
            try
            {
                this.ClearError(m_formatString);
                // Rendering the sample is the validation step. Only a FormatException counts as an
                // invalid format, and it is shown beside the format text box.
                this.UpdatePreview(m_formatString.Text, m_currentValue);
                this.OkButton.Enabled = true;
            }
            catch (FormatException exception)
            {
                this.SetError(m_formatString, exception.Message);
                this.OkButton.Enabled = false;
            }
        }

        private void SetError(Control control, string message)
        {
            // Places the icon at the right middle with a negative padding, which draws it 8 pixels
            // inside the control's right edge.
            m_error.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            m_error.SetIconPadding(control, -8);
            m_error.SetError(control, message);
        }

        private void ClearError(Control control)
        {
            m_error.SetError(control, string.Empty);
        }

        /// <summary>
        /// Event handler.
        /// </summary>
        private void OnFormatStringEnter(object sender, EventArgs e)
        {
            // Deselecting the preset lets typed text stand without being overwritten. The
            // resulting change event finds no selection and does nothing, and picking the same
            // preset again copies it back.
            foreach (ListViewItem item in m_formatStrings.SelectedItems)
            {
                item.Selected = false;
            }
        }

        private void OnFormatTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Categories are rebuilt before the sample is reset, so the format list is first
            // previewed with the old value. For example, going from Numeric to DateTime fills Time
            // formats using 1234.567. Setting the sample text below then parses a DateTime and
            // recomputes every preview.
            this.PopulateFormatCategories(this.FormatMode);
            switch (FormatMode)
            {
                case FormatStringMode.Numeric:
                case FormatStringMode.Engineering:
                    m_sampleValue.Text = DefaultSampleValue.ToString();
                    break;

                case FormatStringMode.DateTime:
                    // Formatted with the current culture, so the DateTime.Parse in the sample
                    // handler can read it back.
                    m_sampleValue.Text = DefaultDateTime.ToString();
                    break;

                case FormatStringMode.ElapsedTime:
                    // The default time is converted to a double and formatted with the ElapsedTime
                    // "G" format, and ElapsedTimeHelper.Parse then reads that text in the sample
                    // handler.
                    double timeValue = (double)DataConverter.Convert(DefaultTime, typeof(double));
                    m_sampleValue.Text = new FormatString(FormatStringMode.ElapsedTime, "G").FormatDouble(timeValue);
                    break;
            }
        }

        #endregion

        #region Private Data Members

        /// <summary>
        /// Holds a double, a DateTime or the result of ElapsedTimeHelper.Parse, depending on the
        /// mode it was parsed under. Every preview reads it.
        /// </summary>
        private object m_currentValue;

        /// <summary>
        /// Null when the parameterless constructor is used, in which case OnLoad selects no mode.
        /// </summary>
        private FormatString m_defaultFormatter;
        private Array m_formatStringModeCollection;

        private Label m_categoryLabel;
        private ListBox m_categoryList;

        private Label m_formatLabel;
        private ColumnHeader m_formatPreviewColumn;
        private ColumnHeader m_formatStringColumn;
        private Label m_formatStringLabel;
        private TextBox m_formatString;

        private Label m_sampleValueLabel;
        private TextBox m_sampleValue;
        private GroupBox m_samplePreviewGroup;
        private Label m_previewLabel;
        private ListView m_formatStrings;
        private ErrorProvider m_error;
        private ComboBox m_formatMode;

        /// <summary>
        /// Sub-item position of the format text within each row of the format list.
        /// </summary>
        private const int FormatStringIndex = 0;
        /// <summary>
        /// Sub-item position of the preview text within each row of the format list.
        /// </summary>
        private const int FormatPreviewIndex = 1;

        /// <summary>
        /// Never assigned in the code here, so Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
    }
}
