/*
 * Defines a diagram node with a single Int32 input terminal named "occurrence" and no outputs. The
 * XML parser factory constructs the node, which creates the terminal and sets a 40 by 40 icon, and
 * then initializes it from the saved element. EnsureView re-lays out the node when the template or
 * bounds change. BuildDfirNode turns the node into a SetOccurrencePrimitive for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SetOccurrence Source Model
    /// </summary>
    public class SetOccurrence : Node, IDfirBuilderNodeProvider
    {
        #region Constructors
        /// <summary>
        /// The terminal array is built before SetIconViewGeometry runs, because that method reads
        /// _terminals and would fail if the list were still unset.
        /// </summary>
        private SetOccurrence()
        {
            var occurrence = new NodeTerminal(Direction.Input, SolvaNia.Int32, "occurrence");
            _terminals = new[] {occurrence}.ToReadOnlyList();

            SetIconViewGeometry();
        }
        #endregion

        #region SetOccurrence Specific Members
        /// <summary>
        /// Index 0 is the only entry the constructor creates, so this always returns the occurrence
        /// input.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[0]; }
        }
        #endregion

        #region Public members
        /// <summary>
        /// The terminal list is the node's only set of child components.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The list is assigned once in the constructor and never replaced, so terminal identity
        /// stays stable for wiring and serialization.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        #endregion

        #region XML Serialization
        private const string ElementName = "SetOccurrence";

        /// <summary>
        /// Returns the XML element name of this node.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        #endregion

        /// <summary>
        /// Property symbol used to look up the NodeTerminals property of the SetOccurrence node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SetOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #region Factory Method
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetOccurrence Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SetOccurrence();
            // Initialize the Source Model element from the subordinate XML nodes
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Node Overridden Methods
        /// <summary>
        /// A template hint takes priority. Icon view gets the fixed geometry and any other template
        /// gets the list layout. A bounds hint alone only re-arranges the list view outputs, and
        /// any other hint does nothing.
        /// </summary>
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
        #endregion

        #region Icon View Layout
        private void SetIconViewGeometry()
        {
            // The size is reset to 40 by 40 while Left and Top are kept, so the node does not
            // move.
            Bounds = new SMRect(Left, Top, 40, 40);

            var inputTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // the input terminal
            inputTerminals[0].Hotspot = new SMPoint(0, 20);
        }
        #endregion

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is created with no terminal information passed in.
            return SetOccurrencePrimitive.Create(null);
        }
    }
}
