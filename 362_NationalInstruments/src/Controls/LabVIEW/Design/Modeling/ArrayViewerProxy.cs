using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Adorners;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Class that proxies the ArrayViewer for design.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.ArrayViewer")]
    public class ArrayViewerProxy : FrontPanelModelElement, IDesignerParent, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayViewerProxy"/> class.
        /// </summary>
        public ArrayViewerProxy()
        {
            _defaultElementTemplateProvider = new ArrayViewerProxyDefaultElementTemplateProvider();
            _refresher = new DataTemplateRefresher(this, _elementTemplateIdentifier);
        }

        /// <summary>
        /// The arrayData type and one-dimensional arrayRank type for void arrays.
        /// </summary>
        private static readonly IDataType _voidArrayType = BuiltinDataType.FromType(typeof(Array));

        private static readonly PropertyIdentifier _elementTemplateIdentifier = new PropertyIdentifier("ElementTemplate");
        private static readonly PropertyIdentifier _elementDefaultIdentifier = new PropertyIdentifier("ElementDefaultValueProvider");
        private static readonly PropertyIdentifier _arrayDataIdentifier = new PropertyIdentifier("ArrayData");
        private static readonly PropertyIdentifier _arrayRankIdentifier = new PropertyIdentifier("ArrayRank");
        private static readonly PropertyIdentifier _elementTypeIdentifier = new PropertyIdentifier("ElementType");
        private static readonly PropertyIdentifier _selectableIdentifier = new PropertyIdentifier("SelectableTemplate", typeof(DesignerNodeProperties));
        private static readonly PropertyIdentifier _microsoftPropertyIdentifier = new PropertyIdentifier("Row", typeof(Grid));
        private static readonly PropertyIdentifier _visibleRowsIdentifier = new PropertyIdentifier("VisibleRows");
        private static readonly PropertyIdentifier _visibleColumnsIdentifier = new PropertyIdentifier("VisibleColumns");
        private static readonly PropertyIdentifier _orientationIdentifier = new PropertyIdentifier("Orientation");
        private static readonly PropertyIdentifier _valueIdentifier = new PropertyIdentifier("Value");
        private static readonly PropertyIdentifier _contextIdIdentifier = new PropertyIdentifier("ContextID", typeof(DataTemplateProxy));

        private readonly WeakReference _lastReparentingInfo = new WeakReference(null);
        private int _numDimensions = 1;
        private Type _elementType = typeof(void);
        private string _elementDefaultPropertyName = "Value";

        /// <summary>
        /// Gets a value indicating whether the element can be resized.
        /// </summary>
        /// <value>A value indicating whether the element can be resized.</value>
        public override bool Resizable
        {
            get { return false; }
        }

        private ArrayViewerProxyDefaultElementTemplateProvider _defaultElementTemplateProvider;
        private DataTemplateRefresher _refresher;

        /// <summary>
        /// Called when a view is added to the model.
        /// </summary>
        /// <param name="entry">The entry that was added to the list of proxied elements.</param>
        protected override void OnViewAdded(ProxiedElementEntry entry)
        {
            base.OnViewAdded(entry);

            // Attach to the Loaded event.
            ArrayViewer arrayViewer = entry.ProxiedElement as ArrayViewer;
            if (arrayViewer != null)
            {
                // The template is applied on load so the element template shows at once in the
                // designer.
                arrayViewer.Loaded += OnViewLoaded;

                // For a new (pureModel) instance, need to apply our DefaultElementTemplateProvider.
                // Otherwise, no control is displayed.
                if (((XamlElement)this).GetValueProperty(_elementTemplateIdentifier) == null)
                    arrayViewer.ElementTemplate = _defaultElementTemplateProvider.DataTemplate;
                else if (Children.Count == 0)
                {
                    // A viewer that already has a template but no children, for example one just
                    // loaded, gets its template proxy back as a child so the element stays
                    // reachable.
                    Children.Add(ElementTemplateProxy);
                }
            }
        }

        /// <summary>
        /// Called when a view is removed from the list of proxied elements.
        /// </summary>
        /// <param name="entry">The entry that is being removed.</param>
        protected override void OnViewRemoved(ProxiedElementEntry entry)
        {
            base.OnViewRemoved(entry);

            // Detach from the Loaded event.
            ArrayViewer arrayViewer = entry.ProxiedElement as ArrayViewer;
            if (arrayViewer != null)
            {
                // The handler is detached so a removed view is not kept alive by this proxy.
                arrayViewer.Loaded -= OnViewLoaded;
            }
        }

        /// <summary>
        /// The event handler called when the view has been loaded.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            ((ArrayViewer)sender).ApplyTemplate();
        }

        /// <summary>
        /// Gets or sets the number of dimensions allowed in the array.
        /// </summary>
        public int NumDimensions
        {
            get { return (int)((XamlElement)this).GetValueProperty(_arrayRankIdentifier); }
            set
            {
                int numDimensions = NumDimensions;
                if (numDimensions != value)
                {
                    // Verify that we have a valid value
                    Verifier.Verify(value, value > 0, param => { throw new ArgumentException("value out of range"); }, "value");
                    // The cached rank is also used by SetupElement and CreateModerator.
                    _numDimensions = value;
                    SetArrayType(ElementType, value);
                }
            }
        }

        /// <summary>
        /// Sets the array type of the array viewer.
        /// </summary>
        /// <param name="elementType">The element type of the array viewer.</param>
        /// <param name="dimensions">The number of array dimensions.</param>
        private void SetArrayType(Type elementType, int dimensions)
        {
            // Without a terminal to update or without an element type, we clear the value.
            if (!UpdateArrayTerminal(elementType, dimensions) || elementType == typeof(void))
            {
                SetValueProperty(_valueIdentifier, null);
            }

            SetValueProperty(_elementTypeIdentifier, elementType);
            SetValueProperty(_arrayRankIdentifier, dimensions);
        }

        internal void RefreshElementTemplate()
        {
            // update proxied objects
            DataTemplate elementTemplate = ElementTemplate;
            if (elementTemplate != null)
            {
                // Only a real, non-placeholder template is pushed to the views.
                foreach (ArrayViewer arrayViewer in ProxiedObjects)
                    arrayViewer.ElementTemplate = elementTemplate;
            }

            var isControl = IsControl();
            // IsControl is null when there is no element. Otherwise the parameter direction
            // follows the element: a control is an input, an indicator is an output.
            if(isControl != null)
            {
                FrontPanelHelpers.ChangeParameterDirection(this, !(bool)isControl);
            }
        }

        internal void SetupElement(XamlElement childElement)
        {
            // Set the Type now before the DataItem is created
            DependencyPropertyInfo propertyInfo;
            Type elementType;
            if (DataItemHelpers.TryGetDefaultDependencyProperty(childElement, out propertyInfo))
                elementType = propertyInfo.PropertyType;
            else
                elementType = typeof(void);

            // The array type is set before the data template and its data item exist, so the
            // terminal is typed correctly from the start.
            SetArrayType(elementType, _numDimensions);

            // remove all bindings from the elementVisual
            RemoveElementFromDiagram(childElement);

            CreateElementDataTemplate(childElement);

            // At this point we've created the DataItem so the terminal will
            // no longer be bad.  (If there was an error, the bad item will be removed on the next push).

            RefreshElementTemplate();

            // We set the width and height to NaN.
            SetValueProperty(PropertyIdentifier.Width, double.NaN);
            // A NaN width and height make the viewer size itself to its element.
            SetValueProperty(PropertyIdentifier.Height, double.NaN);
        }

        private void RemoveElementFromDiagram(XamlElement visualTree)
        {
            // remove all bindings from the elementVisual
            VirtualInstrument virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
            if (virtualInstrument != null)
                virtualInstrument.BindingManager.ClearBindings(visualTree);
        }

        private void CreateElementDataTemplate(XamlElement visualTree)
        {
            // "Microsoft" the element visual, this will allow us to make a data item out the bindings on elementVisual.
            visualTree.SetValueProperty(_microsoftPropertyIdentifier, 0);

            // Create a new XamlElement out of the DataTemplateProxy
            XamlElementFactory factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            // The factory returns the proxy type for DataTemplate, so the cast holds.
            DataTemplateProxy dataTemplateProxy = (DataTemplateProxy)factory.FromType(typeof(DataTemplate));

            // Refresh ElementTemplateProxy
            _refresher.DataTemplateProxy = dataTemplateProxy;
            SetValueProperty(_elementTemplateIdentifier, dataTemplateProxy);
            Children.Add(dataTemplateProxy);
            // The visual tree is attached only after the proxy is a child and the template
            // property is set.
            dataTemplateProxy.VisualTree = visualTree;

            // Tuck the name of the default property away so we can unbind it later.
            _elementDefaultPropertyName = null;
            DependencyPropertyInfo propertyInfo;
            if (DataItemHelpers.TryGetDefaultDependencyProperty(visualTree, out propertyInfo))
            {
                _elementDefaultPropertyName = propertyInfo.PropertyName.Name;
            }

            // remove all bindings from the elementVisual
            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(visualTree);
            if (virtualInstrument != null)
                virtualInstrument.BindingManager.ClearBindings(visualTree);

            // Only one element in the template will be visible to the user
            // so we might as well just bind the default property on it.
            if (_elementDefaultPropertyName != null)
            {
                // Each element's default property is bound to the per-element "Value" of the
                // template data context.
                PropertyExpression propExpression = new BindingExpression(null, "Value");
                visualTree.SetPropertyFromPropertyExpression(propertyInfo.PropertyName, propExpression, true);
            }
        }

        internal void RemoveElement()
        {
            XamlElement visualTree = ElementVisual;
            if (visualTree != null)
            {
                // Clear the default property binding.
                if (_elementDefaultPropertyName != null)
                {
                    // The default property binding added in CreateElementDataTemplate is cleared,
                    // using the name cached at that time.
                    visualTree.ClearValueProperty(new PropertyIdentifier(_elementDefaultPropertyName));
                }

                // Remove the element visual.
                visualTree.Remove();
            }
            // All children, including the template proxy, are dropped before the template property
            // is reset.
            Children.Clear();

            // Reset the element template.
            SetValueProperty(_elementTemplateIdentifier, null);
            // Live views get the placeholder template so they still show something.
            foreach (ArrayViewer arrayViewer in ProxiedObjects)
                arrayViewer.ElementTemplate = _defaultElementTemplateProvider.DataTemplate;

            // Reset the array type and visible rows/columns.
            SetArrayType(typeof(void), NumDimensions);
            // The visible grid goes back to a single cell.
            SetValueProperty(_visibleRowsIdentifier, 1);
            SetValueProperty(_visibleColumnsIdentifier, 1);
        }

        /// <summary>
        /// Gets or sets the type of an element of the array.
        /// </summary>
        public Type ElementType
        {
            get { return (Type)((XamlElement)this).GetValueProperty(_elementTypeIdentifier); }
            set
            {
                if (value != ElementType)
                {
                    // Null is rejected. Void is the value used for "no element".
                    Verifier.VerifyArgumentIsNotNull(value, "value");
                    _elementType = value;
                    SetArrayType(value, NumDimensions);
                }
            }
        }

        private DataTemplate ElementTemplate
        {
            get
            {
                // Check to see if the Element property is a Model.  If not, we don't have a
                // data template.
                var propExpression = GetPropertyExpression(_elementTemplateIdentifier);
                ModelExpression modelExpr = propExpression as ModelExpression;
                // A pure-model template is treated as absent, so the placeholder is not taken as a
                // real template.
                var isModelProp = modelExpr != null && modelExpr.Model != null && !modelExpr.Model.IsPureModel;
                DataTemplate dt;
                if (isModelProp && TryGetValueProperty<DataTemplate>(_elementTemplateIdentifier, out dt))
                    return dt;
                return null;
            }
        }

        internal DataTemplateProxy ElementTemplateProxy
        {
            get
            {
                var propExpression = GetPropertyExpression(_elementTemplateIdentifier);
                ModelExpression modelExpr = propExpression as ModelExpression;
                // Unlike ElementTemplate, this also returns a pure-model proxy.
                bool isModelProp = modelExpr != null;
                if (isModelProp)
                {
                    XamlElement dataTemplateProxy = GetReferenceProperty(_elementTemplateIdentifier);
                    return dataTemplateProxy as DataTemplateProxy;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the element visual.
        /// </summary>
        public XamlElement ElementVisual
        {
            get
            {
            DataTemplateProxy dataTemplate = ElementTemplateProxy;
                if (dataTemplate != null)
                    return dataTemplate.VisualTree;
                return null;
            }
        }

        /// <summary>
        /// Replaces the element with a (control or indicator) control of the given type.
        /// </summary>
        /// <param name="newControlType">The type of the new control.</param>
        public void ReplaceElementWithType(Type newControlType)
        {
            VirtualInstrument virtualInstrument = VirtualInstrument.GetVirtualInstrument(this);
            ArrayViewerProxy newArrayViewer = Host.GetExportedValue<XamlElementFactory>().FromXamlElement(this, ReflectedType) as ArrayViewerProxy;
            XamlElement newElementVisual = Host.GetExportedValue<XamlElementFactory>().FromXamlElement(ElementVisual, newControlType);
            // The copied element drops its template ContextID so that the new template proxy can
            // assign its own.
            newElementVisual.ClearValueProperty(_contextIdIdentifier);
            // The viewer's bindings are captured before they are cleared, so they can be moved
            // onto the replacement afterwards.
            List<DataItemBinding> arrayViewerBindings = this.BoundProperties().ToList();
            virtualInstrument.BindingManager.ClearBindings(this);
            newArrayViewer.SetupElement(newElementVisual);
            Replace(newArrayViewer);
            // The old element passes no bindings of its own. It only hands its Value data item
            // over to the new element visual.
            ElementVisual.UpdateDataItemsAfterReplace(System.Linq.Enumerable.Empty<DataItemBinding>(),
                                               newElementVisual, "Value", virtualInstrument);

            this.UpdateDataItemsAfterReplace(arrayViewerBindings, newArrayViewer, "Value", virtualInstrument);
        }

        /// <summary>
        /// Sets the value of a specified property.
        /// </summary>
        /// <param name="propIdent">The property whose value you want to set.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="useTransactions">A flag indicating whether to use transactions for this operation.</param>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            // Only when an ArrayRank change comes through a transaction, the bound terminal is
            // retyped first. If no bound data item exists, the stored value is cleared so an array
            // of the old rank does not stay behind.
            if (propIdent.Name == "ArrayRank")
            {
                // Clear the value property if the array terminal could not be updated.
                if (useTransactions && !UpdateArrayTerminal(ElementType, (int)value))
                    SetValueProperty(_valueIdentifier, null);
            }
            base.SetValueProperty(propIdent, value, useTransactions);
        }

        /// <summary>
        /// Revert the element's value change in cases when it cannot change its value, 
        /// but the terminal can.
        /// </summary>
        internal void RevertElementValueChange()
        {
            // Revert the value back to what the element has
            object newValue = ((ArrayViewer)ProxiedObject).Value;

            object oldValue = null;

            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(this);
            if(vi != null)
            {
                // The old value comes from the data item bound to Value. It stays null when
                // nothing is bound.
                DataItemBinding prevInputBinding = BoundProperties().FirstOrDefault(t => t.Property == _valueIdentifier);

                if(prevInputBinding != null)
                {
                    var dataItem = prevInputBinding.DataItem;

                    oldValue = dataItem.CurrentValue;
                }
            }

            // The change is enlisted as a property transaction on Value, with the data item's
            // value as the old value and the element's current value as the new value.
            TransactionRecruiter.EnlistPropertyItem(this, _valueIdentifier.Name, oldValue, newValue, (v, reason) => ((XamlElement)this).SetValueProperty(_valueIdentifier, v, false), TransactionHints.None);
        }

        /// <summary>
        /// Updates the datatype of the array terminal for the specified element.
        /// </summary>
        /// <param name="elementType">The type of element.</param>
        /// <param name="numDimensions">The dimension of the array.</param>
        /// <returns>True if the array terminal was successfully updated.</returns>
        internal bool UpdateArrayTerminal(Type elementType, int numDimensions)
        {
            bool foundDataItem = false;
            IDataType dataType = BuiltinDataType.FromType(elementType);
            IDataType arrayDataType = dataType.MakeArrayDataType(numDimensions);
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(this);
            if (vi != null)
            {
                DataItemBinding prevInputBinding = BoundProperties().FirstOrDefault(t => t.Property == _valueIdentifier);
                if (prevInputBinding != null)
                {
                    DataItem dataItem = prevInputBinding.DataItem;
                    if (dataItem != null)
                    {
                        foundDataItem = true;
                        // The default is cleared before the type change when the element type is
                        // void, so no old array default is carried onto a void array.
                        if (elementType == typeof(void))
                            dataItem.DefaultValue = null;
                        // Adapting is turned off so the terminal keeps exactly the array type set
                        // here and does not take the type of what it is wired to.
                        dataItem.AdaptToDiagramType = false;
                        dataItem.DataType = arrayDataType;
                        // A default is created only when none exists, and only after DataType is
                        // set, so the new default matches the new element type and rank. An
                        // existing default is kept.
                        if (dataItem.DefaultValue == null && elementType != typeof(void))
                            dataItem.DefaultValue = arrayDataType.CreateDefaultValue();
                    }
                }
            }
            // False when there is no virtual instrument, no binding on Value, or no data item
            // behind it. Callers clear the stored value in that case.
            return foundDataItem;
        }

        /// <summary>
        /// An event listener to hook for when a property is pushed.
        /// </summary>
        /// <param name="entry">The entry that the push is occurring for.</param>
        /// <param name="identifier">A property identifier specifying which property is being pushed.</param>
        /// <param name="value">The new value of the property.</param>
        protected override void OnPropertyPushed(ProxiedElementEntry entry, PropertyIdentifier identifier, object value)
        {
            if(identifier == _elementTemplateIdentifier)
            {
                ArrayViewer proxiedObject = (ArrayViewer)entry.ProxiedElement;
                DataTemplate dataTemplate = value as DataTemplate;

                // A null pushed template falls back to the placeholder, so the view never shows no
                // template.
                if(dataTemplate == null)
                {
                    dataTemplate = _defaultElementTemplateProvider.DataTemplate;
                }
                proxiedObject.ElementTemplate = dataTemplate;
            }
        }

        /// <summary>
        /// Allows the proxy element to create PropertyExpression's for specific properties.
        /// This method is generally used to handle property name changes between Silverlight
        /// and WPF (i.e. Color and Colors).  It may also be used to provide specific validation
        /// on property expressions that are being pushed.
        /// </summary>
        /// <param name="propIdent">The property identifier.</param>
        /// <param name="value">The new unwrapped value that the property is being set to.</param>
        /// <returns>Returns a PropertyExpression representing the wrapped expression
        /// that should be used in the call to SetValueProperty.</returns>
        protected override PropertyExpression CreatePropertyExpression(PropertyIdentifier propIdent, object value)
        {
            if (propIdent == _arrayRankIdentifier)
                _numDimensions = (value as Nullable<int>) ?? 1;
            else if (propIdent == _elementTypeIdentifier)
                _elementType = value as Type;
            if (propIdent == _elementTemplateIdentifier)
            {
                _refresher.DataTemplateProxy = value as DataTemplateProxy;
            }
            else if (propIdent.Name == "FontSize"
                || propIdent.Name == "Foreground")
            {
                // For various Microsoft font-related properties, the value change will not appear to affect a particular non-Model element,
                // unless we explicity clear the Template.
                foreach (ArrayViewer arrayViewer in ProxiedObjects)
                    arrayViewer.ClearValue(Control.TemplateProperty);
            }

            return base.CreatePropertyExpression(propIdent, value);
        }

        /// <summary>
        /// Get the requested property value.
        /// </summary>
        /// <param name="propIdent">The property whose value is being requested.</param>
        /// <returns>The value.</returns>
        public override object GetValueProperty(PropertyIdentifier propIdent)
        {
            object result = base.GetValueProperty(propIdent);
            // Callers see the shared default template as no template at all. This is how
            // OnViewAdded and CanAddChildren tell a freshly created viewer from one with a real
            // element.
            if (propIdent == _elementTemplateIdentifier && object.ReferenceEquals(result, _defaultElementTemplateProvider.DataTemplate))
                return null;
            return result;
        }

        /// <summary>
        /// Whether the array type associated with this control is void.
        /// </summary>
        public bool BadArraySpec
        {
            // True when no usable element type has been set, which is the void type used after
            // removal or for a control without a default property.
            get { return (Type)((XamlElement)this).GetValueProperty(_elementTypeIdentifier) == typeof(void); }
        }

        /// <summary>
        /// See interface for documentation.
        /// </summary>
        public override bool? IsControl()
        {
            if (ElementVisual != null)
            {
                return ((FrontPanelModelElement)ElementVisual).IsControl();
            }
            return null;
        }

        /// <summary>
        /// See interface for documentation.
        /// </summary>
        public override bool SwitchControlAndIndicator(bool toIndicator)
        {
            bool visualIsIndicator = false;
            if (ElementVisual != null)
            {
                visualIsIndicator = ((FrontPanelModelElement)ElementVisual).IsControl() == false;
            }
            // A switch is attempted only when the requested direction differs from the element's
            // current one. Otherwise false is returned and nothing changes.
            if (visualIsIndicator && !toIndicator || !visualIsIndicator && toIndicator)
            {
                return FrontPanelHelpers.SwitchControlAndIndicator(ElementVisual, toIndicator);
            }
            return false;
        }

        /// <summary>
        /// Gets the datatype for a property.
        /// </summary>
        /// <param name="property">Property to get the datatype for.</param>
        public override IDataType GetPropertyIDataType(PropertyIdentifier property)
        {
            if (property.Name == "Value")
            {
                // The Value property's data type is always the element type raised to the current
                // array rank.
                return BuiltinDataType.FromType(ElementType).
                    MakeArrayDataType((int)((XamlElement)this).GetValueProperty(_arrayRankIdentifier));
            }
            return base.GetPropertyIDataType(property);
        }

        #region ISelectableUIHost Members

        /// <summary>
        /// The standard selection adorner should be shown when selection occurs.
        /// </summary>
        public bool ShowStandardSelectionAdorner
        {
            get { return true; }
        }

        /// <summary>
        /// Invoked when the element is selected.
        /// </summary>
        /// <param name="hardSelect">Whether this is a hard selection or a soft selection.</param>
        /// <param name="source">The framework element that received the input that triggered the selection event.
        /// This may be null if the user clicked on the diagram background.</param>
        /// <param name="elementSelection">The helper object for dealing with this selection.</param>
        public void Select(bool hardSelect, FrameworkElement source, ElementSelection elementSelection)
        {
        }

        /// <summary>
        /// Invoked when the element is no longer selected.
        /// </summary>
        public void Deselect()
        {
        }

        /// <summary>
        /// Gets the visual that should be selected in place of the UI element being proxied.
        /// </summary>
        /// <returns>If null is returned, the proxied element will be selected.</returns>
        public FrameworkElement GetSelectionVisual()
        {
            return null;
        }

        /// <summary>
        /// Returns the adorners to be used for the soft select state.
        /// </summary>
        /// <returns>Returns the adorners to be used for the soft select state.</returns>
        public Collection<Adorner> GetSoftSelectAdorners()
        {
            Collection<Adorner> adorners = new Collection<Adorner>();
            ArrayViewer arrayViewer = ProxiedObject as ArrayViewer;
            if (arrayViewer != null)
            {
                // A soft selection shows the grow adorner for resizing the visible array cells.
                Adorner newAdorner = new ArrayGrowAdorner(arrayViewer);
                adorners.Add(newAdorner);
            }
            return adorners;
        }
        #endregion

        /// <summary>
        /// Returns the adorners to be used for the hard select state.
        /// </summary>
        /// <returns>Returns the adorners to be used for the hard select state.</returns>
        public Collection<Adorner> GetHardSelectAdorners()
        {
            return new Collection<Adorner>();
        }
        #region IDesignerParent Members

        private static bool IsLabel(Element element)
        {
            FrontPanelModelElement fpme = element as FrontPanelModelElement;
            Element ownerElement = fpme == null ? null : fpme.GetOwnerElement();
            return ownerElement != null;
        }

        private static ReparentingInformation GetReparentingInfo(IEnumerable<ReparentingInformation> infos)
        {
            ReparentingInformation[] childrenInfos = infos.Where(info => !IsLabel(info.Element)).ToArray();
            // Labels are elements with an owner element and are ignored. The drop is valid only
            // when exactly one real control remains; zero or several give null, and the drop is
            // refused.
            return childrenInfos.Length == 1 ? childrenInfos[0] : null;
        }

        /// <summary>
        /// Adds a child node to the ArrayViewerProxy.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (!CanAddChildren(infos))
                return;

            ReparentingInformation info = GetReparentingInfo(infos);

            SetupElement((XamlElement)info.Element);
        }

        /// <summary>
        /// Whether we can add the child node to this ArrayViewerProxy.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            ReparentingInformation info = GetReparentingInfo(infos);

            // Refuses the exact ReparentingInformation that RemoveChildren just recorded, so an
            // element dragged out is not taken straight back in by the same move. A weak reference
            // is used so the recorded info is not kept alive.
            if (info == null || object.ReferenceEquals(info, _lastReparentingInfo.Target))
                return false;

            DataTemplate dataTemplate = ((XamlElement)this).GetValueProperty(_elementTemplateIdentifier) as DataTemplate;
            // Only one element template is allowed. A drop is accepted only while no user template
            // exists, either nothing at all or the shared default placeholder.
            if (dataTemplate == null || object.ReferenceEquals(dataTemplate, _defaultElementTemplateProvider.DataTemplate))
            {
                XamlElement xe = info.Element as XamlElement;
                if (xe != null)
                {
                    // Prohibited controls
                    if (xe.ReflectedType == typeof(LVTabControl) || xe.ReflectedType == typeof(ListBox) || typeof(GraphControl).IsAssignableFrom(xe.ReflectedType))
                        return false;

                    DependencyPropertyInfo propertyInfo;
                    if (DataItemHelpers.TryGetDefaultDependencyProperty(xe, out propertyInfo))
                    {
                        IDataType dataType = xe.GetPropertyIDataType(propertyInfo.PropertyName);
                        // The element's default property must have a known, non-array type, so the
                        // viewer stays one array of scalars rather than an array of arrays.
                        bool canAdd = dataType != null && !dataType.IsArray;
                        return canAdd;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether we can remove the child node from this ArrayViewerProxy.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Removal is always allowed.
            return true;
        }

        /// <summary>
        /// Called by the diagram to finish drag and drop.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Removes the specified nodes from the ArrayViewerProxy.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (!CanRemoveChildren(infos))
                return;
            RemoveElement();
            ReparentingInformation info = infos.First();
            _lastReparentingInfo.Target = info;
            // Undoing the drag movement is disabled, because the template has already been torn
            // down.
            info.MovementContext.CanRevertLastMovement = false;
        }

        /// <summary>
        /// Gets a value indicating how the nodes should be reparented.
        /// </summary>
        public ReparentingStyle ReparentingStyle
        {
            // Children are reparented as soon as CanAddChildren accepts them.
            get { return ReparentingStyle.ReparentOnCanAdd; }
        }

        /// <summary>
        /// Method called to allow adjustment of the relative position of selected extended children.
        /// </summary>
        /// <param name="infos">The ReparentingInformation for the child.</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        #endregion IDesignerParent Members

        /// <summary>
        /// Used for locking down the behavior of edits and defaults during late edit config. Only
        /// called for array elements added after the initial align/move.
        /// </summary>
        /// <returns>The moderator this control will use.</returns>
        public IPropertyTypeModerator CreateModerator()
        {
            IProvidePropertyBindingBehavior behavior = ElementVisual as IProvidePropertyBindingBehavior;
            // The moderator is built from the cached type, rank and default property name at the
            // time of the call. Later changes need a new moderator.
            return new ArrayViewerPropertyTypeModerator(_elementType, _numDimensions, behavior, _elementDefaultPropertyName);
        }

        /// <summary>
        /// Controls can be in different categories, and can be added from different palettes. 
        /// This method allows the control to provide appropriate proxies for editing purposes.
        /// </summary>
        /// <returns>The type that this control's <see cref="PropertyIdentifier"/> is applicable to.</returns>
        /// <remarks>Returns the reflected type if the control is applicable to any type.</remarks>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            return this.ReflectedType;
        }

        private class ArrayViewerPropertyTypeModerator : IPropertyTypeModerator
        {
            readonly Type _elementType;
            readonly int _numDimensions;
            readonly Type _arrayType;
            readonly IPropertyTypeModerator _elementModerator;
            readonly string _elementDefaultPropertyName;

            public ArrayViewerPropertyTypeModerator(Type elementType,
                int numDimensions,
                IProvidePropertyBindingBehavior elementBehavior,
                string elementDefaultPropertyName)
            {
                _elementType = elementType;
                _numDimensions = numDimensions;
                // Rank 1 uses MakeArrayType() to get a vector type such as int[]. MakeArrayType(1)
                // would give the distinct rank-one array type int[*], which would not compare
                // equal to an ordinary one-dimensional array type.
                _arrayType = numDimensions == 1
                    ? elementType.MakeArrayType()
                    : elementType.MakeArrayType(numDimensions);
                _elementModerator = elementBehavior != null
                    ? elementBehavior.CreateModerator()
                    : null;
                _elementDefaultPropertyName = elementDefaultPropertyName;
            }

            public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
            {
                if (propertyName.Equals("Value"))
                {
                    if (_elementModerator != null)
                    {
                        PropertyBindingBehavior preferred = _elementModerator
                            .GetPreferredBehavior(_elementDefaultPropertyName);
                        if (preferred != null)
                        {
                            // The element's preferred type is wrapped in an array of the same
                            // rank, and the element's AdaptOnDiagram setting is kept.
                            return new PropertyBindingBehavior(
                                _numDimensions == 1
                                    ? preferred.DataType.MakeArrayType()
                                    : preferred.DataType.MakeArrayType(_numDimensions),
                                preferred.AdaptOnDiagram);
                        }
                        else
                        {
                            return new PropertyBindingBehavior(_arrayType);
                        }
                    }
                    else
                    {
                        return new PropertyBindingBehavior(_arrayType);
                    }
                }

                return null;
            }

            public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior behavior)
            {
                if (propertyName == "Value")
                {
                    Type type = behavior.DataType;
                    // A non-array type, or a buffer of more than one, always needs a type change
                    // for the Value property.
                    if (!type.IsArray || behavior.BufferSize > 1)
                    {
                        return PropertyTypeCompatibility.Requires;
                    }
                    else if (_arrayType == type)
                    {
                        return PropertyTypeCompatibility.Satisfied;
                    }
                    else if (_elementModerator != null)
                    {
                        PropertyBindingBehavior elementBehavior = new PropertyBindingBehavior(
                            type.GetElementType(),
                            behavior.AdaptOnDiagram);
                        PropertyTypeCompatibility elementResult =
                            _elementModerator.IsCompatibleBehavior(_elementDefaultPropertyName, elementBehavior);
                        // Ignore means the element moderator has no opinion. In that case, and
                        // when there is no element moderator, a mismatch falls through to
                        // Requires.
                        if (elementResult != PropertyTypeCompatibility.Ignore)
                        {
                            return elementResult;
                        }
                    }
                    return PropertyTypeCompatibility.Requires;
                }
                // Any property other than Value is left to other moderators.
                return PropertyTypeCompatibility.Ignore;
            }

            public IEnumerable<string> GetEntangledProperties(string propertyName)
            {
                return null;
            }

            public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
            {
                // GetEntangledProperties returns null, so no entangled property should ever be
                // asked for here.
                throw new NotSupportedException("This controls supports no entangled properties.");
            }

            public string GetDefaultProperty()
            {
                // Value is the default property of the array viewer.
                return "Value";
            }
        }
    }
}
