/*
 * Defines a diagram node with three string inputs, for the message, the true-button text and the
 * false-button text, and one Boolean output named "T Button?". GetDefaultValueForTerminal gives
 * the two button-text inputs their defaults from TwoButtonDialogNode, and BuildDfirNode builds a
 * TwoButtonDialogNode from the terminal information the compiler passes in. The XML parser creates
 * the node through Create, which runs the private constructor and then Initialize. The 40 by 40
 * icon places the output on the right and stacks the three inputs on the left edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class TwoButtonDialog : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TwoButtonDialog";
        /// <summary>
        /// Order is output, false-button text, true-button text, message; the four accessors and
        /// SetIconViewGeometry use indices 0 to 3 in that order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private TwoButtonDialog()
        {
            NodeTerminal outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.Boolean, "T Button?");
            // The escaped quotes put the literal text "Cancel" inside the terminal name; the same
            // string appears as a case label in GetDefaultValueForTerminal.
            NodeTerminal falseButtonTextTerminal = new NodeTerminal (Direction.Input, SolvaNia.String, "F button name (\"Cancel\")");
            NodeTerminal trueButtonTextTerminal = new NodeTerminal (Direction.Input, SolvaNia.String, "T button name (\"OK\")");
            NodeTerminal messageTerminal = new NodeTerminal (Direction.Input, SolvaNia.String, "message");
            _terminals = ReadOnlyList.Create( outputTerminal, falseButtonTextTerminal, trueButtonTextTerminal, messageTerminal);
            // Runs after the list is built, because the hotspot code indexes all four entries.
            SetIconViewGeometry();
        }

        /// Gets the output terminal.
        public NodeTerminal OutputTerminal { get { return _terminals[0]; } }

        /// Gets the false button text terminal.
        public NodeTerminal FalseButtonTextTerminal { get { return _terminals[1]; } }

        /// Gets the true button text terminal.
        public NodeTerminal TrueButtonTextTerminal { get { return _terminals[2]; } }

        /// Gets the message terminal.
        public NodeTerminal MessageTerminal { get { return _terminals[3]; } }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Matching is exact and case-sensitive on the identifier text. Only these two labels
            // get node-specific defaults; any other identifier falls through to the base default.
            switch (terminal.TerminalIdentifier)
            {                
                case "F button name (\"Cancel\")":
                    return VI.Dfir.TwoButtonDialogNode.DefaultFalseButtonText;
                case "T button name (\"OK\")":
                    return VI.Dfir.TwoButtonDialogNode.DefaultTrueButtonText;
            }
            // Reached for every terminal whose identifier matches neither case label.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Factory method used to construct instances of this class when parsing XML documents.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TwoButtonDialog Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TwoButtonDialog();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence and returns, so a bounds hint in the same call is
            // not handled.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.DefaultPrimitive)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Templates other than the default primitive switch to the list-view
                    // arrangement.
                    ArrangeListView();
                }
                return;
            }

            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and sets a square 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at x 40, near the top at y 5.
            terminals[0].Hotspot = new SMPoint(40, 5);
            // The inputs sit on the left edge at x 0, stacked 10 units apart: the false-button
            // text at y 25, the true-button text at y 15 and the message at the top, at y 5.
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike a build that ignores its arguments, this passes terminalInfo.TerminalInfos to
            // the node, so terminalInfo must not be null here.
            return new VI.Dfir.TwoButtonDialogNode(null, terminalInfo.TerminalInfos);
        }

        #endregion

        #region Node Terminals Property Symbol

        /// <summary>
        /// Symbol which is used to obtain the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TwoButtonDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
