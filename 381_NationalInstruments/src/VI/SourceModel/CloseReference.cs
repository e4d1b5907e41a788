using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Closes the specified reference and aborts any pending calls on the reference.
    /// </summary>
    public class CloseReference : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name for this node.
        /// </summary>
        public const string ElementName = "CloseReference";

        /// <summary>
        /// Provides the symbol for the NodeTerminals property, which is exposed and serializable.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<CloseReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Terminals for this node.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Override type for "error in"
        /// </summary>
        const string OverrideString = "error in";

        /// <summary>
        /// Constructor for the CloseReference node.
        /// </summary>
        protected CloseReference()
        {
            // The item slots fix the terminal order: 0 is error out, 1 is error in, 2 is
            // reference. ErrorInTerminal reads Item1, and SetIconViewGeometry indexes by the same
            // order.
            _terminals = new ThreeItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            // This terminal is named with OverrideString, the same name TerminalSpecificKind uses
            // to tell this terminal apart.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Error, OverrideString);
            // The reference comes in as a UInt32 value.
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.UInt32, "reference");
            SetIconViewGeometry();
        }

        /// <summary>
        /// Retrieves all the terminals for this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The XML tag name for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, BlockDiagram.BlockDiagramNamespaceString);

        /// <summary>
        /// Creates a new Close Reference in source model form.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        /// <returns>A new instance of a CloseReference.</returns>
        [XmlParserFactoryMethod(ElementName, BlockDiagram.BlockDiagramNamespaceString)]
        public static CloseReference Create(IElementCreateInfo elementCreateInfo)
        {
            // Factory used by the XML parser. The constructor sets up terminals and geometry
            // before Init applies the stored element data.
            CloseReference closereference = new CloseReference();
            closereference.Init(elementCreateInfo);
            return closereference;
        }

        /// <summary>
        /// Arranges the terminals for the current view template.
        /// </summary>
        /// <param name="hints">Hints describing what changed.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out all terminals. A bounds-only change re-arranges just
            // the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Initializes the view elements for this node. This sets up default view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current position and resets the size to 40x40. Hotspots are offsets inside
            // that box.
            Bounds = new SMRect(Left, Top, 40, 40);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Error out is at the right edge near the bottom. Error in is opposite it on the left
            // edge at the same height. The reference input is at the top left.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(0, 35);
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Gets the underlying DFIR node associated with this node. 
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo that identifies terminals.</param>
        /// <param name="helper">The helper with info for the node, terminals, dataflow, data types, etc.</param>
        /// <returns>A DFIR Primitive.</returns>
        /// <remarks>The subclasses of NodeDfirProvider should implement all or almost all the conversion logic in
        /// this method.</remarks>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive takes no settings from this node. The terminal info and helper are not
            // used.
            return CloseReferencePrimitive.Create(null);
        }

        /// <summary>
        /// Gets the error input terminal for this node.
        /// </summary>
        private Terminal ErrorInTerminal
        {
            get
            {
                // Relies on Item1 holding the error in terminal. Reordering the constructor's
                // items changes what this returns.
                return _terminals.Item1 as Terminal;
            }
        }

        /// <summary>
        /// Checks to see if this node will override the inputted terminal to differentiate between 
        /// close reference and reference control in signatures.
        /// </summary>
        /// <param name="terminal">The input terminal to check.</param>
        /// <returns>
        /// Returns a string with the terminal id adjusted if needed to 
        /// differentiate between the error input and reference control.
        /// </returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Gives the error in terminal the kind SpecificKind + ".error in", so it can be told
            // apart from the reference input. Other terminals get the base kind.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + ".error in", base.TerminalSpecificKind);
        }

    }
}
