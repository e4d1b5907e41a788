using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using HtmlAgilityPack;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using UniqueName = NationalInstruments.Core.UniqueName;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Model for clusters.
    /// </summary>
    [StableApi]
    public class ClusterModel : PanelLayoutControlModel, IProvidePropertyBindingBehavior, IDataTypeReferenceOwner, IDirectionalControl, IUIModelContext, IClusterModel, IViewElement, IControlModel, IMergeTarget, ICreateDefaultValueProvider, IConfigurableAdaptToType, IAdaptToType, IProvideLabelFactory, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ClusterModel()
        {
            // Created on first query so construction does not build the behavior.
            _minimumSizeBehavior = new Lazy<ClusterMinimumSizeBehavior>(() => new ClusterMinimumSizeBehavior(this));
        }

        #region Properties

        /// <summary>
        /// Property symbol for AutoArrange.
        /// </summary>
        public static readonly PropertySymbol AutoArrangeSymbol;

        /// <summary>
        /// Property symbol for Value.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol;

        /// <summary>
        /// Property symbol for ClusterType.
        /// </summary>
        public static readonly PropertySymbol ClusterTypeSymbol;

        /// <summary>
        /// Property symbol for the cluster's field names, used internally for data binding.
        /// </summary>
        public static readonly PropertySymbol ClusterFieldNamesSymbol;

        /// <summary>
        /// Property symbol for BoundControls.
        /// </summary>
        [Obsolete("This property symbol is no longer used (9/5/2018)")]
        public static readonly PropertySymbol BoundControlsSymbol;

        /// <summary>
        /// Property symbol for Directionality.
        /// </summary>
        [Obsolete("This property symbol is no longer used (9/5/2018)")]
        public static readonly PropertySymbol DirectionalitySymbol;

        #endregion

        #region Static fields and constants

        /// <summary>
        /// The name for this control, used when generating XAML.
        /// </summary>
        public const string ClusterName = "Cluster";

        /// <summary>
        /// Name of the cluster template to use in XAML.
        /// </summary>
        public const string ClusterPanelTemplateName = "ClusterPanelTemplate";

        /// <summary>
        /// Property name for Value.
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// Value name identifying the defaults value in this class.
        /// </summary>
        public const string DefaultValueName = "DefaultValue";
        private object _cachedDefaultValue;

        #endregion

        #region Instance fields

        private readonly Lazy<ClusterMinimumSizeBehavior> _minimumSizeBehavior;
        private readonly List<IClusterDataTypeElement> _dataTypeElements = new List<IClusterDataTypeElement>();
        private ClusterBindingManager _bindingManager;

        /// <summary>
        /// Fixup name for LabviewClusterModel to setup its ClusterType.
        /// </summary>
        public const string ClusterTypeFixupName = "ClusterModelClusterTypeAndBindingsFixup";

        #endregion

        #region Extension point virtual members

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.Cluster";

        #endregion

        #region Type overridden members

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ClusterName, "http://www.vendor.example/PanelCommon");

        /// <inheritdoc />
        public override string DomainName => DomainNameConstants.ControlsDomain;

        #endregion

        #region Static constructor

        static ClusterModel()
        {
            AutoArrangeSymbol = ExposePropertySymbol<ClusterModel>("AutoArrange", ClusterAutoArrange.None);

            ValueSymbol = ExposePropertySymbol<ClusterModel>(ValueName, null, NonValueExpressionSerializer.StaticInstance);

            ClusterTypeSymbol = ExposePropertySymbol<ClusterModel>("ClusterType", null)
                .WithService(new ClusterModelTypeProvider(), typeof(ClusterModel))
                .WithDifferenceNotSupportedMetadata("This value is displayed via the DataItem.DataType property");

            // Read from ClusterType and never written back, so the setter ignores what is parsed;
            // the symbol exists only so field names are serialized for data binding.
            ClusterFieldNamesSymbol = Element.ExposeStaticProperty<ClusterModel>(
                "ClusterFieldNames",
                obj => obj.ClusterType,
                (obj, value) => { },
                new ClusterFieldNamesSerializer(),
                ValriTor.Unset,
                PropertySymbolAttributes.SerializationRequired | PropertySymbolAttributes.GenerationRequired);

            BoundControlsSymbol = new PropertySymbol("BoundControls", null);
            DirectionalitySymbol = new PropertySymbol(IDirectionalControlConstants.DirectionalityName, null);

            // These defaults are to match the LV front panel cluster as closely as possible
            VisualModel.MinWidthSymbol.OverrideHtmlAndWpfDefaultValues<ClusterModel>(24f, 10f);
            VisualModel.MinHeightSymbol.OverrideHtmlAndWpfDefaultValues<ClusterModel>(24f, 10f);
        }

        #endregion

        #region ValueExpression members

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueName:
                    return typeof(ICluster);
                case "AutoArrange":
                    return typeof(ClusterAutoArrange);
                case "ClusterType":
                    return typeof(ValriTor);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueName:
                    // Created lazily and cached until ClusterType changes; a Void type leaves it
                    // null, so the default is null until a real type is set.
                    if (_cachedDefaultValue == null && ClusterType != SolvaNia.Void)
                    {
                        _cachedDefaultValue = ClusterType.CreateDefaultValue();
                    }

                    return _cachedDefaultValue;
                case "AutoArrange":
                    return ClusterAutoArrange.None;
                case "ClusterType":
                    // A cluster with no fields is the default type, which is why default-valued
                    // clusters have no members.
                    return SolvaNia.Factory.DefineCluster().CreateType();
            }

            return base.DefaultValue(identifier);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The <see cref="ICluster"/> value of the cluster.
        /// </summary>
        public ICluster Value
        {
            get => ImmediateValueOrDefault<ICluster>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <summary>
        /// The value of the cluster's AutoArrange property.
        /// </summary>
        public ClusterAutoArrange AutoArrange
        {
            get => ImmediateValueOrDefault<ClusterAutoArrange>(AutoArrangeSymbol);
            set => SetOrReplaceImmediateValue(AutoArrangeSymbol, value);
        }

        /// <inheritdoc />
        public IEnumerable<IViewElement> ViewElements => Children;

        /// <summary>
        /// Determines whether or not the cluster can be auto arranged.
        /// </summary>
        public bool CanArrangeHorizontalAndVertical => QueryService<IGroupedControlInfoService>().FirstOrDefault() != null;

        /// <summary>
        /// Determines whether the position of a child element should be set when arranging the cluster.
        /// </summary>
        /// <param name="viewElement">The element to check.</param>
        /// <returns>True if the position of the <paramref name="viewElement"/> should be set.</returns>
        public bool ShouldSetChildPosition(IViewElement viewElement)
        {
            var groupedControlInfoService = QueryService<IGroupedControlInfoService>().FirstOrDefault();
            if (groupedControlInfoService == null)
            {
                return false;
            }

            if (groupedControlInfoService.GetGroupedControlInfo(viewElement as UIModel) != null)
            {
                return false;
            }

            if (viewElement is VisualModel)
            {
                // Non-layout-affecting children of the cluster, such as labels, should not be moved
                var model = viewElement as VisualModel;
                if (model.IsVisualChild == false || model.Visible == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        public SMRect SetChildPositionAndFindBoundingRect(IViewElement viewElement, SMPoint topLeftPosition)
        {
            // This assumes the grouped-control service exists, as ShouldSetChildPosition requires
            // before it returns true.
            var groupedControlInfoService = QueryService<IGroupedControlInfoService>().FirstOrDefault();
            var groupingInfo = groupedControlInfoService.GetHasGroupedControlsInfo(viewElement as UIModel);
            return groupingInfo != null
                ? SetGroupedControlPositionAndFindBoundingRect(topLeftPosition, groupedControlInfoService, groupingInfo, viewElement)
                : SetControlPositionAndFindBoundingRect(topLeftPosition, viewElement);
        }

        /// <summary>
        /// Gets or sets the ValriTor for this cluster.
        /// </summary>
        public ValriTor ClusterType
        {
            get => ImmediateValueOrDefault<ValriTor>(ClusterTypeSymbol);
            set
            {
                // Equal types are a no-op, so no TypeChanged event is raised and the cached
                // default value survives.
                if (ClusterType != value)
                {
                    // We only need to clear the default value if we are connected to a type definition (LabviewClusterModel cannot
                    // participate in this extension, so we need to just do this blindly for all clusters)
                    Action clearDefaultValueAction = () => { _cachedDefaultValue = null; };
                    // The cache is cleared now and again after the transaction, because an undo or
                    // redo can restore the type without passing through this setter.
                    clearDefaultValueAction();

                    if (TransactionManager != null && TransactionManager.IsTransacting)
                    {
                        TransactionManager.AttachNamedPostTransactionSideEffect(this, "ClearCachedDefaultValue", clearDefaultValueAction);
                    }

                    // The old type is read before the value is replaced so that TypeChanged
                    // reports the real transition.
                    var oldType = ClusterType;
                    SetOrReplaceImmediateValue(ClusterTypeSymbol, value);
                    OnTypeChanged(oldType, value);
                }
            }
        }

        /// <inheritdoc cref="ClusterExtensions.DefaultClusterValue" />
        public ICluster DefaultClusterValue { get; set; }

        /// <summary>
        /// Returns the binding manger for this cluster.
        /// </summary>
        public ClusterBindingManager BindingManager
        {
            get
            {
                if (_bindingManager == null)
                {
                    _bindingManager = new ClusterBindingManager(this);
                }
                return _bindingManager;
            }
        }
        #endregion Public properties

        #region Parsing/Serialization members

        /// <summary>
        /// Creates a ClusterModel from XML.
        /// </summary>
        [XmlParserFactoryMethod("Cluster", "http://www.vendor.example/PanelCommon")]
        public static ClusterModel Create(IElementCreateInfo info)
        {
            var model = new ClusterModel();
            model.Initialize(info);
            return model;
        }

        /// <inheritdoc />
        protected override void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser, PropertySymbol symbol)
        {
            base.RegisterPropertyExpressionFixupForSymbol(parser, symbol);
            if (symbol == ClusterTypeSymbol)
            {
                // The type is captured when the fixup is registered, before parsing finishes, so
                // the setup compares against the pre-parse type.
                var previousType = ClusterType;
                // Data type elements and bindings are rebuilt only after the whole element is
                // parsed, when the children and their bindings exist.
                parser.FixupRegistrar.RegisterParseCompleteFixup(this, (e, s) => SetupDataTypeAndBindings(previousType), ClusterTypeFixupName);
            }
        }

        /// <summary>
        /// Method that handles the core setup of the ClusterDataTypeElements and BindingManager.
        /// </summary>
        /// <param name="previousClusterType">The ClusterType before setting the new ClusterType on this model.</param>
        public void SetupDataTypeAndBindings(ValriTor previousClusterType)
        {
            // Clear out any pre-existing DataTypeElements (for the Labview cluster)
            ClearDataTypeElements();

            // Cluster element has been parsed and fully created.   The collections are setup.
            var clusterType = ClusterType;

            // This creates a static layer (for preservation of field names and ordering) for the DataTypeElements
            foreach (var bindingType in clusterType.GetMembers())
            {
                // Every field first gets a static placeholder, so the order and names of the type
                // are kept even for fields that no control binds.
                AddDataTypeElement(CreateStaticDataTypeElement(bindingType.GetName(), bindingType.GetDataType()));
            }

            // And then fixes up dynamic bindings for DataTypeElements that are bound.
            foreach (var binding in BindingManager.GetBindings())
            {
                // This assumes every binding's property holds a ClusterBindingExpression whose
                // target names an existing field; otherwise the index is -1, the removal returns
                // null and the insert is rejected.
                var bindingExpression = binding.Bindable.Control.GetPropertyExpression(binding.PropertySymbol) as ClusterBindingExpression;
                var index = FindDataTypeElement(bindingExpression.Target);
                RemoveDataTypeElement(index);
                // The placeholder is replaced in place, so the field keeps its position in the
                // type.
                InsertDataTypeElement(index, CreateModelDataTypeElement(binding.Bindable.Control, binding.PropertySymbol));
            }

            // Now we update the Directionality of the children and go through them to assign types to their data bindings
            if (_directionality == Directionality.Unset)
            {
                _directionality = GetDirectionalityDownHierarchy();
            }

            // This runs last because it needs both the rebuilt elements and the directionality.
            ClusterBindingManager.UpdateValueAccessors(this, previousClusterType);
        }

        /// <summary>
        /// If the ValueAccessors should be set/regenerated, this method will do so non-transactionally. This is useful if a cluster's
        /// type changes externally from the cluster (i.e. if one of its descendants change its data type), in which case the value accessors will not
        /// be updated automatically. Callers of this method will also be responsible for keeping the ClusterType in sync if this specific cluster's
        /// type was what changed.
        /// </summary>
        public void UpdateValueAccessors()
        {
            // Value accessors are regenerated from the outermost enclosing cluster, since a nested
            // cluster's type is part of its ancestors' values.
            ClusterBindingManager.UpdateValueAccessorsNonTransacting(this.GetSelfAndAncestors().OfType<ClusterModel>().Last());
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            var viewElement = component as IViewElement;
            if (viewElement != null)
            {
                AddChild(viewElement);
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }
        #endregion

        #region XAML generation methods

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // WPF panels and HTML panels need different XAML helpers; the check runs on every
                // access.
                if (!this.IsOnHtmlPanel())
                {
                    return ClusterXamlHelper.Singleton;
                }
                return HtmlClusterXamlHelper.Singleton;
            }
        }

        private sealed class HtmlClusterXamlHelper : HtmlXamlGenerationHelper
        {
            private static readonly Lazy<HtmlClusterXamlHelper> Instance = new Lazy<HtmlClusterXamlHelper>(() => new HtmlClusterXamlHelper());

            private HtmlClusterXamlHelper()
            {
            }

            public static HtmlClusterXamlHelper Singleton => Instance.Value;

            public override Type ControlType => typeof(HtmlCluster);
        }

        private sealed class ClusterXamlHelper : PanelControlXamlGenerationHelper
        {
            public static readonly ClusterXamlHelper Singleton = new ClusterXamlHelper();

            #region Type overridden methods

            public override Type ControlType => GetControlType();

            public override bool HasSkins { get { return false; } }

            #endregion Type overridden methods   

            #region Overridden XamlGenerationHelper methods

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                if (propertyName.Name == ValueName)
                {
                    return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }

            public override void VisitProperty(
                UIModel model, 
                PropertySymbol propertySymbol, 
                PropertyExpression propertyValue, 
                TypelessXamlElement uiElement, 
                XamlGenerationContext context)
            {
                // Immediate cluster values are left out of the XAML; only non-value expressions
                // such as bindings are written.
                if (propertySymbol.Name == ValueName && propertyValue is ValueExpression)
                {
                    return;
                }

                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }

            public override void GenerateAdditionalData(
                UIModel model, 
                TypelessXamlElement uiElement, 
                XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                var describer = model.GetPropertyTypeDescriber();
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(
                    uiElement,
                    context,
                    describer.GetValriTorOfProperty(string.Empty, ValueName));

                var clusterModel = (ClusterModel)model;
                // Width and Height are written even when unset, so the generated control keeps the
                // model's size.
                VisitUnsetProperty(clusterModel, VisualModel.WidthSymbol, clusterModel.Width, uiElement, context);
                VisitUnsetProperty(clusterModel, VisualModel.HeightSymbol, clusterModel.Height, uiElement, context);
            }
            #endregion Overridden XamlGenerationHelper method
        }

        /// <summary>
        /// Helper class that makes cluster controls hosted on an HTML diagram
        /// render using HTML instead of WPF. This class does not derive from
        /// any kind of base class for the panel controls because it is specific
        /// the HTML panel only (data type definitions do not support HTML panel).
        /// </summary>
        protected class ClusterHtmlGenerator : PanelLayoutControlHtmlGenerator
        {
            private readonly ClusterModel _model;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model">The model to generate HTML for.</param>
            public ClusterHtmlGenerator(ClusterModel model)
            {
                _model = model;
            }

            #region Overrides of HtmlGeneratorBase

            /// <inheritdoc />
            public override string JsonModelKind
            {
                get { return "niCluster"; }
            }

            /// <inheritdoc />
            public override string HtmlElementName
            {
                get { return "ni-cluster"; }
            }

            /// <inheritdoc />
            public override IEnumerable<string> GetReservedHtmlAttributeNames(UIModel model)
            {
                // ni-type and value are claimed here, so no other property can write those
                // attributes.
                return base.GetReservedHtmlAttributeNames(model).Concat(new[] {"ni-type", "value"});
            }

            /// <inheritdoc />
            public override void GenerateAdditionalNativeProxyData(VisualModel model, TypelessXamlElement proxyElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalNativeProxyData(model, proxyElement, context);

                var clusterModel = (ClusterModel)model;
                var clusterType = clusterModel.ClusterType;
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(proxyElement, context, clusterType);
            }

            /// <inheritdoc />
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case "ClusterType":
                        return TryGenerateClusterType(context, (ValriTor)propertyExpression.CurrentValue);
                    case ValueName:
                        return TryGenerateClusterValue(context, (ICluster)propertyExpression.CurrentValue, _model.ClusterType);
                    case "Top":
                    case "Left":
                        // With a flexible layout the HTML layout system positions the control based on its size and other
                        // surrounding controls, so skip any position adjustments.
                        if (_model.IsUsingFlexibleLayoutBehavior())
                        {
                            return false;
                        }
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc />
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case "ClusterType":
                        return TryGenerateClusterType(context, (ValriTor)propertyExpression.CurrentValue);
                    case ValueName:
                        return TryGenerateClusterValue(context, (ICluster)propertyExpression.CurrentValue, _model.ClusterType);
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }

            private static bool TryGenerateClusterType(HtmlPropertyGenerationContext context, ValriTor value)
            {
                context.AttributeName = "ni-type";
                context.AttributeValue = JsonModelDataTypeSerializer.SerializeValriTor(value);
                return true;
            }

            private static bool TryGenerateClusterType(JsonPropertyGenerationContext context, ValriTor value)
            {
                context.AttributeName = "valriTor";
                context.AttributeValue = JsonModelDataTypeSerializer.SerializeValriTor(value);
                return true;
            }

            private static bool TryGenerateClusterValue(HtmlPropertyGenerationContext context, ICluster value, ValriTor clusterType)
            {
                context.AttributeName = "value";
                // The value is serialized against the model's current cluster type, not against
                // the value's own type.
                context.AttributeValue = JsonDataTypeSerializer.SerializeCluster(value, clusterType);
                return true;
            }

            private static bool TryGenerateClusterValue(JsonPropertyGenerationContext context, ICluster value, ValriTor clusterType)
            {
                context.AttributeName = "value";
                context.AttributeValue = JsonDataTypeSerializer.SerializeCluster(value, clusterType);
                return true;
            }

            #endregion
        }

        #endregion XAML generation methods

        #region Help methods

        internal static TypelessXamlElement CreatePanelTemplate(ClusterAutoArrange autoArrange)
        {
            var panelTemplate = new TypelessXamlElement(new NameWithNamespace("ItemsPanelTemplate", typeof(ItemsPanelTemplate).GetXmlnsFromType()));
            TypelessXamlElement panel = null;
            // An unknown arrangement leaves the panel null, which is added to the template as is.
            switch (autoArrange)
            {
                // Free and two-way arrangement both use a clipping canvas; one-way arrangement
                // uses a stack panel in that direction.
                case ClusterAutoArrange.None:
                    panel = new TypelessXamlElement(new NameWithNamespace("Canvas", typeof(Canvas).GetXmlnsFromType()));
                    panel.AttributePropertyValues.Add(new NameWithNamespace("ClipToBounds", panel.ParsedType.Namespace), true);
                    break;

                case ClusterAutoArrange.Horizontal:
                    panel = new TypelessXamlElement(new NameWithNamespace("StackPanel", typeof(StackPanel).GetXmlnsFromType()));
                    panel.AttributePropertyValues.Add(new NameWithNamespace("Orientation", panel.ParsedType.Namespace), Orientation.Horizontal);
                    break;

                case ClusterAutoArrange.Vertical:
                    panel = new TypelessXamlElement(new NameWithNamespace("StackPanel", typeof(StackPanel).GetXmlnsFromType()));
                    panel.AttributePropertyValues.Add(new NameWithNamespace("Orientation", panel.ParsedType.Namespace), Orientation.Vertical);
                    break;

                case ClusterAutoArrange.HorizontalAndVertical:
                    panel = new TypelessXamlElement(new NameWithNamespace("Canvas", typeof(Canvas).GetXmlnsFromType()));
                    panel.AttributePropertyValues.Add(new NameWithNamespace("ClipToBounds", panel.ParsedType.Namespace), true);
                    break;
            }

            panelTemplate.ContentObjects.Add(panel);

            return panelTemplate;
        }
        #endregion Help methods

        #region IWideFont

        /// <inheritdoc/>
        public override void SetFontSize(float fontSize)
        {
            base.SetFontSize(fontSize);

            //If this cluster is bound to a type definition control,it should not set the font size for its subcontrols directly.
            if (!this.IsConnectedToTypeDefinition())
            {
                foreach (var subControl in Components.OfType<VisualModel>().Where(model => !model.IsConnectedToTypeDefinition()))
                {
                    subControl.RecursiveSetFontSizeToVisualModel(fontSize);
                }
            }
        }

        /// <inheritdoc/>
        public override void SetFontFamily(string fontFamily)
        {
            base.SetFontFamily(fontFamily);

            //If this cluster is bound to a type definition control,it should not set the font family for its subcontrols directly.
            if (!this.IsConnectedToTypeDefinition())
            {
                foreach (var subControl in Components.OfType<VisualModel>().Where(model => !model.IsConnectedToTypeDefinition()))
                {
                    subControl.RecursiveSetFontFamilyToVisualModel(fontFamily);
                }
            }
        }

        /// <inheritdoc/>
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            base.SetFontStyle(fontStyle, mergeUnderlineAndStrikeout);

            //If this cluster is bound to a type definition control,it should not set the font style for its subcontrols directly.
            if (!this.IsConnectedToTypeDefinition())
            {
                foreach (var subControl in Components.OfType<VisualModel>().Where(model => !model.IsConnectedToTypeDefinition()))
                {
                    subControl.RecursiveSetFontStyleToVisualModel(fontStyle, unionFlags: true);
                }
            }
        }
        #endregion IWideFont

        #region Listening for value changes

        private void RegisterForTypeChangeEventsIfPossible(IClusterDataTypeElement element)
        {
            // Only model-backed elements whose control can change its type are watched; static
            // fields never raise type changes.
            if (element is BasicModelDataTypeElement basicElement && basicElement.Model is IAdaptToType adaptToType)
            {
                adaptToType.TypeChanged += ChildTypeChanged;
                // The subscription is not persisted, so undo and redo replay it through the
                // callback below to keep the handler in step with the element list.
                TransactionRecruiter.EnlistNonPersistedElementChange(this, "ChildTypeChanged", adaptToType, adaptToType, ((type, reason) => RegisterUndoRedoCallback(type, reason)));
            }
        }

        private void RegisterUndoRedoCallback(IAdaptToType adaptToType, TransactionItemCallbackReason reason)
        {
            // Redoing the registration subscribes again and undoing it unsubscribes; the
            // unregister path does the reverse.
            if (reason == TransactionItemCallbackReason.Redo)
            {
                adaptToType.TypeChanged += ChildTypeChanged;
            }
            else if (reason == TransactionItemCallbackReason.Undo)
            {
                adaptToType.TypeChanged -= ChildTypeChanged;
            }
        }

        private void UnregisterForTypeChangeEventsIfPossible(IClusterDataTypeElement element)
        {
            if (element is BasicModelDataTypeElement basicElement && basicElement.Model is IAdaptToType adaptToType)
            {
                adaptToType.TypeChanged -= ChildTypeChanged;
                // Mirror of the registration: undo restores the subscription, redo removes it
                // again.
                TransactionRecruiter.EnlistNonPersistedElementChange(this, "ChildTypeChanged", adaptToType, adaptToType, ((type, reason) => UnregisterUndoRedoCallback(type, reason)));
            }
        }

        private void UnregisterUndoRedoCallback(IAdaptToType adaptToType, TransactionItemCallbackReason reason)
        {
            if (reason == TransactionItemCallbackReason.Undo)
            {
                adaptToType.TypeChanged += ChildTypeChanged;
            }
            else if (reason == TransactionItemCallbackReason.Redo)
            {
                adaptToType.TypeChanged -= ChildTypeChanged;
            }
        }

        private void ChildTypeChanged(object sender, TypeChangeEventArgs eventArgs)
        {
            // Suppressed while RepresentationType pushes types down to the children, so the
            // partial type is not rebuilt on every field; equal types are ignored.
            if (!_ignoreChildTypeChanged && eventArgs.OldType != eventArgs.NewType)
            {
                // The cluster type is rebuilt from the current elements, which in turn raises this
                // cluster's own TypeChanged for enclosing clusters.
                ClusterType = GenerateDataType();
            }
        }

        /// <summary>
        /// Assembles the cluster <see cref="ValriTor"/> from <see cref="IClusterDataTypeElement"/> element
        /// </summary>
        /// <returns>The cluster ValriTor</returns>
        public ValriTor GenerateDataType()
        {
            // Fields follow the order of the data type elements, not the order of the children.
            var clusterBuilder = SolvaNia.Factory.DefineCluster();

            foreach (var element in _dataTypeElements)
            {
                clusterBuilder.DefineField(element.Type, element.FieldName);
            }

            var retVal = clusterBuilder.CreateType();

            var controlDefinitionDependency = Dependencies.OfType<TypeDefinitionDependency>(this).FirstOrDefault(dependency => dependency.IsControlDefinitionDependency);
            // If the rebuilt type only differs from the current typedef by modifiers, the typedef
            // is kept so its identity is not lost.
            if (RepresentationType.IsTypedef() && retVal.EqualsWithoutModifiers(RepresentationType))
            {
                retVal = RepresentationType;
            }
            else if (controlDefinitionDependency != null)
            {
                var typeDefinitionName = controlDefinitionDependency.Target.GetTypeDefinitionNameFromControlDefinitionName();
                // Otherwise, a control definition dependency turns the plain cluster into a
                // typedef named after the last segment of the definition name; a name with more
                // than one segment also gets the leading segments as its namespace.
                retVal = retVal.MakeTypedef(typeDefinitionName.Last);
                if (!typeDefinitionName.IsSingle)
                {
                    retVal = retVal.AddNamespaceName(typeDefinitionName.BeginningSegment);
                }
            }

            return retVal;
        }
        #endregion

        #region Static members

        /// <summary>
        /// This should be used when construcing a cluster with known field names and types. Will associate the control to the field name
        /// but not actually bind them together.
        /// </summary>
        /// <param name="fieldName">The name for this field.</param>
        /// <param name="type">The type of the this field.</param>
        public static IClusterDataTypeElement CreateStaticDataTypeElement(string fieldName, ValriTor type)
        {
            return new StaticDataTypeElement(fieldName, type);
        }

        /// <summary>
        /// Creates a <see cref="IClusterDataTypeElement"/> that it bound to a control model and property symbol. Note that the type of this element
        /// will depend on the type of the control at the current time.
        /// </summary>
        /// <param name="model">The model to be bound.</param>
        /// <param name="propertySymbol">The property to be bound.</param>
        public IClusterDataTypeElement CreateModelDataTypeElement(Content model, PropertySymbol propertySymbol)
        {
            return new BasicModelDataTypeElement(model as VisualModel, propertySymbol);
        }

        /// <summary>
        /// Moves the element with the specified name down one spot in the ClusterDataTypeElements collection.
        /// </summary>
        /// <param name="name">Name of the element to move.</param>
        /// <returns>Whether or not the move succeeded.</returns>
        public bool MoveDataTypeElementDown(string name)
        {
            var oldIndex = FindDataTypeElement(name);
            var newIndex = oldIndex;
            bool result;
            // The element must exist and not already be last; a missing name gives -1 and fails.
            if (oldIndex >= 0 && newIndex < DataTypeElementCount - 1)
            {
                var model = RemoveDataTypeElement(newIndex);
                InsertDataTypeElement(newIndex + 1, model);
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gets the cluster's child elements sorted by data order.
        /// </summary>
        public IEnumerable<IViewElement> ChildrenInDataOrder =>
            from type in ClusterType.GetMembers()
            from m in this.Children.OfType<UIModel>().Where(m => DoesModelMatchDataBinding(m, type))
            select m as IViewElement;

        private bool DoesModelMatchDataBinding(UIModel model, ValriTor bindingType)
        {
            var bindable = model.ToBindable();
            return !string.IsNullOrEmpty(bindable.Name) && bindable.Name == bindingType.GetName() && BindingManager.HasBinding(bindable);
        }

        /// <summary>
        /// Moves the element with the specified name up one spot in the ClusterDataTypeElements collection.
        /// </summary>
        /// <param name="name">Name of the element to move.</param>
        /// <returns>Whether or not the move succeeded.</returns>
        public bool MoveDataTypeElementUp(string name)
        {
            var oldIndex = FindDataTypeElement(name);
            var newIndex = oldIndex;
            bool result;
            // Index 0 cannot move up, and a missing name gives -1, so both fail.
            if (newIndex > 0)
            {
                var model = RemoveDataTypeElement(newIndex);
                InsertDataTypeElement(newIndex - 1, model);
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Adds the <see cref="IClusterDataTypeElement"/> to the end of the order.
        /// </summary>
        public bool AddDataTypeElement(IClusterDataTypeElement element)
        {
            // Field names are unique; a duplicate name is refused and false is returned, not an
            // exception.
            if (ContainsDataTypeElement(element.FieldName))
            {
                return false;
            }
            // The change is enlisted before the list is touched so the transaction records the
            // state from before it.
            TransactionRecruiter.EnlistListItem(this, "ClusterDataTypeElements", c => ((ClusterModel)c)._dataTypeElements, ListChangeType.Add, null, element, _dataTypeElements.Count);
            _dataTypeElements.Add(element);

            RegisterForTypeChangeEventsIfPossible(element);
            return true;
        }

        /// <summary>
        /// Inserts a <see cref="IClusterDataTypeElement"/> at a specific location.
        /// </summary>
        public bool InsertDataTypeElement(int index, IClusterDataTypeElement element)
        {
            // An index equal to the count appends; outside 0 to count, or a duplicate name, is
            // refused.
            if (index < 0 || index > DataTypeElementCount || ContainsDataTypeElement(element.FieldName))
            {
                return false;
            }
            TransactionRecruiter.EnlistListItem(this, "ClusterDataTypeElements", c => ((ClusterModel)c)._dataTypeElements, ListChangeType.Insert, null, element, index);
            _dataTypeElements.Insert(index, element);

            RegisterForTypeChangeEventsIfPossible(element);
            return true;
        }

        /// <summary>
        /// Removes a <see cref="IClusterDataTypeElement"/> from a specific index.
        /// </summary>
        /// <param name="index">The index of <see cref="IClusterDataTypeElement"/>.</param>
        /// <returns><see cref="IClusterDataTypeElement"/> being removed.</returns>
        public IClusterDataTypeElement RemoveDataTypeElement(int index)
        {
            // An out-of-range index, including -1 from a failed lookup, returns null without
            // changing anything.
            if (index < 0 || index >= DataTypeElementCount)
            {
                return null;
            }
            var element = _dataTypeElements[index];
            TransactionRecruiter.EnlistListItem(this, "ClusterDataTypeElements", c => ((ClusterModel)c)._dataTypeElements, ListChangeType.Remove, element, null, index);
            _dataTypeElements.RemoveAt(index);

            // The handler is dropped so a control that has left the cluster no longer rewrites its
            // type.
            UnregisterForTypeChangeEventsIfPossible(element);
            return element;
        }

        /// <summary>
        /// Removes the given <see cref="IClusterDataTypeElement"/>.
        /// </summary>
        public IClusterDataTypeElement RemoveDataTypeElement(string name)
        {
            // search for the dataTypeElement index
            var index = FindDataTypeElement(name);
            return RemoveDataTypeElement(index);
        }

        /// <summary>
        /// Removes the ClusterBinding corresponding to the UIModel's Id property.
        /// </summary>
        public IClusterDataTypeElement RemoveDataTypeElement(ContentId identifier)
        {
            Content model = GetChildById(identifier);
            // Only model-backed elements can match an identifier; a child that is missing or
            // static gives -1 and so null.
            var index = _dataTypeElements.FindIndex(element => element is BasicModelDataTypeElement && ((BasicModelDataTypeElement)element).Model == model);
            return RemoveDataTypeElement(index);
        }

        /// <summary>
        /// Clears the DataTypeElement layer of this cluster.
        /// </summary>
        private void ClearDataTypeElements()
        {
            // An empty list is skipped, so no empty Clear is enlisted.
            if (_dataTypeElements.Any())
            {
                TransactionRecruiter.EnlistListItem(this, "ClusterDataTypeElements", c => ((ClusterModel)c)._dataTypeElements, ListChangeType.Clear, null, null, -1);
                foreach (var element in _dataTypeElements)
                {
                    UnregisterForTypeChangeEventsIfPossible(element);
                }
                _dataTypeElements.Clear();
            }
        }

        /// <summary>
        /// Returns true if the cluster contains the data type element.
        /// </summary>
        public bool ContainsDataTypeElement(string name)
        { 
            return FindDataTypeElement(name) >= 0;
        }

        /// <summary>
        /// Returns the index of the <see cref="IClusterDataTypeElement"/>.
        /// </summary>
        public int FindDataTypeElement(string name)
        {
            // An ordinal match on the field name; for a model-backed element this is read live
            // from its binding target or name.
            return _dataTypeElements.FindIndex(element => element.FieldName == name);
        }

        /// <summary>
        /// Number of <see cref="IClusterDataTypeElement"/> in the collection.
        /// </summary>
        public int DataTypeElementCount { get { return _dataTypeElements.Count; } }
        #endregion Static members

        /// <inheritdoc/>
        public Content GetChild(string childName)
        {
            return Components.OfType<UIModel>().FirstOrDefault(c => c.ToPanelControl().Name == childName);
        }

        /// <inheritdoc/>
        public Content GetChildById(ContentId identifier)
        {
            return Components.OfType<UIModel>().FirstOrDefault(c => c.Identifier == identifier);
        }

        /// <inheritdoc/>
        public bool ContainsName(string name, Content nameSource)
        {
            foreach (ClusterBinding b in BindingManager.GetBindings())
            {
                // The source model itself is skipped so that renaming a control to its own name
                // does not count as a clash.
                if (b.Bindable.Control != nameSource && b.Bindable.Control.ToPanelControl().Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <inheritdoc/>
        public string UpdateNameIfNecessary(Content model)
        {
            string name = string.Empty;
            if (model is VisualModel visualModel)
            {
                var flexibleNameModelOwner = visualModel;
                name = flexibleNameModelOwner.ToBindable().Name;

                // Only a clash with another bound control triggers renaming; the unique name is
                // built from all bound control names.
                if (ContainsName(name, model))
                {
                    name = UniqueNameHelpers.CreateUniqueName(BindingManager.GetBindings().Select(b => b.Bindable.Control.ToPanelControl().Name), name);
                    flexibleNameModelOwner.ToBindable().Name = name;
                }
            }
            return name;
        }

        /// <inheritdoc/>
        public PropertyTypeModerator CreateModerator()
        {
            return new ClusterPropertyTypeModerator(this);
        }

        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            ClusterType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ClusterType;
        }

        /// <summary>
        /// Represents the moderator for <see cref="ClusterModel"/>.
        /// </summary>
        private sealed class ClusterPropertyTypeModerator : PropertyTypeModerator
        {
            private readonly IList<PropertyTypeModerator> _childModerators;
            private readonly ValriTor _clusterType;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="cluster">The cluster to moderate.</param>
            public ClusterPropertyTypeModerator(ClusterModel cluster)
                : base(cluster)
            {
                _clusterType = cluster.ClusterType;

                // One entry per data type element, in the same order, so field index N in
                // IsCompatibleClusterType reads the moderator of element N. Static elements and
                // models without binding behavior get null, which makes a differing field
                // incompatible.
                _childModerators =
                    cluster._dataTypeElements.Select(dt =>
                    {
                        if (dt is BasicModelDataTypeElement element && element.Model is IProvidePropertyBindingBehavior)
                        {
                            return ((IProvidePropertyBindingBehavior)element.Model).CreateModerator();
                        }
                        return null;
                    }).ToList();
            }

            /// <summary>
            /// Gets the default property binding behavior based on the source's data type. This ignores
            /// the other optional aspects of the behavior (direction, adaptation, buffering).
            /// </summary>
            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(_clusterType);

            /// <summary>
            /// Gets the default bindable property name for the control.
            /// </summary>
            public override string DefaultProperty => ValueName;

            /// <inheritdoc/>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == DefaultProperty)
                {
                    var newType = newBehavior.DataType;
                    if (newBehavior.BufferSize == 1)
                    {
                        // Only a buffer size of exactly one is accepted for the value property;
                        // any other buffer size is reported as incompatible.
                        return IsCompatibleClusterType(newType, _clusterType, _childModerators, newBehavior.AdaptOnDiagram);
                    }
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }

                // Properties other than the value property are left to other checks and reported
                // as Other.
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Other);
            }

            /// <summary>
            /// Both clusters must have the same field count; fields are then compared by position,
            /// not by name. Any incompatible element makes the whole cluster incompatible, and a
            /// field that adapts replaces its type in the coerced cluster.
            /// </summary>
            private static PropertyTypeCompatibilityResult IsCompatibleClusterType(ValriTor sourceType, ValriTor destinationType, IList<PropertyTypeModerator> moderators, bool adapt)
            {
                if (sourceType.IsCluster() && destinationType.IsCluster())
                {
                    // Because we allow reparenting to clusters whose values are different, the types being passed in may
                    // or may not be correct representations of the types contained within the cluster. Specifically,
                    // controls may be bound to invalid types. In such cases, we have to combine types and return the
                    // type that the cluster should become.
                    var sourceFields = sourceType.GetFields().ToList();
                    var destinationFields = destinationType.GetFields().ToList();

                    // Only decide that the cluster can't really be coerced once we see cluster of different lengths. In
                    // all other cases, continue to try and create a common type.
                    if (sourceFields.Count != destinationFields.Count)
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                    }

                    var coercedType = SolvaNia.Factory.DefineCluster();
                    var clusterTypesDiffer = false;

                    for (int index = 0; index < destinationFields.Count; index++)
                    {
                        var sourceField = sourceFields[index];
                        var destinationField = destinationFields[index];

                        // Create a combined data type, unioning any flags of the data types (this handles cases where the
                        // source is a dimension and the destination is a multidimensional array, allowing the source to be
                        // a part of the destination).
                        PropertyTypeCompatibilityResult isCompatibleElement =
                            IsCompatibleElementType(sourceField.GetDataType(), destinationField.GetDataType(), moderators[index], adapt);
                        // The source type is kept unless the child moderator offers a new type, so
                        // a plain Ok keeps the source field type.
                        var coercedElement = sourceField.GetDataType();

                        // The inner elements are not compatible, so cluster is not compatible
                        if (isCompatibleElement.Compatibility == PropertyTypeCompatibility.Incompatible ||
                            isCompatibleElement.Compatibility == PropertyTypeCompatibility.Other)
                        {
                            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                        }

                        // If the inner element is a valid cluster compatibility, and the new data type is different, extract type
                        if (isCompatibleElement.Compatibility == PropertyTypeCompatibility.TypeDifferences &&
                            isCompatibleElement.NewDataItemType.HasValue)
                        {
                            clusterTypesDiffer = true;
                            coercedElement = isCompatibleElement.NewDataItemType.Value;
                        }

                        if (sourceField.GetName() != destinationField.GetName())
                        {
                            // A name mismatch at the same position also counts as a difference, so
                            // the result carries the destination's field names even when every
                            // field type matches.
                            clusterTypesDiffer = true;
                        }

                        // Define new field using name of the destination type and type of the combined result of both source and destination types.
                        coercedType.DefineField(coercedElement, destinationField.GetName());
                    }

                    if (clusterTypesDiffer)
                    {
                        // The coerced cluster is returned as the type the cluster should become.
                        return new PropertyTypeCompatibilityResult(coercedType.CreateType());
                    }
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Ok);
                }

                // Non-cluster types pass only if they match once modifiers are ignored.
                return new PropertyTypeCompatibilityResult(sourceType.EqualsWithoutModifiers(destinationType)
                    ? PropertyTypeCompatibility.Ok : PropertyTypeCompatibility.Incompatible);
            }

            private static PropertyTypeCompatibilityResult IsCompatibleElementType(ValriTor sourceType, ValriTor destinationType, PropertyTypeModerator moderator, bool adapt)
            {
                // Exact equality, modifiers included, short-circuits; anything else needs the
                // child's moderator to decide.
                if (sourceType.Equals(destinationType))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Ok);
                }

                if (moderator != null)
                {
                    return moderator.IsCompatibleBehavior(moderator.DefaultProperty, new PropertyBindingBehavior(sourceType, adapt));
                }

                // A static field, or a control without a moderator, cannot adapt, so any type
                // difference is incompatible.
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }
        }

        private sealed class ClusterModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                return ((ClusterModel)controlModel).ClusterType;
            }
        }

        private sealed class ClusterModelReplacementHelper : IParticipateInControlReplacement
        {
            private readonly ClusterModel _clusterModel;

            public ClusterModelReplacementHelper(ClusterModel clusterModel)
            {
                _clusterModel = clusterModel;
            }

            public bool ShouldReplace(UIModel newElement)
            {
                return true;
            }

            public void Replace(UIModel oldElement, UIModel newElement)
            {
                foreach (var property in oldElement.GetAllSetProperties().ToArray())
                {
                    if (property.Value is ClusterBindingExpression bindingExpression)
                    {
                        // The index is tagged before the element is removed, or the lookup would
                        // give -1; the replacement can then put the field back at the same
                        // position.
                        TagCollectionHelpers.AddTag(
                            newElement.TransactionManager.ActiveCompositeTransaction,
                            new ClusterChildReplacementTag
                            {
                                Element = newElement,
                                Index = _clusterModel.FindDataTypeElement(bindingExpression.Target),
                                OldName = bindingExpression.Target
                            });
                        // The binding is removed before its field element, following the ordering
                        // used during setup.
                        _clusterModel.BindingManager.RemoveBinding((oldElement as VisualModel).ToBindable(), property.Key);
                        _clusterModel.RemoveDataTypeElement(bindingExpression.Target);
                    }
                }
            }
        }

        private sealed class StaticDataTypeElement : IClusterDataTypeElement
        {
            public StaticDataTypeElement(string fieldName, ValriTor type)
            {
                FieldName = fieldName;
                Type = type;
            }

            /// <summary>
            /// Settable so RepresentationType can retype a field that has no control behind it.
            /// </summary>
            public string FieldName { get; set; }

            public ValriTor Type { get; set; }
        }

        private sealed class BasicModelDataTypeElement : IClusterDataTypeElement
        {
            public BasicModelDataTypeElement(VisualModel model, PropertySymbol property)
            {
                Model = model;
                Property = property;
            }

            public VisualModel Model { get; private set; }

            public PropertySymbol Property { get; private set; }

            public string FieldName
            {
                get
                {
                    // The binding target wins over the control's own name, so a bound control
                    // keeps its field name even after it is renamed.
                    var bindingExpression = Model.GetPropertyExpression(Property) as ClusterBindingExpression;
                    return bindingExpression?.Target ?? Model.ToBindable().Name;
                }
            }

            public ValriTor Type
            {
                // The type is read from the control on every access, so it tracks the control's
                // current type, including its type definition.
                get { return Model.GetControlTypeWithTypeDefinition(); }
            }
        }

        /// <inheritdoc/>
        public virtual ILabelModelFactory LabelModelFactory
        {
            get
            {
                if (_labelModelFactory == null)
                {
                    _labelModelFactory = new LabelModelFactory();
                }
                return _labelModelFactory;
            }
        }
        private ILabelModelFactory _labelModelFactory;

        /// <inheritdoc />
        public void AddToContext(IEnumerable<UIModel> addedModels)
        {
            var newModels = new HashSet<UIModel>(addedModels);

            //Shift labels over by the clusters name & shift occupied label names by cluster's name
            var labelsToCheck = BindingManager.GetBindings().Where(b => !newModels.Contains(b.Bindable.Control)).Select(b => UniqueNameHelpers.CreateUniqueName(b.Bindable.Control.ToPanelControl().Name)).ToList();
            labelsToCheck.Sort();

            int index = 0;
            foreach (var model in newModels)
            {
                if (model.Rooted)
                {
                    var control = model.ToPanelControl();
                    if (!(model is LabelModel) && PanelLabel.GetShouldGetLabel(model))
                    {
                        if (control != null)
                        {
                            bool containsLabelBeforeCreate = control.Label != null;
                            LabelModel label = LabelModelFactory.CreateLabel(model);

                            UniqueName name = UniqueNameHelpers.CreateUniqueName(label.Text);
                            // The index comes back as the place the new name is inserted at in the sorted list.
                            UniqueName closestName = UniqueNameHelpers.CreateUniqueNameForSortedCollection(labelsToCheck, name, out index);
                            // Each new name is added to the list so controls added together also
                            // get distinct labels.
                            labelsToCheck.Insert(index, closestName);
                            label.Text = closestName.ToString();

                            if (!containsLabelBeforeCreate)
                            {
                                // A new label is placed at its offset from the control and added
                                // to the cluster as a child.
                                label.SetPropertyExpression(LabelModel.LabelOwnerSymbol, new ModelExpression(model));
                                label.Left = ((VisualModel)model).Left + label.OffsetX;
                                label.Top = ((VisualModel)model).Top + label.OffsetY;
                                control.Label = label;
                                AddChild(label);
                            }
                            else if (control.Label.Owner == model)
                            {
                                // An existing label owned by the control is detached from its old
                                // parent and re-added, so it moves into the cluster with its
                                // control.
                                label.ClearProperty(VisualModel.IsVisualChildSymbol);
                                label.Delete();
                                AddChild(label);
                            }
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent)
        {
            var propertyBindingInfoService = QueryService<IPropertyBindingInfoService>().FirstOrDefault();
            foreach (var tuple in removedContent)
            {
                UIModel model = tuple.Item1;

                if (!(model is LabelModel))
                {
                    if (propertyBindingInfoService != null)
                    {
                        PropertySymbol property;

                        // Try to find a bindable property on the model
                        if ((property = propertyBindingInfoService.DefaultBindableProperty(model)) != null 
                            && ReparentingValueStorageHelpers.GetReparentingValueStorage(TransactionManager.ActiveCompositeTransaction, model) == null)
                        {
                            var propertyExpression = model.GetPropertyExpression(property);
                            var defaultValueProvider = GetDefaultValueProviderForChild(model);
                            // Only an immediate value that has a per-field default provider is
                            // recorded, with the new default paired with the old value.
                            if (propertyExpression != null && propertyExpression.HasImmediateValue && defaultValueProvider != null)
                            {
                                var oldValue = propertyExpression.CurrentValue;
                                var newValue = defaultValueProvider.DefaultValue;
                                ReparentingValueStorageHelpers.AddToReparentingValueStorage(TransactionManager.ActiveCompositeTransaction, model, newValue, oldValue);
                            }
                        }
                    }

                    // Now store the data type before it is removed
                    if (ReparentingDataItemPropertyStorageTagHelpers.GetReparentingDataItemPropertyStorageTag(TransactionManager.ActiveCompositeTransaction, model) == null)
                    {
                        var controlModelType = model.GetControlTypeWithTypeDefinition();
                        var bindable = ((VisualModel) this).ToBindable();
                        var adaptToTypeDiagramValue = false;
                        if (bindable != null && bindable.HasDefaultPropertyBinding())
                        {
                            adaptToTypeDiagramValue = bindable.GetAdaptToDiagramType(bindable.DefaultBindableProperty);
                        }
                        ReparentingDataItemPropertyStorageTagHelpers.AddToReparentingDataItemPropertyStorageTag(TransactionManager.ActiveCompositeTransaction, model, 
                            controlModelType, false, 1, adaptToTypeDiagramValue);
                    }

                    // Now remove the label from the cluster
                    model.RemoveLabel();
                }
            }

            // With the last child gone, Directionality is announced as changed so the cluster is
            // current on the next drop.
            if (!Children.Any())
            {
                // Notify when we remove the bound controls so that on first drop the cluster is up to date.  Note that ClusterType is the exposed property and not the derived Directionality.
                TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
            }
        }

        /// <inheritdoc />
        public string CreateUniqueName(string desiredName, UIModel modelToAdd)
        {
            // A free name is returned unchanged; otherwise a unique one is made from the names of
            // bound controls.
            if (!ContainsName(desiredName, modelToAdd))
            {
                return desiredName;
            }
            var bindings = BindingManager.GetBindings();
            return UniqueNameHelpers.CreateUniqueName(bindings.Select(b => b.Bindable.Control.ToPanelControl().Name), desiredName);
        }

        /// <inheritdoc />
        public override bool FilterComponent(Element component)
        {
            return true;   //Cluster allows all components
        }

        /// <inheritdoc />
        public void SetChildName(Content child, string name)
        {
            ((VisualModel)child).ToBindable().Name = name;
        }

        /// <inheritdoc />
        ITransactionManager IClusterModel.TransactionManager => TransactionManager;

        /// <summary>
        /// Gets or sets the direction of the control.
        /// </summary>
        /// <value>
        /// The directionality of the control.
        /// </value>
        public Directionality Directionality
        {
            get { return _directionality; }
            set
            {
                if (_directionality != value)
                {
                    var oldValue = _directionality;
                    _directionality = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IDirectionalControlConstants.DirectionalityName, oldValue, value, (d, _) => _directionality = d);
                }
            }
        }
        private Directionality _directionality;
        private bool _ignoreChildTypeChanged;

        /// <summary>
        /// Starts at the cluster and traverses down the hierarchy looking for any specified directionality. The first one wins.
        /// </summary>
        private Directionality GetDirectionalityDownHierarchy()
        {
            // An explicit value on this cluster wins over any descendant.
            if (_directionality != Directionality.Unset)
            {
                return _directionality;
            }

            // Breadth-first order means the shallowest descendant with a set directionality
            // decides.
            foreach (IDirectionalControl directional in GetDescendantsBreadthFirst().OfType<IDirectionalControl>())
            {
                if (directional.Directionality != Directionality.Unset)
                {
                    return directional.Directionality;
                }
            }

            // If no descendant sets one, the bindable's own directionality is used.
            return this.ToBindable().Directionality;
        }

        private static SMRect SetControlPositionAndFindBoundingRect(SMPoint position, IViewElement element)
        {
            element.Left = position.X;
            element.Top = position.Y;

            // The bounding rectangle is just the element's own size at the new position.
            return new SMRect(position, new SMSize(element.Width, element.Height));
        }

        private static SMRect SetGroupedControlPositionAndFindBoundingRect(SMPoint position, IGroupedControlInfoService groupedControlInfoService, IHasGroupedControls hasGroupedControls, IViewElement groupOwner)
        {
            // Starting at zero means only negative offsets move the owner; controls with positive
            // offsets never shift it.
            var minOffsetX = 0.0f;
            var minOffsetY = 0.0f;
            var groupedControls = hasGroupedControls.Controls.Where(v => v.Visible).Select(viewElement => groupedControlInfoService.GetGroupedControlInfo(viewElement as UIModel));
            foreach (var groupedControl in groupedControls)
            {
                if (groupedControl.OffsetX < minOffsetX)
                {
                    minOffsetX = groupedControl.OffsetX;
                }

                if (groupedControl.OffsetY < minOffsetY)
                {
                    minOffsetY = groupedControl.OffsetY;
                }
            }

            // The owner is shifted right and down so that no grouped control ends up left of or
            // above the given position. For offsets of -10 and -4 the owner moves by 10 and 4.
            var newPosition = position.OffsetBy(-minOffsetX, -minOffsetY);

            // An array with no explicit width is sized to its element. For a 60 by 30 element:
            // width 60 + 14 + 46 = 120, height max(30 + 14, Dimensions × 24 + 4).
            if (groupOwner is IArrayModel  && ((UIModel) groupOwner as VisualModel).GetPropertyExpression(VisualModel.WidthSymbol) == null)
            {
                const float arrayElementMargin = 14.0f;
                const float arrayChromeWidth = 46.0f;
                var groupOwnerArray = groupOwner as IArrayModel;
                var preferredHeight = (groupOwnerArray.ArrayElement as IViewElement).Height + arrayElementMargin;
                var preferredWidth = (groupOwnerArray.ArrayElement as IViewElement).Width + arrayElementMargin;
                groupOwner.Width = preferredWidth + arrayChromeWidth;

                const float imageOffset = 4.0f;
                const float imageDimension = 24.0f;
                var heightFromControls = groupOwnerArray.Dimensions * imageDimension + imageOffset;
                groupOwner.Height = Math.Max(preferredHeight, heightFromControls);
            }

            groupOwner.Left = newPosition.X;
            groupOwner.Top = newPosition.Y;

            var rightOfCluster = newPosition.X + groupOwner.Width;
            var bottomOfCluster = newPosition.Y + groupOwner.Height;
            // Visible controls are paired with their info in the same order, and the rectangle
            // grows to cover any control reaching past the owner.
            foreach (var p in EnumerableHelper.Zip(groupedControls, hasGroupedControls.Controls.Where(v => v.Visible)))
            {
                var elementLeft = p.Key.OffsetX + newPosition.X;
                var elementTop = p.Key.OffsetY + newPosition.Y;
                p.Value.Left = elementLeft;
                p.Value.Top = elementTop;

                if (rightOfCluster < elementLeft + p.Value.Width)
                {
                    rightOfCluster = elementLeft + p.Value.Width;
                }

                if (bottomOfCluster < elementTop + p.Value.Height)
                {
                    bottomOfCluster = elementTop + p.Value.Height;
                }
            }

            // The rectangle starts at the requested position, not the shifted one, so it also
            // covers the shift.
            return new SMRect(position, new SMPoint(rightOfCluster, bottomOfCluster));
        }

        #region IMergeTarget
        /// <summary>
        /// Merge the given list of components into the cluster. This invokes a custom method
        /// defined in the cluster definition that tells us how to merge components. By default,
        /// we merge using the same rules we would use for merging children of VisualModels.
        /// </summary>
        /// <param name="resolver">The merge script resolver.</param>
        /// <param name="toMerge">The component to merge.</param>
        /// <returns>The result of the merge.</returns>
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            return MergeChildren<VisualModel>(toMerge, resolver.Indexer);
        }
        #endregion

        #region ICreateDefaultValueProvider
        /// <inheritdoc/>
        public IDefaultValueProvider GetDefaultValueProviderForChild(UIModel child)
        {
            var defaultValueProvider = this.GetDefaultValueProvider();
            if (child.ToBindable().DefaultBindableProperty != null)
            {
                var bindingExpression = child.GetPropertyExpression(child.ToBindable().DefaultBindableProperty) as ClusterBindingExpression;
                // A per-field provider is made only when the child's default property has a
                // cluster binding with a resolvable field index; otherwise null.
                if (defaultValueProvider != null && bindingExpression != null && bindingExpression.TryGetFieldIndex(out int fieldIndex))
                {
                    return new ClusterDefaultValueProvider(defaultValueProvider, fieldIndex, this);
                }
            }
            return null;
        }
        #endregion

        /// <inheritdoc/>
        public override bool CheckModel(ValidationContext context)
        {
            base.CheckModel(context);
            // The consistency checks run only in the Optimize and Error validation states.
            if (context.State == ValidationState.Optimize || context.State == ValidationState.Error)
            {
                var typeFieldCount = ClusterType.GetFields().Count();
                var bindingCount = BindingManager.GetBindings().Count();
                // The type must have exactly one field per binding.
                context.Assert(typeFieldCount == bindingCount, "The data type of the cluster doesn't match the controls that are bound to its data");

                // ensure each binding name is a field name
                var validationCount = 0;
                var propertyBindingInfoService = QueryService<IPropertyBindingInfoService>().FirstOrDefault();
                if (propertyBindingInfoService == null)
                {
                    // Without the binding info service only the count check above applies.
                    return context.IsValid;
                }

                var validFieldNames = ClusterType.GetFields().Select(f => f.GetName()).ToList();
                foreach (var childControl in Components.OfType<UIModel>())
                {
                    PropertySymbol property;
                    if ((property = propertyBindingInfoService.DefaultBindableProperty(childControl)) != null)
                    {
                        if (childControl.GetPropertyExpression(property) is ClusterBindingExpression bindingExpression)
                        {
                            // Remove both checks that the field exists and uses it up, so two
                            // controls bound to the same field fail.
                            context.Assert(validFieldNames.Remove(bindingExpression.Target), "Control is bound to a field that doesn't exist");
                        }
                        else
                        {
                            //We should not have bindings that are not cluster bindings.
                            context.Assert(false, "A control is in the cluster that should be data bound, but isn't");
                        }
                        // Every child with a bindable property is counted, bound or not, so all of
                        // them must match the fields exactly.
                        validationCount++;
                    }
                }
                // Every field must be claimed by exactly one control, with no field left over.
                context.Assert(validationCount == typeFieldCount && validFieldNames.Count == 0, "The number of controls in the cluster bound to data doesn't match the number of fields in the data");
            }
            return context.IsValid;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                // The type provider, replacement helper and describer are fresh objects on each
                // query; only the minimum-size behavior is cached.
                return new QueryResult<T>(new ClusterModelTypeProvider() as T);
            }

            if (typeof(T) == typeof(ILayoutBehavior))
            {
                return new QueryResult<T>(PanelAbsoluteLayoutBehavior.Instance as T);
            }

            if (typeof(T) == typeof(IParticipateInControlReplacement))
            {
                return new QueryResult<T>(new ClusterModelReplacementHelper(this) as T);
            }

            if (typeof(T) == typeof (ISearchable))
            {
                // Base service will be present only if the model adds a custom component
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ??
                                        new DefaultSearchableService(this);
                var service = searchableService;

                var builtInElementType = DomainName + ":PaletteCategory.Clusters";
                if (ClusterType.IsError())
                {
                    service.ChildElements = Enumerable.Empty<Element>();
                    // Error clusters hide their children from search and are classed by direction
                    // as error in or error out.
                    service.ElementType = DomainName + ":" + (Directionality == Directionality.Input ? "ErrorIn" : "ErrorOut");
                    service.SearchType = DomainName + ":Error";
                }
                else if (ClusterType.IsCluster() && Components.Any())
                {
                    service.ElementType = builtInElementType;
                }

                if (ClusterType.IsTypedef())
                {
                    // Typedef clusters are taken out of global search.
                    service.SearchStyle &= ~SearchStyleTypes.GlobalSearch;
                }
                return new QueryResult<T>(service as T);
            }

            if (typeof(T) == typeof(IControlContainerMinimumSizeBehavior))
            {
                return new QueryResult<T>(_minimumSizeBehavior.Value as T);
            }

            if (typeof(T) == typeof(IDescribePropertyTypeProvider))
            {
                return new QueryResult<T>(new PropertyTypeDescriberProvider(this,
                    dataType => new BoundPropertyTypeDescriber(ValueName, dataType)) as T);
            }

            return base.QueryService<T>();
        }

        #region IConfigurableAdaptToType
        /// <inheritdoc/>
        public ValriTor RepresentationType
        {
            get => ClusterType;
            set
            {
                if (ClusterType != value)
                {
                    // Only cluster types are accepted; anything else throws.
                    if (!value.IsCluster())
                    {
                        throw new ArgumentException("New type must be a cluster type");
                    }

                    var index = 0;
                    //If the count of dataType elements dont match, we set the ClusterType, which rolls back the BindingManager correctly.
                    if (_dataTypeElements.Count == value.GetMembers().Count)
                    {
                        foreach (var member in value.GetMembers())
                        {
                            var element = _dataTypeElements[index];
                            var elementType = member.GetDataType();
                            if (!element.Type.Equals(elementType))
                            {
                                try
                                {
                                    // The flag stops each child's TypeChanged from rebuilding the
                                    // cluster type midway; finally clears it even if the child
                                    // rejects the type.
                                    _ignoreChildTypeChanged = true;
                                    if (element is BasicModelDataTypeElement model &&
                                        model.Model is IAdaptToType adaptControl &&
                                        !model.Model.HasTypeDefinitionDependency())
                                    {
                                        //Only setting the control's type if it is not connected to a type definition. If the cluster
                                        //is not connected to a definition, it will set the control type by calling our TypeChanged hooks.
                                        adaptControl.RepresentationType = elementType;
                                    }
                                    else if (element is StaticDataTypeElement staticModel)
                                    {
                                        staticModel.Type = elementType;
                                    }
                                }
                                finally
                                {
                                    _ignoreChildTypeChanged = false;
                                }
                            }
                            index++;
                        }
                    }
                    // The cluster type is set last, once all fields hold their new types.
                    ClusterType = value;
                }
            }
        }

        /// <summary>When overridden in a derived class, raises the <see cref="TypeChanged"/> event.</summary>
        /// <param name="oldType">The old type.</param>
        /// <param name="newType">The new type.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            TypeChanged?.Invoke(this, new TypeChangeEventArgs(oldType, newType));
        }

        /// <inheritdoc/>
        public event TypeChangeEventHandler TypeChanged;
        #endregion

        #region IDiagramModel
        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var cause = base.SetupDiagramEvents();
            cause.Add(new ValueChangedDiagramEvent(this));

            return cause;
        }
        #endregion

        #region IThemedControl
        /// <summary>
        /// Recursively finds the theme collection starting at the outer-most cluster.
        /// </summary>
        public ControlDesign FindThemeCollection()
        {
            return null;
        }

        /// <summary>
        /// Recursively finds the xml document of the theme's collection starting at the outer-most cluster.
        /// </summary>
        public string FindThemeCollectionXml()
        {
            return string.Empty;
        }

        private static Type GetControlType()
        {
            return typeof(Cluster);
        }

        /// <inheritdoc />
        public string LocalThemeCollectionXml { get { return string.Empty; } set { } }
        #endregion IThemedControl  

        #region IGenerate
        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // For a typed-definition checksum, children of a cluster tied to a type definition are
            // left out, so the checksum does not depend on them.
            if ((options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null) && Dependencies.OfType<TypeDefinitionDependency>(this).Any())
            {
                return Enumerable.Empty<Element>();
            }

            return base.ComponentsForGenerate(options);
        }

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            if (options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
            {
                // ClusterType is never part of the checksum; a cluster with a definition
                // contributes only its set Left and Top.
                var allSetProperties = base.PropertiesForGenerate(options).Where(kvp => kvp.Key != ClusterTypeSymbol);
                if (Dependencies.OfType<TypeDefinitionDependency>(this).Any())
                {
                    if (allSetProperties.Any(pair => pair.Key == VisualModel.LeftSymbol))
                    {
                        yield return new KeyValuePair<PropertySymbol, object>(VisualModel.LeftSymbol, Left);
                    }

                    if (allSetProperties.Any(pair => pair.Key == VisualModel.TopSymbol))
                    {
                        yield return new KeyValuePair<PropertySymbol, object>(VisualModel.TopSymbol, Top);
                    }

                    yield break;
                }
                else
                {
                    foreach (var pair in allSetProperties)
                    {
                        yield return pair;
                    }
                    yield break;
                }
            }
            else
            {
                // In normal generation the field names are dropped; they are written only where
                // generation needs them.
                foreach (var pair in base.PropertiesForGenerate(options).Where(kvp => kvp.Key != ClusterFieldNamesSymbol))
                {
                    yield return pair;
                }
            }
        }
        #endregion

        #region Clusters do not generate their runtime type information
        private sealed class ClusterFieldNamesSerializer : BasePanelCommonPropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                var valritor = (ValriTor)value;
                // The names are joined with commas in member order; a name that contains a comma
                // cannot be split back apart.
                var names = string.Join(",", valritor.GetMembers().Select(memberType => memberType.GetName()));
                generator.WriteValue(names);
            }
        }
        #endregion

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts => new[]
        {
            new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
            new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty,
                                LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName,
                                PartBehaviors.HitTestable | PartBehaviors.Visible)
        };

        /// <summary>
        /// Finds the theme for cluster.  Walks the hierarchy looking for the first theme encountered.
        /// If none is found, it delegates to the base PanelLayoutControlModel.
        /// </summary>
        public override ControlDesign FindControlDesign()
        {
            var themeFromHierarchy = ControlDesignHelpers.FindControlDesign(this);
            if (themeFromHierarchy == null)
            {
                themeFromHierarchy = base.FindControlDesign();
            }
            
            return themeFromHierarchy;
        }

        /// <inheritdoc/>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new ClusterHtmlGenerator(this);
    }
}
