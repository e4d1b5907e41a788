using System;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for <see cref="DigitalPlot"/>.
    /// </summary>
    public class DigitalPlotModel : PlotBaseModel, IDigitalPlotModel
    {
        #region Symbols

        public static readonly PropertySymbol DisplayModeSymbol =
            ExposePropertySymbol<DigitalPlotModel>(DisplayModeName, DigitalPlotDisplayMode.Overlapped);

        public static readonly PropertySymbol IsExpandedSymbol =
            ExposePropertySymbol<DigitalPlotModel>(IsExpandedName, true);
        
        #endregion
        #region Member Variables

        public const string PlotName = "DigitalPlot";
        public const string DisplayModeName = "DisplayMode";
        public const string IsExpandedName = "IsExpanded";

        readonly OwnerComponentSubsetCollection<DigitalPlotRendererModel> _renderers;
        readonly OwnerComponentSubsetCollection<DigitalSignalPlotModel> _signals; 
        #endregion

        #region Constructors and Factories

        /// <summary>
        /// Don't call this constructor directly.
        /// </summary>
        protected DigitalPlotModel()
        {
            _renderers = new OwnerComponentSubsetCollection<DigitalPlotRendererModel>(this);
            _signals = new OwnerComponentSubsetCollection<DigitalSignalPlotModel>(this);
        }

        #endregion

        #region Properties

        DigitalPlotModel IDigitalPlotModel.Plot => this;

        DigitalPlotRendererModel IDigitalPlotModel.Renderer => GroupRenderer;

        /// <summary>
        /// Fixed opaque default stroke colour given as alpha, red, green, blue; a new brush is
        /// created on every access.
        /// </summary>
        SMBrush IDigitalPlotModel.DefaultStroke => new SMSolidColorBrush(255, 34, 139, 34);

        /// <summary>
        /// Gets the group plot renderer.
        /// </summary>
        public DigitalPlotRendererModel GroupRenderer
        {
            get
            {
                // Renderers are created lazily, so the first read of either renderer can change
                // the model.
                EnsureRenderers();
                // Index 0 is always the group renderer and index 1 the signal renderer, because
                // AddRenderers adds them in that order.
                return _renderers[0];
            }
        }

        /// <summary>
        /// Gets the signal plot renderer.
        /// </summary>
        public DigitalPlotRendererModel SignalRenderer
        {
            get
            {
                EnsureRenderers();
                return _renderers[1];
            }
        }

        /// <summary>
        /// Gets the collection of digital signals of this plot.
        /// </summary>
        public OwnerComponentSubsetCollection<DigitalSignalPlotModel> Signals
        {
            get { return _signals; }
        }

        /// <summary>
        /// Gets or sets a value that indicates how to display the digital signals.
        /// </summary>
        public DigitalPlotDisplayMode DisplayMode
        {
            get
            {
                return ImmediateValueOrDefault<DigitalPlotDisplayMode>(DisplayModeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(DisplayModeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether a group of signals is expanded
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsExpandedSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IsExpandedSymbol, value);
            }
        }

        /// <summary>
        /// Indicate whether this plot has been initialized with renderers.
        /// </summary>
        public bool HasRenderersSet()
        {
            // AddRenderers always adds both renderers, so a count above zero means both exist.
            return _renderers.Count > 0;
        }

        /// <summary>
        /// Clear the plot's internal renderers. Its usage is to be notified when does the renderers need to recreate, namely remove the ownership between the plot and renderers.
        /// </summary>
        public void ClearRenderers()
        {
            // The next access to GroupRenderer or SignalRenderer recreates both renderers through
            // EnsureRenderers.
            _renderers.Clear();
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Create a DigitalPlotModel.
        /// </summary>
        [XmlParserFactoryMethod(PlotName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        static public DigitalPlotModel Create(IElementCreateInfo info)
        {
            var model = new DigitalPlotModel();
            model.Init(info);
            return model;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Create a new plot renderer.
        /// </summary>
        /// <param name="isGroup">True if the renderer should use the group style, false otherwise.</param>
        protected virtual DigitalPlotRendererModel CreatePlotRendererModel(bool isGroup)
        {
            // Overriding this lets a derived plot supply its own renderer type; isGroup sets which
            // slot the renderer is meant for.
            return new DigitalPlotRendererModel(isGroup);
        }

        /// <summary>
        /// Specify the type of the editable properties related to the symbol.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DisplayModeName: return typeof(DigitalPlotDisplayMode);
                case IsExpandedName: return typeof(bool);
                // Other symbols defer to the base class for their type.
                default: return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// The early return keeps renderers from being added twice, which would move the group and
        /// signal renderers out of slots 0 and 1.
        /// </summary>
        void EnsureRenderers()
        {
            // If the model is not yet in a design and something decides to ask the model to render
            // itself, then we need to get the model into a state where it can render itself.
            if (_renderers.Count != 0)
                return;

            // If we are currently in a transaction, then do this in the current transaction. Otherwise, begin
            // a new transaction that won't be recorded for this operation.
            if (TransactionManager == null || TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Disallow
                || TransactionManager.ShouldBeginTransaction() == BeginTransactionState.AllowOnlyMuteEvent)
                AddRenderers();
            else
            {
                // The transaction is marked MutationDisallowed so that creating the renderers is
                // not recorded as a user edit.
                using (var transaction = TransactionManager.BeginTransaction("initializing plot renderer", TransactionPurpose.MutationDisallowed))
                {
                    AddRenderers();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The order matters: the group renderer must be added first so it lands at index 0.
        /// </summary>
        private void AddRenderers()
        {
            var group = CreatePlotRendererModel(true);
            var signal = CreatePlotRendererModel(false);
            _renderers.Add(group);
            _renderers.Add(signal);
        }
        #endregion


        #region XAML Helpers

        public override XamlGenerationHelper XamlGenerationHelper => new DigitalPlotXamlHelper();

        class DigitalPlotXamlHelper : PlotBaseXamlHelper
        {
            /// <inheritdoc />
            public override Type ControlType => typeof(DigitalPlot);

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case DisplayModeName:
                    case IsExpandedName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case DisplayModeName:
                    case IsExpandedName:
                        var controlAttribute = AttributeName(model, propertySymbol);

                        // Both values are written as the raw enum or bool; the attribute
                        // serialization turns them into text.
                        uiElement.AttributePropertyValues.Add(controlAttribute, propertyValue.CurrentValue);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc />
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var plotRendererModel = component as DigitalPlotRendererModel;
                var signalModel = component as DigitalSignalPlotModel;

                if (plotRendererModel != null)
                {
                    // IsGroup decides whether a renderer is written to GroupRenderer or
                    // SignalRenderer on the runtime plot.
                    var propertyName = new NameWithNamespace(plotRendererModel.IsGroup ? DigitalPlot.GroupRendererProperty.Name : DigitalPlot.SignalRendererProperty.Name, uiElement.ParsedType.Namespace);
                    var value = XamlGenerationHelper.GenerateXamlForModel(plotRendererModel, context);
                    uiElement.ElementPropertyValues.Add(propertyName, value);
                }
                else if (signalModel != null)
                {
                    var xaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    // Each signal becomes a content child of the plot element, keeping the order
                    // of the Signals collection.
                    uiElement.ContentObjects.Add(xaml);
                }
                else
                    base.VisitComponent(model, component, uiElement, context);
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // Declares DigitalPlotSignals as a one-dimensional UInt32 array proxy property, so
                // the runtime can bind signal data to the attached property.
                var type = ValriTorExtensions.MakeArray(PFTypes.UInt32, 1);
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors(uiElement, context, type, typeof(RuntimeAttachedProperties),
                    "DigitalPlotSignals", "DigitalPlotSignals");
            }
        }
        #endregion
    }
}
