using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model element for WaitUntilNextMultiple node.
    /// </summary>
    public class WaitUntilNextMultiple : TimingOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name for saving and loading node element.
        /// </summary>
        private const string ElementName = "WaitUntilNextMultiple";

        /// <summary>
        /// Multiple to wait identifier.
        /// </summary>
        private const string InputTerminalIdentifier = "multiple to wait";

        /// <summary>
        /// Index 0 holds the output made by CreateOutputTerminal and index 1 holds the input;
        /// InputTerminal depends on that order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Instantiates and initializes a new instance of the <see cref="WaitUntilNextMultiple"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Parsed XML fragment for the element.</param>
        /// <returns>A new instance of the <see cref="WaitUntilNextMultiple"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaitUntilNextMultiple Create(IElementCreateInfo elementCreateInfo)
        {
            WaitUntilNextMultiple node = new WaitUntilNextMultiple();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// The output comes from the base class CreateOutputTerminal; only the unsigned input is
        /// defined here.
        /// </summary>
        private WaitUntilNextMultiple()
        {
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, InputTerminalIdentifier);

            _terminals = ReadOnlyList.Create(CreateOutputTerminal(), inputTerminal);

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the input wait multiple terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <inheritdoc />
        protected sealed override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // This runs after the base layout so it overrides any input placement the base sets,
            // putting the input mid-height on the left edge.
            InputTerminal.Hotspot = new SMPoint(0, 20);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Units and CounterSize are copied onto the compiled node, so the setting made in the
            // diagram carries into the compiled form.
            var node = new NationalInstruments.Dfir.WaitUntilNextMultipleNode(null);
            node.Units = Units;
            node.CounterSize = CounterSize;
            return node;
        }
    }
}
