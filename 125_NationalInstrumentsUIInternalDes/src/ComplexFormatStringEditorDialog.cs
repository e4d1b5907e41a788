/*
 * Runs a modal dialog for building a complex-number format string as an ordered list of tokens,
 * each shown as one list-view row with five columns: token text, specifier, format category,
 * format and category. The format string is always the row texts joined in order, and every edit
 * path (add, remove, move, format edit, in-place label edit) ends in UpdateFormatString. That
 * method rewrites the text box, validates it with ComplexDataFormatter.TryParse and, only when it
 * is valid, hands it to the shared _formatter to redraw the sample preview. OnOk parses the text
 * box again and rebuilds the list from it before closing, so the list and the returned string
 * match.
 */
using System;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ComplexFormatStringEditorDialog : ModalEditorDialog
    {
        /// <summary>
        /// Set only by the three-argument constructor and passed on to
        /// FormatStringEditor.EditValue; the parameterless constructor leaves both null.
        /// </summary>
        private System.ComponentModel.ITypeDescriptorContext _context;
        private System.IServiceProvider _provider;
        private System.Windows.Forms.TextBox _formatStringTextBox;
        private System.Windows.Forms.ListView _tokensListView;
        private System.Windows.Forms.Button _editButton;
        private System.Windows.Forms.Button _removeButton;
        private System.Windows.Forms.ColumnHeader _tokenColumnHeader;
        private System.Windows.Forms.ColumnHeader _specifierColumnHeader;
        /// <summary>
        /// Holds the last format string that passed validation; UpdatePreview formats the sample
        /// with it, so an invalid edit leaves the preview showing the previous valid format.
        /// </summary>
        private NationalInstruments.Restricted.ComplexDataFormatter _formatter = new NationalInstruments.Restricted.ComplexDataFormatter();
        private System.Windows.Forms.GroupBox _samplePreviewGroupBox;
        private System.Windows.Forms.Label _samplePreviewLabel;
        private System.Windows.Forms.ListBox _categoryListBox;
        private System.Windows.Forms.Label _categoryLabel;
        private System.Windows.Forms.Label _tokensLabel;
        private System.Windows.Forms.Button _moveUpButton;
        private System.Windows.Forms.Button _moveDownButton;
        private System.Windows.Forms.ColumnHeader _formatColumnHeader;
        private System.Windows.Forms.ColumnHeader _categoryColumnHeader;
        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.Label _sampleValueLabel;
        private System.Windows.Forms.ColumnHeader _formatCategoryColumnHeader;
        private System.Windows.Forms.ErrorProvider _formatErrorProvider;
        private System.Windows.Forms.Label _formatStringLabel;
        private System.Windows.Forms.TextBox _sampleValueTextBox;
        private System.Windows.Forms.ImageList _arrowImageList;
        private System.Windows.Forms.ContextMenu _stringContextMenu;
        private System.Windows.Forms.MenuItem _menuItem1;
        private System.Windows.Forms.ContextMenu _formatContextMenu;
        private System.Windows.Forms.MenuItem _menuItem2;
        private System.Windows.Forms.ToolTip _tokenToolTip;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Leaves the token list empty and the editor context and provider null.
        /// </summary>
        public ComplexFormatStringEditorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the rows from formatString; if it does not parse, the list stays empty and the
        /// error icon is shown beside the empty text box.
        /// </summary>
        public ComplexFormatStringEditorDialog(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, string formatString)
        {
            InitializeComponent();
            _context = context;
            _provider = provider;
            PopulateListView(formatString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order set here fixes the SubItems indices 0 to 4 that every other method
        /// reads, and the category list order fixes the indices that addButton_Click_1 switches on.
        /// The sample value is read-only and set to "5+6i", so the preview always formats that
        /// value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComplexFormatStringEditorDialog));
            this._formatStringTextBox = new System.Windows.Forms.TextBox();
            this._tokensListView = new System.Windows.Forms.ListView();
            this._tokenColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._specifierColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._formatCategoryColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._formatColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._categoryColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._editButton = new System.Windows.Forms.Button();
            this._removeButton = new System.Windows.Forms.Button();
            this._samplePreviewGroupBox = new System.Windows.Forms.GroupBox();
            this._samplePreviewLabel = new System.Windows.Forms.Label();
            this._categoryListBox = new System.Windows.Forms.ListBox();
            this._categoryLabel = new System.Windows.Forms.Label();
            this._tokensLabel = new System.Windows.Forms.Label();
            this._moveUpButton = new System.Windows.Forms.Button();
            this._arrowImageList = new System.Windows.Forms.ImageList(this.components);
            this._moveDownButton = new System.Windows.Forms.Button();
            this._addButton = new System.Windows.Forms.Button();
            this._sampleValueLabel = new System.Windows.Forms.Label();
            this._formatErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._formatStringLabel = new System.Windows.Forms.Label();
            this._sampleValueTextBox = new System.Windows.Forms.TextBox();
            this._stringContextMenu = new System.Windows.Forms.ContextMenu();
            this._menuItem1 = new System.Windows.Forms.MenuItem();
            this._formatContextMenu = new System.Windows.Forms.ContextMenu();
            this._menuItem2 = new System.Windows.Forms.MenuItem();
            this._tokenToolTip = new System.Windows.Forms.ToolTip(this.components);
            this._samplePreviewGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(330, 219);
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(416, 219);
            this._cancelButton.Name = "_cancelButton";
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(13, 197);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(478, 8);
            this._separator.TabIndex = 14;
            // 
            // _formatStringTextBox
            // 
            this._formatStringTextBox.Location = new System.Drawing.Point(8, 166);
            this._formatStringTextBox.Name = "_formatStringTextBox";
            this._formatStringTextBox.Size = new System.Drawing.Size(120, 20);
            this._formatStringTextBox.TabIndex = 12;
            this._formatStringTextBox.Text = "";
            // 
            // _tokensListView
            // 
            this._tokensListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._tokenColumnHeader,
            this._specifierColumnHeader,
            this._formatCategoryColumnHeader,
            this._formatColumnHeader,
            this._categoryColumnHeader});
            this._tokensListView.LabelEdit = true;
            this._tokensListView.LabelWrap = false;
            this._tokensListView.Location = new System.Drawing.Point(98, 26);
            this._tokensListView.MultiSelect = false;
            this._tokensListView.Name = "_tokensListView";
            this._tokensListView.Size = new System.Drawing.Size(358, 82);
            this._tokensListView.TabIndex = 6;
            this._tokenToolTip.SetToolTip(this._tokensListView, "Right click the token to edit");
            this._tokensListView.View = System.Windows.Forms.View.Details;
            this._tokensListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tokensListView_MouseUp);
            this._tokensListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.tokensListView_AfterLabelEdit);
            this._tokensListView.SelectedIndexChanged += new System.EventHandler(this.tokensListView_SelectedIndexChanged);
            // 
            // _tokenColumnHeader
            // 
            this._tokenColumnHeader.Text = "Token";
            this._tokenColumnHeader.Width = 53;
            // 
            // _specifierColumnHeader
            // 
            this._specifierColumnHeader.Text = "Specifier";
            this._specifierColumnHeader.Width = 62;
            // 
            // _formatCategoryColumnHeader
            // 
            this._formatCategoryColumnHeader.Text = "Format Category";
            this._formatCategoryColumnHeader.Width = 101;
            // 
            // _formatColumnHeader
            // 
            this._formatColumnHeader.Text = "Format";
            this._formatColumnHeader.Width = 54;
            // 
            // _categoryColumnHeader
            // 
            this._categoryColumnHeader.Text = "Category";
            this._categoryColumnHeader.Width = 67;
            // 
            // _editButton
            // 
            this._editButton.Location = new System.Drawing.Point(97, 113);
            this._editButton.Name = "_editButton";
            this._editButton.Size = new System.Drawing.Size(80, 23);
            this._editButton.TabIndex = 7;
            this._editButton.Text = "Edit";
            this._editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // _removeButton
            // 
            this._removeButton.Location = new System.Drawing.Point(186, 113);
            this._removeButton.Name = "_removeButton";
            this._removeButton.Size = new System.Drawing.Size(80, 23);
            this._removeButton.TabIndex = 8;
            this._removeButton.Text = "Remove";
            this._removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // _samplePreviewGroupBox
            // 
            this._samplePreviewGroupBox.Controls.Add(this._samplePreviewLabel);
            this._samplePreviewGroupBox.Location = new System.Drawing.Point(275, 148);
            this._samplePreviewGroupBox.Name = "_samplePreviewGroupBox";
            this._samplePreviewGroupBox.Size = new System.Drawing.Size(216, 38);
            this._samplePreviewGroupBox.TabIndex = 13;
            this._samplePreviewGroupBox.TabStop = false;
            this._samplePreviewGroupBox.Text = "Sample Preview";
            // 
            // _samplePreviewLabel
            // 
            this._samplePreviewLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._samplePreviewLabel.Location = new System.Drawing.Point(3, 16);
            this._samplePreviewLabel.Name = "_samplePreviewLabel";
            this._samplePreviewLabel.Size = new System.Drawing.Size(210, 19);
            this._samplePreviewLabel.TabIndex = 0;
            this._samplePreviewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _categoryListBox
            // 
            this._categoryListBox.Items.AddRange(new object[] {
            "Real",
            "Imaginary",
            "Magnitude",
            "Phase",
            "String"});
            this._categoryListBox.Location = new System.Drawing.Point(8, 26);
            this._categoryListBox.Name = "_categoryListBox";
            this._categoryListBox.Size = new System.Drawing.Size(80, 82);
            this._categoryListBox.TabIndex = 3;
            // 
            // _categoryLabel
            // 
            this._categoryLabel.Location = new System.Drawing.Point(8, 8);
            this._categoryLabel.Name = "_categoryLabel";
            this._categoryLabel.Size = new System.Drawing.Size(64, 16);
            this._categoryLabel.TabIndex = 2;
            this._categoryLabel.Text = "Category:";
            // 
            // _tokensLabel
            // 
            this._tokensLabel.Location = new System.Drawing.Point(103, 8);
            this._tokensLabel.Name = "_tokensLabel";
            this._tokensLabel.Size = new System.Drawing.Size(64, 16);
            this._tokensLabel.TabIndex = 5;
            this._tokensLabel.Text = "Tokens:";
            // 
            // _moveUpButton
            // 
            this._moveUpButton.ImageIndex = 1;
            this._moveUpButton.ImageList = this._arrowImageList;
            this._moveUpButton.Location = new System.Drawing.Point(462, 26);
            this._moveUpButton.Name = "_moveUpButton";
            this._moveUpButton.Size = new System.Drawing.Size(29, 23);
            this._moveUpButton.TabIndex = 9;
            this._moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // _arrowImageList
            // 
            this._arrowImageList.ImageSize = new System.Drawing.Size(16, 16);
            this._arrowImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_arrowImageList.ImageStream")));
            this._arrowImageList.TransparentColor = System.Drawing.Color.White;
            // 
            // _moveDownButton
            // 
            this._moveDownButton.ImageIndex = 0;
            this._moveDownButton.ImageList = this._arrowImageList;
            this._moveDownButton.Location = new System.Drawing.Point(462, 58);
            this._moveDownButton.Name = "_moveDownButton";
            this._moveDownButton.Size = new System.Drawing.Size(29, 23);
            this._moveDownButton.TabIndex = 10;
            this._moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // _addButton
            // 
            this._addButton.Location = new System.Drawing.Point(8, 113);
            this._addButton.Name = "_addButton";
            this._addButton.Size = new System.Drawing.Size(80, 23);
            this._addButton.TabIndex = 4;
            this._addButton.Text = "Add";
            this._addButton.Click += new System.EventHandler(this.addButton_Click_1);
            // 
            // _sampleValueLabel
            // 
            this._sampleValueLabel.Location = new System.Drawing.Point(146, 148);
            this._sampleValueLabel.Name = "_sampleValueLabel";
            this._sampleValueLabel.Size = new System.Drawing.Size(80, 16);
            this._sampleValueLabel.TabIndex = 13;
            this._sampleValueLabel.Text = "Sample Value:";
            // 
            // _formatErrorProvider
            // 
            this._formatErrorProvider.ContainerControl = this;
            // 
            // _formatStringLabel
            // 
            this._formatStringLabel.Location = new System.Drawing.Point(8, 148);
            this._formatStringLabel.Name = "_formatStringLabel";
            this._formatStringLabel.Size = new System.Drawing.Size(80, 16);
            this._formatStringLabel.TabIndex = 11;
            this._formatStringLabel.Text = "Format String:";
            // 
            // _sampleValueTextBox
            // 
            this._sampleValueTextBox.Location = new System.Drawing.Point(146, 166);
            this._sampleValueTextBox.Name = "_sampleValueTextBox";
            this._sampleValueTextBox.ReadOnly = true;
            this._sampleValueTextBox.Size = new System.Drawing.Size(120, 20);
            this._sampleValueTextBox.TabIndex = 14;
            this._sampleValueTextBox.TabStop = false;
            this._sampleValueTextBox.Text = "5+6i";
            // 
            // _stringContextMenu
            // 
            this._stringContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem1});
            // 
            // _menuItem1
            // 
            this._menuItem1.Index = 0;
            this._menuItem1.Text = "Edit String";
            this._menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // _formatContextMenu
            // 
            this._formatContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._menuItem2});
            // 
            // _menuItem2
            // 
            this._menuItem2.Index = 0;
            this._menuItem2.Text = "Edit Format";
            this._menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ComplexFormatStringEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 256);
            this.Controls.Add(this._sampleValueTextBox);
            this.Controls.Add(this._formatStringLabel);
            this.Controls.Add(this._sampleValueLabel);
            this.Controls.Add(this._addButton);
            this.Controls.Add(this._moveDownButton);
            this.Controls.Add(this._moveUpButton);
            this.Controls.Add(this._tokensLabel);
            this.Controls.Add(this._categoryLabel);
            this.Controls.Add(this._categoryListBox);
            this.Controls.Add(this._samplePreviewGroupBox);
            this.Controls.Add(this._removeButton);
            this.Controls.Add(this._editButton);
            this.Controls.Add(this._tokensListView);
            this.Controls.Add(this._formatStringTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ComplexFormatStringEditorDialog";
            this.Text = "Complex Format String Editor";
            this.Controls.SetChildIndex(this._formatStringTextBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._tokensListView, 0);
            this.Controls.SetChildIndex(this._editButton, 0);
            this.Controls.SetChildIndex(this._removeButton, 0);
            this.Controls.SetChildIndex(this._samplePreviewGroupBox, 0);
            this.Controls.SetChildIndex(this._categoryListBox, 0);
            this.Controls.SetChildIndex(this._categoryLabel, 0);
            this.Controls.SetChildIndex(this._tokensLabel, 0);
            this.Controls.SetChildIndex(this._moveUpButton, 0);
            this.Controls.SetChildIndex(this._moveDownButton, 0);
            this.Controls.SetChildIndex(this._addButton, 0);
            this.Controls.SetChildIndex(this._sampleValueLabel, 0);
            this.Controls.SetChildIndex(this._formatStringLabel, 0);
            this.Controls.SetChildIndex(this._sampleValueTextBox, 0);
            this._samplePreviewGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Read from the list rows rather than the text box; OnOk rebuilds the rows from the text
        /// box first, so typed text is reflected here.
        /// </summary>
        public string ComplexFormatString
        {
            get { 
                return GetFormatString();
            }
        }

        private void UpdatePreview()
        {
            NationalInstruments.ComplexDouble parsedVal;
            // Falls back to a prompt when the sample text cannot be parsed as a complex value.
            if (NationalInstruments.ComplexDouble.TryParse(this._sampleValueTextBox.Text, out parsedVal))
            {
                this._samplePreviewLabel.Text = this._formatter.FormatComplex(parsedVal);
            }
            else
            {
                this._samplePreviewLabel.Text = "Enter data in the correct format";
            }
        }

        /// <summary>
        /// Splits a format token into its columns. For example, "{R:N:G5}" loses its braces to give
        /// "R:N:G5", where R gives specifier R and category Real. The text after the first colon,
        /// "N:G5", starts with N, giving Numeric, and what follows the next colon, "G5", becomes
        /// the format. It is only called with tokens that GetTokens returned from a string that
        /// passed TryParse.
        /// </summary>
        private static ListViewItem GetListViewItem(string token)
        {
            string[] listItems = new string[5];
            listItems[0] = token;
            // rip out braces and trim spaces
			string temp = token.Substring(1, token.Length - 2);
            temp = temp.Trim();
            int index = -1;
            char firstChar = temp[0];
            // A first character other than R, I, M or P leaves the specifier and category columns
            // unset.
            switch (firstChar)
            {
                case 'R':
                    listItems[1] = "R";
                    listItems[4] = "Real";
                    break;
                case 'I':
                    listItems[1] = "I";
                    listItems[4] = "Imaginary";
                    break;
                case 'M':
                    listItems[1] = "M";
                    listItems[4] = "Magnitude";
                    break;
                case 'P':
                    listItems[1] = "P";
                    listItems[4] = "Phase";
                    break;
            }
            // If there is no colon, IndexOf returns -1 and the Substring keeps the whole string.
            index = temp.IndexOf(":");
            temp = temp.Substring(index + 1, temp.Length - index - 1);
            temp = temp.Trim();

            firstChar = temp[0];
            switch (firstChar)
            {
                case 'E':
                    listItems[2] = "Engineering";
                    break;
                case 'N':
                    listItems[2] = "Numeric";
                    break;
            }

            index = temp.IndexOf(":");
            temp = temp.Substring(index + 1, temp.Length - index - 1);
            temp = temp.Trim();
            listItems[3] = temp;

            return new ListViewItem(listItems);
        }

        /// <summary>
        /// Clears the error first so that a valid string removes any earlier error icon. On an
        /// invalid string the existing rows are left as they are.
        /// </summary>
        private void PopulateListView(string formatString)
        {
            this._formatErrorProvider.SetError(this._formatStringTextBox, String.Empty);
            if (NationalInstruments.Restricted.ComplexDataFormatter.TryParse(formatString))
            {
                this._tokensListView.Items.Clear();
                // Each row of the returned array is one token: column 0 holds its text and column
                // 1 its type, "String" or "Other". GetUpperBound(0) is the last row index, which
                // is why the loop bound is inclusive.
                string[,] tokens = NationalInstruments.Restricted.ComplexDataFormatter.GetTokens(formatString);
                for (int i = 0; i <= tokens.GetUpperBound(0); i++)
                {
                    string token = tokens[i, 0];
                    string tokenType = tokens[i, 1];
                    switch (tokenType)
                    {
                        case "String":
                            // Literal text rows keep empty specifier and format columns and
                            // "String" in column 4, which IsSelectedItemStringToken tests.
                            ListViewItem stringItem = new ListViewItem(new string[] { token, "", "", "", "String" });
                            this._tokensListView.Items.Add(stringItem);
                            break;
                        case "Other":
                            ListViewItem item = GetListViewItem(token);
                            this._tokensListView.Items.Add(item);
							break;
                    }
                }
                UpdateFormatString();
            }
            else
            {
                this._formatErrorProvider.SetError(this._formatStringTextBox, "Format string is not well-formed");
            }

        }

        /// <summary>
        /// Concatenates the token text of every row in list order; an empty list gives an empty
        /// string.
        /// </summary>
        private string GetFormatString()
        {
            string result = "";
            foreach (ListViewItem item in this._tokensListView.Items)
            {
                if (item.Text == null)
                    MessageBox.Show("null");
                result += item.Text;
            }
            return result;
        }

        /// <summary>
        /// Called after every change to the rows. The up and down buttons are refreshed only on the
        /// valid branch, so after an invalid edit they keep their previous state.
        /// </summary>
        private void UpdateFormatString()
        {
            this._formatStringTextBox.Text = GetFormatString();
            this._formatErrorProvider.SetError(this._formatStringTextBox, String.Empty);
            if(NationalInstruments.Restricted.ComplexDataFormatter.TryParse(this._formatStringTextBox.Text))
            {
                this._formatter.FormatString = this._formatStringTextBox.Text;
                UpdatePreview();
                UpdateUpDownButtonStatus();
            }
            else         
            {
                this._formatErrorProvider.SetError(this._formatStringTextBox, "Format string is not well-formed");
            }
        
        }
        /// <summary>
        /// Appends a new row at the end of the list. Numeric categories start as Numeric with
        /// format G5, for example "{M:N:G5}" for Magnitude, and a String row starts with the
        /// literal text "String".
        /// </summary>
        private void addButton_Click_1(object sender, System.EventArgs e)
        {
            if (this._categoryListBox.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select a category to add");
                return;
            }
            int selectedIndex = this._categoryListBox.SelectedIndex;
            switch (selectedIndex)
            {
                case 0: //Real
                    ListViewItem tempItem = new ListViewItem(new string[] { "{R:N:G5}", "R", "Numeric", "G5", "Real" });
                    this._tokensListView.Items.Add(tempItem);
                    break;
                case 1: //Imaginary
                    ListViewItem tempItem1 = new ListViewItem(new string[] { "{I:N:G5}", "I", "Numeric", "G5", "Imaginary" });
                    this._tokensListView.Items.Add(tempItem1);
                    break;
                case 2: //Magnitude
                    ListViewItem tempItem2 = new ListViewItem(new string[] { "{M:N:G5}", "M", "Numeric", "G5", "Magnitude" });
                    this._tokensListView.Items.Add(tempItem2);
                    break;
                case 3: //Phase
                    ListViewItem tempItem3 = new ListViewItem(new string[] { "{P:N:G5}", "P", "Numeric", "G5", "Phase" });
                    this._tokensListView.Items.Add(tempItem3);
                    break;
                case 4: //String
                    ListViewItem tempItem4 = new ListViewItem(new string[] { "String", "", "", "", "String" });
                    this._tokensListView.Items.Add(tempItem4);
                    break;
                default:
                    MessageBox.Show("Invalid Selection");
                    break;
            }
            UpdateFormatString();
        }

        private void removeButton_Click(object sender, System.EventArgs e)
        {
            if (this._tokensListView.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so at most one row is selected and removed here.
                foreach (ListViewItem item in this._tokensListView.SelectedItems)
                {
                    this._tokensListView.Items.Remove(item);
                }
                UpdateFormatString();
            }
            else
            {
                MessageBox.Show("Please select a token to delete");
            }


        }
        /// <summary>
        /// The index is read before removal. With rows A, B, C and B selected at 1, removing gives
        /// A, C and inserting at 0 gives B, A, C. UpdateUpDownButtonStatus disables this button
        /// when the top row is selected.
        /// </summary>
        private void moveUpButton_Click(object sender, System.EventArgs e)
        {
            if (this._tokensListView.SelectedItems.Count > 0)
            {
                int selectedIndex = this._tokensListView.SelectedItems[0].Index;
                ListViewItem item = this._tokensListView.SelectedItems[0];
                this._tokensListView.Items.Remove(item);
                this._tokensListView.Items.Insert(selectedIndex - 1, item);
                UpdateFormatString();
                this._tokensListView.Focus();
            }
            else
            {
                MessageBox.Show("Please select a token to move up");
            }
        }

        /// <summary>
        /// After removal the list is one shorter, so inserting at the old index plus one places the
        /// row after its former lower neighbour. With A, B, C and B at 1, removing gives A, C and
        /// inserting at 2 gives A, C, B.
        /// </summary>
        private void moveDownButton_Click(object sender, System.EventArgs e)
        {
            if (this._tokensListView.SelectedItems.Count > 0)
            {
                int selectedIndex = this._tokensListView.SelectedItems[0].Index;
                ListViewItem item = this._tokensListView.SelectedItems[0];
                this._tokensListView.Items.Remove(item);
                this._tokensListView.Items.Insert(selectedIndex + 1, item);
                UpdateFormatString();
                this._tokensListView.Focus();
            }
            else
            {
                MessageBox.Show("Please select a token to move down");
            }
        }

        /// <summary>
        /// SelectedIndexChanged disables this button for literal rows, so it is reached only for
        /// format tokens.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            if (this._tokensListView.SelectedItems.Count > 0)
            {
                ApplyNewFormatString();
            }
            else
            {
                MessageBox.Show("Please select a token to edit");
            }

        }

        /// <summary>
        /// The text box may hold text typed directly, so it is validated and then turned back into
        /// rows. base.OnOk is called only when the text box does not have focus; while it has focus
        /// the call only applies the typed string to the list and the dialog stays open.
        /// </summary>
        protected override void OnOk()
        {
            this._formatErrorProvider.SetError(this._formatStringTextBox, String.Empty);
            bool formatStringParsed = NationalInstruments.Restricted.ComplexDataFormatter.TryParse(this._formatStringTextBox.Text);
            if (formatStringParsed)
            {
                PopulateListView(this._formatStringTextBox.Text);
                if (this._formatStringTextBox.Focused == false)
                    base.OnOk();
            }
            else
            {
                this._formatErrorProvider.SetError(this._formatStringTextBox, "Format string is not well-formed");
            }

        }

        /// <summary>
        /// Returns false when nothing is selected; otherwise it checks the category in column 4.
        /// </summary>
        private bool IsSelectedItemStringToken()
        {
            bool isStringToken = false;
            if (this._tokensListView.SelectedItems.Count != 0)
            {
                ListViewItem selectedItem = this._tokensListView.SelectedItems[0];
                string category = selectedItem.SubItems[4].Text;
                if (category == "String")
                    isStringToken = true;
            }
            return isStringToken;
        }

        /// <summary>
        /// Requires a selected row. It maps the format category column to a FormatStringMode, with
        /// Numeric as the default when the column matches neither name, and opens
        /// FormatStringEditor with the current mode and format. It then rebuilds the token from the
        /// kept specifier and the returned mode and format. For example, with specifier R,
        /// Engineering and G5 the result is "{R:E:G5}". Columns 2, 3 and 0 are updated to match.
        /// </summary>
        private void ApplyNewFormatString()
        {
            FormatStringEditor fe = new FormatStringEditor();
            ListViewItem item = this._tokensListView.SelectedItems[0];
            NationalInstruments.UI.FormatStringMode mode = NationalInstruments.UI.FormatStringMode.Numeric;
            switch (item.SubItems[2].Text)
            {
                case "Numeric":
                    mode = NationalInstruments.UI.FormatStringMode.Numeric;
                    break;
                case "Engineering":
                    mode = NationalInstruments.UI.FormatStringMode.Engineering;
                    break;
            }
            NationalInstruments.UI.FormatString original = new NationalInstruments.UI.FormatString(mode, item.SubItems[3].Text);
            NationalInstruments.UI.FormatString newFormat = (NationalInstruments.UI.FormatString)fe.EditValue(this._context, this._provider, original);
            //rebuild formatstring and set categories
            string formatToken = item.SubItems[1].Text;
            string temp = "{" + formatToken;
            switch (newFormat.Mode)
            {
                case NationalInstruments.UI.FormatStringMode.Numeric:
                    temp += ":N:" + newFormat.Format;
                    item.SubItems[2].Text = "Numeric";
                    break;
                case NationalInstruments.UI.FormatStringMode.Engineering:
                    temp += ":E:" + newFormat.Format;
                    item.SubItems[2].Text = "Engineering";
                    break;
            }
            item.SubItems[3].Text = newFormat.Format;
            temp += "}";
            item.SubItems[0].Text = temp;
            UpdateFormatString();
        }

        /// <summary>
        /// Starts with both buttons enabled and then disables both for zero or one row, Up for the
        /// top row and Down for the bottom row. With two or more rows and no selection, both stay
        /// enabled.
        /// </summary>
        private void UpdateUpDownButtonStatus()
        {
            this._moveUpButton.Enabled = this._moveDownButton.Enabled = true;
            int listCount = this._tokensListView.Items.Count;
            if (listCount == 1 || listCount == 0)    //empty or only one item : disable move buttons
                this._moveUpButton.Enabled = this._moveDownButton.Enabled = false;
            else if (this._tokensListView.SelectedItems.Count != 0)
            {
                if (this._tokensListView.SelectedIndices[0] == 0)    //at top : disable move up button
                    this._moveUpButton.Enabled = false;
                else if (this._tokensListView.SelectedIndices[0] == (this._tokensListView.Items.Count - 1))  //at bottom : disable move down button
                    this._moveDownButton.Enabled = false;
            }
        }

        /// <summary>
        /// Literal rows are edited in place through label editing, and format rows through the Edit
        /// button and FormatStringEditor. When the selection is cleared, nothing is changed and the
        /// buttons keep their previous state.
        /// </summary>
        private void tokensListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._tokensListView.SelectedItems.Count != 0)
            {

                UpdateUpDownButtonStatus();

                if (IsSelectedItemStringToken())
                {
                    this._tokensListView.LabelEdit = true;
                    this._editButton.Enabled = false;
                }
                else
                {
                    this._tokensListView.LabelEdit = false;
                    this._editButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// e.Label is null when the edit ends without a change, and then nothing is done. A
        /// non-empty label that parses as a format string is split into tokens, which are inserted
        /// from the edited row's position. Each insert pushes the original row down one place, so
        /// after the loop index points at it and it is removed. If GetTokens yields two tokens for
        /// row 2, they go to 2 and 3 and the original, now at 4, is removed. CancelEdit stops the
        /// list from applying the label itself.
        /// </summary>
        private void tokensListView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                // check to see if label has multiple tokens
                if (NationalInstruments.Restricted.ComplexDataFormatter.TryParse(e.Label) && e.Label.Length!=0)
                {

                    string[,] tokens = NationalInstruments.Restricted.ComplexDataFormatter.GetTokens(e.Label);
                    int index = e.Item;
                    for (int i = 0; i <= tokens.GetUpperBound(0); i++)
                    {
                        string token = tokens[i, 0];
                        string tokenType = tokens[i, 1];
                        switch (tokenType)
                        {
                            case "String":
                                ListViewItem stringItem = new ListViewItem(new string[] { token, "", "", "", "String" });
                                this._tokensListView.Items.Insert(index, stringItem);
                                index++;
                                break;
                            case "Other":
                                ListViewItem item = GetListViewItem(token);
                                this._tokensListView.Items.Insert(index, item);
								index++;
								break;
                        }
                    }
                    this._tokensListView.Items.RemoveAt(index);
                    e.CancelEdit = true;
                }
                else
                {
                    // An empty label or one that does not parse is stored as the row's literal
                    // text.
                    this._tokensListView.Items[e.Item].Text = e.Label;
                }
                this.UpdateFormatString();
            }
        }

        /// <summary>
        /// Shows the menu that matches the kind of the currently selected row; with no selection a
        /// right click does nothing.
        /// </summary>
        private void tokensListView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this._tokensListView.SelectedItems.Count != 0)
                {
                    if (IsSelectedItemStringToken())
                    {
                        this._stringContextMenu.Show(this._tokensListView, new Point(e.X, e.Y));
                    }
                    else
                    {
                        this._formatContextMenu.Show(this._tokensListView, new Point(e.X, e.Y));
                    }
                }
            }
        }
        /// <summary>
        /// LabelEdit was turned on by SelectedIndexChanged for literal rows, so this starts an
        /// in-place edit that ends in tokensListView_AfterLabelEdit.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            this._tokensListView.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Shown only for format rows with a selection, and performs the same edit as the Edit
        /// button.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            ApplyNewFormatString();
        }
    }
}
