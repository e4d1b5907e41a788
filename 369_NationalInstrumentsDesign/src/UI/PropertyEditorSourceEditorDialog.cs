/*
 * A modal designer dialog that lets the user choose a sited component and one of its properties,
 * and returns the pair as a PropertyEditorSource. Two PropertyEditor controls edit the Object and
 * PropertyName properties of a private ObjectPropertyContainer. Attributes on that container pick
 * the converters and drop-down editors. The object drop-down lists sited components with toolbox
 * icons in a sortable list view. The property-name drop-down lists the object's browsable
 * properties with painted previews of their current values. Whenever the committed or highlighted
 * property name changes, a read-only text box shows the property's type, description and binding
 * direction. Source rebuilds its result from the container on every read.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.ComponentModel.Design;

using NationalInstruments;
using NationalInstruments.Restricted;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    internal class PropertyEditorSourceEditorDialog : ModalEditorDialog
    {
        // Constructor & Members
        public PropertyEditorSourceEditorDialog(PropertyEditorSource initialSource, IServiceProvider provider)
        {
            // Both fields start as the caller's source; _source is overwritten each time Source is
            // read.
            _initialSource = initialSource;
            _source = initialSource;

            // The container must exist before InitializeComponent, because both PropertyEditor
            // controls are constructed against it.
            _container = new ObjectPropertyContainer(initialSource.Object, initialSource.PropertyName, provider);

            InitializeComponent();
            InitializeAutoScale();

            // Sets the initial display mode and info text for the starting property, before the
            // user changes anything.
            UpdatePropertyNamePropertyEditor();
            // The drop-down editor raises SelectedIndexChanged while the user moves through the
            // list, so the info box can describe a name before it is committed.
            PreviewDropDownEditor dropDown = _propertyNamePropertyEditor.Source.Editor as PreviewDropDownEditor;
            if (dropDown != null)
            {
                dropDown.SelectedIndexChanged += new SelectedIndexChangedEventHandler(OnPropertyNameSelectedIndexChanged);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes through the same editor lookup used in the constructor, so the
                // handler added there is removed before the controls go away.
                PreviewDropDownEditor dropDown = _propertyNamePropertyEditor.Source.Editor as PreviewDropDownEditor;
                if (dropDown != null)
                {
                    dropDown.SelectedIndexChanged -= new SelectedIndexChangedEventHandler(OnPropertyNameSelectedIndexChanged);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Initialization
        private void InitializeComponent()
        {
            _objectPropertyEditor = new PropertyEditor(_container, "Object");
            _propertyNamePropertyEditor = new PropertyEditor(_container, "PropertyName");
            _objectLabel = new Label();
            _propertyNameLabel = new Label();
            _infoLabel = new TextBox();

            SuspendLayout();

            // _okButton
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.Location = new Point(369, 108);
            _okButton.Name = "_okButton";

            // _cancelButton
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cancelButton.Location = new Point(457, 108);
            _cancelButton.Name = "_cancelButton";

            // _separator
            _separator.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _separator.Location = new Point(8, 94);
            _separator.Name = "_separator";
            _separator.Size = new Size(521, 8);

            // _objectPropertyEditor
            _objectPropertyEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _objectPropertyEditor.Location = new Point(120, 16);
            _objectPropertyEditor.Name = "_objectPropertyEditor";
            _objectPropertyEditor.Size = new Size(152, 20);
            _objectPropertyEditor.TabIndex = 0;

            // _propertyNamePropertyEditor
            _propertyNamePropertyEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _propertyNamePropertyEditor.Location = new Point(120, 48);
            _propertyNamePropertyEditor.Name = "_propertyNamePropertyEditor";
            _propertyNamePropertyEditor.Size = new Size(152, 20);
            _propertyNamePropertyEditor.TabIndex = 1;
            _propertyNamePropertyEditor.SourceValueChanged += new EventHandler(OnPropertyNameChanged);

            // _objectLabel
            _objectLabel.AutoSize = true;
            _objectLabel.Location = new Point(47, 18);
            _objectLabel.Name = "_objectLabel";
            _objectLabel.Size = new Size(40, 16);
            _objectLabel.TabIndex = 2;
            _objectLabel.Text = "Object:";

            // _propertyNameLabel
            _propertyNameLabel.AutoSize = true;
            _propertyNameLabel.Location = new Point(8, 50);
            _propertyNameLabel.Name = "_propertyNameLabel";
            _propertyNameLabel.Size = new Size(83, 16);
            _propertyNameLabel.TabIndex = 3;
            _propertyNameLabel.Text = "Property Name:";

            // _infoLabel
            _infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            _infoLabel.Cursor = Cursors.Default;
            _infoLabel.BorderStyle = BorderStyle.FixedSingle;
            _infoLabel.Location = new Point(281, 16);
            _infoLabel.Multiline = true;
            _infoLabel.Name = "_infoLabel";
            _infoLabel.ReadOnly = true;
            _infoLabel.ScrollBars = ScrollBars.Vertical;
            _infoLabel.Size = new Size(248, 68);
            _infoLabel.TabIndex = 4;
            _infoLabel.TabStop = false;
            _infoLabel.Text = "";

            ClientSize = new Size(545, 142);
            Controls.Add(_infoLabel);
            Controls.Add(_propertyNameLabel);
            Controls.Add(_objectLabel);
            Controls.Add(_propertyNamePropertyEditor);
            Controls.Add(_objectPropertyEditor);
            MinimumSize = new Size(545, 176);
            Name = "PropertyEditorSourceEditorDialog";
            Text = "Property Editor Source Editor";

            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_separator, 0);
            Controls.SetChildIndex(_objectPropertyEditor, 0);
            Controls.SetChildIndex(_objectPropertyEditor, 0);
            Controls.SetChildIndex(_propertyNamePropertyEditor, 0);
            Controls.SetChildIndex(_objectLabel, 0);
            Controls.SetChildIndex(_propertyNameLabel, 0);
            Controls.SetChildIndex(_infoLabel, 0);

            ResumeLayout(false);
        }

        /// <summary>
        /// AutoScaleDimensions records the font metrics the layout was designed against, so the
        /// form can scale its fixed pixel positions to the current font.
        /// </summary>
        private void InitializeAutoScale()
        {
            this.AutoScaleDimensions = new SizeF(5F, 13F);
        }

        /// <summary>
        /// Builds a new PropertyEditorSource on each read from the container's current values. With
        /// no object, or an empty name, it yields PropertyEditorSource.Empty instead. The result is
        /// also cached in _source.
        /// </summary>
        public PropertyEditorSource Source
        {
            get
            {
                if (Object == null || PropertyName.Length == 0)
                {
                    _source = PropertyEditorSource.Empty;
                }
                else
                {
                    _source = new PropertyEditorSource(Object, PropertyName);
                }
                return _source;
            }
        }

        /// <summary>
        /// Both private properties read straight through to the container, so the dialog keeps no
        /// copy of the current object or name.
        /// </summary>
        private object Object
        {
            get { return _container.Object; }
        }
        private string PropertyName
        {
            get { return _container.PropertyName; }
        }

        // Event Handlers

        private void OnPropertyNameChanged(object sender, EventArgs e)
        {
            // Raised when the property-name editor commits a new value; it refreshes the display
            // mode and then the info box.
            UpdatePropertyNamePropertyEditor();
        }

        private void UpdatePropertyNamePropertyEditor()
        {
            // Source.Editor is the type editor of the selected property. If that editor can paint
            // a value, the name field shows a painted preview beside the text; otherwise, or with
            // no editor, it shows plain text.
            UITypeEditor editor = Source.Editor;
            if (editor != null)
            {
                if (editor.GetPaintValueSupported())
                {
                    _propertyNamePropertyEditor.DisplayMode = PropertyEditorDisplayMode.TextAndPaintValue;
                }
                else
                {
                    _propertyNamePropertyEditor.DisplayMode = PropertyEditorDisplayMode.Text;
                }
            }
            else
            {
                _propertyNamePropertyEditor.DisplayMode = PropertyEditorDisplayMode.Text;
            }
            // Refreshes the info box last, so it describes the name that now sits in the
            // container.
            SetInfoLabelText();
        }

        private void OnPropertyNameSelectedIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Uses the highlighted drop-down item, not the container's committed name, so the
            // description follows the highlight.
            SetInfoLabelText(e.SelectedItem as string);
        }

        private void SetInfoLabelText()
        {
            SetInfoLabelText(PropertyName);
        }

        private void SetInfoLabelText(string propertyName)
        {
            // With no object selected the box is cleared. Otherwise its text is built from the
            // descriptor of the named property on that object.
            if (Object != null)
            {
                StringBuilder sb = new StringBuilder();
                PropertyDescriptor prop = TypeDescriptor.GetProperties(Object)[propertyName];
                // Wrapping the descriptor gives access to GetPropertyChangeSupported, which
                // decides the binding line below.
                PropertyChangePropertyDescriptor descriptor = new PropertyChangePropertyDescriptor(prop);

                // Produces, for example, "Property Type: …", a blank line, "Description: …", a
                // blank line, then "Data Binding: 2-way". Without a description, only the type
                // line, one blank line and the binding line remain.
                sb.Append(string.Format("Property Type: {0}", descriptor.PropertyType.FullName));
                sb.Append(Environment.NewLine);

                if (descriptor.Description != null && descriptor.Description.Length > 0)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(string.Format("Description: {0}", descriptor.Description));
                    sb.Append(Environment.NewLine);
                }

                sb.Append(Environment.NewLine);

                // Two-way is reported only when the wrapped descriptor says change notification is
                // supported for this object instance; every other case reports one-way.
                if (descriptor.GetPropertyChangeSupported(Object))
                {
                    sb.Append("Data Binding: 2-way");
                }
                else
                {
                    sb.Append("Data Binding: 1-way");
                }

                _infoLabel.Text = sb.ToString();
            }
            else
            {
                _infoLabel.Text = string.Empty;
            }
        }

        private PropertyEditorSource _initialSource;
        /// <summary>
        /// Holds the value most recently returned by Source.
        /// </summary>
        private PropertyEditorSource _source;
        /// <summary>
        /// The shared model behind both PropertyEditor controls; every object and property-name
        /// edit lands here.
        /// </summary>
        private ObjectPropertyContainer _container;
        private PropertyEditor _objectPropertyEditor;
        private PropertyEditor _propertyNamePropertyEditor;
        private Label _objectLabel;
        private Label _propertyNameLabel;
        /// <summary>
        /// A read-only, multiline, non-tab-stop TextBox used as a scrollable label.
        /// </summary>
        private TextBox _infoLabel;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Acts as the object both PropertyEditor controls edit. It also implements ISite, so type
        /// editors that query their context for services reach the chosen object's site, the
        /// dialog's provider, or the object itself. It keeps the list of properties offered for the
        /// current object.
        /// </summary>
        private class ObjectPropertyContainer : ISite
        {
            public ObjectPropertyContainer(object obj, string propertyName, IServiceProvider provider)
            {
                _object = obj;
                // Routes the initial name through SetPropertyName, so the property list is built
                // and the name validated exactly as on later changes.
                SetPropertyName(propertyName);
                _provider = provider;
            }

            /// <summary>
            /// These attributes tell the property editor which converter and drop-down editor to
            /// use for the Object value.
            /// </summary>
            [TypeConverter(typeof(ObjectConverter))]
            [Editor(typeof(ObjectEditor), typeof(UITypeEditor))]
            public object Object
            {
                get
                {
                    return _object;
                }
                set
                {
                    // Reference comparison: reassigning the same object does nothing, so the
                    // property list and name survive.
                    if (_object != value)
                    {
                        _object = value;
                        OnObjectChanged();
                        // After a new object is chosen, the name is reset to empty, which picks
                        // that object's default property or else its first sorted property.
                        SetPropertyName();
                    }
                }
            }

            private void SetPropertyName()
            {
                SetPropertyName(string.Empty);
            }

            /// <summary>
            /// Rebuilds _properties for the current object from browsable, non-design-only
            /// properties, sorted and each wrapped in PropertyChangePropertyDescriptor. With no
            /// object the list is empty. An empty name is replaced by the default property's
            /// display name, or the first property's if there is none. A null name stays null. The
            /// result then goes through the PropertyName setter, so it is validated.
            /// </summary>
            private void SetPropertyName(string propertyName)
            {
                PropertyDescriptor[] props = new PropertyDescriptor[0];
                if (_object != null)
                {
                    PropertyDescriptorCollection propCol = TypeDescriptor.GetProperties(
                        _object, new Attribute[] { new BrowsableAttribute(true), new DesignOnlyAttribute(false) });
                    propCol = propCol.Sort();

                    // Only an empty string triggers the default lookup; a null name passes through
                    // unchanged.
                    if (propertyName != null && propertyName.Length == 0)
                    {
                        PropertyDescriptor propDesc = TypeDescriptor.GetDefaultProperty(_object);
                        if (propDesc != null)
                        {
                            propertyName = propDesc.DisplayName;
                        }
                        else if (propCol.Count > 0)
                        {
                            propertyName = propCol[0].DisplayName;
                        }
                    }

                    props = new PropertyDescriptor[propCol.Count];
                    for (int i = 0; i < props.Length; ++i)
                    {
                        props[i] = new PropertyChangePropertyDescriptor(propCol[i]);
                    }
                }
                // The list is replaced before PropertyName is assigned, because validation looks
                // the name up in this list.
                _properties = new PropertyDescriptorCollection(props);
                PropertyName = propertyName;
            }

            /// <summary>
            /// Null, empty or object-less names are always accepted. A name missing from the
            /// browsable list is looked up among all non-design-only properties. If found, it is
            /// appended to _properties so it can be selected. If not, an error box is shown and the
            /// name is rejected. The current name then stays in place.
            /// </summary>
            private bool ValidatePropertyName(string propertyName)
            {
                bool valid = true;

                if (propertyName != null && propertyName.Length != 0 && _object != null)
                {
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(
                        _object, new Attribute[] { new DesignOnlyAttribute(false) });

                    PropertyDescriptor propDescFromCollection = _properties[propertyName];
                    if (propDescFromCollection == null)
                    {
                        PropertyDescriptor propDesc = props[propertyName];
                        if (propDesc == null)
                        {
                            MessageBox.Show(string.Format("The specified object does not contain a property named {0}.",
                                propertyName), "Invalid Property Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            valid = false;
                        }
                        else
                        {
                            _properties.Add(propDesc);
                        }
                    }
                }

                return valid;
            }

            [TypeConverter(typeof(PropertyNameConverter))]
            [Editor(typeof(PropertyNameEditor), typeof(UITypeEditor))]
            public string PropertyName
            {
                get
                {
                    return _propertyName;
                }
                set
                {
                    // True when the value differs from the current name, including a change from
                    // null to non-null; a null-to-null assignment is ignored. The comparison is
                    // ordinal and case-sensitive.
                    if ((_propertyName != null && !_propertyName.Equals(value))
                        || (_propertyName == null && _propertyName != value))
                    {
                        // A rejected name leaves _propertyName and listeners untouched.
                        if (ValidatePropertyName(value))
                        {
                            _propertyName = value;
                            OnPropertyNameChanged();
                        }
                    }
                }
            }

            /// <summary>
            /// The collection the property-name drop-down lists; it changes whenever the object
            /// changes or a hidden property is accepted.
            /// </summary>
            public PropertyDescriptorCollection Properties
            {
                get { return _properties; }
            }

            private void OnObjectChanged()
            {
                if (_onObjectChanged != null)
                {
                    _onObjectChanged(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Custom accessors over the private delegate field, raised by OnObjectChanged after
            /// the new object is stored.
            /// </summary>
            public event EventHandler ObjectChanged
            {
                add
                {
                    lock (this)
                    {
                        _onObjectChanged += value;
                    }
                }
                remove
                {
                    _onObjectChanged -= value;
                }
            }

            private void OnPropertyNameChanged()
            {
                if (_onPropertyNameChanged != null)
                {
                    _onPropertyNameChanged(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Raised only after a name passes validation and has been stored.
            /// </summary>
            public event EventHandler PropertyNameChanged
            {
                add
                {
                    lock (this)
                    {
                        _onPropertyNameChanged += value;
                    }
                }
                remove
                {
                    _onPropertyNameChanged -= value;
                }
            }

            /// <summary>
            /// The ISite members forward to the chosen object only when that object itself
            /// implements ISite. Otherwise they return null, false or an empty name, and setting
            /// Name is ignored.
            /// </summary>
            IComponent ISite.Component
            {
                get { return (_object as ISite)?.Component; }
            }

            IContainer ISite.Container
            {
                get { return (_object as ISite)?.Container; }
            }

            bool ISite.DesignMode
            {
                get { return (_object as ISite)?.DesignMode == true; }
            }
            string ISite.Name
            {
                get
                {
                    if (_object is ISite)
                    {
                        return (_object as ISite).Name;
                    }
                    return string.Empty;
                }
                set
                {
                    if (_object is ISite)
                    {
                        (_object as ISite).Name = value;
                    }
                }
            }

            /// <summary>
            /// Looks up services in order: the object's own ISite, then the provider handed to the
            /// dialog, then the object as an IServiceProvider. The first non-null answer wins.
            /// </summary>
            object IServiceProvider.GetService(Type serviceType)
            {
                object service = null;
                if (_object is ISite)
                {
                    service = (_object as ISite).GetService(serviceType);
                }

                if (service == null && _provider != null)
                {
                    service = _provider.GetService(serviceType);
                }

                if (service == null && _object is IServiceProvider)
                {
                    service = (_object as IServiceProvider).GetService(serviceType);
                }
                return service;
            }

            private object _object;
            private string _propertyName;
            private PropertyDescriptorCollection _properties;
            /// <summary>
            /// The service provider passed to the dialog, used as the second source in GetService.
            /// </summary>
            private IServiceProvider _provider;

            private EventHandler _onObjectChanged;
            private EventHandler _onPropertyNameChanged;
        }

        /// <summary>
        /// Restricts object choices to IComponent references, through the base constructor
        /// argument, and then to those with a site.
        /// </summary>
        private class ObjectConverter : ReferenceConverter
        {
            public ObjectConverter()
                : base(typeof(IComponent))
            {
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                object newValue = base.ConvertFrom(context, culture, value);
                // An empty string keeps the container's current object, not the value the base
                // conversion produced, so clearing the text does not lose the selection.
                if (context != null && context.Instance != null && value is string)
                {
                    string stringValue = value as string;
                    if (stringValue.Length == 0)
                    {
                        ObjectPropertyContainer container = context.Instance as ObjectPropertyContainer;
                        if (container != null)
                        {
                            newValue = container.Object;
                        }
                    }
                }
                return newValue;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                StandardValuesCollection scVals = base.GetStandardValues(context);
                ArrayList list = new ArrayList();
                for (int i = 0; i < scVals.Count; ++i)
                {
                    // Only components with a non-null Site are offered, so every entry has a site
                    // name to show and convert back.
                    if (scVals[i] is IComponent)
                    {
                        IComponent comp = scVals[i] as IComponent;
                        if (comp.Site != null)
                        {
                            list.Add(comp);
                        }
                    }
                }
                return new StandardValuesCollection(list);
            }
        }

        /// <summary>
        /// Drop-down editor for the Object value. It paints the component's toolbox bitmap as a
        /// preview and shows candidates in an ObjectEditorListView with name and type columns.
        /// </summary>
        private class ObjectEditor : UITypeEditor
        {
            public override bool GetPaintValueSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override void PaintValue(PaintValueEventArgs e)
            {
                // No ToolboxBitmapAttribute, or no image from it, means nothing is painted.
                Image image = GetToolboxBitmap(e.Value);
                if (image != null)
                {
                    // The clip scope limits drawing to the preview bounds and is disposed right
                    // after the image is drawn.
                    using (GraphicsScope.CreateClipScope(e.Graphics, e.Bounds))
                    {
                        e.Graphics.DrawImage(image, e.Bounds);
                    }
                }
            }

            private Image GetToolboxBitmap(object value)
            {
                Image image = null;

                if (value != null)
                {
                    ToolboxBitmapAttribute tba = TypeDescriptor.GetAttributes(value.GetType())[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
                    if (tba != null)
                    {
                        image = tba.GetImage(value, false);
                    }
                }

                return image;
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (provider != null)
                {
                    // Kept in a field so OnEditorClosed can close the drop-down that this call
                    // opens.
                    _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                    if (_editorService != null)
                    {
                        TypeConverter converter = context.PropertyDescriptor.Converter;
                        if (converter != null)
                        {
                            using (ObjectEditorListView listView = new ObjectEditorListView())
                            {
                                int maxIconWidth = 0;

                                ColumnHeader nameColumn = new ColumnHeader();
                                nameColumn.Text = "Name";
                                // Each column starts from its header's default width, so measured
                                // text can widen it but never make it narrower than that default.
                                int maxNameWidth = nameColumn.Width;

                                ColumnHeader typeColumn = new ColumnHeader();
                                typeColumn.Text = "Type";
                                int maxTypeNameWidth = typeColumn.Width;

                                int maxItemHeight = 0;

                                listView.Columns.AddRange(new ColumnHeader[] { nameColumn, typeColumn });
                                if (converter.GetStandardValuesSupported(context))
                                {
                                    ImageList imageList = new ImageList();
                                    listView.SmallImageList = imageList;
                                    // The image list lives as long as the list view and is
                                    // disposed with it.
                                    listView.Disposed += (s, args) => imageList.Dispose();
                                    TypeConverter.StandardValuesCollection objects = converter.GetStandardValues(context);
                                    Graphics graphics = listView.CreateGraphics();
                                    try
                                    {
                                        foreach (object obj in objects)
                                        {
                                            if (obj != null)
                                            {
                                                string text;
                                                // Sited components are listed by their site name.
                                                // Anything else uses the converter's string form.
                                                // Either text must be something ConvertFromString
                                                // can turn back into the object when it is chosen.
                                                if (obj is IComponent)
                                                {
                                                    IComponent comp = obj as IComponent;
                                                    if (comp.Site != null)
                                                    {
                                                        text = comp.Site.Name;
                                                    }
                                                    else
                                                    {
                                                        text = converter.ConvertToString(context, obj);
                                                    }
                                                }
                                                else
                                                {
                                                    text = converter.ConvertToString(context, obj);
                                                }
                                                // Column widths grow to the widest measured text;
                                                // the graphics object used for measuring is disposed
                                                // in the finally block.
                                                maxNameWidth = Math.Max(maxNameWidth, (int)graphics.MeasureString(text, listView.Font).Width);

                                                string typeName = obj.GetType().Name;
                                                maxTypeNameWidth = Math.Max(maxTypeNameWidth, (int)graphics.MeasureString(typeName, listView.Font).Width);

                                                ToolboxBitmapAttribute tba = TypeDescriptor.GetAttributes(obj.GetType())[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
                                                int imageIndex = -1;
                                                if (tba != null)
                                                {
                                                    Image image = tba.GetImage(obj.GetType(), false);
                                                    if (image != null)
                                                    {
                                                        // Only items that produced an image get an icon
                                                        // index; the rest are added without one.
                                                        imageIndex = imageList.Images.Add(image, Color.Transparent);
                                                        maxIconWidth = Math.Max(maxIconWidth, image.Width);
                                                    }
                                                }

                                                ListViewItem item;
                                                if (imageIndex != -1)
                                                {
                                                    item = new ListViewItem(new string[] { text, typeName }, imageIndex);
                                                }
                                                else
                                                {
                                                    item = new ListViewItem(new string[] { text, typeName });
                                                }

                                                listView.Items.Add(item);
                                                maxItemHeight = Math.Max(maxItemHeight, item.Bounds.Height);

                                                // Preselects the entry equal to the incoming value,
                                                // so Return or a click with no other choice keeps
                                                // it.
                                                if (obj.Equals(value))
                                                {
                                                    // select the current value
                                                    item.Selected = true;
                                                    item.EnsureVisible();
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        graphics?.Dispose();
                                    }
                                }

                                // The name column holds both the icon and the text, so it gets the
                                // widest icon plus the widest name.
                                nameColumn.Width = maxIconWidth + maxNameWidth;
                                typeColumn.Width = maxTypeNameWidth;

                                // We need to leave some space to handle the vertical scrollbar and borders
                                // The listview does not calculate this for us it seems. This is a work around.  
                                listView.Width = nameColumn.Width + typeColumn.Width + 24;
                                // The height fits one row more than the item count, capped at
                                // thirteen rows. With rows 17 high: 5 items give min(223, 104) =
                                // 104, and 20 items give min(223, 357) = 223, so longer lists
                                // scroll.
                                listView.Height = Math.Min(13 * maxItemHeight + 2, (listView.Items.Count + 1) * maxItemHeight + 2);

                                // Add an event handler to sort when the user click's on the column header.
                                listView.ColumnClick += new ColumnClickEventHandler(OnEditorColumnClick);

                                // Add an event handler for the list view's Closed event so we can close the drop down.
                                listView.Closed += new EventHandler(OnEditorClosed);

                                // Shows the list as the property's drop-down and returns once
                                // OnEditorClosed calls CloseDropDown.
                                _editorService.DropDownControl(listView);

                                // Remove the event handlers
                                listView.ColumnClick -= new ColumnClickEventHandler(OnEditorColumnClick);
                                listView.Closed -= new EventHandler(OnEditorClosed);

                                // No selection, as after Escape clears it, leaves the original
                                // value unchanged. Otherwise the selected row's text is converted
                                // back to an object.
                                if (listView.SelectedItems.Count > 0 && listView.SelectedItems[0] != null)
                                {
                                    value = converter.ConvertFromString(context, listView.SelectedItems[0].Text);
                                }
                            }
                        }
                    }
                }

                return value;
            }

            private void OnEditorColumnClick(object sender, ColumnClickEventArgs e)
            {
                // Column 0 uses the list view's built-in Sorting, flipping between ascending and
                // descending. Column 1 sorts by type name with a comparer: ascending first,
                // descending when ascending changed nothing.
                if (sender is ObjectEditorListView lv)
                {
                    switch (e.Column)
                    {
                        // Name column header clicked
                        case 0:
                            // A list with no sort order, as left by a type-column click, always
                            // goes to ascending on the next name click.
                            switch (lv.Sorting)
                            {
                                case SortOrder.Ascending:
                                    lv.Sorting = SortOrder.Descending;
                                    break;
                                case SortOrder.None:
                                case SortOrder.Descending:
                                    lv.Sorting = SortOrder.Ascending;
                                    break;
                            }
                            lv.Sort();
                            break;
                        // Type column header clicked
                        case 1:
                            // Snapshot of the current order, used to detect whether the ascending
                            // type sort moved any item.
                            ListViewItem[] items = new ListViewItem[lv.Items.Count];
                            lv.Items.CopyTo(items, 0);
                            lv.ListViewItemSorter = new TypeNameComparer();
                            lv.Sort();
                            int i = 0;
                            for (; i < lv.Items.Count; ++i)
                            {
                                if (lv.Items[i] != items[i])
                                {
                                    break;
                                }
                            }
                            // Reaching the end means every item kept its position; the list was
                            // already in ascending type order, so it is sorted in reverse instead.
                            if (i >= lv.Items.Count)
                            {
                                lv.ListViewItemSorter = new TypeNameReverseComparer();
                                lv.Sort();
                            }
                            // The sorted order is copied out and the items re-added with Sorting
                            // set to None, so the list keeps the type order instead of reapplying
                            // a built-in sort.
                            lv.Items.CopyTo(items, 0);
                            lv.BeginUpdate();
                            lv.Items.Clear();
                            lv.Sorting = SortOrder.None;
                            lv.Items.AddRange(items);
                            lv.EndUpdate();
                            break;
                    }
                }
            }

            private void OnEditorClosed(object sender, EventArgs e)
            {
                _editorService.CloseDropDown();
            }

            /// <summary>
            /// Orders items by the text of their second sub-item, the type-name column; the reverse
            /// comparer negates the same result.
            /// </summary>
            private class TypeNameComparer : IComparer
            {
                public int Compare(object x, object y)
                {
                    ListViewItem xlvit = x as ListViewItem;
                    ListViewItem ylvit = y as ListViewItem;
                    return string.Compare(xlvit.SubItems[1].Text, ylvit.SubItems[1].Text);
                }
            }

            private class TypeNameReverseComparer : IComparer
            {
                public int Compare(object x, object y)
                {
                    ListViewItem xlvit = x as ListViewItem;
                    ListViewItem ylvit = y as ListViewItem;
                    return -string.Compare(xlvit.SubItems[1].Text, ylvit.SubItems[1].Text);
                }
            }

            private const int MinimumItemsDisplayed = 12;

            private IWindowsFormsEditorService _editorService;
        }

        /// <summary>
        /// The list shown in the object drop-down. It raises Closed on a click, on Return or on
        /// Escape, which the editor uses to close the drop-down.
        /// </summary>
        private class ObjectEditorListView : System.Windows.Forms.ListView
        {
            private const Keys CommitKey = Keys.Return;
            private const Keys RollbackKey = Keys.Escape;

            public ObjectEditorListView()
            {
                Activation = ItemActivation.OneClick;
                BorderStyle = BorderStyle.None;
                FullRowSelect = true;
                LabelWrap = false;
                MultiSelect = false;
                // Starting ascending sorts items by name as they are added; the first name-column
                // click then switches to descending.
                Sorting = SortOrder.Ascending;
                View = View.Details;
            }

            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                // One click selects and closes at once, committing the clicked item.
                OnClosed(e);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                // Only unmodified keys are handled. Return closes with the current selection;
                // Escape clears the selection first, so EditValue returns the original value.
                if ((keyData & (Keys.Shift | Keys.Control | Keys.Alt)) == 0)
                {
                    switch (keyData & Keys.KeyCode)
                    {
                        case CommitKey:
                            OnClosed(EventArgs.Empty);
                            break;
                        case RollbackKey:
                            SelectedItems.Clear();
                            OnClosed(EventArgs.Empty);
                            break;
                    }
                }
                // The key still goes to the base handling after Closed has been raised.
                return base.ProcessDialogKey(keyData);
            }

            private void OnClosed(EventArgs e)
            {
                // Handlers are kept in the component's Events list under the EventClosed key, not
                // in a delegate field.
                EventHandler handler = Events[EventClosed] as EventHandler;
                if (handler != null)
                {
                    handler(this, e);
                }
            }

            public event EventHandler Closed
            {
                add
                {
                    lock (this)
                    {
                        Events.AddHandler(EventClosed, value);
                    }
                }
                remove
                {
                    Events.RemoveHandler(EventClosed, value);
                }
            }

            public static readonly object EventClosed = new object();
        }

        /// <summary>
        /// Supplies the property-name drop-down with the display names of the container's
        /// properties, sorted. Values are not exclusive, so a typed name outside the list reaches
        /// the setter, which validates it.
        /// </summary>
        private class PropertyNameConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Outside an ObjectPropertyContainer context the collection is built with no
                // values.
                StandardValuesCollection scVals = new StandardValuesCollection(null);
                if (context != null && context.Instance != null && context.Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer obj = context.Instance as ObjectPropertyContainer;
                    PropertyDescriptorCollection propCol = obj.Properties.Sort();
                    string[] propStrings = new string[propCol.Count];
                    for (int i = 0; i < propCol.Count; ++i)
                    {
                        propStrings[i] = propCol[i].DisplayName;
                    }
                    scVals = new StandardValuesCollection(propStrings);
                }
                return scVals;
            }
        }

        /// <summary>
        /// Drop-down for the property name. Each entry draws a preview of that property's current
        /// value on the chosen object, through the property's own type editor.
        /// </summary>
        private class PropertyNameEditor : PreviewDropDownEditor
        {
            protected override int PreviewWidth
            {
                get
                {
                    return 32;
                }
            }

            protected override int ItemHeight
            {
                get
                {
                    return 24;
                }
            }

            protected override int EditorWidth
            {
                get
                {
                    return 180;
                }
            }

            /// <summary>
            /// Resolves the converter from the current name's value, a string, or from the string
            /// type when there is no container.
            /// </summary>
            protected override TypeConverter ConverterFromTypeDescriptor
            {
                get
                {
                    ObjectPropertyContainer container = Instance as ObjectPropertyContainer;
                    if (container != null)
                    {
                        return TypeDescriptor.GetConverter(container.PropertyName);
                    }
                    else
                    {
                        return TypeDescriptor.GetConverter(typeof(string));
                    }
                }
            }

            private PropertyChangePropertyDescriptor GetPropertyDescriptor(object item)
            {
                PropertyChangePropertyDescriptor propDesc = null;

                string propName = item as string;
                if (propName != null && Instance != null && Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer cont = Instance as ObjectPropertyContainer;
                    // Only descriptors in the container's list that are
                    // PropertyChangePropertyDescriptor instances yield a preview; anything else
                    // returns null and nothing is drawn.
                    propDesc = cont.Properties[propName] as PropertyChangePropertyDescriptor;
                }
                return propDesc;
            }

            protected override void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
            {
                PropertyChangePropertyDescriptor propDesc = GetPropertyDescriptor(item);

                if (propDesc != null && Instance != null && Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer cont = Instance as ObjectPropertyContainer;
                    UITypeEditor editor = propDesc.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
                    if (editor != null && editor.GetPaintValueSupported(Context))
                    {
                        // The context passed on reports the selected object as its Instance, not
                        // the container, so the property's editor paints against the real
                        // component.
                        editor.PaintValue(new PaintValueEventArgs(new TypeDescriptorContext(Context, cont.Object), propDesc.GetValue(cont.Object), graphics, bounds));
                    }
                }
            }
        }

        /// <summary>
        /// Wraps another context and changes only Instance. Every other member forwards to the
        /// wrapped context and returns null or false when there is none.
        /// </summary>
        private class TypeDescriptorContext : ITypeDescriptorContext
        {
            public TypeDescriptorContext(ITypeDescriptorContext baseContext, object instance)
            {
                _baseContext = baseContext;
                _instance = instance;
            }

            public IContainer Container
            {
                get { return _baseContext?.Container; }
            }

            public object Instance
            {
                get { return _instance; }
            }

            public void OnComponentChanged()
            {
                _baseContext?.OnComponentChanged();
            }

            public bool OnComponentChanging()
            {
                // Without a base context, a component change is reported as not allowed.
                return _baseContext != null && _baseContext.OnComponentChanging();
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get { return _baseContext?.PropertyDescriptor; }
            }

            public object GetService(Type serviceType)
            {
                if (_baseContext != null)
                {
                    return _baseContext.GetService(serviceType);
                }
                return null;
            }

            private ITypeDescriptorContext _baseContext;
            private object _instance;
        }
    }
}
