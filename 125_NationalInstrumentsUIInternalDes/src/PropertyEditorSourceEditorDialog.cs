/*
 * Provides a modal design-time dialog in which the user picks an object and one of its property
 * names, and returns the pair as a PropertyEditorSource. Two PropertyEditor controls edit the
 * Object and PropertyName properties of a private ObjectPropertyContainer. The Editor and
 * TypeConverter attributes on those properties route editing to drop-downs: ObjectEditor lists
 * sited components, and PropertyNameEditor lists the object's property names with value previews.
 * Setting a new object raises ObjectChanged, rebuilds the property list and picks a default name.
 * A committed or highlighted name refreshes the read-only info box with the property's type,
 * description and binding direction. Services requested through the container come first from the
 * object's own site, then from the provider passed to the dialog, and then from the object itself.
 */
using System;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The OK button, the cancel button and the separator come from ModalEditorDialog and are only
    /// positioned here. Source is the result value, and it is rebuilt from the container's current
    /// Object and PropertyName each time it is read.
    /// </summary>
    class PropertyEditorSourceEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
    {
        /// <summary>
        /// Handles the initial property editor source parameter value
        /// </summary>
        PropertyEditorSource _initialSource;

        /// <summary>
        /// Holds the property editor source parameter value
        /// </summary>
        PropertyEditorSource _source;

        /// <summary>
        /// The single state object behind both editor controls, which edit its properties by name.
        /// It must exist before InitializeComponent runs, because the controls are constructed with
        /// it.
        /// </summary>
        ObjectPropertyContainer _container;
            
        NationalInstruments.UI.WindowsForms.PropertyEditor _objectPropertyEditor;
        NationalInstruments.UI.WindowsForms.PropertyEditor _propertyNamePropertyEditor;
        System.Windows.Forms.Label _objectLabel;
        System.Windows.Forms.Label _propertyNameLabel;
        /// <summary>
        /// A read-only, multiline, vertically scrolling TextBox rather than a Label, so long
        /// property descriptions can be scrolled inside the fixed 248 by 68 area.
        /// </summary>
        System.Windows.Forms.TextBox _infoLabel;
        System.ComponentModel.Container components;

        /// <summary>
        /// Order matters here: the container must be built before InitializeComponent, which binds
        /// the editors to it. UpdatePropertyNamePropertyEditor must run after it, because it sets
        /// the display mode of a control that InitializeComponent creates and fills the info box.
        /// </summary>
        public PropertyEditorSourceEditorDialog(PropertyEditorSource initialSource, System.IServiceProvider provider)
        {
            _initialSource = initialSource;
            _source = initialSource;
            // The container validates the initial name against the object at once. An empty name
            // is replaced by the object's default or first browsable property. An unknown name
            // shows an error box during construction and leaves the name unset.
            _container = new ObjectPropertyContainer(initialSource.Object, initialSource.PropertyName, provider);
            InitializeComponent();
            UpdatePropertyNamePropertyEditor();

            // The name control's editor comes from the attributes on the container's PropertyName.
            // When it is a PreviewDropDownEditor, as PropertyNameEditor is, hooking its
            // SelectedIndexChanged lets the info box describe each highlighted name before the
            // user commits it.
            NationalInstruments.Internal.Design.PreviewDropDownEditor  editor = _propertyNamePropertyEditor.Source.Editor as NationalInstruments.Internal.Design.PreviewDropDownEditor;
            if (editor != null)
            {
                editor.SelectedIndexChanged += new NationalInstruments.Internal.Design.SelectedIndexChangedEventHandler(OnPropertyNameSelectedIndexChanged);
            }
        }

        /// <summary>
        /// Undoes the constructor's subscription. Removing a freshly created delegate works because
        /// delegate removal matches by target and method, not by instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NationalInstruments.Internal.Design.PreviewDropDownEditor  editor = _propertyNamePropertyEditor.Source.Editor as NationalInstruments.Internal.Design.PreviewDropDownEditor;
                if (editor != null)
                {
                    editor.SelectedIndexChanged -= new NationalInstruments.Internal.Design.SelectedIndexChangedEventHandler(OnPropertyNameSelectedIndexChanged);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. The two PropertyEditors take the container and the name of the
        /// container property each one edits. Only the name editor's SourceValueChanged is wired,
        /// to OnPropertyNameChanged, so committing a new name is what refreshes the display mode
        /// and the info text.
        /// </summary>
        private void InitializeComponent()
        {
            this._objectPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor(_container, "Object");
            this._propertyNamePropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor(_container, "PropertyName");
            this._objectLabel = new System.Windows.Forms.Label();
            this._propertyNameLabel = new System.Windows.Forms.Label();
            this._infoLabel = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._okButton.Location = new System.Drawing.Point(369, 108);
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._cancelButton.Location = new System.Drawing.Point(457, 108);
            this._cancelButton.Name = "_cancelButton";
            // 
            // _separator
            // 
            this._separator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._separator.Location = new System.Drawing.Point(8, 94);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(521, 8);
            // 
            // _objectPropertyEditor
            // 
            this._objectPropertyEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._objectPropertyEditor.Location = new System.Drawing.Point(120, 16);
            this._objectPropertyEditor.Name = "_objectPropertyEditor";
            this._objectPropertyEditor.Size = new System.Drawing.Size(152, 20);
            this._objectPropertyEditor.TabIndex = 0;
            // 
            // _propertyNamePropertyEditor
            // 
            this._propertyNamePropertyEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._propertyNamePropertyEditor.Location = new System.Drawing.Point(120, 48);
            this._propertyNamePropertyEditor.Name = "_propertyNamePropertyEditor";
            this._propertyNamePropertyEditor.Size = new System.Drawing.Size(152, 20);
            this._propertyNamePropertyEditor.TabIndex = 1;
            this._propertyNamePropertyEditor.SourceValueChanged += new System.EventHandler(this.OnPropertyNameChanged);
            // 
            // _objectLabel
            // 
            this._objectLabel.AutoSize = true;
            this._objectLabel.Location = new System.Drawing.Point(47, 18);
            this._objectLabel.Name = "_objectLabel";
            this._objectLabel.Size = new System.Drawing.Size(40, 16);
            this._objectLabel.TabIndex = 2;
            this._objectLabel.Text = "Object:";
            // 
            // _propertyNameLabel
            // 
            this._propertyNameLabel.AutoSize = true;
            this._propertyNameLabel.Location = new System.Drawing.Point(8, 50);
            this._propertyNameLabel.Name = "_propertyNameLabel";
            this._propertyNameLabel.Size = new System.Drawing.Size(83, 16);
            this._propertyNameLabel.TabIndex = 3;
            this._propertyNameLabel.Text = "Property Name:";
            // 
            // _infoLabel
            // 
            this._infoLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._infoLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this._infoLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._infoLabel.Location = new System.Drawing.Point(281, 16);
            this._infoLabel.Multiline = true;
            this._infoLabel.Name = "_infoLabel";
            this._infoLabel.ReadOnly = true;
            this._infoLabel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._infoLabel.Size = new System.Drawing.Size(248, 68);
            this._infoLabel.TabIndex = 4;
            this._infoLabel.TabStop = false;
            this._infoLabel.Text = "";
            // 
            // PropertyEditorSourceEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 142);
            this.Controls.Add(this._infoLabel);
            this.Controls.Add(this._propertyNameLabel);
            this.Controls.Add(this._objectLabel);
            this.Controls.Add(this._propertyNamePropertyEditor);
            this.Controls.Add(this._objectPropertyEditor);
            this.MinimumSize = new System.Drawing.Size(545, 176);
            this.Name = "PropertyEditorSourceEditorDialog";
            this.Text = "Property Editor Source Editor";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._objectPropertyEditor, 0);
            this.Controls.SetChildIndex(this._objectPropertyEditor, 0);
            this.Controls.SetChildIndex(this._propertyNamePropertyEditor, 0);
            this.Controls.SetChildIndex(this._objectLabel, 0);
            this.Controls.SetChildIndex(this._propertyNameLabel, 0);
            this.Controls.SetChildIndex(this._infoLabel, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets the property editor source built from the selected object and property name
        /// </summary>
        public PropertyEditorSource Source
        {
            // Caches the result in _source and returns it. A null object or a zero-length name
            // gives PropertyEditorSource.Empty; otherwise a new source pairs them.
            // UpdatePropertyNamePropertyEditor also reads this to find the editor of the chosen
            // property.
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
        /// Reads straight through to the container, so the dialog always sees what the editors last
        /// committed, including a name that changed because the object changed.
        /// </summary>
        private object Object
        {
            get
            {
                return _container.Object;
            }
        }

        private string PropertyName
        {
            get
            {
                return _container.PropertyName;
            }
        }

        /// <summary>
        /// Runs after the name editor commits a value. It refreshes the control from the
        /// container's new state rather than from the event data.
        /// </summary>
        private void OnPropertyNameChanged(object sender, System.EventArgs e)
        {
            UpdatePropertyNamePropertyEditor();
        }

        /// <summary>
        /// Picks how the name control renders the chosen name: PaintValue when the editor of the
        /// selected source can paint a preview, and Text otherwise, including when there is no
        /// editor. It then rewrites the info box for the committed name.
        /// </summary>
        private void UpdatePropertyNamePropertyEditor()
        {
            // Reading Source here also refreshes the _source cache, so an empty object or name
            // gives the editor of PropertyEditorSource.Empty.
            System.Drawing.Design.UITypeEditor      editor = Source.Editor;
            if (editor != null)
            {
                if (editor.GetPaintValueSupported())
                {
                    _propertyNamePropertyEditor.DisplayMode = PropertyEditorDisplayMode.PaintValue;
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

            SetInfoLabelText();
        }

        /// <summary>
        /// Called while the user moves through the drop-down, before anything is committed. An item
        /// that is not a string becomes null, which clears the info box.
        /// </summary>
        private void OnPropertyNameSelectedIndexChanged(object sender, NationalInstruments.Internal.Design.SelectedIndexChangedEventArgs e)
        {
            SetInfoLabelText(e.SelectedItem as string);
        }

        /// <summary>
        /// Describes the committed name, as opposed to the previewed one passed by
        /// OnPropertyNameSelectedIndexChanged.
        /// </summary>
        private void SetInfoLabelText()
        {
            SetInfoLabelText(PropertyName);
        }

        /// <summary>
        /// Shows the type, description and data binding direction of the named property
        /// </summary>
        private void SetInfoLabelText(string propertyName)
        {
            // Both a current object and a non-empty name are needed. Otherwise the box is emptied
            // at the end of the method instead of showing stale text.
            if (Object != null && !string.IsNullOrEmpty(propertyName))
            {
                System.Text.StringBuilder               text = new System.Text.StringBuilder();
                // The lookup is over all of the object's properties with no attribute filter. A
                // name accepted through the wider fallback in ValidatePropertyName is still found
                // here.
                System.ComponentModel.PropertyDescriptor        descriptor = System.ComponentModel.TypeDescriptor.GetProperties(Object)[propertyName];
                NationalInstruments.Restricted.PropertyChangePropertyDescriptor changeDescriptor = new NationalInstruments.Restricted.PropertyChangePropertyDescriptor(descriptor);

                // With a description, the text is laid out as a type line, a blank line, a
                // description line, a blank line and the binding line. Without one, it is a type
                // line, a blank line and the binding line. The second Append(NewLine) after the
                // description supplies that separating blank line.
                text.Append(string.Format("Property Type: {0}", changeDescriptor.PropertyType.FullName));
                text.Append(Environment.NewLine);
                if (changeDescriptor.Description != null && changeDescriptor.Description.Length > 0)
                {
                    text.Append(Environment.NewLine);
                    text.Append(string.Format("Description: {0}", changeDescriptor.Description));
                    text.Append(Environment.NewLine);
                }
                text.Append(Environment.NewLine);

                // The binding direction is decided per object instance by the wrapping descriptor:
                // "2-way" when it reports change support for this object, "1-way" otherwise.
                if (changeDescriptor.GetPropertyChangeSupported(Object))
                {
                    text.Append("Data Binding: 2-way");
                }
                else
                {
                    text.Append("Data Binding: 1-way");
                }

                _infoLabel.Text = text.ToString();
                return;
            }

            _infoLabel.Text = string.Empty;
        }
        
        /// <summary>
        /// Acts as the component that both PropertyEditors edit. Its attributes choose the
        /// drop-down editors and converters, and it is what converters and editors receive as
        /// context.Instance. It implements ISite and IServiceProvider so that editors working
        /// against it can reach the edited object's site services or the dialog's provider.
        /// </summary>
        private class ObjectPropertyContainer : System.ComponentModel.ISite, System.IServiceProvider
        {

            private object                                  _object;
            private string                                  _propertyName;
            /// <summary>
            /// Holds wrapped descriptors for the object's browsable, non-design-only properties,
            /// sorted. It is replaced on every object change and can grow when ValidatePropertyName
            /// accepts a non-browsable name. PropertyNameConverter and PropertyNameEditor read it.
            /// </summary>
            private System.ComponentModel.PropertyDescriptorCollection _properties;
            /// <summary>
            /// This provider is the second place searched by GetService, after the object's own
            /// site.
            /// </summary>
            private System.IServiceProvider                 _provider;
            private EventHandler                            _onObjectChanged;
            private EventHandler                            _onPropertyNameChanged;

            /// <summary>
            /// SetPropertyName runs before _provider is stored; neither it nor ValidatePropertyName
            /// reads _provider. The name is routed through the validating setter, not written
            /// directly.
            /// </summary>
            public ObjectPropertyContainer(object obj, string propertyName, System.IServiceProvider provider)
            {
                _object = obj;
                SetPropertyName(propertyName);
                _provider = provider;
            }

            /// <summary>
            /// ObjectEditor supplies the component drop-down for this property, and ObjectConverter
            /// turns the chosen name back into a component.
            /// </summary>
            [
                System.ComponentModel.Editor(typeof(ObjectEditor), typeof(System.Drawing.Design.UITypeEditor)), 
                System.ComponentModel.TypeConverter(typeof(ObjectConverter))
            ]
            public object                                   Object
            {
                get
                {
                    return _object;
                }

                // The != here is a reference comparison, so assigning the same instance does
                // nothing. ObjectChanged fires before the name is reset, so its handlers still see
                // the old name. SetPropertyName() then rebuilds the property list and chooses a
                // default name for the new object.
                set
                {
                    if (_object != value)
                    {
                        _object = value;
                        OnObjectChanged();
                        SetPropertyName();
                    }
                }
            }

            /// <summary>
            /// Sets the <see cref="PropertyName"/> to default (an empty string) and attempts to find and set a suitable property name
            /// </summary>
            void SetPropertyName()
            {
                // An empty string, unlike null, is what triggers the default-property fallback in
                // the overload below.
                SetPropertyName(string.Empty);
            }

            /// <summary>
            /// Rebuilds the list of browsable, non design-only properties of the object and sets the property name for
            /// the container.  If the property name is an empty string, then it uses the default property of the object,
            /// or else the first browsable property in sorted order.
            /// </summary>
            void SetPropertyName(string propertyName)
            {
                // Starts from an empty array, so a null object leaves an empty collection rather
                // than a null one, and Properties never returns null after construction.
                System.ComponentModel.PropertyDescriptor[]        tempArray = new System.ComponentModel.PropertyDescriptor[0];

                if (_object != null)
                {
                    // Each attribute in the array must match, so only properties that are
                    // browsable and not design-only are kept.
                    System.ComponentModel.PropertyDescriptorCollection    tempCollection = System.ComponentModel.TypeDescriptor.GetProperties(_object,
                        new System.Attribute[] {
                                                   new System.ComponentModel.BrowsableAttribute(true), 
                                                   new System.ComponentModel.DesignOnlyAttribute(false)
                                               });
                    // Sort returns a new sorted collection. The first-entry fallback below
                    // therefore picks the first property in that order, not in declaration order.
                    tempCollection = tempCollection.Sort();
                    // Only an empty string asks for a default. A null name passes through
                    // unchanged and leaves the current name as it is.
                    if (propertyName != null && propertyName.Length == 0)
                    {
                        System.ComponentModel.PropertyDescriptor tempDescriptor = System.ComponentModel.TypeDescriptor.GetDefaultProperty(_object);
                        if (tempDescriptor != null)
                        {
                            // The object's declared default property wins over the sorted list,
                            // and its display name becomes the stored name.
                            propertyName = tempDescriptor.DisplayName;
                        }
                        else if (tempCollection.Count > 0)
                        {
                            // When there is no default property, the first sorted browsable
                            // property is used. For example, if the sorted list is Alpha then
                            // Beta, the name becomes Alpha's display name. With no browsable
                            // properties at all, the name stays empty.
                            propertyName = tempCollection[0].DisplayName;
                        }
                    }

                    // Every entry is wrapped as a PropertyChangePropertyDescriptor.
                    // PropertyNameEditor.GetPropertyDescriptor relies on this when it casts
                    // entries back.
                    tempArray = new System.ComponentModel.PropertyDescriptor[tempCollection.Count];
                    for (int i=0; i < tempArray.Length; i++)
                    {
                        tempArray[i] = new NationalInstruments.Restricted.PropertyChangePropertyDescriptor(tempCollection[i]);
                    }
                }

                // The list is replaced before the name is assigned, so the setter validates
                // against the new object's properties.
                _properties = new System.ComponentModel.PropertyDescriptorCollection(tempArray);
                // Goes through the setter, so the name is validated and PropertyNameChanged is
                // raised only on a real change. For example, switching between two objects that
                // both default to a name of Text raises no PropertyNameChanged.
                PropertyName = propertyName;
            }

            /// <summary>
            /// Validates whether the specified property name is the name of a property defined by the <see cref="Object"/>.
            /// </summary>
            bool ValidatePropertyName(string propertyName)
            {
                // A null or empty name, or a null object, counts as valid, so the name can always
                // be cleared.
                bool                                isValid = true;

                if (propertyName != null && propertyName.Length != 0 && _object != null)
                {
                    // A wider set than _properties, with no Browsable filter, so that a hidden but
                    // non-design-only property name typed by the user can still be accepted.
                    System.ComponentModel.PropertyDescriptorCollection    tempCollection = System.ComponentModel.TypeDescriptor.GetProperties(_object,
                        new System.Attribute[] { new System.ComponentModel.DesignOnlyAttribute(false) });
                    // Checks the browsable list first. The indexer looks entries up by property
                    // name.
                    System.ComponentModel.PropertyDescriptor      tempDescriptor = _properties[propertyName];
                    if (tempDescriptor == null)
                    {
                        // Falls back to the wider set. A match is appended to _properties, so
                        // later lookups and the name drop-down include it.
                        tempDescriptor = tempCollection[propertyName];
                        if (tempDescriptor == null)
                        {
                            // Validation shows a modal error box from inside the property setter.
                            // Returning false makes the setter keep the previous name and raise no
                            // event.
                            System.Windows.Forms.MessageBox.Show(string.Format("The specified object does not contain a property named {0}.", propertyName), "Invalid Property Name", 
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            isValid = false;
                        }
                        else
                        {
                            _properties.Add(tempDescriptor);
                        }
                    }
                }

                return isValid;
            }

            [
                System.ComponentModel.Editor(typeof(PropertyNameEditor), typeof(System.Drawing.Design.UITypeEditor)), 
                System.ComponentModel.TypeConverter(typeof(PropertyNameConverter))
            ]
            public string                                   PropertyName
            {
                get
                {
                    return _propertyName;
                }
                set
                {
                    // Treated as a change when the names differ by string equality, or when going
                    // from null to a non-null value. Going from null to null is no change.
                    if ((_propertyName != null && !_propertyName.Equals(value)) || (_propertyName == null && _propertyName != value))
                    {
                        // Only a valid name is stored and announced. An invalid one leaves both
                        // the field and the listeners untouched.
                        if (ValidatePropertyName(value))
                        {
                            _propertyName = value;
                            OnPropertyNameChanged();
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the live collection, not a copy. PropertyNameConverter sorts its own copy
            /// before listing names.
            /// </summary>
            public System.ComponentModel.PropertyDescriptorCollection Properties
            {
                get
                {
                    return _properties;
                }
            }

            /// <summary>
            /// Raised from the Object setter before the property list is rebuilt.
            /// </summary>
            private void OnObjectChanged()
            {
                if (_onObjectChanged != null)
                {
                    _onObjectChanged(this, EventArgs.Empty);
                }
            }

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
            /// Each ISite member forwards to the edited object when that object is itself an ISite.
            /// Otherwise it answers null, false or an empty string, and a Name assignment is
            /// ignored.
            /// </summary>
            System.ComponentModel.IComponent System.ComponentModel.ISite.Component
            {
                get
                {
                    if (_object is System.ComponentModel.ISite)
                    {
                        return (_object as System.ComponentModel.ISite).Component;
                    }
                    return null;
                }
            }

            System.ComponentModel.IContainer System.ComponentModel.ISite.Container
            {
                get
                {
                    if (_object is System.ComponentModel.ISite)
                    {
                        return (_object as System.ComponentModel.ISite).Container;
                    }
                    return null;
                }
            }

            bool System.ComponentModel.ISite.DesignMode
            {
                get
                {
                    return (_object is System.ComponentModel.ISite && (_object as System.ComponentModel.ISite).DesignMode);
                }
            }

            string System.ComponentModel.ISite.Name
            {
                get
                {
                    if (_object is System.ComponentModel.ISite)
                    {
                        return (_object as System.ComponentModel.ISite).Name;
                    }
                    return string.Empty;
                }
                set
                {
                    if (_object is System.ComponentModel.ISite)
                    {
                        (_object as System.ComponentModel.ISite).Name = value;
                    }
                }
            }

            /// <summary>
            /// The first non-null answer wins: the object's site, then the dialog's provider, then
            /// the object as an IServiceProvider. If the object's site and the provider both offer
            /// a service, the site's instance is returned.
            /// </summary>
            object System.IServiceProvider.GetService(Type serviceType)
            {
                object                                  tempService = null;

                if (_object is System.ComponentModel.ISite)
                {
                    tempService = (_object as System.ComponentModel.ISite).GetService(serviceType);
                }

                if (tempService == null && _provider != null)
                {
                    tempService = _provider.GetService(serviceType);
                }

                if (tempService == null && _object is System.IServiceProvider)
                {
                    tempService = (_object as System.IServiceProvider).GetService(serviceType);
                }

                return tempService;
            }
        }

        /// <summary>
        /// A ReferenceConverter limited to IComponent, so standard values and name lookups come
        /// from the components the design context can see.
        /// </summary>
        private class ObjectConverter : System.ComponentModel.ReferenceConverter
        {
            public ObjectConverter() : base(typeof(System.ComponentModel.IComponent)) { }

            public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                // The base conversion runs first. Its result is replaced only in the empty-string
                // case below.
                object                                  converted = base.ConvertFrom(context, culture, value);
                string                                  sourceData = value as string;
                // Applies only to string input with a context that has an instance. Any other
                // input returns the base result unchanged.
                if (context != null && context.Instance != null && sourceData != null)
                {
                    if (sourceData.Length == 0)     // if no object is selected, return the object in the ObjectPropertyContainer class
                    {
                        ObjectPropertyContainer     container = context.Instance as ObjectPropertyContainer;
                        if (container != null)
                        {
                            converted = container.Object;
                        }
                    }
                }
                return converted;
            }

            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
            {
                // Narrows the base list to components that have a site. Nulls, non-components and
                // unsited components are dropped before the list reaches ObjectEditor.
                System.ComponentModel.TypeConverter.StandardValuesCollection      standardValues = base.GetStandardValues(context);
                System.Collections.ArrayList                                tempList = new System.Collections.ArrayList();

                for (int i=0; i < standardValues.Count; i++)
                {
                    if (standardValues[i] is System.ComponentModel.IComponent)
                    {
                        System.ComponentModel.IComponent          component = standardValues[i] as System.ComponentModel.IComponent;
                        // test to make sure component's site is not null before adding to filtered collection
                        if (component.Site != null)
                        {
                            tempList.Add(component);
                        }
                    }
                }

                // Builds a new collection from the filtered list instead of changing the base one.
                standardValues = new System.ComponentModel.TypeConverter.StandardValuesCollection(tempList);
                return standardValues;
            }
        }

        /// <summary>
        /// A drop-down editor that shows the candidate components in a two-column details list with
        /// name and type, with toolbox icons where the type has one. It also paints the selected
        /// object's icon in the property row.
        /// </summary>
        private class ObjectEditor : System.Drawing.Design.UITypeEditor
        {
            /// <summary>
            /// Despite the name, this caps the list height at 12 item rows plus one header row; see
            /// the height calculation in EditValue.
            /// </summary>
            private const int                       MinimumItemsDisplayed = 12;

            /// <summary>
            /// Stored per EditValue call so that OnEditorClosed, which only receives the list, can
            /// close the drop-down.
            /// </summary>
            private System.Windows.Forms.Design.IWindowsFormsEditorService   _editorService;

            /// <summary>
            /// Returns true for every context. PaintValue then draws nothing for values whose type
            /// has no toolbox bitmap.
            /// </summary>
            public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                // we're supporting paint only to display tool box icons on objects
                return true;
            }

            /// <summary>
            /// Stretches the icon to the row's paint bounds, clipped to those bounds by the clip
            /// scope.
            /// </summary>
            public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
            {
                System.Drawing.Image                    bitmap = GetToolboxBitmap(e.Value);

                if (bitmap != null)
                {
                    using (NationalInstruments.Restricted.GraphicsScope.CreateClipScope(e.Graphics, e.Bounds))
                    {
                        e.Graphics.DrawImage(bitmap, e.Bounds);
                    }            
                }
            }

            /// <summary>
            /// Uses the value's runtime type to find a ToolboxBitmapAttribute and asks it for the
            /// small image (false), passing the instance. It returns null for a null value or a
            /// type without the attribute.
            /// </summary>
            private static System.Drawing.Image GetToolboxBitmap(object value)
            {
                System.Drawing.Image                    bitmap = null;

                if (value != null)
                {
                    System.Drawing.ToolboxBitmapAttribute   toolboxBitmap = System.ComponentModel.TypeDescriptor.GetAttributes(value.GetType())[typeof(System.Drawing.ToolboxBitmapAttribute)]
                        as System.Drawing.ToolboxBitmapAttribute;
                    if (toolboxBitmap != null)
                    {
                        bitmap = toolboxBitmap.GetImage(value, false);
                    }
                }

                return bitmap;
            }

            /// <summary>
            /// Shows a drop-down rather than a modal dialog, and EditValue fills that drop-down
            /// with the list.
            /// </summary>
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }

            /// <summary>
            /// Compares the second column, the type name, with a culture-sensitive string compare.
            /// OnEditorColumnClick installs this comparer, or the reverse one below, as the list's
            /// sorter.
            /// </summary>
            private class TypeNameComparer : System.Collections.IComparer
            {
                int System.Collections.IComparer.Compare(object x, object y)
                {
                    System.Windows.Forms.ListViewItem         a = x as System.Windows.Forms.ListViewItem;
                    System.Windows.Forms.ListViewItem         b = y as System.Windows.Forms.ListViewItem;
                    return string.Compare(a.SubItems[1].Text, b.SubItems[1].Text);
                }
            }

            /// <summary>
            /// Gives the same ordering as TypeNameComparer, negated, so that a second click on the
            /// type column reverses the order.
            /// </summary>
            private class TypeNameReverseComparer : System.Collections.IComparer
            {
                int System.Collections.IComparer.Compare(object x, object y)
                {
                    System.Windows.Forms.ListViewItem         a = x as System.Windows.Forms.ListViewItem;
                    System.Windows.Forms.ListViewItem         b = y as System.Windows.Forms.ListViewItem;
                    return -string.Compare(a.SubItems[1].Text, b.SubItems[1].Text);
                }
            }

            /// <summary>
            /// Builds and shows the component list, blocks until the drop-down closes, then
            /// converts the selected row's name back into an object. The incoming value is returned
            /// unchanged when there is no provider, no editor service, no converter, or no
            /// selection.
            /// </summary>
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if (provider != null)
                {
                    _editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) 
                        as System.Windows.Forms.Design.IWindowsFormsEditorService;

                    if (_editorService != null)
                    {
                        // The converter comes from the edited property's descriptor, which for the
                        // container's Object is ObjectConverter through its attribute. Its
                        // standard values are the sited components.
                        System.ComponentModel.TypeConverter      converter = context.PropertyDescriptor.Converter;

                        if (converter != null)
                        {
                            // Disposing the list at the end of the using block also disposes the
                            // image list, through the Disposed handler added below.
                            using (ObjectEditorListView listView = new ObjectEditorListView())
                            {
                                int                     maxItemHeight = 0;
                                System.Windows.Forms.ColumnHeader         nameColumnHeader = new System.Windows.Forms.ColumnHeader();
                                nameColumnHeader.Text = "Name";
                                // The widths start from the headers' default widths, so measured
                                // text can widen a column but never make it narrower than the
                                // default.
                                int                     nameColumnWidth = nameColumnHeader.Width;
                                System.Windows.Forms.ColumnHeader         typeColumnHeader = new System.Windows.Forms.ColumnHeader();
                                typeColumnHeader.Text = "Type";
                                int                     typeColumnWidth = typeColumnHeader.Width;
                                int                     maxImageWidth = 0;

                                listView.Columns.AddRange(
                                    new System.Windows.Forms.ColumnHeader[] {
                                                                                nameColumnHeader, 
                                                                                typeColumnHeader
                                                                            });

                                // Without standard values the list stays empty, but it is still
                                // sized and shown.
                                if (converter.GetStandardValuesSupported(context))
                                {
                                    System.Windows.Forms.ImageList          imageList = new System.Windows.Forms.ImageList();

                                    listView.SmallImageList = imageList;
                                    listView.Disposed += (s, args) => imageList.Dispose();

                                    // The image list is filled as the items are added, so each
                                    // image index matches the position of its image in the list.
                                    System.ComponentModel.TypeConverter.StandardValuesCollection    values = converter.GetStandardValues(context);

                                    using (System.Drawing.Graphics graphics = listView.CreateGraphics())
                                    {
                                        foreach (object item in values)
                                        {
                                            if (item != null)
                                            {
                                                string          name;

                                                System.ComponentModel.IComponent component = item as System.ComponentModel.IComponent;
                                                if (component != null)
                                                {
                                                    if (component.Site != null)
                                                    {
                                                        // The site name is preferred because it is the name
                                                        // ConvertFromString maps back to the component when
                                                        // the selection is committed.
                                                        name = component.Site.Name;
                                                    }
                                                    else
                                                    {
                                                        name = converter.ConvertToString(context, item);
                                                    }
                                                }
                                                else
                                                {
                                                    name = converter.ConvertToString(context, item);
                                                }

                                                // MeasureString returns a float width, which is
                                                // truncated to int before it is compared.
                                                nameColumnWidth = Math.Max(nameColumnWidth, (int)graphics.MeasureString(name, listView.Font).Width);

                                                string          typeName = item.GetType().Name;
                                                typeColumnWidth = Math.Max(typeColumnWidth, (int)graphics.MeasureString(typeName, listView.Font).Width);

                                                System.Drawing.ToolboxBitmapAttribute   toolboxBitmap = System.ComponentModel.TypeDescriptor.GetAttributes(item.GetType())[typeof(System.Drawing.ToolboxBitmapAttribute)]
                                                    as System.Drawing.ToolboxBitmapAttribute;
                                                // -1 marks "no icon", and in that case the item is
                                                // built without an image index.
                                                int                     imageIndex = -1;
                                                if (toolboxBitmap != null)
                                                {
                                                    // Asks with the item's type here, whereas PaintValue
                                                    // passes the instance, and requests the small image.
                                                    System.Drawing.Image        image = toolboxBitmap.GetImage(item.GetType(), false);
                                                    if (image != null)
                                                    {
                                                        // Add returns the new image's index, which is stored
                                                        // on the item. The widest icon is added to the name
                                                        // column width later.
                                                        imageIndex = imageList.Images.Add(image, System.Drawing.Color.Transparent);
                                                        maxImageWidth = Math.Max(maxImageWidth, image.Width);
                                                    }
                                                }

                                                System.Windows.Forms.ListViewItem                    listItem;
                                                if (imageIndex != -1)
                                                {
                                                    listItem = new System.Windows.Forms.ListViewItem(new string[] { name, typeName }, imageIndex);
                                                }
                                                else
                                                {
                                                    listItem = new System.Windows.Forms.ListViewItem(new string[] { name, typeName });
                                                }
                                                listView.Items.Add(listItem);
                                                // The tallest item height sets the row height used
                                                // when sizing the drop-down.
                                                maxItemHeight = Math.Max(maxItemHeight, listItem.Bounds.Height);

                                                // The current value is preselected and scrolled into
                                                // view using Equals. An Escape press later clears
                                                // this selection, so the value comes back unchanged.
                                                if (item.Equals(value))
                                                {
                                                    listItem.Selected = true;
                                                    listItem.EnsureVisible();
                                                }
                                            }
                                        }
                                    }
                                }

                                // The name column has to hold both the widest icon and the widest
                                // name, because icons are drawn in the first column.
                                nameColumnHeader.Width = maxImageWidth + nameColumnWidth;
                                typeColumnHeader.Width = typeColumnWidth;
                                // Adds a fixed 24-pixel margin to the two column widths for the
                                // list's own chrome.
                                listView.Width = nameColumnHeader.Width + typeColumnHeader.Width + 24;
                                // Height is in item rows plus one row for the header, plus 2. For
                                // example, with a row height of 17, three items give min(13*17+2,
                                // 4*17+2), which is 70. Twenty items give min(223, 357), which is
                                // 223, and the list then scrolls.
                                listView.Height = Math.Min((MinimumItemsDisplayed + 1) * maxItemHeight + 2, (listView.Items.Count + 1) * maxItemHeight + 2);

                                // The handlers are attached only for the blocking DropDownControl
                                // call and detached straight after, because the list is disposed
                                // when the method returns.
                                listView.ColumnClick += OnEditorColumnClick;
                                listView.Closed += OnEditorClosed;

                                _editorService.DropDownControl(listView);

                                listView.ColumnClick -= OnEditorColumnClick;
                                listView.Closed -= OnEditorClosed;

                                // Only the first column's text, the name, is converted back. An
                                // Escape press clears the selection, so it skips this step and
                                // keeps the original value.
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

            /// <summary>
            /// Clicking the name column toggles the list's own ascending or descending name sort,
            /// starting from None or Descending into Ascending. Clicking the type column sorts by
            /// type, and reverses the order when that sort changed nothing.
            /// </summary>
            private void OnEditorColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
            {
                ObjectEditorListView         listView = sender as ObjectEditorListView;
                if (listView != null)
                {
                    int         column = e.Column;
                    switch (column)
                    {
                        case 0:
                        {
                            switch (listView.Sorting)
                            {
                                case System.Windows.Forms.SortOrder.Ascending:
                                {
                                    listView.Sorting = System.Windows.Forms.SortOrder.Descending;
                                    break;
                                }

                                case System.Windows.Forms.SortOrder.None:
                                case System.Windows.Forms.SortOrder.Descending:
                                {
                                    listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
                                    break;
                                }                                
                            }
                            listView.Sort();
                            break;
                        }

                        case 1:
                        {
                            // Snapshot of the order before the type sort, used to detect whether
                            // the ascending sort moved anything.
                            System.Windows.Forms.ListViewItem[]   tempItems = new System.Windows.Forms.ListViewItem[listView.Items.Count];
                            listView.Items.CopyTo(tempItems, 0);
                            listView.ListViewItemSorter = new TypeNameComparer();
                            listView.Sort();
                            int     i;
                            // Stops at the first position whose item changed. If i reaches Count,
                            // the list was already ascending by type. For example, [A, B, C] stays
                            // the same, so it is re-sorted into [C, B, A].
                            for (i = 0; i < listView.Items.Count; i++)
                            {
                                if (listView.Items[i] != tempItems[i])
                                {
                                    break;
                                }
                            }
                            if (i >= listView.Items.Count)
                            {
                                listView.ListViewItemSorter = new TypeNameReverseComparer();
                                listView.Sort();
                            }

                            // performance tweak - wrapping this group of calls in a BeginUpdate/EndUpdate pair makes
                            // .Net only recalculate the layout once at the end of a group of calls instead forcing a
                            // recalculation after each call
                            listView.Items.CopyTo(tempItems, 0);
                            listView.BeginUpdate();
                            try
                            {
                                listView.Items.Clear();
                                // Sorting must be None before the items are re-added. Otherwise
                                // the ListView would re-sort them by name as they are inserted and
                                // lose the type order. The re-added items are in the sorted order,
                                // captured before the list is cleared.
                                listView.Sorting = System.Windows.Forms.SortOrder.None;
                                listView.Items.AddRange(tempItems);
                            }
                            finally
                            {
                                listView.EndUpdate();
                            }

                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Ending the drop-down returns control from DropDownControl in EditValue, which then
            /// reads the selection.
            /// </summary>
            private void OnEditorClosed(object sender, System.EventArgs e)
            {
                _editorService.CloseDropDown();
            }
        }

        /// <summary>
        /// A single-select, full-row details list that starts sorted by name, ascending. It raises
        /// Closed on a click, on Enter or on Escape, and Escape first clears the selection.
        /// </summary>
        private class ObjectEditorListView : System.Windows.Forms.ListView
        {
            /// <summary>
            /// The key under which Closed handlers are stored in the component's Events list.
            /// </summary>
            public static readonly object       EventClosed = new object();

            const System.Windows.Forms.Keys     CommitKey = System.Windows.Forms.Keys.Return;
            const System.Windows.Forms.Keys     RollbackKey = System.Windows.Forms.Keys.Escape;

            public ObjectEditorListView()
            {
                Activation = System.Windows.Forms.ItemActivation.OneClick;
                BorderStyle = System.Windows.Forms.BorderStyle.None;
                FullRowSelect = true;
                LabelWrap = false;
                MultiSelect = false;
                Sorting = System.Windows.Forms.SortOrder.Ascending;
                View = System.Windows.Forms.View.Details;
            }

            protected override void OnClick(System.EventArgs e)
            {
                // Selection has been made; commit
                base.OnClick(e);
                // Raised after base click handling, so the clicked row is already selected when
                // EditValue reads SelectedItems.
                OnClosed(e);
            }

            protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
            {
                // Only unmodified keys count, so Shift+Enter, for example, does not close the
                // list. The base handler still runs for every key.
                if ((keyData & (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)) == System.Windows.Forms.Keys.None)
                {
                    System.Windows.Forms.Keys     key = keyData & System.Windows.Forms.Keys.KeyCode;
                    switch (key)
                    {
                        case CommitKey:
                        {
                            OnClosed(EventArgs.Empty);
                            break;
                        }

                        case RollbackKey:
                        {
                            // Clearing the selection is what makes EditValue return the original
                            // value.
                            SelectedItems.Clear();
                            OnClosed(EventArgs.Empty);
                            break;
                        }
                    }
                }

                return base.ProcessDialogKey(keyData);
            }

            /// <summary>
            /// Fetches the handler list from Events and invokes it only if something is subscribed.
            /// </summary>
            void OnClosed(System.EventArgs e)
            {
                EventHandler        onClosed = Events[EventClosed] as EventHandler;
                if (onClosed != null)
                {
                    onClosed(this, e);
                }
            }

            /// <summary>
            /// Handlers are kept in the component's Events list under EventClosed rather than in a
            /// delegate field.
            /// </summary>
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
        }


        /// <summary>
        /// A string converter whose standard values are the container's property display names. It
        /// is not exclusive, so a typed name outside the list is still passed to the setter, where
        /// ValidatePropertyName decides.
        /// </summary>
        private class PropertyNameConverter : System.ComponentModel.StringConverter
        {
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
            {
                return false;
            }

            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
            {
                // The default returned when the context is not the container is a collection over
                // a null array.
                System.ComponentModel.TypeConverter.StandardValuesCollection  values = new System.ComponentModel.TypeConverter.StandardValuesCollection(null);

                if (context != null && context.Instance != null && context.Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer     container = context.Instance as ObjectPropertyContainer;
                    // Sort returns a new collection, so the container's own list keeps its order
                    // and contents.
                    System.ComponentModel.PropertyDescriptorCollection  propertyCollection = container.Properties.Sort();
                    string[]                    stringValues = new string[propertyCollection.Count];
                    for (int i=0; i < propertyCollection.Count; i++)
                    {
                        stringValues[i] = propertyCollection[i].DisplayName;
                    }
                    values = new System.ComponentModel.TypeConverter.StandardValuesCollection(stringValues);
                }

                return values;
            }
        }

        #region PropertyNameEditor
        /// <summary>
        /// A preview drop-down with fixed sizes: a 32-pixel preview, 24-pixel rows and a 180-pixel
        /// width. Draw paints each property's current value with that property's own editor.
        /// </summary>
        private class PropertyNameEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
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

            protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
            {
                get
                {
                    ObjectPropertyContainer         container = Instance as ObjectPropertyContainer;
                    if (container != null)
                    {
                        // The converter is taken from the current name value itself, not from
                        // typeof(string). Outside the container, the plain string converter is
                        // used.
                        return System.ComponentModel.TypeDescriptor.GetConverter(container.PropertyName);
                    }
                    return System.ComponentModel.TypeDescriptor.GetConverter(typeof(string));
                }
            }

            /// <summary>
            /// Returns the property descriptor for the given property.
            /// </summary>
            /// <param name="item">The name of the property.</param>
            /// <returns>The property descriptor for the named property.</returns>
            private NationalInstruments.Restricted.PropertyChangePropertyDescriptor GetPropertyDescriptor(object item)
            {
                // Returns null when the item is not a string, when there is no container, or when
                // the name is missing from Properties.
                NationalInstruments.Restricted.PropertyChangePropertyDescriptor propertyDescriptor = null;

                string  propertyName = item as string;
                if (propertyName != null && this.Instance != null && this.Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer         container = this.Instance as ObjectPropertyContainer;
                    // Entries that ValidatePropertyName appended are unwrapped descriptors, so
                    // this cast yields null for them and Draw paints no preview for those names.
                    propertyDescriptor = container.Properties[propertyName] as NationalInstruments.Restricted.PropertyChangePropertyDescriptor;
                }

                return propertyDescriptor;
            }

            /// <summary>
            /// Paints a preview only when the property's editor supports painting. The value
            /// painted is the property's current value on the edited object. The context handed to
            /// the painter has Instance set to that object, not to the container.
            /// </summary>
            protected override void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, object item)
            {
                NationalInstruments.Restricted.PropertyChangePropertyDescriptor     propertyDescriptor = GetPropertyDescriptor(item);
                if (propertyDescriptor != null && this.Instance != null && this.Instance is ObjectPropertyContainer)
                {
                    ObjectPropertyContainer         container = this.Instance as ObjectPropertyContainer;
                    System.Drawing.Design.UITypeEditor      objectEditor = propertyDescriptor.GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.UITypeEditor;
                    // Paint support is checked with the drop-down's own context. The substituted
                    // context is used only for the PaintValue call.
                    if (objectEditor != null && objectEditor.GetPaintValueSupported(this.Context))
                    {
                        System.ComponentModel.ITypeDescriptorContext    descriptorContext = new TypeDescriptorContext(this.Context, container.Object);
                        objectEditor.PaintValue(new System.Drawing.Design.PaintValueEventArgs(descriptorContext, propertyDescriptor.GetValue(container.Object), graphics, bounds));
                    }
                }
            }
        }

        /// <summary>
        /// Wraps another context but reports a different Instance. Every other member forwards to
        /// the base context, or answers null or false when there is none.
        /// </summary>
        private class TypeDescriptorContext : System.ComponentModel.ITypeDescriptorContext
        {
            private System.ComponentModel.ITypeDescriptorContext    _baseContext;
            private object                                  _instance;

            public TypeDescriptorContext(System.ComponentModel.ITypeDescriptorContext baseContext, object instance)
            {
                _baseContext = baseContext;
                _instance = instance;
            }

            System.ComponentModel.IContainer System.ComponentModel.ITypeDescriptorContext.Container
            {
                get
                {
                    if (_baseContext != null)
                    {
                        return _baseContext.Container;
                    }
                    return null;
                }
            }

            object System.ComponentModel.ITypeDescriptorContext.Instance
            {
                get
                {
                    return _instance;
                }
            }

            void System.ComponentModel.ITypeDescriptorContext.OnComponentChanged()
            {
                if (_baseContext != null)
                {
                    _baseContext.OnComponentChanged();
                }
            }

            bool System.ComponentModel.ITypeDescriptorContext.OnComponentChanging()
            {
                // Reports that a change may proceed only when a base context exists and agrees.
                return (_baseContext != null && _baseContext.OnComponentChanging());
            }

            System.ComponentModel.PropertyDescriptor System.ComponentModel.ITypeDescriptorContext.PropertyDescriptor
            {
                get
                {
                    if (_baseContext != null)
                    {
                        return _baseContext.PropertyDescriptor;
                    }
                    return null;
                }
            }    
            #region IServiceProvider Members

            object IServiceProvider.GetService(Type serviceType)
            {
                if (_baseContext != null)
                {
                    return _baseContext.GetService(serviceType);
                }
                return null;
            }

            #endregion
        }
        #endregion
    }
}
