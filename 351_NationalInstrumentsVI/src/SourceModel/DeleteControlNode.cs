/*
 * Defines a node whose terminals come from a DFIR terminal-info description rather than from
 * fields. Initialize adds those terminals as components in their given order, sets icon geometry,
 * and only then calls the base Initialize. The component collection is created lazily when first
 * requested for modification, and Components reports an empty set until then. Compilation hands
 * the work to the front panel of the owning VirtualInstrument.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Dynamic primitive.
    /// </summary>
    /// <remarks> The description for the <see cref="DeleteControlNode"/> is located in Primitives.Documentation.xml. </remarks>
    public class DeleteControlNode : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Element
        /// <summary>Factory method.</summary>
        /// <param name="elementCreateInfo">Create info.</param>
        /// <returns><c>DeleteControlNode</c> primitive.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static DeleteControlNode Create(IElementCreateInfo elementCreateInfo)
        {
            // No explicit constructor is declared, so Initialize is where the terminals get added.
            DeleteControlNode result = new DeleteControlNode();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // Before the collection exists, an empty shared set is returned instead of null.
            get { return _components ?? OwnerComponentCollection.EmptyComponents; }
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The terminals are created from the same description the DFIR side uses, so both
            // sides agree on terminal count and order.
            IEnumerable<NodeTerminal> terminals = Restricted.VI.Dfir.DotNetDeleteControlNode.CreateTerminalInfo().CreateSourceModelTerminals();
            foreach (NodeTerminal terminal in terminals)
            {
                // Added in description order. The private accessors expect control reference at 0,
                // error in at 1 and error out at 2.
                AddComponent(terminal);
            }

            // Geometry and terminals are in place before base.Initialize runs with the create
            // info.
            SetIconViewGeometry();
            base.Initialize(info);
        }
        #endregion

        #region Nodes

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The base handles the hints first. For the icon template, the fixed icon geometry is
            // then applied over whatever the base set.
            base.EnsureView(hints);
            if (hints.HasTemplateHint() && (Template == ViewElementTemplate.Icon))
            {
                SetIconViewGeometry(); 
            }
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The cast assumes Definition is a VirtualInstrument. Any other definition throws
            // InvalidCastException here.
            VirtualInstrument vi = (VirtualInstrument)Definition;
            return vi.FrontPanel.BuildDeleteControlDfirNode(this, terminalInfo);
        }
        #endregion
        
        /// <inheritdoc/>
        protected override IOwnerComponentCollection ComponentsForModify
        {
            get
            {
                if (_components == null)
                {
                    // Created on first request and reused afterwards, with this node as owner.
                    _components = new OwnerComponentCollection(this);
                }
                return _components;
            }
        }

        /// <summary>
        /// Positional lookups into NodeTerminals, valid only after Initialize has added the
        /// terminals.
        /// </summary>
        private NodeTerminal ControlReferenceTerminal { get { return NodeTerminals.ElementAt(0); } }
        private NodeTerminal ErrorInTerminal { get { return NodeTerminals.ElementAt(1); } }
        private NodeTerminal ErrorOutTerminal { get { return NodeTerminals.ElementAt(2); } }

        private void SetIconViewGeometry()
        {
            // Width must be set before the error-out hotspot below, because that hotspot is
            // computed from Width.
            Width = 40;
            Height = 40;
           
            // Inputs take hotspot positions 0 and 3 on the left at medium terminal size. Error out
            // takes position 3 on the right edge at the current Width of 40.
            ControlReferenceTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 0);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 3);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, 3);
        }
        
		private const string ElementName = "DeleteControl";
        private OwnerComponentCollection _components;
    }
}
