/*
 * Shows a modal dialog that edits the mouse cursor properties of an object in place, either
 * Windows Forms Cursor values or, in Web Forms mode, cursor strings. The constructor first
 * collects the object's browsable Cursor or string properties, which also decides the mode, then
 * fills a tile list with one entry per property and a combo box with the standard cursors plus
 * every value already in use. Selecting a list entry enables the combo box and buttons; picking a
 * combo item, browsing for a file or resetting writes straight into the edited object through its
 * property descriptors. Each property's value is cached before its first change, so closing
 * without OK writes the cached values back, while closing with OK notifies the designer's
 * component change service.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design.WebForms;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Internal.Design
{
	// The Windows Forms mouse cursor, not the graph cursor of NationalInstruments.UI.
	using Cursor = System.Windows.Forms.Cursor;

    internal class InteractionMouseCursorsEditorDialog : ModalEditorDialog
    {
        #region Member Variables

        /// <summary>
        /// The object being edited; every change is written to it immediately, not on OK.
        /// </summary>
        private object _interactionMouseCursors;
        private IServiceProvider _provider;
        private ITypeDescriptorContext _context;
        /// <summary>
        /// Only the browsable properties of type Cursor or string, sorted by name; every list item
        /// and every lookup goes through this collection.
        /// </summary>
        private PropertyDescriptorCollection _properties;
        /// <summary>
        /// Chosen from the type of the first collected property: false for Cursor properties, true
        /// for string properties.
        /// </summary>
        private bool _isWebForms;
        
        /// <summary>
        /// Maps a property name to the value it had before its first change in this dialog, so
        /// Cancel can restore it.
        /// </summary>
        private Hashtable _propertyCache;

        private IContainer components;
        private Button _resetAllButton;
        private OpenFileDialog _openFileDialog;
        private ListView _interactionMouseCursorsListView;
        private Button _browseButton;
        private Button _useDefaultButton;
        private ComboBox _cursorComboBox;
        private Label _cursorLabel;

        #endregion

        #region Strings

        private const string CustomCursorString = "(Custom)";
        private const string MeasurementStudioString = "Measurement Studio";
        private const string InvalidCursorError = " is not a valid Cursor(.cur|.ani) file";
        private const string CouldNotReadFileError = "Could not read file from disk : ";
        private const string CursorFileFilter = "Cursors (*.cur)|*.cur";
        private const string CursorFileExtension1 = ".cur";
        private const string CursorFileExtension2 = ".ani";
        private const string WindowsDirEnvVariable = "windir";
        /// <summary>
        /// Appended directly to the value of the windir environment variable to give the browse
        /// dialog's starting folder.
        /// </summary>
        private const string CursorsDirectory = "//Cursors";
        
        #endregion

        #region Constants

        // Cursor size is 32 + 4 for padding.
        private const int CursorWidth = 36; //pixels

        private const int DefaultListViewWidth = 312; //pixels
        private const int DefaultComboBoxItemHeight = 17; //pixels
        private const int DefaultButtonHeight = 23; //pixels
        private const int DefaultComboBoxDropDownWidth = 160; //pixels
        private const int DefaultComboBoxDropDownHeight = 258; //pixels
        
        private const int ListViewScrollBarWidth = 17; //pixels
        /// <summary>
        /// With fewer properties than this the list shows no vertical scroll bar, so tiles may use
        /// the scroll bar's width.
        /// </summary>
        private const int MaxListViewItemWithoutScrollBar = 5;

        private const int ListViewPadding = 5; //pixels
        private const int ComboBoxPadding = 2; //pixels
        /// <summary>
        /// Each drop-down swatch is as wide as a padded cursor.
        /// </summary>
        private const int ComboBoxItemWidth = CursorWidth; //pixels
        
        /// <summary>
        /// Used as the measured width of each drop-down item in the MeasureItem handler.
        /// </summary>
        private const int ComboBoxItemHeight = 160; //pixels
        #endregion

        /// <summary>
        /// Base tile width before scaling; widened once in list initialization and then scaled by
        /// the list's size ratio.
        /// </summary>
        private int _listViewTileWidth = 291;
        
        /// <summary>
        /// Creates a new instance of the InteractionMouseCursorsEditorDialog
        /// </summary>
        /// <param name="context">The current TypeDescriptorContext</param>
        /// <param name="provider">The serivice Provider</param>
        /// <param name="interactionMouseCursors">The InteractionMouseCursors object to be edited by the dialog</param>
        public InteractionMouseCursorsEditorDialog(ITypeDescriptorContext context, IServiceProvider provider, object interactionMouseCursors)
        {
            // The controls must exist before the initializers below fill them.
            InitializeComponent();
            _context = context;
            _provider = provider;
            _interactionMouseCursors = interactionMouseCursors;
            _propertyCache = new Hashtable();

            // Must run first: both later initializers read the filtered properties, and the combo
            // box also reads the mode flag set here.
            InitializePropertyDescriptorCollection();
            InitializeInteractionMouseCursorsListView();
            InitializeCursorComboBox();

            // Use Default and Browse start disabled; Reset All instead reflects whether any
            // property already differs from its default.
            _useDefaultButton.Enabled = false;
            _browseButton.Enabled = false;
            EnableDisableResetAllButton();
        }

        #region Form Events

        ///<remarks>
        ///Conditionally disposes of the components container.
        ///</remarks>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Property Accessors

        /// <summary>
        /// Looks up the descriptor by the given name (case-sensitive) and reads its current value
        /// from the edited object.
        /// </summary>
        private object GetCursor(string property)
        {
            PropertyDescriptor pd = _properties.Find(property, false);
            return pd.GetValue(_interactionMouseCursors);
        }

        private void SetCursor(string property, object cursor)
        {
            PropertyDescriptor pd = _properties.Find(property, false);
            // Compares references, so assigning the same instance again records nothing and writes
            // nothing.
            if (pd.GetValue(_interactionMouseCursors) != cursor)
            {
                // Caches the old value before overwriting it, so Cancel can undo this change.
                TrackChange(pd);
                pd.SetValue(_interactionMouseCursors, cursor);
            }
            _interactionMouseCursorsListView.Invalidate();
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so this sync
            // does not call back into this method.
            _cursorComboBox.SelectedItem = cursor;
            // ShouldSerializeValue is true when the value differs from the default, which is
            // exactly when Use Default has something to do.
            if (pd.ShouldSerializeValue(_interactionMouseCursors))
            {
                _useDefaultButton.Enabled = true;
            }
            else
            {
                _useDefaultButton.Enabled = false;
            }
            EnableDisableResetAllButton();
        }

        private void SetDefaultCursor(string property)
        {
            PropertyDescriptor pd = _properties.Find(property, false);
            // Only a property that differs from its default is cached and reset, so the cache
            // never gains entries for untouched defaults.
            if (pd.ShouldSerializeValue(_interactionMouseCursors))
            {
                TrackChange(pd);
                pd.ResetValue(_interactionMouseCursors);
            }
            _interactionMouseCursorsListView.Invalidate();
            _cursorComboBox.SelectedItem = pd.GetValue(_interactionMouseCursors);
            _useDefaultButton.Enabled = false;
            EnableDisableResetAllButton();
        }

        private void ResetAllToDefault()
        {
            // Every changed property is cached before being reset, so Cancel restores the
            // pre-dialog values even after Reset All.
            foreach (PropertyDescriptor pd in _properties)
            {
                //Only changed properties need to be reset.
                if (pd.ShouldSerializeValue(_interactionMouseCursors))
                {
                    TrackChange(pd);
                    pd.ResetValue(_interactionMouseCursors);
                }
            }
            _interactionMouseCursorsListView.Invalidate();
            // The combo box is updated only when a list item is selected, because SelectedItems[0] is read.
            if (_interactionMouseCursorsListView.SelectedItems.Count > 0)
            {
                _cursorComboBox.SelectedItem = GetCursor(_interactionMouseCursorsListView.SelectedItems[0].Text);
            }
            // After the loop no property differs from its default, so both reset buttons are
            // disabled directly without rescanning.
            _resetAllButton.Enabled = false;
            _useDefaultButton.Enabled = false;
        }

        private void EnableDisableResetAllButton()
        {
            // Scans until the first property that differs from its default; one such property is
            // enough to enable Reset All.
            bool enableResetAllButton = false;

            foreach (PropertyDescriptor pd in _properties)
            {
                if (pd.ShouldSerializeValue(_interactionMouseCursors))
                {
                    enableResetAllButton = true;
                    break;
                }
            }
            _resetAllButton.Enabled = enableResetAllButton;

        }
        #endregion
        
        #region Property Cache
        
        private void TrackChange(PropertyDescriptor pd)
        {
            // Only the first change is recorded, so later edits never overwrite the value the
            // property had when the dialog opened.
            if (!_propertyCache.Contains(pd.Name))
            {
                _propertyCache.Add(pd.Name, pd.GetValue(_interactionMouseCursors));
            }
        }
        #endregion

        #region Initialize

        private void InitializeComponent()
        {
            _openFileDialog = new OpenFileDialog();
            _resetAllButton = new Button();
            _interactionMouseCursorsListView = new ListView();
            _browseButton = new Button();
            _useDefaultButton = new Button();
            _cursorComboBox = new ComboBox();
            _cursorLabel = new Label();
            SuspendLayout();
            // 
            // _okButton
            // 
            _okButton.Location = new Point(139, 241);
            _okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            _okButton.Size = new Size(90, DefaultButtonHeight);
            _okButton.TabIndex = 5;
            // 
            // _cancelButton
            // 
            _cancelButton.Location = new Point(233, 241);
            _cancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            _cancelButton.Size = new Size(90, DefaultButtonHeight);
            _cancelButton.TabIndex = 6;
            // 
            // _separator
            // 
            _separator.Location = new Point(11, 227);
            _separator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            _separator.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            _separator.Size = new Size(DefaultListViewWidth, 8);
            _separator.TabIndex = 8;
            // 
            // _resetAllButton
            // 
            _resetAllButton.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _resetAllButton.Location = new Point(11, 241);
            _resetAllButton.Name = "_resetAllButton";
            _resetAllButton.Size = new Size(121, DefaultButtonHeight);
            _resetAllButton.TabIndex = 4;
            _resetAllButton.Text = "Reset All to Default";
            _resetAllButton.UseVisualStyleBackColor = true;
            _resetAllButton.Click += new EventHandler(_resetAllButton_Click);
            // 
            // _interactionMouseCursorsListView
            // 
            _interactionMouseCursorsListView.Anchor = AnchorStyles.None;
            _interactionMouseCursorsListView.FullRowSelect = true;
            _interactionMouseCursorsListView.Location = new Point(11, 12);
            _interactionMouseCursorsListView.MultiSelect = false;
            _interactionMouseCursorsListView.Name = "_interactionMouseCursorsListView";
            _interactionMouseCursorsListView.OwnerDraw = true;
            _interactionMouseCursorsListView.Size = new Size(DefaultListViewWidth, 165);
            _interactionMouseCursorsListView.TabIndex = 0;
            _interactionMouseCursorsListView.TileSize = new Size(291, 40);
            _interactionMouseCursorsListView.UseCompatibleStateImageBehavior = false;
            _interactionMouseCursorsListView.View = View.Tile;
            _interactionMouseCursorsListView.DrawItem += new DrawListViewItemEventHandler(_interactionMouseCursorsListView_DrawItem);
            _interactionMouseCursorsListView.SizeChanged += new EventHandler(_interactionMouseCursorsListView_SizeChanged);
            _interactionMouseCursorsListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(_interactionMouseCursorsListView_ItemSelectionChanged);
            // 
            // _browseButton
            // 
            _browseButton.Anchor = AnchorStyles.None;
            _browseButton.Location = new Point(238, 198);
            _browseButton.Name = "_browseButton";
            _browseButton.Size = new Size(85, DefaultButtonHeight);
            _browseButton.TabIndex = 3;
            _browseButton.Text = "Browse...";
            _browseButton.UseVisualStyleBackColor = true;
            _browseButton.Click += new EventHandler(_browseButton_Click);
            // 
            // _useDefaultButton
            // 
            _useDefaultButton.Anchor = AnchorStyles.None;
            _useDefaultButton.Location = new Point(147, 198);
            _useDefaultButton.Name = "_useDefaultButton";
            _useDefaultButton.Size = new Size(85, DefaultButtonHeight);
            _useDefaultButton.TabIndex = 2;
            _useDefaultButton.Text = "Use Default";
            _useDefaultButton.UseVisualStyleBackColor = true;
            _useDefaultButton.Click += new EventHandler(_useDefaultButton_Click);
            _useDefaultButton.SizeChanged += new EventHandler(_useDefaultButton_SizeChanged);
            // 
            // _cursorComboBox
            // 
            _cursorComboBox.Anchor = AnchorStyles.None;
            _cursorComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            _cursorComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            _cursorComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            _cursorComboBox.DropDownHeight = DefaultComboBoxDropDownHeight;
            _cursorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _cursorComboBox.DropDownWidth = DefaultComboBoxDropDownWidth;
            _cursorComboBox.FormattingEnabled = true;
            _cursorComboBox.IntegralHeight = false;
            _cursorComboBox.ItemHeight = DefaultComboBoxItemHeight;
            _cursorComboBox.Location = new Point(12, 198);
            _cursorComboBox.MaxDropDownItems = 7;
            _cursorComboBox.Name = "_cursorComboBox";
            _cursorComboBox.Size = new Size(128, DefaultButtonHeight);
            _cursorComboBox.TabIndex = 1;
            _cursorComboBox.DrawItem += new DrawItemEventHandler(_cursorComboBox_DrawItem);
            _cursorComboBox.MeasureItem += new MeasureItemEventHandler(_cursorComboBox_MeasureItem);
            _cursorComboBox.SelectionChangeCommitted += new EventHandler(_cursorComboBox_SelectionChangeCommitted);
            // 
            // _cursorLabel
            // 
            _cursorLabel.Anchor = AnchorStyles.None;
            _cursorLabel.AutoSize = true;
            _cursorLabel.Location = new Point(9, 183);
            _cursorLabel.Margin = new System.Windows.Forms.Padding(0);
            _cursorLabel.Name = "_cursorLabel";
            _cursorLabel.Size = new Size(40, 13);
            _cursorLabel.TabIndex = 7;
            _cursorLabel.Text = "Cursor:";
            // 
            // _interactionMouseCursorsEditorDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(337, 276);
            Controls.Add(_cursorLabel);
            Controls.Add(_interactionMouseCursorsListView);
            Controls.Add(_browseButton);
            Controls.Add(_useDefaultButton);
            Controls.Add(_cursorComboBox);
            Controls.Add(_resetAllButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Name = "_interactionMouseCursorsEditorDialog";
            Text = "Interaction Mouse Cursors Editor";
            FormClosed += new FormClosedEventHandler(_interactionMouseCursorsEditorDialog_FormClosed);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_separator, 0);
            Controls.SetChildIndex(_resetAllButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_cursorComboBox, 0);
            Controls.SetChildIndex(_useDefaultButton, 0);
            Controls.SetChildIndex(_browseButton, 0);
            Controls.SetChildIndex(_interactionMouseCursorsListView, 0);
            Controls.SetChildIndex(_cursorLabel, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        private void InitializePropertyDescriptorCollection()
        {
            // TypeDescriptor honours any type converter or custom descriptors of the edited
            // object, not only its declared properties.
            PropertyDescriptorCollection allProperties = TypeDescriptor.GetProperties(_interactionMouseCursors);
            _properties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor pd in allProperties)
            {
                if (pd.IsBrowsable && (pd.PropertyType == typeof(Cursor) || pd.PropertyType == typeof(string)))
                {
                    _properties.Add(pd);
                }
            }
            // The mode is taken from the first collected property before sorting; the lists assume
            // all collected properties share that type.
            if (_properties[0].PropertyType == typeof(Cursor))
            {
                _isWebForms = false;
            }
            else if (_properties[0].PropertyType == typeof(string))
            {
                _isWebForms = true;
            }
            // Sort returns a new collection ordered by property name rather than sorting in place,
            // hence the reassignment.
            _properties = _properties.Sort();
        }

        private void InitializeCursorComboBox()
        {
            _cursorComboBox.ItemHeight = DefaultComboBoxItemHeight;
            _cursorComboBox.DropDownWidth = DefaultComboBoxDropDownWidth;
            _cursorComboBox.DropDownHeight = DefaultComboBoxDropDownHeight;
            // Windows Forms mode offers the converter's standard cursors; Web Forms mode offers
            // every non-null public static property value of WebMouseCursors.
            if (!_isWebForms)
            {
                MouseCursorConverter mcconverter = new MouseCursorConverter();
                ICollection cursorCollection = mcconverter.GetStandardValues();
                foreach (object obj in cursorCollection)
                {
                    _cursorComboBox.Items.Add(obj);
                }
            }
            else
            {
                PropertyInfo[] wmcProperties = typeof(WebMouseCursors).GetProperties(BindingFlags.Static | BindingFlags.Public);
                foreach (PropertyInfo pi in wmcProperties)
                {
                    object val = pi.GetValue(null, null);
                    if (val != null)
                    {
                        _cursorComboBox.Items.Add(val);
                    }
                }
            }
            object propVal;
            // Current values not among the standard ones, such as custom cursors or cursor files,
            // are added so SelectedItem can show them.
            foreach (PropertyDescriptor pd in _properties)
            {
                propVal = pd.GetValue(_interactionMouseCursors);
                if (propVal != null && !_cursorComboBox.Items.Contains(propVal))
                {
                    _cursorComboBox.Items.Add(propVal);
                }
            }
            // Stays disabled until a list item is selected, because its commit handler writes to
            // the selected property.
            _cursorComboBox.Enabled = false;
        }

        private void InitializeInteractionMouseCursorsListView()
        {
            foreach (PropertyDescriptor pd in _properties)
            {
                // Items carry the display name, and that text is later passed to Find when the
                // property is read or written.
                _interactionMouseCursorsListView.Items.Add(pd.DisplayName);
            }
            _interactionMouseCursorsListView.Sort();

            // Without a scroll bar the tile can use the freed width: with 4 properties the width
            // becomes 291 + 17 = 308 pixels.
            if (_properties.Count < MaxListViewItemWithoutScrollBar)
            {
                _listViewTileWidth += ListViewScrollBarWidth;
            }
            _interactionMouseCursorsListView.TileSize = new Size(_listViewTileWidth, _interactionMouseCursorsListView.TileSize.Height);
             // Starts with the first (alphabetically sorted) entry selected.
             _interactionMouseCursorsListView.Items[0].Selected = true;
        }
        #endregion

        #region ListView Events

        /// <summary>
        /// Owner-draws one tile: the property name in the left half and, on the right, either the
        /// cursor image or the custom cursor string.
        /// </summary>
        private void _interactionMouseCursorsListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            Brush textBrush = SystemBrushes.WindowText;   
            Cursor cursor = null;
            object objCursor = GetCursor(e.Item.Text);
            string cursorName = null;

            // check the property value and find the corrosponding 
            // WebCursor or Microsoft Cursor
            // If Web Cursor - get the string
            // If Microsoft Cursor - get the Cursor.
            if (!_isWebForms)
            {
                cursor = objCursor as Cursor;
            }
            else
            {
                // A Web Forms string that names no known cursor yields null here, so its text is
                // drawn instead of an image.
                string strCurCursor = objCursor as string;
                cursor = WebMouseCursors.GetCursorFromString(strCurCursor);
                if (cursor == null)
                {
                    cursorName = strCurCursor;
                }
            }

            e.DrawBackground();
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, e.Bounds);
                e.DrawFocusRectangle();
                textBrush = SystemBrushes.ActiveCaptionText;
            }
            //the rectangle for the name.
            RectangleF displayNameBounds = new RectangleF(e.Bounds.X, e.Bounds.Y + ListViewPadding,
                e.Bounds.Width / 2 - ListViewPadding, e.Bounds.Height - ListViewPadding);
            StringFormat dnFormat = new StringFormat();
            dnFormat.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(e.Item.Text, _interactionMouseCursorsListView.Font, textBrush, displayNameBounds, dnFormat);
            dnFormat.Dispose();
            
            if (cursor != null)
            {
                // The cursor sits in the last 36 pixels of the tile, 32 wide; for a 308-pixel tile
                // at X = 0 it spans X 272 to 304.
                Rectangle cursorBounds = new Rectangle(e.Bounds.X + e.Bounds.Width - CursorWidth, e.Bounds.Y + ListViewPadding,
                    CursorWidth - 4, e.Bounds.Height - 2 * ListViewPadding);
                cursor.Draw(e.Graphics, cursorBounds);
            }
            else
            {
                //the rectangle for the name.
                RectangleF customNameBounds = new RectangleF(e.Bounds.X + e.Bounds.Width / 2 + ListViewPadding,
                    e.Bounds.Y + ListViewPadding,
                    e.Bounds.Width / 2 - ListViewPadding, e.Bounds.Height - 2 * ListViewPadding);
                StringFormat cnFormat = new StringFormat(StringFormatFlags.NoWrap);
                cnFormat.Alignment = StringAlignment.Far;
                cnFormat.Trimming = StringTrimming.EllipsisCharacter;
                e.Graphics.DrawString(cursorName, _interactionMouseCursorsListView.Font, textBrush, customNameBounds, cnFormat);
                cnFormat.Dispose();
            }
        }

        private void _interactionMouseCursorsListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; the handler also runs for the
            // item losing the selection.
            if (e.IsSelected)
            {
                PropertyDescriptor pd = _properties.Find(e.Item.Text, false);
                // Use Default is only enabled here; disabling it is left to the deselect branch
                // and to the setters.
                if (pd.ShouldSerializeValue(_interactionMouseCursors))
                {
                    _useDefaultButton.Enabled = true;
                }
                _browseButton.Enabled = true;
                _cursorComboBox.Enabled = true;
                _cursorComboBox.SelectedItem = pd.GetValue(_interactionMouseCursors);
            }
            else
            {
                _useDefaultButton.Enabled = false;
                _browseButton.Enabled = false;
                _cursorComboBox.SelectedItem = null;
                _cursorComboBox.Enabled = false;
            }
        }
        #endregion

        #region ComboBox Events
        private void _cursorComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, for example an empty edit area.
            if (e.Index != -1)
            {
                MouseCursorConverter converter = new MouseCursorConverter();
                Cursor cursor = null;
                string cursorName = null;

                object item = _cursorComboBox.Items[e.Index];

                // check the item and find the corrosponding 
                // WebCursor or Microsoft Cursor
                // If Web Cursor - get the string
                // If Microsoft Cursor - get the Cursor.
                if (!_isWebForms)
                {
                    cursor = item as Cursor;
                }
                else
                {
                    string cur = item as string;
                    cursor = WebMouseCursors.GetCursorFromString(cur);
                    if (cursor == null)
                    {
                        cursorName = cur;
                    }
                }
                // Only Cursor objects are named through the converter; a cursor it has no standard
                // name for, such as one loaded from a file, raises FormatException and is shown as
                // "(Custom)".
                if (cursorName == null)
                {
                    try
                    {
                        cursorName = converter.ConvertToString(cursor);
                    }
                    catch (FormatException)
                    {
                        cursorName = CustomCursorString;
                    }
                }
                Font currentFont = e.Font;
                Brush myBrush = new SolidBrush(e.ForeColor);

                // Draw the background.
                e.DrawBackground();

                // Is this the Selected Item?
                // Then put it in the combobox edit area.
                if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                {
                    e.Graphics.DrawString(cursorName, currentFont, myBrush, e.Bounds.X,
                        e.Bounds.Y + (e.Bounds.Height - currentFont.Height) / 2);
                }
                else
                {
                    if (cursor != null)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Control,
                            new Rectangle(e.Bounds.X + ComboBoxPadding, e.Bounds.Y + ComboBoxPadding,
                            ComboBoxItemWidth, e.Bounds.Height - 2 * ComboBoxPadding));
                        e.Graphics.DrawRectangle(SystemPens.WindowText,
                            new Rectangle(e.Bounds.X + ComboBoxPadding, e.Bounds.Y + ComboBoxPadding,
                            ComboBoxItemWidth - 1, e.Bounds.Height - 2 * ComboBoxPadding - 1));

                        cursor.Draw(e.Graphics, new Rectangle(e.Bounds.X + ComboBoxPadding, e.Bounds.Y + ComboBoxPadding,
                            ComboBoxItemWidth, e.Bounds.Height - 2 * ComboBoxPadding));
                    }
                    // The text starts right after the swatch: 36 + 2 * 2 = 40 pixels from the
                    // item's left edge.
                    e.Graphics.DrawString(cursorName, currentFont, myBrush,
                        e.Bounds.X + ComboBoxItemWidth + ComboBoxPadding * 2, e.Bounds.Y + (e.Bounds.Height - currentFont.Height) / 2);
                }

                myBrush.Dispose();
            }
        }

        /// <summary>
        /// Raised only by a user choice, and the combo box is enabled only while a list item is
        /// selected, so SelectedItems[0] exists here.
        /// </summary>
        private void _cursorComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            object cursor = _cursorComboBox.SelectedItem;
            string selectedProperty = _interactionMouseCursorsListView.SelectedItems[0].Text;
            SetCursor(selectedProperty, cursor);
        }
        #endregion
        
        #region Button Events

        private void _browseButton_Click(object sender, EventArgs e)
        {
            if (!_isWebForms)
            {
                // Windows Forms mode loads a Cursor object from a file chosen in the system
                // cursors folder.
                Stream fileStream = null;
                string windowsDirectory = Environment.GetEnvironmentVariable(WindowsDirEnvVariable);
                _openFileDialog.InitialDirectory = windowsDirectory + CursorsDirectory;
                _openFileDialog.Filter = CursorFileFilter;

                if (_openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        fileStream = _openFileDialog.OpenFile();
                        if (fileStream != null)
                        {
                            Cursor cursor = null;
                            try
                            {
                                // The stream is disposed once the cursor has been built from it.
                                using (fileStream)
                                {
                                    cursor = new Cursor(fileStream);
                                    string selectedProperty = _interactionMouseCursorsListView.SelectedItems[0].Text;
                                    if (!_cursorComboBox.Items.Contains(cursor))
                                    {
                                        _cursorComboBox.Items.Add(cursor);
                                    }
                                    SetCursor(selectedProperty, cursor);
                                }
                            }
                            catch (ArgumentException)
                            {
                                MessageBox.Show(_openFileDialog.FileName + InvalidCursorError,
                                    MeasurementStudioString, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch (System.UnauthorizedAccessException ex)
                    {
                        MessageBox.Show(CouldNotReadFileError + ex.Message,
                            MeasurementStudioString, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }    
            }
            else
            {
                // Web Forms mode stores a relative path string instead of loading a cursor; a null
                // result means the user cancelled.
                CursorUrlPropertyEditor editor = new CursorUrlPropertyEditor();
                string valueStr = (string)editor.EditValue(_provider, null);
                if (valueStr == null) { return; }
                
                //Crops the "~/"
                valueStr = valueStr.Substring(2);
                // The check is on the name's ending only; the file's contents are never read in
                // this mode.
                if (!valueStr.EndsWith(CursorFileExtension1) && !valueStr.EndsWith(CursorFileExtension2))
                {
                    // file extention is not a cursor file - .cur or .ani
                    MessageBox.Show(valueStr + InvalidCursorError,
                        MeasurementStudioString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string selectedProperty = _interactionMouseCursorsListView.SelectedItems[0].Text;
                if (!_cursorComboBox.Items.Contains(valueStr))
                {
                    _cursorComboBox.Items.Add(valueStr);
                }
                SetCursor(selectedProperty, valueStr);   
            }        
        }

        private void _useDefaultButton_Click(object sender, EventArgs e)
        {
            string selectedProperty = _interactionMouseCursorsListView.SelectedItems[0].Text;
            SetDefaultCursor(selectedProperty);
        }

        private void _interactionMouseCursorsEditorDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // OK keeps the in-place changes and raises changing then changed so the designer
            // records the property edit.
            if (DialogResult == DialogResult.OK)
            {
                //Tell the Visual Studio designer that we changed the object.
                IComponentChangeService componentChanged = _provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (componentChanged != null)
                {
                    componentChanged.OnComponentChanging(_context.Instance, _context.PropertyDescriptor);
                    componentChanged.OnComponentChanged(_context.Instance, _context.PropertyDescriptor, null, null);
                }
            }
            else
            {
                // undo all the changes
                foreach (DictionaryEntry entry in _propertyCache)
                {
                    PropertyDescriptor pd = _properties.Find(entry.Key as string, false);
                    pd.SetValue(_interactionMouseCursors, entry.Value);
                }
                _propertyCache.Clear();
            }
        }

        private void _resetAllButton_Click(object sender, EventArgs e)
        {
            ResetAllToDefault();
        }
        #endregion

        #region Size Change Events

        private void _cursorComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Each drop-down item is tall enough for a 36-pixel cursor swatch.
            e.ItemHeight = CursorWidth;
            e.ItemWidth = ComboBoxItemHeight;
        }

        private void _interactionMouseCursorsListView_SizeChanged(object sender, EventArgs e)
        {
            // Scales the tile width by the list's growth over its 312-pixel design width: at 390
            // pixels the factor is 1.25 and a 291-pixel tile becomes 364.
            double expansion = _interactionMouseCursorsListView.Size.Width / (double)DefaultListViewWidth;
            _interactionMouseCursorsListView.TileSize = new Size((int)Math.Ceiling(_listViewTileWidth * expansion),
                _interactionMouseCursorsListView.TileSize.Height);
        }

        private void _useDefaultButton_SizeChanged(object sender, EventArgs e)
        {
            // Uses the Use Default button's height against its 23-pixel design height as the scale
            // factor for the owner-drawn combo box.
            double expansion = _useDefaultButton.Height / (double)DefaultButtonHeight;
            // For a 30-pixel button the factor is about 1.304, giving item height 23, drop-down
            // width 209 and drop-down height 337.
            _cursorComboBox.ItemHeight = (int)Math.Ceiling(DefaultComboBoxItemHeight * expansion);
            _cursorComboBox.DropDownWidth = (int)Math.Ceiling(DefaultComboBoxDropDownWidth * expansion);
            _cursorComboBox.DropDownHeight = (int)Math.Ceiling(DefaultComboBoxDropDownHeight * expansion);
        }
        #endregion

    }
}
