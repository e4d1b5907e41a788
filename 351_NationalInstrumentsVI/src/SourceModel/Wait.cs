/*
 * Defines the Wait diagram node, a timing operation with a UInt32 "time to wait" input and an
 * output terminal created by the base class. Create serves both direct construction and XML
 * parsing. BuildDfirNode turns the element into a WaitNode that carries its counter size and
 * units.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a wait element
    /// </summary>
    public class Wait : TimingOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "Wait";

        /// <summary>
        /// Holds the output terminal at index 0 and the input terminal at index 1, and
        /// InputTerminal reads index 1.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string InputTerminalIdentifier = "time to wait";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a Wait element
        /// </summary>
        /// <param name="elementCreateInfo">The create information</param>
        /// <returns>The instance</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Wait Create(IElementCreateInfo elementCreateInfo)
        {
            var wait = new Wait();
            wait.Initialize(elementCreateInfo);
            return wait;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private Wait()
        {
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, InputTerminalIdentifier);
            // Changing this order would change which terminal InputTerminal returns and the order
            // in which Components lists them.
            _terminals = ReadOnlyList.Create(CreateOutputTerminal(), inputTerminal);
            // Geometry is set only after _terminals is assigned, because the override reads
            // InputTerminal through the list.
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// The terminal for the node's required input.
        /// </summary>
        public NodeTerminal InputTerminal { get { return _terminals[1]; } }

        /// <summary>
        /// Sets geometry for icon view
        /// </summary>
        protected sealed override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // Places the input hotspot on the left edge, 20 units from the top.
            InputTerminal.Hotspot = new SMPoint(0, 20);
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The WaitNode is created with a null argument. Only the counter size and units are
            // copied onto it from this element.
            var node = new WaitNode(null);

            node.CounterSize = CounterSize;
            node.Units = Units;

            return node;
        }
    }
}
