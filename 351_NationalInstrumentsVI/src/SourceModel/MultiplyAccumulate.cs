/*
 * A configurable multiply-accumulate node with four fixed inputs (x, y, initial value, and a
 * Boolean initialize?) and one configurable output, plus an accumulator mode. Loading goes through
 * Create: the private constructor sets the mode to Add and lays out the icon view, Initialize then
 * applies the stored element data, and a parsed ConfigurableTerminal replaces the default output
 * through OutputTerminal. The mode is persisted through AccumulatorModePropertySymbol, recorded
 * for undo when it changes, appended to SpecificKind and handed to the compiled node in
 * BuildDfirNode. Fixed-point defaults for the configurable output come from the owning function
 * definition when one is available.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Xml.Linq;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node adds or subtracts the <c>x</c> input (multiplied by the <c>y</c> input) to a cumulative
    /// total—the output of the previous calculation.
    /// </summary>
    public class MultiplyAccumulate : ConfigurableNode, IDfirBuilderNodeProvider, IConfigurableTerminalOwner
    {
        /// <summary>
        /// The width of the node when in icon view mode.
        /// </summary>
        public const float NodeWidth = 40;

        /// <summary>
        /// The height of the node when in icon view mode.
        /// </summary>
        public const float NodeHeight = 40;

        /// <summary>
        /// Backing field for AccumulatorMode; undo and redo write it directly through the lambda
        /// enlisted in the setter.
        /// </summary>
        private CommonModel.AccumulatorMode _mode;

        private const string ElementName = "MultiplyAccumulate";

        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// IXmlLoadParser implementation for loading a MultiplyAccumulate from an XML stream.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static MultiplyAccumulate Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after the constructor, so the default mode and icon geometry are
            // already set when stored data is applied.
            var instance = new MultiplyAccumulate();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Gets the XName for this element
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// The x, y and initial value inputs and the result are all built with the same fixed-point
        /// type arguments, so they start with matching types.
        /// </summary>
        private readonly NodeTerminal _xTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Factory.MakeFixedPoint(true, 8, 8), "x");

        private readonly NodeTerminal _yTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Factory.MakeFixedPoint(true, 8, 8), "y");

        private readonly NodeTerminal _initialValueTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Factory.MakeFixedPoint(true, 8, 8), "initial value");

        private readonly NodeTerminal _enableInitializeTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Factory.Boolean, "initialize?");

        /// <summary>
        /// Not readonly, because a parsed ConfigurableTerminal replaces this default instance
        /// through OutputTerminal.
        /// </summary>
        private ConfigurableTerminal _result = new ConfigurableTerminal(Direction.Output,
            SolvaNia.Factory.MakeFixedPoint(true, 8, 8), "result");

        private MultiplyAccumulate()
        {
            // Add matches the default value given to AccumulatorModePropertySymbol.
            _mode = CommonModel.AccumulatorMode.Add;
            // Icon geometry is set here so a new node has bounds and hotspots before any
            // EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The x input terminal.
        /// </summary>
        public NodeTerminal XTerminal => _xTerminal;

        /// <summary>
        /// The y input terminal.
        /// </summary>
        public NodeTerminal YTerminal => _yTerminal;

        /// <summary>
        /// The initial value terminal.
        /// </summary>
        public NodeTerminal InitialValueTerminal => _initialValueTerminal;

        /// <summary>
        /// The enable initialize terminal.
        /// </summary>
        public NodeTerminal EnableInitializeTerminal => _enableInitializeTerminal;

        /// <summary>
        /// gets the output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get => _result;
            set
            {
                // The reference check makes assigning the current terminal a no-op, so
                // OnComponentInserted fires only for a new terminal.
                if (!ReferenceEquals(_result, value))
                {
                    // The value must be a ConfigurableTerminal; any other NodeTerminal makes this
                    // cast throw.
                    _result = (ConfigurableTerminal)value;
                    OnComponentInserted(_result);
                }
            }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // A loaded ConfigurableTerminal becomes the output instead of being added as an extra
            // child; all other components go to the base handling.
            var output = component as ConfigurableTerminal;
            if (output != null)
            {
                OutputTerminal = output;
                return;
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Property symbol to use for the MultiplyAccumulate Node's terminals.
        /// </summary>
        /// <remarks>This will expose a fixed collection of terminals.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<MultiplyAccumulate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Property symbol to use for the MA node's AccumulatorMode
        /// property.
        /// </summary>
        public static readonly PropertySymbol AccumulatorModePropertySymbol =
            ExposeStaticProperty("AccumulatorMode",
                (MultiplyAccumulate obj) => obj.AccumulatorMode,
                (obj, value) => obj.AccumulatorMode = (CommonModel.AccumulatorMode)value,
                PropertySerializers.CreateEnumSerializer<CommonModel.AccumulatorMode>(),
                CommonModel.AccumulatorMode.Add);

        /// <summary>
        /// Gets an element terminal collection.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The getter reads the fields on each enumeration, so a replaced output terminal
                // shows up here.
                yield return _xTerminal;
                yield return _yTerminal;
                yield return _initialValueTerminal;
                yield return _enableInitializeTerminal;
                yield return _result;
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds either the icon or the list layout; when only the bounds
            // change, just the list view outputs are re-arranged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Help content is looked up by a resource base name derived from this node.
            return ResourceBasedDocumentation.Retrieve(Host, this, DocumentationResourceHelpers.GetResourceBaseName(this));
        }

        /// <summary>
        /// Gets the specific kind.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                var kind = new StringBuilder(base.SpecificKind);
                // With the mode set to Add, the result is the base kind followed by ".Add", so
                // nodes in different modes report different kinds.
                kind.Append("." + _mode.ToString());
                return kind.ToString();
            }
        }

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Every configurable terminal on this node gets the same capabilities, whichever
            // terminal is passed.
            return ConfigurableTerminalCapabilities.MultiplyAccumulate;
        }

        /// <inheritdoc />
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Only inputs whose type is or contains a numeric qualify, so the Boolean initialize?
            // input never does; of those, the first two in InputTerminals order are returned.
            return InputTerminals
                .Where(t => t.DataType.IsOrContains(type => type.IsNumeric()))
                .Take(2);
        }

        /// <summary>
        /// Gets/Sets the AccumulatorMode.
        /// </summary>
        public CommonModel.AccumulatorMode AccumulatorMode
        {
            get
            {
                return _mode;
            }
            set
            {
                // Assigning the current mode does nothing and adds no transaction item.
                if (_mode != value)
                {
                    var oldValue = _mode;
                    _mode = value;
                    // The old and new values are enlisted for undo; the restore lambda writes the
                    // field directly, so undo and redo do not enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, "AccumulatorMode", oldValue, _mode, (mode, reason) => _mode = mode, TransactionHints.Semantic);
                }
            }
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are kept, and the size is reset to the fixed 40 by 40 icon.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);

            // x, y and initial value take input slots 0, 1 and 2, initialize? is centered on the
            // top edge, and result takes output slot 0 at the right edge given by NodeWidth.
            _xTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Param, 0);
            _yTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Param, 1);
            _initialValueTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Param, 2);
            _enableInitializeTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(NodeWidth);
            _result.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0);
        }

        /// <inheritdoc />
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The mode is read when the compiled node is built, so later mode changes take effect
            // on the next build.
            return new MultiplyAccumulateNode(null, terminalInfo.TerminalInfos, AccumulatorMode);
        }

        #region IConfigurableTerminalOwner Members

        /// <inheritdoc/>
        public IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {
                // Each missing link falls back to the defaults: no owner, no function definition,
                // or a function without its own fixed-point parameters.
                if (Owner == null)
                {
                    return FixedPointParameters.Defaults;
                }
                // The owner's definition must be a FunctionDefinition or null; any other type
                // makes this cast throw.
                var function = (FunctionDefinition)Owner.Definition;
                if (function == null)
                {
                    return FixedPointParameters.Defaults;
                }
                if (function.FixedPointParameters == null)
                {
                    return FixedPointParameters.Defaults;
                }
                return function.FixedPointParameters;
            }
        }

        #endregion
    }
}
