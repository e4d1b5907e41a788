using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Input;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// GraphFollowerModel has the common properties for Marker and XAxis Markers
    /// </summary>
    public abstract class GraphFollowerModel : PanelControlModel, IGraphFollowerModel
    {
        #region GraphFollowerModel Dps

        /// <summary>
        /// Property name for Graph model
        /// </summary>
        public const string GraphName = "Graph";

        /// <summary>
        /// Property name for Marker Offset X model
        /// </summary>
        public const string OffsetXName = "OffsetX";

        /// <summary>
        /// Property name for Marker Offset Y model
        /// </summary>
        public const string OffsetYName = "OffsetY";

        /// <summary>
        /// Property name for Locked model
        /// </summary>
        public const string LockedName = "Locked";

        /// <summary>
        /// Property symbol for marker graph 
        /// </summary>
        public static readonly PropertySymbol GraphSymbol = ExposePropertySymbol<GraphFollowerModel>(GraphName, null);

        /// <summary>
        /// Property symbol for marker X offset
        /// </summary>
        public static readonly PropertySymbol OffsetXSymbol = ExposePropertySymbol<GraphFollowerModel>(
            OffsetXName, 0f, PropertyExpressionSerializer.StaticInstance, PropertySymbolAttributes.Unscriptable);

        /// <summary>
        /// Property symbol for marker Y offset
        /// </summary>
        public static readonly PropertySymbol OffsetYSymbol = ExposePropertySymbol<GraphFollowerModel>(
            OffsetYName, 0f, PropertyExpressionSerializer.StaticInstance, PropertySymbolAttributes.Unscriptable);


        /// <summary>
        /// Property symbol for marker Locked state.  
        /// </summary>
        public static readonly PropertySymbol LockedSymbol = ExposePropertySymbol<GraphFollowerModel>(LockedName, false);

        #endregion

        #region GraphFollowerModel Properties

        /// <summary>
        /// defines graph that this graph decorator belongs to
        /// </summary>
        public GraphBaseModel Graph
        {
            // The graph is held as a model reference rather than an immediate value, so saved
            // files store a link to the graph element instead of a copy of it.
            get { return ModelValueOrDefault<GraphBaseModel>(GraphSymbol); }
            set { SetModelValue(GraphSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the X offset of the marker relative to the center of the Graph.
        /// </summary>
        public float OffsetX
        {
            // Offsets are kept in the same units as Left and Top; FixupOffsetValue recomputes them
            // as the follower's position minus the graph's position.
            get { return ImmediateValueOrDefault<float>(OffsetXSymbol); }
            set { SetOrReplaceImmediateValue(OffsetXSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Y offset of the marker relative to the center of the Graph.
        /// </summary>
        public float OffsetY
        {
            get { return ImmediateValueOrDefault<float>(OffsetYSymbol); }
            set { SetOrReplaceImmediateValue(OffsetYSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the locked status of the marker.
        /// </summary>
        public bool Locked
        {
            get { return ImmediateValueOrDefault<bool>(LockedSymbol); }
            set { SetOrReplaceImmediateValue(LockedSymbol, value); }
        }

        /// <summary>
        /// Gets the leader of the GraphDecorator, a graph.
        /// </summary>
        public Element Leader
        {
            get { return Graph; }
        }

        UIModel IFollowerControl.Model
        {
            get { return this; }
        }

        #endregion

        #region GraphFollowerModel Methods
        
        /// <inheritdoc /> 
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Followers are decorations of a graph, so they are created without a panel label of
            // their own.
            PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // A follower raises no diagram events; an empty list keeps callers free of null
            // checks.
            return new List<IDiagramEvent>();
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // These cases must stay in step with the symbol defaults declared above; the names,
            // not the symbol instances, pick the case.
            switch (identifier.Name)
            {
                case OffsetXName:
                case OffsetYName:
                    return typeof(float);
                case LockedName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case OffsetXName:
                case OffsetYName:
                    return 0f;
                case LockedName:
                    return false;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc/>  
        public override void SetPropertyExpression(PropertySymbol identifier, PropertyExpression expression)
        {
            // The base call must run first so that Graph reads the newly set expression when the
            // follower registers itself.
            base.SetPropertyExpression(identifier, expression);
            // Registration happens on every Graph assignment, so a follower set to the same graph
            // twice is added again unless FollowerControls rejects duplicates.
            if (identifier.Name == GraphName && Graph != null)
                Graph.FollowerControls.Add(this);
        }
        
        /// <inheritdoc /> 
        protected override void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser,
            PropertySymbol symbol)
        {
            base.RegisterPropertyExpressionFixupForSymbol(parser, symbol);
            if (symbol == GraphSymbol)
            {
                // Offsets can only be computed after the Graph reference is resolved during
                // parsing, hence a post-parse fixup.
                parser.FixupRegistrar.RegisterPostParseFixup(this, FixupOffsetValue, "ComputeOffsets");
                // Orders "ComputeOffsets" after model expression resolution; without it Graph
                // could still be null and the offsets would be left unchanged.
                parser.FixupRegistrar.AddPostParseFixupOrder(PropertyExpressionSerializer.ResolveModelExpressionFixupName, "ComputeOffsets");
            }
        }

        /// <summary>
        /// A fixup to ensure that the model's offsets are appropriate for member that it follows.
        /// </summary>
        private static void FixupOffsetValue(Element element, IElementServices services)
        {
            var model = (GraphFollowerModel)element;
            if (model.Graph != null)
            {
                // Example: a follower at Left 150 on a graph at Left 100 gets OffsetX 50.
                model.OffsetX = model.Left - model.Graph.Left;
                model.OffsetY = model.Top - model.Graph.Top;
            }
        }

        /// <inheritdoc/> 
        public override QueryResult<T> QueryService<T>()
        {
            // Followers are hidden from search: an existing searchable service is reused or a
            // default one is made, and either way it is marked not searchable.
            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Adds namespace version zero so that files written with the earliest schema of
                // the current namespace still parse.
                return base.ParsableNamespaceVersionCompatibility.Concat(new ParsableNamespaceVersionCompatibility(
                    FrontPanelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero).ToEnumerable());
            }
        }

        #endregion

        #region GraphFollowerHtmlGenerator class

        /// <summary>
        /// GraphFollowerHtmlGenerator gets the serialized html values for GraphFollower controls
        /// </summary>
        protected abstract class GraphFollowerHtmlGenerator : PanelControlHtmlGenerationHelper
        {
            /// <inheritdoc/>
            public override string HtmlReadOnlyName
            {
                // Followers have no read-only HTML attribute name.
                get { return null; }
            }

            /// <inheritdoc/>
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                if (propertyName == GraphName)
                {
                    // The graph is written as an identifier of the graph element, not as the
                    // graph's content.
                    return context.GenerateContentIdentifier("graph-ref", propertyExpression);
                }
                return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }

            /// <inheritdoc/>
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                if (propertyName == GraphName)
                {
                    return context.GenerateContentIdentifier("graphRef", propertyExpression);
                }
                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }

        #endregion

        #region GraphFollowerXamlHelper class

        /// <summary>
        /// A generic class to be used when generating Xaml for any control that follows a graph.
        /// </summary>
        protected class GraphFollowerXamlHelper : PanelControlXamlGenerationHelper
        {
            private readonly PropertySymbol _graphProperty;

            // When specified as null, this will be the same as the graph name.
            private readonly string _graphPropertyBindingPath;

            /// <summary>
            /// Initializes a new instance of the <see cref="GraphFollowerXamlHelper"/> class.
            /// </summary>
            /// <param name="controlType">The type of the control.</param>
            /// <param name="graphProperty">The graph property.</param>
            /// <param name="graphPropertyBindingPath">The graph property binding path.</param>
            public GraphFollowerXamlHelper(Type controlType, PropertySymbol graphProperty, string graphPropertyBindingPath)
            {
                ControlType = controlType;
                _graphProperty = graphProperty;
                _graphPropertyBindingPath = graphPropertyBindingPath;
            }

            /// <inheritdoc />
            public override Type ControlType { get; }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // The graph property keeps its plain attribute name so it can carry the binding
                // set in VisitProperty; all other properties use the base naming.
                if (propertyName.Name == _graphProperty.Name)
                {
                    // We want all of the other properties to generate like normal.
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc />
            public override void VisitProperty(
                UIModel model,
                PropertySymbol propertySymbol,
                PropertyExpression propertyValue,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                if (propertySymbol.Name == GraphName)
                {
                    // The graph value is taken as a GraphBaseModel; the binding is built from its
                    // element name.
                    var graphModel = (GraphBaseModel)propertyValue.CurrentValue;

                    var visibilityAttributeName = AttributeName(model, _graphProperty);

                    // When the binding path is null, the binding has no Path and binds to the
                    // graph element itself.
                    uiElement.AttributePropertyValues.Add(visibilityAttributeName,
                        GetGraphPropertyBinding(graphModel, _graphPropertyBindingPath, context));

                    var isEnabledAttributeName = new NameWithNamespace("IsEnabled", string.Empty);

                    // IsEnabled is always bound to the graph, so a follower is disabled whenever
                    // its graph is.
                    uiElement.AttributePropertyValues.Add(isEnabledAttributeName,
                        GetGraphPropertyBinding(graphModel, "IsEnabled", context));
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(
                UIModel model,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // Followers are kept out of keyboard tab navigation so tabbing skips over them.
                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace(
                        "KeyboardNavigation.TabNavigation",
                        "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    KeyboardNavigationMode.None);

                uiElement.AttributePropertyValues.Add(
                    new NameWithNamespace(
                        "KeyboardNavigation.IsTabStop",
                        "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    false);
            }

            /// <summary>
            /// Gets the xaml binding for a property on a graph model.
            /// </summary>
            protected MarkupExtension GetGraphPropertyBinding(
                GraphBaseModel graphModel,
                string bindingPath,
                XamlGenerationContext context)
            {
                var binding = new MarkupExtension
                {
                    Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                };
                // ElementName ties the binding to the graph's generated XAML name.
                binding.Properties["ElementName"] = context.ComputeElementName(graphModel);
                if (bindingPath != null)
                {
                    binding.Properties["Path"] = bindingPath;
                }
                // Runs last so that derived helpers can adjust a binding that already has its
                // ElementName and Path.
                ApplyConverterToPropertyBinding(graphModel, binding, context);
                return binding;
            }

            /// <summary>
            /// A method to allow derived classes to apply converter elements to the property bindings.
            /// </summary>
            /// <remarks>
            /// This is invoked after the binding "Path", "Converter", "ConverterParameter", and "ConverterCulture" 
            /// are generated and is used by any derived class that wishes to set up its own custom converter
            /// for the binding.
            /// </remarks>
            protected virtual void ApplyConverterToPropertyBinding(
                GraphBaseModel graphModel,
                MarkupExtension bindingExtension, 
                XamlGenerationContext context)
            {
            }
        }

        #endregion
    }
}
