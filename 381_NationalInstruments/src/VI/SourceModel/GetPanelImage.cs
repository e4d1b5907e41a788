using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using XmlParser = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// VI.GetPanelImage node
    /// </summary>
    public class GetPanelImage :
        NationalInstruments.SourceModel.Node,
        IDfirBuilderNodeProvider
    {
        #region XML Constants

        /// <summary>
        /// Element name for this node.
        /// </summary>
        private const string ElementName = "GetPanelImage";

        #endregion

        #region Local Terminal
        private OwnerComponentCollection _components;
        #endregion

        #region Element Properties

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // The component collection is created lazily on first access, so every caller shares
            // the one instance owned by this node.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        #region Factory

        /// <summary>
        /// Creates a View object from XML when reading a .vi or subVI.
        /// </summary>
        /// <param name="elementCreateInfo">The element info.</param>
        /// <returns>The new object.</returns>
        [XmlParser(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static GetPanelImage Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetPanelImage();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Don't call this constructor. Use the factory method <see cref="Create"/>
        /// </summary>
        protected GetPanelImage()
        {
        }
        #endregion

        #region DFIR Creation

        /// <summary>
        /// Creates the dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Get Panel Image node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike the control-reference nodes, this compiler node is built from the incoming
            // terminal info rather than from a proxy type.
            return VI.Dfir.GetPanelImageNode.Create(null, terminalInfo);
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint means the view mode changed, so the whole layout is rebuilt for
            // either the icon or the list view; a bounds-only change only re-routes list view
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    // If the user goes into list view bay just changing the icon, we need to fix bend points
                    ArrangeListViewOutputs();
                }
            }
        }

        /// <summary>
        /// Initializes the specified owner with element information.
        /// </summary>
        /// <param name="info">The element info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs first, then terminals are added, and geometry is set last
            // because it indexes into the terminals just added.
            base.Init(info);

            // Terminals are added in the order the terminal info produces them; the index-based
            // properties and hotspots in this class depend on that order.
            foreach (NodeTerminal terminal in VI.Dfir.GetPanelImageNode.CreateTerminalInfo().CreateSourceModelTerminals())
            {
                this.AddComponent(terminal);
            }

            SetIconViewGeometry();
        }
        #endregion

        #region Icons
        /// <summary>
        /// Fixed 40 by 40 icon: reference and error terminals sit on the left and right edges at
        /// heights 5 and 15, and the image output sits on the right edge at 35.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Width = 40;
            Height = 40;

            // Requires at least five terminals; with fewer, ElementAt throws.
            this.Terminals.ElementAt(0).Hotspot = new SMPoint(0, 5);
            this.Terminals.ElementAt(1).Hotspot = new SMPoint(Width, 5);

            this.Terminals.ElementAt(2).Hotspot = new SMPoint(0, 15);
            this.Terminals.ElementAt(3).Hotspot = new SMPoint(Width, 15);

            this.Terminals.ElementAt(4).Hotspot = new SMPoint(Width, 35);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        /// <value>
        /// The reference in terminal.
        /// </value>
        public NodeTerminal ReferenceInTerminal
        {
            // These accessors index by position, so they stay correct only while terminal creation
            // keeps the reference, error and image order.
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// Gets the reference out terminal.
        /// </summary>
        /// <value>
        /// The reference out terminal.
        /// </value>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// Gets the error in clusters terminal.
        /// </summary>
        /// <value>
        /// The error in data terminal.
        /// </value>
        public NodeTerminal ErrorInTerminal
        {
            get { return NodeTerminals.ElementAt(2); }
        }

        /// <summary>
        /// Gets the error out clusters terminal.
        /// </summary>
        /// <value>
        /// The error out clusters terminal.
        /// </value>
        public NodeTerminal ErrorOutTerminal
        {
            get { return NodeTerminals.ElementAt(3); }
        }

        /// <summary>
        /// Gets the image terminal.
        /// </summary>
        /// <value>
        /// The image Data terminal.
        /// </value>
        public NodeTerminal ImageDataTerminal
        {
            get { return NodeTerminals.ElementAt(4); }
        }
        #endregion
    } // end class GetPanelImage
} // end namespace NationalInstruments.VI.SourceModel
