using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using DfirNode = NationalInstruments.Dfir.Node;
using DfirReinterpretNumber = NationalInstruments.Dfir.ReinterpretNumber;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node reinterprets numeric data as a different numeric data type.
    /// </summary>
    public class ReinterpretNumber : ConfigurableNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The width of the node when in icon view mode.
        /// </summary>
        public const float NodeWidth = 30;

        /// <summary>
        /// The height of the node when in icon view mode.
        /// </summary>
        public const float NodeHeight = 15;

        private const string ElementName = "ReinterpretNumber";

        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// IXmlLoadParser implementation for loading a ReinterpretNumber from an XML stream.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static ReinterpretNumber Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new ReinterpretNumber();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Gets the XName for this element
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        private readonly NodeTerminal _valueInTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 16, 8),
            "data in");

        private readonly NodeTerminal _typeTerminal = new NodeTerminal(Direction.Input,
            SolvaNia.Int16, "type");

        /// <summary>
        /// Declared without readonly because a loaded document can replace this terminal through
        /// ValueOutTerminal; the default instance only serves a freshly created node.
        /// </summary>
        private ConfigurableTerminal _valueOutTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Int16, "data out");

        /// <summary>
        /// Defaults to true, so a new node keeps its output the same width as its input until the
        /// persisted property says otherwise.
        /// </summary>
        private bool _restrictToSameWordLength = true;

        private ReinterpretNumber()
        {
            SetIconViewGeometry();
        }

        /// <summary>
        /// Specifies if the node should have its output type match the input type or be configurable
        /// </summary>
        public bool RestrictToSameWordLength
        {
            get => _restrictToSameWordLength;
            private set => _restrictToSameWordLength = value;
        }

        /// <summary>
        /// The input terminal to the reinterpret number node.
        /// </summary>
        public NodeTerminal ValueInTerminal => _valueInTerminal;

        /// <summary>
        /// The type terminal to the reinterpret number node.
        /// </summary>
        public NodeTerminal TypeTerminal => _typeTerminal;

        /// <summary>
        /// The configurable output terminal to the reinterpret number node.
        /// </summary>
        public ConfigurableTerminal ValueOutTerminal
        {
            get => _valueOutTerminal;
            set
            {
                // Only a different instance is inserted, so assigning the current terminal again
                // does not raise a second component insertion.
                if (!ReferenceEquals(_valueOutTerminal, value))
                {
                    _valueOutTerminal = value;
                    OnComponentInserted(_valueOutTerminal);
                }
            }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // While loading, the parsed ConfigurableTerminal takes the place of the default output
            // so connections saved against it stay attached; every other component goes to the
            // base class.
            var output = component as ConfigurableTerminal;
            if (output != null)
            {
                ValueOutTerminal = output;
                return;
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Property symbol to use for the Reinterpret Number's terminals.
        /// </summary>
        /// <remarks>This will expose a fixed collection of terminals.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ReinterpretNumber>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Property symbol to use for the Reinterpret Number's RestrictToSameWordLength property.
        /// This property toggles if the reinterpret node is configurable or if it will match the type of the input.
        /// </summary>
        public static readonly PropertySymbol RestrictToSameWordLengthPropertySymbol =
            ExposeStaticProperty("RestrictToSameWordLength",
                (ReinterpretNumber obj) => obj.RestrictToSameWordLength,
                (obj, value) => obj.RestrictToSameWordLength = (bool)value,
                PropertySerializers.BooleanSerializer);

        /// <summary>
        /// Gets an element terminal collection.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return _valueInTerminal;
                yield return _typeTerminal;
                yield return _valueOutTerminal;
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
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
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // With nothing wired, or with a wire whose type is not an integer, fixed-point or real
            // float (or an array of one), any width from 1 to 64 bits of those kinds is offered.
            if (!_valueInTerminal.Connected || !IsValidInputType((_valueInTerminal.ConnectedTerminal.Owner as Wire).DataType))
            {
                return ConfigurableTerminalCapabilities.CreateReinterpretNumberCapabilities(
                    1,
                    64,
                    ConfigurableTerminalCapabilities.FloatingPointIntegerAndFixedPointDataTypes
                    );
            }

            // For an array input the element width counts, not the array itself; an array of
            // 32-bit integers gives 32. The cast to short assumes sizes fit in 16 bits.
            var minSize = (short) (_valueInTerminal.DataType.IsArray() ? 
                    _valueInTerminal.DataType.GetElementType().GetSizeOfTypeInBits() : 
                    _valueInTerminal.DataType.GetSizeOfTypeInBits()
            );
            // Minimum and maximum are equal, so an integer or float output must match the input
            // width exactly; a 16-bit input allows only 16-bit outputs.
            int maxSize = minSize;

            // An integer or real float passes only at the input's bit width, while any real
            // fixed-point type passes at any width, because the || binds after the && group.
            var verificationFunc = new ConfigurableTerminalTypeVerifier(type =>
                (type.IsInteger() || type.IsRealFloatingPoint()) &&
                type.GetSizeOfTypeInBits() ==
                (_valueInTerminal.DataType.IsArray() ? _valueInTerminal.DataType.GetElementType().GetSizeOfTypeInBits() : _valueInTerminal.DataType.GetSizeOfTypeInBits())
                || type.IsAnyRealFixedPoint());

            return ConfigurableTerminalCapabilities.CreateReinterpretNumberCapabilities(minSize, maxSize, verificationFunc);
        }

        /// <summary>
        /// Accepts an integer, fixed-point or real float, either on its own or as the element type
        /// of an array.
        /// </summary>
        private bool IsValidInputType(ValriTor dataType)
        {
            if (dataType.IsArray())
            {
                return dataType.GetElementType().IsIntegerOrFixedPoint() ||
                       dataType.GetElementType().IsRealFloatingPoint();
            }
            return dataType.IsIntegerOrFixedPoint() || dataType.IsRealFloatingPoint();
        }

        /// <inheritdoc />
        public override bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // Once the type terminal is wired, the wired type decides the output, so manual
            // configuration is turned off.
            return _typeTerminal.Connected;
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and resets only the size, so switching to icon view does not move
            // the node.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);
            _valueInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // The type terminal sits centered on the top edge, apart from the data path that runs
            // left to right.
            _typeTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(NodeWidth);
            _valueOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
        }
        /// <inheritdoc />
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            // Only RestrictToSameWordLength reaches the compiled node; the terminal info and
            // helper are not passed along.
            return DfirReinterpretNumber.DeprecatedCreate(null, RestrictToSameWordLength);
#pragma warning restore CS0618 // Type or member is obsolete
        }
    }

}
