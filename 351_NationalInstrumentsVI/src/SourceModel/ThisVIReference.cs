using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a This VI reference
    /// </summary>
    public class ThisVIReference : Node, IDfirBuilderNodeProvider
    {
        #region Common elements

        private const string ElementName = "ThisVIReference";
        private const string ViNamespaceName = "http://www.vendor.example/LabVIEW.VI";
        private readonly EnumerableView<NodeTerminal> _terminals;
        #endregion

        /// <summary>
        /// Non-public constructor
        /// </summary>
        /// <param name="terminals">The terminals of the node</param>
        protected ThisVIReference(IEnumerable<NodeTerminal> terminals)
        {
            // The terminals are copied into a list so later changes to the passed sequence do not
            // alter this node.
            _terminals = new EnumerableView<NodeTerminal>(terminals.ToList());
        }

        #region Node Public Properties
        /// <summary>
        /// The terminals.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            // Index 0 is the only terminal, per the terminal info built in Create.
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>
        /// The xml element name.
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ViNamespaceName); }
        }
        #endregion

        #region Table of Contents
        /// <summary>
        ///  Reference Out (0)
        /// </summary>
        #endregion

        /// <summary>
        /// Implements the IXmlParser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">An ElementCreateInfo struct with information needed to
        /// initialize or reset this element.</param>
        [XmlParserFactoryMethod(ElementName, ViNamespaceName)]
        public static ThisVIReference Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals come from the DFIR node's terminal info, so the source model and the
            // compiled node agree on terminal layout.
            var newNode = new ThisVIReference(ThisVIReferenceNode.CreateTerminalInfo().CreateSourceModelTerminals());
            newNode.Initialize(elementCreateInfo);
            return newNode;
        }

        /// <summary>
        /// Handles the ensure view logic.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Base layout runs first, so Width is current before the hotspot is placed from it.
            base.EnsureView(hints);

            if (ReferenceOutTerminal != null)
            {
                // The reference output is pinned to the right edge at the large-terminal offset.
                ReferenceOutTerminal.Hotspot = new SMPoint(Width, (float)TerminalHotspots.LargeTerminalHotspotOffset);
            }
        }

        /// <summary>
        /// BuildDfirNode
        /// </summary>
        /// <param name="terminalInfo">Dfir node's terminal info</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>Dfir node</returns>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is built without using the terminal info or helper passed in.
            return ThisVIReferenceNode.Create(null);
        }
    }
}
