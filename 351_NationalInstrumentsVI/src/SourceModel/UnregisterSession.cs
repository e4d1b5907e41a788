/*
 * Defines the source-model node that takes a generic refnum with error in and outputs a UInt64
 * session with error out. The private constructor builds all four terminals into a fixed list and
 * sets the icon geometry at once. The accessor properties and SetIconViewGeometry both read
 * terminals by their list position. EnsureView re-applies the icon geometry or a list layout, and
 * BuildDfirNode turns the node into an UnregisterSessionNode for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using CommonPluginNodeTerminalInfo = NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node represents the UnregisterSession.
    /// </summary>
    public class UnregisterSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so the two must stay equal
        /// for saved nodes to load.
        /// </summary>
        private const string ElementName = "UnregisterSession";
        /// <summary>
        /// Fixed positions: 0 error out, 1 error in, 2 refnum, 3 session; the properties below and
        /// the hotspot code all depend on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private UnregisterSession()
        {
            var outputErrorTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var inputErrorTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
            var refnum = new NodeTerminal(Direction.Input, SolvaNia.GenericRefnum, "refnum");
            var session = new NodeTerminal(Direction.Output, SolvaNia.UInt64, "session");

            // The argument order here fixes the indices that every accessor relies on, so
            // reordering it would swap the terminals.
            _terminals = ReadOnlyList.Create(outputErrorTerminal, inputErrorTerminal, refnum, session);

            // Called here so the terminals have hotspots and the node has its 40 by 40 size before
            // Initialize and any EnsureView call.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            // Index 1 is error in because the constructor lists the output error terminal first.
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        /// Gets the session out terminal.
        /// </summary>
        public NodeTerminal SessionOutTerminal
        {
            get { return _terminals[3]; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        // The properties which are exposed for diagram alignment operations.
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnregisterSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Lets the XML parser create the node from an UnregisterSession element; Initialize then
        /// runs on the fully built terminal list.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static UnregisterSession Create(IElementCreateInfo elementCreateInfo)
        {
            var unregisterSession = new UnregisterSession();
            unregisterSession.Initialize(elementCreateInfo);
            return unregisterSession;
        }

        #region Ensure View

        /// <inheritdoc />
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

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets only the size to 40 by 40.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Every entry in _terminals is a NodeTerminal, so this array keeps the list order and
            // the indices below match the accessors.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs go on the right edge (x = 40) and inputs on the left (x = 0); the error
            // terminals sit low at y = 35 and refnum and session sit high at y = 5.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(0, 35);
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);
        }

        #endregion // Ensure View

        /// <summary>
        /// Builds the dfir node for this node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiled node from terminalInfo.TerminalInfos alone; the helper argument
            // is not read.
            return new UnregisterSessionNode(null, terminalInfo.TerminalInfos);
        }
    }
}
