/*
 * Wizard page that lists every DaqComponent-derived type found in the designer process as a
 * sortable three-column list and reports the chosen type name. OnLoad fills the list, or shows a
 * single greyed placeholder row when no types are found. _componentsLoaded records which of the
 * two happened. SelectedItem and every list handler check it, so the placeholder is never
 * returned, kept selected, sorted or used to finish. Finish starts disabled and follows the
 * selection, and a double-click on a row presses it. Column clicks set ComponentOptionComparer's
 * column and direction and resort the rows by that column's text.
 */
using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.WizardFramework;

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal class DaqComponentToolboxItemStepControl :  DaqWizardStepControl
    {
        #region Constructor

        public DaqComponentToolboxItemStepControl()
        {
            InitializeComponent();

            _componentsLoaded = false;
            // The comparer is kept in a field because column clicks change its column and
            // direction before each resort.
            _optionComparer = new ComponentOptionComparer();
            _componentOption.ListViewItemSorter = _optionComparer;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the full type name stored in the row's Tag, not the displayed text. The list
        /// does not allow multiple selection, so index 0 is the only selected row. Returns null
        /// while the placeholder is shown or nothing is selected.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                string result = null;
                if (_componentsLoaded && _componentOption.SelectedItems.Count > 0)
                {
                    result = _componentOption.SelectedItems[0].Tag as string;
                }
                return result;
            }
        }

        #endregion // Public Properties

        #region Overriden Methods
        protected override void OnLoad(EventArgs e)
        {
            ParameterCheck.NoValidation(e, "e");

            base.OnLoad(e);

            // Finish stays disabled until a row is selected, when
            // OnComponentOptionSelectedIndexChanged enables it.
            WizardDialog.WizardFinishButton.Enabled = false;

            // Get a list of component types in the designer process.
            string[] componentTypes = DesignUtility.GetDerivedClassNames(this, typeof(DaqComponent), true);

            // Sort the list of component type alphabetically.
            Array.Sort(componentTypes);

            if (componentTypes != null && componentTypes.Length > 0)
            {
                LoadComponentTypes(componentTypes);
            }
            else
            {
                ShowEmptyComponentTypes();
            }
        }

        private void LoadComponentTypes(string[] componentTypeNames)
        {
            ParameterCheck.ValidateNotEmpty(componentTypeNames, "componentTypeNames");

            foreach (string typeName in componentTypeNames)
            {
                ListViewItem item = new ListViewItem();
                item.ImageIndex = ComponentImageIndex;

                // Each name is resolved through the designer's ITypeResolutionService with no
                // throw on failure, so an unresolved name gives null. A missing service throws.
                ITypeResolutionService service = GetService(typeof(ITypeResolutionService)) as ITypeResolutionService;
                if (service == null)
                {
                    throw ExceptionBuilder.MissingService<ITypeResolutionService>();
                }
                Type type = service.GetType(typeName, false, false);

                // Types that do not resolve still get a row, but with empty text and no sub-items,
                // which sort as empty text on columns 1 or 2.
                if (type != null)
                {
                    // Get component template information.
                    DaqComponentTemplate template = DaqComponentTemplate.FromComponentType(type);
                    if (template == null)
                    {
                        throw ExceptionBuilder.FailedToRetriveDaqComponentTemplateInfo();
                    }

                    // The first column's text comes from the template's GetMxbFile for the type.
                    // The second column holds the short type name and the third the measurement
                    // text.
                    item.Text = template.GetMxbFile(type);
                    string componentType = GetComponentTypeText(typeName);
                    item.SubItems.Add(componentType);
                    string measurementType = GetMeasurementTypeText(template);
                    item.SubItems.Add(measurementType);
                }
                // The full type name goes into Tag for every row, resolved or not, and
                // SelectedItem returns it.
                item.Tag = typeName;

                _componentOption.Items.Add(item);
            }

            _componentsLoaded = true;
        }

        private void ShowEmptyComponentTypes()
        {
            // The placeholder uses its own column widths in place of the 200/200/175 set in
            // InitializeComponent.
            _colComponentName.Width = EmptyWidthComponentName;
            _colComponentType.Width = EmptyWidthComponentType;
            _colMeasurementType.Width = EmptyWidthMeasurementType;

            ListViewItem item = new ListViewItem(Resources.ToolboxItemDialogNoComponents);
            item.ForeColor = SystemColors.GrayText;
            _componentOption.Items.Add(item);

            // Marking the list as not loaded makes the handlers ignore or clear anything done to
            // the placeholder row.
            _componentsLoaded = false;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Keeps the text after the last dot, so "Ns.Sub.MyTask" becomes "MyTask". A name with no
        /// dot (index -1) or with only a leading dot (index 0), such as ".X", is returned
        /// unchanged.
        /// </summary>
        private static string GetComponentTypeText(string typeName)
        {
            ParameterCheck.ValidateNotEmpty(typeName, "typeName");

            int index = typeName.LastIndexOf('.');
            if (index > 0)
            {
                typeName = typeName.Substring(index + 1);
            }
            return typeName;
        }

        /// <summary>
        /// Joins the display names with one space, so a measurement type M and an acquisition type
        /// A give "M A".
        /// </summary>
        private static string GetMeasurementTypeText(DaqComponentTemplate template)
        {
            ParameterCheck.ValidateNotNull(template, "template");

            StringBuilder sb = new StringBuilder();

            sb.Append(DesignUtility.ToDisplayName(template.MeasurementType.ToString()));
            // Acquisition type Generic adds no text, leaving only the measurement type.
            if (template.AcquisitionType != AcquisitionType.Generic)
            {
                sb.Append(" ");
                sb.Append(DesignUtility.ToDisplayName(template.AcquisitionType.ToString()));
            }

            return sb.ToString();
        }

        #endregion // Helper Methods
        #region Private event handlers

        private void OnComponentOptionSelectedIndexChanged(object sender, EventArgs e)
        {
            ParameterCheck.NoValidation(sender, "sender");
            ParameterCheck.NoValidation(e, "e");

            // When only the placeholder is shown, any selection is cleared at once, so it never
            // appears chosen and Finish stays disabled.
            if (_componentsLoaded)
            {
                WizardDialog.WizardFinishButton.Enabled = _componentOption.SelectedItems.Count > 0;
            }
            else
            {
                _componentOption.SelectedItems.Clear();
            }
        }

        private void OnComponentOptionDoubleClick(object sender, EventArgs e)
        {
            // Finishes only when the double-click lands on a row. The pointer position is
            // converted to list coordinates so GetItemAt can find that row.
            if (_componentsLoaded)
            {
                // click on an existing item.
                Point position = _componentOption.PointToClient(Control.MousePosition);
                ListViewItem item = _componentOption.GetItemAt(position.X, position.Y);
                if (item != null)
                {
                    WizardDialog.WizardFinishButton.PerformClick();
                }
            }
        }

        private void OnComponentOptionColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (_componentsLoaded)
            {
                // Clicking the current sort column flips the direction, and clicking another
                // column sorts it ascending. Starting from column 0, clicking column 1 twice gives
                // column 1 ascending and then descending; clicking column 0 next resets to column
                // 0 ascending.
                if (e.Column == _optionComparer.SortColumn)
                {
                    _optionComparer.ReverseSortOrder();
                }
                else
                {
                    _optionComparer.SortColumn = e.Column;
                    _optionComparer.SortOrder = SortOrder.Ascending;
                }
                _componentOption.Sort();
            }
        }

        #endregion // Private event handlers

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaqComponentToolboxItemStepControl));
            this._componentOption = new System.Windows.Forms.ListView();
            this._colComponentName = new System.Windows.Forms.ColumnHeader();
            this._colComponentType = new System.Windows.Forms.ColumnHeader();
            this._colMeasurementType = new System.Windows.Forms.ColumnHeader();
            this._componentImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();

            // 
            // _componentOption
            // 
            this._componentOption.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colComponentName,
            this._colComponentType,
            this._colMeasurementType});
            this._componentOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._componentOption.FullRowSelect = true;
            this._componentOption.HideSelection = false;
            this._componentOption.Location = new System.Drawing.Point(0, 0);
            this._componentOption.MultiSelect = false;
            this._componentOption.Name = "_componentOption";
            this._componentOption.Size = new System.Drawing.Size(604, 275);
            this._componentOption.SmallImageList = this._componentImages;
            this._componentOption.TabIndex = 1;
            this._componentOption.UseCompatibleStateImageBehavior = false;
            this._componentOption.View = System.Windows.Forms.View.Details;
            this._componentOption.DoubleClick += new System.EventHandler(this.OnComponentOptionDoubleClick);
            this._componentOption.SelectedIndexChanged += new System.EventHandler(this.OnComponentOptionSelectedIndexChanged);
            this._componentOption.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnComponentOptionColumnClick);
            // 
            // _colComponentName
            // 
            this._colComponentName.Text = "Component Name";
            this._colComponentName.Width = 200;
            // 
            // _colComponentType
            // 
            this._colComponentType.Text = "Component Type";
            this._colComponentType.Width = 200;
            // 
            // _colMeasurementType
            // 
            this._colMeasurementType.Text = "Measurement Type";
            this._colMeasurementType.Width = 175;
            // 
            // _componentImages
            // 
            this._componentImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_componentImages.ImageStream")));
            this._componentImages.TransparentColor = System.Drawing.Color.Transparent;
            this._componentImages.Images.SetKeyName(0, "DaqComponent.bmp");
            // 
            // DaqComponentToolboxItemStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._componentOption);
            this.Name = "DaqComponentToolboxItemStepControl";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView _componentOption;
        private System.Windows.Forms.ColumnHeader _colComponentName;
        private System.Windows.Forms.ColumnHeader _colComponentType;
        private System.Windows.Forms.ColumnHeader _colMeasurementType;
        private System.Windows.Forms.ImageList _componentImages;

        #endregion // Component Designer generated code
        #region Private constants
        /// <summary>
        /// Every real row uses image 0, the only image in the list.
        /// </summary>
        private const int ComponentImageIndex = 0;
        /// <summary>
        /// These widths apply only to the placeholder layout and add up to 580.
        /// </summary>
        private const int EmptyWidthComponentName = 250;
        private const int EmptyWidthComponentType = 165;
        private const int EmptyWidthMeasurementType = 165;
        #endregion // Private constnats

        #region Private types
        /// <summary>
        /// Orders list rows by the text in one column, in ascending or descending order. Column 0
        /// and ascending are the defaults.
        /// </summary>
        private class ComponentOptionComparer : IComparer
        {
            public ComponentOptionComparer()
            {
                _sortColumn = 0;
                _sortOrder = SortOrder.Ascending;
            }

            #region Public Properties
            public int SortColumn
            {
                get { return _sortColumn; }
                set
                {
                    ParameterCheck.NoValidation(value, "value");
                    _sortColumn = value;
                }
            }

            public SortOrder SortOrder
            {
                get { return _sortOrder; }
                set
                {
                    ParameterCheck.ValidateEnum(value, "value");
                    _sortOrder = value;
                }
            }
            #endregion Public Properties

            #region Public Methods

            /// <summary>
            /// Switches between Ascending and Descending. Any other value, such as None, is left
            /// unchanged.
            /// </summary>
            public void ReverseSortOrder()
            {
                if (_sortOrder == SortOrder.Ascending)
                {
                    _sortOrder = SortOrder.Descending;
                }
                else if (_sortOrder == SortOrder.Descending)
                {
                    _sortOrder = SortOrder.Ascending;
                }
            }

            #endregion // Public Methods

            #region IComparer Members

            int IComparer.Compare(object x, object y)
            {
                int result = 0;

                ListViewItem item1 = x as ListViewItem;
                ListViewItem item2 = y as ListViewItem;

                // Returns 0 if X and Y are same and they can be same if and only if both are the same object or both are null
                if (item1 == item2)
                {
                    result = 0;
                }
                else if (item1 == null)
                {
                    // A null entry, or one that is not a ListViewItem, sorts first in ascending
                    // order; descending order inverts this like every other result.
                    result = -1;
                }
                else if (item2 == null)
                {
                    result = 1;
                }
                else
                {
                    result = CompareItemText(item1, item2);
                }

                // Invert if in descending sort mode.
                if (_sortOrder == SortOrder.Descending)
                {
                    result *= -1;
                }

                return result;
            }
            #endregion // IComparer Members

            private int CompareItemText(ListViewItem item1, ListViewItem item2)
            {
                ParameterCheck.ValidateNotNull(item1, "item1");
                ParameterCheck.ValidateNotNull(item2, "item2");

                // SubItems[0] is the row's own text, so column 0 compares names. A column past the
                // row's last sub-item compares as empty text, and empty text sorts before any
                // non-empty text.
                string text1 = _sortColumn < item1.SubItems.Count ? item1.SubItems[_sortColumn].Text : string.Empty;
                string text2 = _sortColumn < item2.SubItems.Count ? item2.SubItems[_sortColumn].Text : string.Empty;

                // Uses the culture-sensitive string.Compare overload, which is case-aware.
                return string.Compare(text1, text2);
            }

            #region Private Members
            int _sortColumn;
            SortOrder _sortOrder;
            #endregion // Private Members
        }

        #endregion Private classes

        #region Private members
        /// <summary>
        /// True only after LoadComponentTypes has filled real rows; false initially and while the
        /// placeholder is shown.
        /// </summary>
        private bool _componentsLoaded;
        private ComponentOptionComparer _optionComparer;
        #endregion // Private members
    }
}
