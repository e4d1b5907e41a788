/*
 * Models the Close Reference node with three fixed terminals: error out, error in and a UInt32
 * reference in. The constructor builds them and lays out the 40 by 40 icon, EnsureView updates the
 * layout on template or bounds hints, and BuildDfirNode yields a CloseReferencePrimitive.
 * TerminalSpecificKind gives the error in terminal an identifier built from the node's kind and
 * this terminal's name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Close Reference Server method node.
    /// </summary>
    public class CloseReference :  NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "CloseReference";
        /// <summary>
        /// Serves both as the display name of the error input and as the suffix of its specific
        /// kind, so the two stay in step.
        /// </summary>
        private const string OverrideString = "error in";
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CloseReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The order is 0 error out, 1 error in, 2 reference, and the accessors and hotspots depend
        /// on these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Construction
        //Constructor      
        private CloseReference()
        {
            // Populate terminals.
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, OverrideString);
            var referenceInTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "reference");

            _terminals = ReadOnlyList.Create(errorOutTerminal, errorInTerminal, referenceInTerminal);
            // Runs after _terminals is set, because the layout reads the terminals through
            // Components.
            SetIconViewGeometry();
        }
        #endregion


        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("CloseReference", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]

        /// <inheritdoc />
        public new static CloseReference Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CloseReference();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint gives either the icon geometry or the full list layout; a bounds
            // hint on its own only moves the list view outputs.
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

        private void SetIconViewGeometry()
        {
            // Forces a 40 by 40 box at the current position. Error out goes on the right edge at
            // (40, 35), with error in at (0, 35) and the reference input at (0, 5) on the left.
            Bounds = new SMRect(Left, Top, 40, 40);
            var insideTerminals = Components.OfType<NodeTerminal>().ToArray();
            insideTerminals[0].Hotspot = new SMPoint(40, 35);
            insideTerminals[1].Hotspot = new SMPoint(0, 35);
            insideTerminals[2].Hotspot = new SMPoint(0, 5);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.CloseReferencePrimitive.Create(null);
        }
        #endregion IDfirBuilderNodeProvider Members

       #region public overrides
        /// <inheritdoc/>
        public NodeTerminal ErrorInTerminal => _terminals[1];
        /// <inheritdoc/>
        public NodeTerminal ReferenceInTerminal => _terminals[2];
         /// <inheritdoc/>
        public  NodeTerminal ErrorOutTerminal => _terminals[0];
        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The helper receives ErrorInTerminal, the id SpecificKind followed by ".error in",
            // and base.TerminalSpecificKind as a delegate.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, this.SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
        }
        #endregion

    }
}
