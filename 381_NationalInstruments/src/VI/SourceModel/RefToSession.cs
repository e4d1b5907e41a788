using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Sdf;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a RefToSession element.
    /// </summary>
    public class RefToSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The width in pixels of the terminals on diagram.
        /// </summary>
        public const float TerminalWidth = 10.0f;

        /// <summary>
        /// The height in pixels of the terminals on diagram.
        /// </summary>
        public const float TerminalHeight = 10.0f;

        /// <summary>
        /// The width in pixels of the node on diagram.
        /// </summary>
        public const float NodeWidth = 40.0f;

        /// <summary>
        /// The height in pixels of the node on diagram.
        /// </summary>
        public const float NodeHeight = 40.0f;

        /// <summary>
        /// The XML element name for this element.
        /// </summary>
        public const string ElementName = "RefToSessionNode";

        /// <summary>
        /// Initializes a new instance of the RefToSession node from the given element info.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The node element to use to create this node instance.
        /// </param>
        [XmlParserFactoryMethod("RefToSessionNode", Vocab.LabVIEWNamespaceName)]
        public static RefToSession Create(IElementCreateInfo elementCreateInfo)
        {
            RefToSession element = new RefToSession();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the RefToSession node from the given element info.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The node element to use to create this node instance.
        /// </param>
        /// <param name="refType">The type of the reference.</param>
        public static RefToSession Create(IElementCreateInfo elementCreateInfo, ValriTor refType)
        {
            RefToSession element = new RefToSession();
            // This replaces the Void-typed default input with one of the given reference type before
            // Init, and gives it its hotspot; the output keeps its UInt64 type.
            element._sessionInTerminal = new NodeTerminal(Direction.Input, refType, "VI Reference In");
            element.SetIconViewGeometry();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Not readonly, because the typed Create overload swaps this terminal after construction.
        /// </summary>
        private NodeTerminal _sessionInTerminal = new NodeTerminal(Direction.Input, PFTypes.Void, "VI Reference In");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "Error In");
        private readonly NodeTerminal _sessionOutTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt64, "VI Reference Out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "Error Out");

        /// <summary>
        /// Private default constructor.
        /// </summary>
        private RefToSession()
        {
            // Runs before the typed Create replaces the session input, which then runs it again.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the XML element name of this element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(RefToSession.ElementName, Vocab.LabVIEWNamespaceName); }
        }

        /// <summary>
        /// Gets the SessionIn terminal of the node.
        /// </summary>
        public NodeTerminal SessionInTerminal
        {
            get { return _sessionInTerminal; }
        }

        /// <summary>
        /// Gets the ErrorIn terminal of the node.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _errorInTerminal; }
        }

        /// <summary>
        /// Gets the SessionOut terminal of the node.
        /// </summary>
        public NodeTerminal SessionOutTerminal
        {
            get { return _sessionOutTerminal; }
        }

        /// <summary>
        /// Gets the ErrorOut terminal of the node.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _errorOutTerminal; }
        }

        #region Components

        /// <summary>
        /// Gets the list of component elements and children elements that are contained by this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The yield order is input, input, output, output; it is the order in which the
                // terminals are listed as components.
                yield return _sessionInTerminal;
                yield return _errorInTerminal;
                yield return _sessionOutTerminal;
                yield return _errorOutTerminal;
            }
        }

        /// <summary>
        /// Ensures this Node is correctly set up to adhear to Ensure hints as applicable
        /// </summary>
        /// <param name="hints">EnsureViewHints for the node that will be applied if applicable</param>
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

        /// <summary>
        /// Set up block diagram properties.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);

            // Poles
            _sessionInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 0);
            // Input slots 0 and 3 keep the session and error inputs apart on the left edge; the
            // outputs mirror them at slots 0 and 3 on the right edge at NodeWidth.
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 3);
            _sessionOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, NodeWidth, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, NodeWidth, 3);
        }

        /// <summary>
        /// A Tag for saving and retrieving attributes from this primitive
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<RefToSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Attempts to build a DFIR node from this plugin element.
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo object that holds references to the appropriate DFIR nodes terminals and whether they are lvtype or native.</param>
        /// <param name="helper">PluginNodeDfirBuilderHelper instance to allow for mutations.</param>
        /// <returns>DFIR node to be added to owning diagram.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The first argument is passed as null, and terminal mapping is left entirely to
            // terminalInfo.
            return new NationalInstruments.VI.Dfir.RefToSessionNode(null, terminalInfo);
        }
    }
}
