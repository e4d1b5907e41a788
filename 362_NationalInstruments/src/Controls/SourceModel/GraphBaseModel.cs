using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using JetBrains.Annotations;
using System.ComponentModel;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base model for Graph, which contains all of the properties necessary for
    /// generating valid html and xaml to have a fully rendered graph in the panel.
    /// </summary>
    public abstract class GraphBaseModel : PanelControlModel, IGraphModel, IConfigurationPaneControl, ILeaderControl, IAdaptToType, IDataTypeReferenceOwner, IProvidePropertyBindingBehavior, IDescribePropertyType
    {
        #region Symbols

        /// <summary>
        ///  Property Symbol used for <see cref="DataSource"/>
        /// </summary>
        public static readonly PropertySymbol DataSourceSymbol = ExposePropertySymbol<GraphBaseModel>(DataSourceName, null)
            .WithService(new BindsToUnmanagedForNativeHtmlMark(), typeof(GraphBaseModel));

        /// <summary>
        ///  Property Symbol used for <see cref="DataSourceType"/>
        /// </summary>
        public static readonly PropertySymbol DataSourceTypeSymbol = ExposePropertySymbol<GraphBaseModel>(DataSourceTypeName, default(ValriTor))
            .WithService(new GraphBaseModelTypeProvider(), typeof(GraphBaseModel));

        /// <summary>
        ///  Property Symbol used for IsAntiAliased
        /// </summary>
        public static readonly PropertySymbol IsAntiAliasedSymbol = ExposePropertySymbol<GraphBaseModel>(IsAntiAliasedName, true);

        /// <summary>
        ///  Property Symbol used for <see cref="MetadataAlwaysOverridesPlotNames"/>
        /// </summary>
        public static readonly PropertySymbol MetadataAlwaysOverridesPlotNamesSymbol = ExposePropertySymbol<GraphBaseModel>(MetadataAlwaysOverridesPlotNamesName, GraphConfiguration.MetadataAlwaysOverridesPlotLabelsProperty.DefaultMetadata.DefaultValue);

        /// <summary>
        /// The contract name of the <see cref="DataSource"/> property.
        /// </summary>
        public const string DataSourceName = "DataSource";

        /// <summary>
        /// The contract name of the <see cref="DataSourceType"/> property.
        /// </summary>
        public const string DataSourceTypeName = "DataSourceType";

        /// <summary>
        /// The contract name of the IsAntiAliased property.
        /// </summary>
        public const string IsAntiAliasedName = "IsAntiAliased";

        /// <summary>
        /// The contract name of the <see cref="MetadataAlwaysOverridesPlotNames"/> property.
        /// </summary>
        public const string MetadataAlwaysOverridesPlotNamesName = "MetadataAlwaysOverridesPlotNames";

        internal const int DefaultMinimumNumberOfScales = 2;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected constructor
        /// </summary>
        protected GraphBaseModel()
        {
            // Plots must be created before the name provider is seeded, because the seeding step
            // reads from it.
            Plots = new OwnerComponentSubsetCollection<PlotBaseModel>(this);

            // Setup the _plotNameProvider for the Graph and register the already present Plot names.
            _plotNameProvider = new UniqueNameProvider();
            // Seeds the name provider with the labels already in Plots so that later generated
            // names do not collide with them. The collection was created on the line above, so at
            // this point it is normally empty and nothing gets registered; the seeding only
            // matters if the subset collection picks up existing components when it is
            // constructed.
            _plotNameProvider.AddNames(Plots.Select(m => m.Label));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Initializes and returns the moderator used to access this Model's properties.
        /// </summary>
        /// <returns>A newly initialized moderator for this Model.</returns>
        public abstract PropertyTypeModerator CreateModerator();

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new[]
                {
                    new PartInformation((PlatformDependencyProperty)CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName)
                };
            }
        }

        /// <summary>
        /// The minimum number of scales this graph keeps.
        /// </summary>
        internal virtual int MinimumNumberOfScales => DefaultMinimumNumberOfScales;

        /// <summary>
        /// Set while the view is responsible for updating the model with a new component.
        /// </summary>
        internal readonly ScopedFlag ViewIsAddingComponent = new ScopedFlag("View is responsible for model update.");

        /// <summary>
        /// The controls that follow this graph.
        /// </summary>
        public List<IFollowerControl> FollowerControls { get; } = new List<IFollowerControl>();

        /// <summary>
        /// The Plot intents that are registered with this Graph
        /// </summary>
        public OwnerComponentSubsetCollection<PlotBaseModel> Plots { get; }

        /// <inheritdoc/>
        IList<PlotBaseModel> IGraphModel.Plots => Plots;

        /// <summary>
        /// The graph's selected axis.
        /// </summary>
        public ScaleBaseModel SelectedAxis { get; set; }

        /// <summary>
        /// The value this control will display. This property is owned by the VI.
        /// </summary>
        public object DataSource
        {
            get { return ImmediateValueOrDefault<object>(DataSourceSymbol); }
            set { SetOrReplaceImmediateValue(DataSourceSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether metadata specified in the plots should always override plot names
        /// or if labels that cannot be set by the user should do so.
        /// </summary>
        public bool MetadataAlwaysOverridesPlotNames
        {
            get { return ImmediateValueOrDefault<bool>(MetadataAlwaysOverridesPlotNamesSymbol); }
            set { SetOrReplaceImmediateValue(MetadataAlwaysOverridesPlotNamesSymbol, value); }
        }

        private readonly UniqueNameProvider _plotNameProvider;

        #region Backing Configuration Symbols

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DataSourceName:
                    return DataSourceSymbol.DefaultMetadata.DefaultValue;
                case DataSourceTypeName:
                    // The default comes from the moderator rather than from the symbol's metadata,
                    // because the symbol's declared default is the default ValriTor.
                    return GetDefaultDataSourceType();
                case IsAntiAliasedName:
                    return IsAntiAliasedSymbol.DefaultMetadata.DefaultValue;
                case MetadataAlwaysOverridesPlotNamesName:
                    return MetadataAlwaysOverridesPlotNamesSymbol.DefaultMetadata.DefaultValue;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DataSourceName:
                    return typeof(object);
                case DataSourceTypeName:
                    return typeof(ValriTor);
                case IsAntiAliasedName:
                    return typeof(bool);
                case MetadataAlwaysOverridesPlotNamesName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// The width and height of a Graph always transfer over to other Graphs
        /// so that the new Graph still looks the same.
        /// </summary>
        /// <param name="symbol">The <see cref="PropertySymbol"/> used to set the property.</param>
        /// <param name="valueToTransfer">The value of the property on <paramref name="fromControl" />.</param>
        /// <param name="fromControl">The control this property is being transferred from.</param>
        /// <returns>
        ///   <c>true</c> If the <paramref name="symbol"/> param is <see cref="VisualModel.WidthSymbol"/> or <see cref="VisualModel.HeightSymbol"/>. Otherwise the base result.
        /// </returns>
        public override bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl)
        {
            // Size is always carried over when one graph is replaced by another, even where the
            // base would decline. This keeps the replacement graph the same size on the panel.
            if (symbol == NationalInstruments.SourceModel.VisualModel.WidthSymbol || symbol == NationalInstruments.SourceModel.VisualModel.HeightSymbol)
            {
                return true;
            }

            return base.ShouldTransferProperty(symbol, valueToTransfer, fromControl);
        }

        /// <summary>
        /// Components are only transferred to another Graph.
        /// </summary>
        /// <param name="destination">The other content to receive components.</param>
        protected override void TransferComponents(Content destination)
        {
            // For any destination that is not a graph, nothing is transferred at all. Plots,
            // cursors and other components never move into a non-graph control.
            if (destination is GraphBaseModel)
            {
                base.TransferComponents(destination);
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Query for a service registered with this control model or one of its owned components. Does not query for services leading up the instance tree.
        /// Derived models should override this to provide solely derived-specific functionality.  Derived models should never provide a service that can be
        /// more universally supplied by a higher level base model.
        /// </summary>
        /// <typeparam name="T">The type of service to query for.</typeparam>
        /// <returns>The <see cref="QueryResult{T}"/> created in response to the query.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Whatever searchable service the base returns, or the fallback created here, has its
            // children cleared. A search therefore never descends into plots, scales or cursors
            // owned by the graph.
            if (typeof(T) == typeof(ISearchable))
            {
                // Ensure the control does not provide child elements for searching
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    // If no base service exists, a default one is created so that search can still
                    // find the graph itself.
                    searchableService = new DefaultSearchableService(this);
                }

                searchableService.ChildElements = Enumerable.Empty<Element>();
                return new QueryResult<T>(searchableService as T);
            }

            // A fresh type provider is returned on each query. It reads DataSourceType from
            // whichever graph it is given, so it holds no state.
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                return new QueryResult<T>(new GraphBaseModelTypeProvider() as T);
            }

            return base.QueryService<T>();
        }

        #region Plot Manipulation Methods

        /// <summary>
        /// Set the unique name of the plot intent
        /// </summary>
        /// <param name="plot">The plot intent</param>
        public void AssignPlotUniqueName(PlotBaseModel plot)
        {
            // We get all of the other Plot NAMES to make sure this Plot has a new unique name when it is added to the Graph
            var names = Plots.Except(plot.ToEnumerable()).Select(a => a.Label);

            // Get a unique name for this individual Plot and assign it to the Label
            string defaultPlotName = _plotNameProvider.GetName(LocalizedStrings.GraphDefault_PlotName, names);

            // Set the Plot Label to the new unique Plot Name
            plot.Label = defaultPlotName;
        }

        #endregion

        #region Events

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var diagramEvents = base.SetupDiagramEvents();

            diagramEvents.Add(new ValueChangedDiagramEvent(this));

            return diagramEvents;
        }

        #endregion

        #region ILVModel Members

        /// <inheritdoc/>
        public ValriTor DataSourceType
        {
            get
            {
                var dataSourceType = ImmediateValueOrDefault<ValriTor>(DataSourceTypeSymbol);

                // An unset stored type falls back to the moderator's preferred type for
                // DataSource. Callers therefore never see an unset type unless the moderator
                // itself prefers one.
                return dataSourceType.IsUnset() ? GetDefaultDataSourceType() : dataSourceType;
            }
            set
            {
                // The comparison goes through the DataSourceType getter, so an unset stored value
                // is compared as the moderator's default type. Assigning the default type to an
                // unset property is therefore a no-op: nothing is stored and no TypeChanged is
                // raised.
                if (!DataSourceType.Equals(value))
                {
                    // The old type is captured before the store so that OnTypeChanged reports the
                    // effective previous type. That may be the moderator default rather than the
                    // raw unset value.
                    var oldDataType = DataSourceType;
                    SetOrReplaceImmediateValue(DataSourceTypeSymbol, value);

                    // We need to propagate the data type change to the DataSource property
                    // to make sure properties accessing it are working with the proper data
                    // types, even if DataSourceType moves ahead of DataSource in dependency
                    // ordering.
                    this.ToBindable().UpdateDataTypeOfProperty(DataSourceSymbol, value);

                    // We need to make sure that we notify registered services
                    // about our type changes. We don't allow actual properties
                    // of type ValriTor, but the data type model service relies on
                    // the service in order to clean up caches and make sure there
                    // is no stale data.
                    OnTypeChanged(oldDataType, value);
                }
            }
        }

        /// <inheritdoc/>
        public ValriTor RepresentationType
        {
            get
            {
                return DataSourceType;
            }

            set
            {
                DataSourceType = value;
            }
        }

        /// <inheritdoc/>
        public event TypeChangeEventHandler TypeChanged;

        /// <inheritdoc />
        public virtual void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataSourceType = dataType;
        }

        /// <inheritdoc />
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataSourceType;
        }

        /// <summary>
        /// Determines the default data source type from the moderator.
        /// </summary>
        /// <returns>The default data type of the data source.</returns>
        private ValriTor GetDefaultDataSourceType()
        {
            // A new moderator is created on every call. Because this runs from the DataSourceType
            // getter and from DefaultValue, each read of an unset type pays that cost.
            return CreateModerator().GetPreferredBehavior(DataSourceName).DataType;
        }

        /// <summary>
        /// Called when the data type property is changed.
        /// </summary>
        /// <param name="oldType">The old value for the data type property.</param>
        /// <param name="newType">The new value for the data type property.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            TypeChanged?.Invoke(this, new TypeChangeEventArgs(oldType, newType));
        }

        /// <inheritdoc />
        public IEnumerable<ValriTor> DependentTypes => RepresentationType.IsUnset() ? Enumerable.Empty<ValriTor>() : RepresentationType.ToEnumerable();

        /// <inheritdoc />
        public ValriTor GetValriTorOfProperty(string propertyName, [NotNull] string moderatedName)
        {
            // Only the moderated name is checked; propertyName is ignored. Any request for
            // DataSource returns the graph's representation type, and every other name returns
            // Unset.
            if (moderatedName == DataSourceName)
            {
                return RepresentationType;
            }

            return ValriTor.Unset;
        }
        #endregion

        #region XamlGenerationHelper

        /// <summary>
        /// Base Xaml Generation Helper for Graph
        /// </summary>
        protected abstract class GraphBaseXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// The UI Children
            /// </summary>
            protected ICollection<TypelessXamlElement> Children { get; } = new Collection<TypelessXamlElement>();
            private readonly ICollection<TypelessXamlElement> _renderers = new Collection<TypelessXamlElement>();

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case DataSourceName:
                        return DefaultAttributeName(propertyName);
                    case IsAntiAliasedName:
                        return GraphConfiguration.IsAntiAliasedProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation/primitives");
                    case MetadataAlwaysOverridesPlotNamesName:
                        return GraphConfiguration.MetadataAlwaysOverridesPlotLabelsProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation/primitives");
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc/>
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Cursors and plot renderers are routed into separate collections. Cursors go into
                // the graph's Children and renderers into DefaultPlotRenderers; every other
                // component falls through to the base handling.
                if (component is CursorModel)
                {
                    var componentXaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    uiElement.AddSimpleComponent(componentXaml, "Children", Children);
                }
                else if (component is PlotRendererModel)
                {
                    var componentXaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    uiElement.AddSimpleComponent(componentXaml, "DefaultPlotRenderers", _renderers);
                }
                else
                {
                    base.VisitComponent(model, component, uiElement, context);
                }
            }

            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // This binds the runtime graph manager to this element by its computed element
                // name, so the same name must be used if a Name attribute is added below.
                var graphBinding = new MarkupExtension
                {
                    Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                };
                graphBinding.Properties[new NameWithNamespace("ElementName", string.Empty)] = context.ComputeElementName(model);
                uiElement.AttributePropertyValues.Add(LVRuntimeGraphManager.GraphProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), graphBinding);

                // needed so the context menu does not display stuff like Groupbox/Grid. etc.
                uiElement.AttributePropertyValues.Add(GraphContextMenuManager.AttachContextMenuProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), true);

                var graph = (GraphBaseModel)model;
                // Each follower is attached only if one of that type exists. Only the first
                // follower of a given type is bound; any others of the same type are not
                // referenced here.
                AttachSlaveControl<CursorLegendModel>(GraphContextMenuManager.CursorLegendProperty, graph, uiElement, context);
                AttachSlaveControl<PlotLegendModel>(GraphContextMenuManager.PlotLegendProperty, graph, uiElement, context);
                AttachSlaveControl<ScaleLegendModel>(GraphContextMenuManager.ScaleLegendProperty, graph, uiElement, context);
                AttachSlaveControl<GraphToolsModel>(GraphContextMenuManager.GraphToolsProperty, graph, uiElement, context);

                AttachPanelLabel(GraphContextMenuManager.LabelProperty, graph, uiElement, context);
                // Both flags are emitted with fixed values on every generated graph: asynchronous
                // updates are not all processed, and auto-scaling is suppressed on load.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("GraphConfiguration.ProcessAllAsynchronousUpdates", "http://schemas.ni.com/controls/2009/xaml/presentation/primitives"), false);
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("GraphConfiguration.SuppressAutoScalingOnLoad", "http://schemas.ni.com/controls/2009/xaml/presentation/primitives"), true);

                // The Name is added only when generating a control and when no Name is present
                // yet. This avoids writing a duplicate attribute.
                if (!uiElement.HasNamedAttribute("Name") && context.Hints == XamlGeneratingHints.Control)
                {
                    // we may need to add a name as the LVRuntimeManager uses FindName APIs to get access to the graph from javascript.
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace("Name", "http://schemas.microsoft.com/winfx/2006/xaml"), context.ComputeElementName(model));
                }

                GenerateActiveGraphElementProperties(graph, uiElement);

                // The property name argument is ignored by GetValriTorOfProperty, so an empty string
                // is enough here. Only DataSourceName selects the type.
                var type = graph.GetValriTorOfProperty(string.Empty, DataSourceName);
                // Proxy descriptors are emitted only for types that need marshaling, or for arrays
                // whose element type does.
                if (DoesTypeRequireMarshaling(type))
                {
                    ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, type);
                }
                var dynamicControlOptions = context.QueryService<DynamicControlGenerationOptions>().FirstOrDefault();
                // Dynamic controls hide the part-visibility items in the context menu. Otherwise
                // the default from the base applies.
                if (dynamicControlOptions != null && dynamicControlOptions.IsGeneratingForDynamicControl)
                {
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace("GraphContextMenuManager.ShowPartVisibilityContextMenuItems", "http://schemas.ni.com/controls/2009/xaml/presentation"), false);
                }

                // The base runs last, after the graph-specific attributes have been added.
                base.GenerateAdditionalData(model, uiElement, context);
            }

            /// <summary>
            /// Generates properties for the active graph element. This allows subclasses to hook in behavior
            /// to specify properties of the active graph element and have an appropriate change appear in
            /// the xaml code view.
            /// </summary>
            /// <param name="model">The graph model</param>
            /// <param name="xaml">The typeless xaml element of the graph</param>
            protected virtual void GenerateActiveGraphElementProperties(GraphBaseModel model, TypelessXamlElement xaml)
            {
                // Default implementation doesn't generate anything
            }

            private static void AttachSlaveControl<T>(DependencyProperty attachedProperty, GraphBaseModel graphModel, TypelessXamlElement xaml, XamlGenerationContext context) where T : GraphFollowerModel
            {
                var slaveControl = graphModel.FollowerControls.OfType<T>().FirstOrDefault();
                if (slaveControl != null)
                {
                    var controlMarkup = new MarkupExtension
                    {
                        Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                    };
                    controlMarkup.Properties[new NameWithNamespace("ElementName", string.Empty)] = context.ComputeElementName(slaveControl);
                    xaml.AttributePropertyValues.Add(attachedProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), controlMarkup);
                }
            }

            private static void AttachPanelLabel(DependencyProperty attachedProperty, GraphBaseModel graphModel, TypelessXamlElement xaml, XamlGenerationContext context)
            {
                // The label is attached only when the panel control's label is a UIModel, since
                // the binding needs an element name computed from a model.
                var labelModel = graphModel.ToPanelControl().Label as UIModel;
                if (labelModel != null)
                {
                    var controlMarkup = new MarkupExtension
                    {
                        Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                    };

                    controlMarkup.Properties[new NameWithNamespace("ElementName", string.Empty)] = context.ComputeElementName(labelModel);
                    xaml.AttributePropertyValues.Add(attachedProperty.GetAttachedPropertyNameWithNamespace("http://schemas.ni.com/controls/2009/xaml/presentation"), controlMarkup);
                }
            }

            private static bool DoesTypeRequireMarshaling(ValriTor typeToCheck)
            {
                if (typeToCheck.DoesSingleTypeRequireMarshaling())
                {
                    return true;
                }

                if (typeToCheck.IsArray())
                {
                    // Only one level of array is inspected. For an array of arrays, the element
                    // type is itself an array and is checked only as a single type.
                    return typeToCheck.GetElementTypeUsingEphemeral().DoesSingleTypeRequireMarshaling();
                }

                return false;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The design namespace is accepted at version zero in addition to the base list,
                // so markup in that namespace can still be parsed.
                return base.ParsableNamespaceVersionCompatibility.Concat(new[]
                {
                    new ParsableNamespaceVersionCompatibility("http://www.ni.com/Controls.LabVIEW.Design", NamespaceSchema.VersionZero),
                });
            }
        }

        #endregion

        #region IControlModelTypeProvider

        private class GraphBaseModelTypeProvider : IControlModelTypeProvider
        {
            /// <inheritdoc />
            public ValriTor GetControlType(UIModel controlModel)
            {
                // The cast assumes the control is a GraphBaseModel. Any other model throws
                // InvalidCastException.
                return ((GraphBaseModel)controlModel).DataSourceType;
            }
        }

        #endregion

        #region HtmlGenerator

        /// <summary>
        /// Base Html Generation Helper for Graph
        /// </summary>
        protected abstract class GraphBaseHtmlGenerator : PanelControlHtmlGenerationHelper
        {
            /// <inheritdoc />
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // Both generators cast the control model to a graph. The value and the type are
                // emitted under different attribute names: "value" and "ni-type" for HTML, "value"
                // and "valriTor" for JSON.
                var graph = (GraphBaseModel)context.ControlModel;
                switch (propertyName)
                {
                    case DataSourceName:
                        context.AttributeName = "value";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeGraphValue(graph, context.PropertySymbol, propertyExpression.CurrentValue);
                        return true;
                    case DataSourceTypeName:
                        context.AttributeName = "ni-type";
                        // The cast assumes that the current value of DataSourceType is an ValriTor.
                        context.AttributeValue = JsonDataTypeSerializer.SerializeValriTor((ValriTor)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc />
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                var graph = (GraphBaseModel)context.ControlModel;
                switch (propertyName)
                {
                    case DataSourceName:
                        context.AttributeName = "value";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeGraphValue(graph, context.PropertySymbol, propertyExpression.CurrentValue);
                        return true;
                    case DataSourceTypeName:
                        context.AttributeName = "valriTor";
                        context.AttributeValue = JsonDataTypeSerializer.SerializeValriTor((ValriTor)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }
        #endregion
    }
}
