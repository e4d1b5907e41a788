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
    /// ListFolder is a node that lists the folders and files found in a path.
    /// </summary>
    public class ListFolder : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "ListFolder";

        #region Static Property symbol definitions
        
        /// <summary>The NodeTerminals property symbol</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<ListFolder>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListFolder"/> class.
        /// </summary>
        private ListFolder()
        {
            #region Build the Forward Dataflow NodeTerminals and ViewInfo for ListFolder
            // The order here defines the index used by every terminal property and by
            // SetIconViewGeometry: outputs 0 to 3, then inputs 4 to 7. Reordering this list moves
            // terminals in saved files and on the icon.
            _terminals = new OwnerComponentCollection(this)
                             {
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Error, "error out"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.String, "folder names"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.String, "file names"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Path, "path out"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Int32, "datalog type"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "pattern"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Error, "error in"),
                                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Path, "path"),
                             };    
            SetIconViewGeometry();
            #endregion           
        }

        #region Public properties
        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0] as NodeTerminal;

        /// <summary>
        /// Gets the folder names terminal.
        /// </summary>
        public NodeTerminal FolderNamesTerminal => _terminals[1] as NodeTerminal;

        /// <summary>
        /// Gets the file names terminal.
        /// </summary>
        public NodeTerminal FileNamesTerminal => _terminals[2] as NodeTerminal;

        /// <summary>
        /// Gets the path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal => _terminals[3] as NodeTerminal;

        /// <summary>
        /// Gets the type terminal.
        /// </summary>
        public NodeTerminal TypeTerminal => _terminals[4] as NodeTerminal;

        /// <summary>
        /// Gets the pattern terminal.
        /// </summary>
        public NodeTerminal PatternTerminal => _terminals[5] as NodeTerminal;

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[6] as NodeTerminal;

        /// <summary>
        /// Gets the path in terminal.
        /// </summary>
        public NodeTerminal PathInTerminal => _terminals[7] as NodeTerminal;
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the model elements owned by this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XName to write to the Xml
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
        #endregion

        #region Constructors and Initializer
        /// <summary>
        /// Constructs a Model for the element part from the Xml.
        /// </summary>
        /// <remarks>
        /// The constructor doesn't support transactional or mergeable property setting which is
        /// why the parameters are implemented directly and not through the Attribute.
        /// </remarks>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns><see cref="ListFolder"/> instance</returns>
        [XmlParserFactoryMethod("ListFolder", "http://www.vendor.example/LabVIEW.VI")]
        public static ListFolder Create(IElementCreateInfo elementCreateInfo)
        {
            var folder = new ListFolder();
            folder.Initialize(elementCreateInfo);
            return folder;
        }        

        #endregion

        /// <summary>
        /// Ensures the view based on the hints.
        /// </summary>        
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out for the new template; a bounds-only change only
            // re-arranges the list view outputs.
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
            // Keeps the current position and sets a 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40, from error out at y 35 up to path out at y 5,
            // spaced 10 apart.
            terminals[0].Hotspot = new SMPoint(40f, 35f);
            terminals[1].Hotspot = new SMPoint(40f, 25f);
            terminals[2].Hotspot = new SMPoint(40f, 15f);
            terminals[3].Hotspot = new SMPoint(40f, 5f);
            // Datalog type is on the top edge and pattern on the bottom edge; error in and path
            // are on the left edge at y 35 and y 5, level with error out and path out.
            terminals[4].Hotspot = new SMPoint(25f, 0f);
            terminals[5].Hotspot = new SMPoint(15f, 40f);
            terminals[6].Hotspot = new SMPoint(0f, 35f);
            terminals[7].Hotspot = new SMPoint(0f, 5f);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Builds the DFIR node for the ListFolder, for compilation purposes.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node does not use the given terminal info or helper.
            return ListFolderPrimitive.Create(null);
        }
        #endregion IDfirBuilderNodeProvider Members
    }
}
