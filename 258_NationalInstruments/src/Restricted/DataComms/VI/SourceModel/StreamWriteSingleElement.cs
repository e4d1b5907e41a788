/*
 * Defines the diagram node that writes a single element to a stream: seven terminals with fixed
 * types, their icon layout, and how the node is built for compilation. The parser reaches the node
 * through Create, which runs the private constructor and then Init. Field initializers create the
 * terminals before the constructor body, which lays them out and creates the empty component
 * collection. Init then fills that collection, so Components stays empty until Init has run.
 * BuildDfirNode turns the source node into a StreamWriteSingleElementNode for the compiler.
 */
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using StreamBaseNode = NationalInstruments.Restricted.DataComms.VI.Dfir.StreamBaseNode;
using DataCommsBaseNode = NationalInstruments.DataComms.VI.Dfir.DataCommsBaseNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Implementation class for the StreamWrite Single Element.
    /// </summary>
    class StreamWriteSingleElement : StreamBase
    {
        #region Constructors

        /// <summary>
        /// Private constructor to disallow default instantiation.
        /// </summary>
        private StreamWriteSingleElement()
        {
            // The terminal fields are already built at this point, so their hotspots can be set
            // here.
            SetIconViewGeometry();
            // The collection is left empty here; Init adds the terminals once base.Init has run.
            _components = new OwnerComponentCollection(this);
        }
        /// <summary>Override for base Init method to add components collection. </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization must finish before the terminals are added as components.
            base.Init(info);

            // Inputs are added first, then outputs, in the same order as their hotspot slots.
            _components.Add(_refInTerminal);
            _components.Add(_dataInTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_timedOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>Creates a new Stream Write Single Element.</summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StreamWriteSingleElement Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to build the node, and
            // it must call Init before returning it.
            StreamWriteSingleElement streamWriteSingleElement = new StreamWriteSingleElement();
            streamWriteSingleElement.Init(elementCreateInfo);

            return streamWriteSingleElement;
        }
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// The xml element name of the primitive.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same ElementName and namespace as the factory attribute, so saved
                // elements parse back through Create.
                return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Stream reference input terminal.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }
        #endregion

        #region Component Members

        /// <summary>Gets the collection of components associated with this element. </summary>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }
        #endregion

        #region Base Member Overrides

        /// <summary>
        /// Returns the default source value to be used when autowiring.
        /// </summary>
        /// <param name="terminal">The terminal being autowired.</param>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only the Int32 timeout input gets a value of its own; it returns -1, boxed as an int
            // to match that type.
            if (terminal == _timeoutTerminal)
            {
                return -1;
            }
            else
            {
                // Every other terminal uses the base class default.
                return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Derived classes will implement this method to set the view. 
        /// </summary>
        /// <param name="hints">Hints indicating which view(s) to ensure.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Initialize wins when both flags are set; the icon template gets fixed geometry and
            // any other template gets the list layout.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }
                ArrangeListView();
                return;
            }

            // Runs only when Initialize is not set and rearranges only the outputs. With neither
            // flag set, nothing changes.
            if (hints.HasFlag(EnsureViewHints.ForUserEdit))
            {
                ArrangeListViewOutputs();
                return;
            }
        }

        /// <summary>
        /// Sets up the sizes of the icon and moves the terminals to agree with the new size.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and fixes the icon at 40 by 40.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // Inputs occupy slots 0 to 3 on the left edge.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u);
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1u);
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2u);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3u);

            // Outputs sit at x = 40, the icon width, and line up with their inputs: ref out at
            // slot 0 with ref in, timed out at 2 with timeout, and error out at 3 with error in.
            // Slot 1 stays empty on the right because there is no data output.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40.0f, 0u);
            _timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40.0f, 2u);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40.0f, 3u);
        }

        /// <summary>
        /// Builds a node for our StreamWriteSingleElement specialization.
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The builder's BuildSpec is turned into dependencies for the node, and the terminal
            // info from the caller is passed through unchanged.
            return new StreamWriteSingleElementNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
        #endregion

        #region Private

        private OwnerComponentCollection _components;
        /// <summary>
        /// The reference input and output share the write-stream reference type, so the reference
        /// passes through the node.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.WriteStreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        private readonly NodeTerminal _dataInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.ElementDataType, "data in");
        /// <summary>
        /// Int32 matches the boxed int that GetDefaultValueForTerminal returns for this terminal.
        /// </summary>
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.WriteStreamReferenceDataType, StreamBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _timedOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Shared by the parser factory attribute and XmlElementName.
        /// </summary>
        private const string ElementName = "StreamWriteSingleElement";
        /// <summary>
        /// Exposes the fixed set of node terminals as a property and serializes it with the
        /// connected-fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<StreamWriteSingleElement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
