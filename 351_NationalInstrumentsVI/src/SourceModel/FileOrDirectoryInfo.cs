using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source Model element for the FileOrDirectoryInfo
    /// <para>FileOrDirectoryInfo node outputs information about the file or directory whose path is wired to the node.</para>
    /// </summary>
    
    public class FileOrDirectoryInfo : Node, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        private readonly OwnerComponentCollection _terminals;

        private const string ElementName = "FileOrDirectoryInfo";

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Contoso generated code.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Contoso generated code.")]
        private FileOrDirectoryInfo()
        {
            // Terminal indices come from this order. Every terminal property and every hotspot
            // assignment uses them, so the list cannot be reordered on its own.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"), 
                new NodeTerminal(Direction.Output, SolvaNia.Timestamp, "last mod"), 
                new NodeTerminal(Direction.Output, SolvaNia.Int64, "size"), 
                new NodeTerminal(Direction.Output, SolvaNia.Path, "path out"), 
                new NodeTerminal(Direction.Output, SolvaNia.Path, "resolved path"), 
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "directory"), 
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "shortcut"), 
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"), 
                new NodeTerminal(Direction.Input, SolvaNia.Path, "path")
            };
            // Geometry is set at construction so the node has bounds and hotspots before any view
            // hint is handled.
            SetIconViewGeometry();
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the ErrorOut Terminal of the Node, which can be used to chain the execution of subVIs using  error in and error out. The primary use of the error cluster is to detect errors as the program runs and reacts to any errors that might occur.//LVDoc
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// Gets the LastModified Terminal of the Node, which is the time the file or folder was last modified.//LVDoc
        /// </summary>
        public NodeTerminal LastModifiedTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// Gets the Size Terminal of the Node, which is the size of the file or folder in bytes.//LVDoc
        /// </summary>
        public NodeTerminal SizeTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// Gets the PathOut Terminal of the Node, which tells you the path used by CFURLGetFSRef.//LVDoc
        /// </summary>
        public NodeTerminal PathOutTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// Gets the ResolvedPathOut Terminal of the Node, which is where the input path points.  If the input path isn't a shortcut, then the resolved path is the same as the input path.//LVDoc
        /// </summary>
        public NodeTerminal ResolvedPathOutTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// Gets the IsDirectory Terminal of the Node, which returns TRUE if "path" refers to a directory, or FALSE if it refers to a file.//LVDoc
        /// </summary>
        public NodeTerminal IsDirectoryTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// Gets the IsShortcut Terminal of the Node, which returns TRUE if the path is in the form of a shortcut, or FALSE if it isn't..//LVDoc
        /// </summary>
        public NodeTerminal IsShortcutTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// Gets the ErrorIn Terminal of the Node, which can be used to chain the execution of subVIs using  error in and error out. The primary use of the error cluster is to detect errors as the program runs and reacts to any errors that might occur.//LVDoc
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        /// <summary>
        /// Gets the PathIn Terminal of the Node, which is the persistent file reference, whether it’s a path or an alias record..//LVDoc
        /// </summary>
        public NodeTerminal PathInTerminal
        {
            get { return (NodeTerminal)_terminals[8]; }
        }
        #endregion

        #region ModelCeption
        /// <summary>
        /// Gets the property symbol for the fixed node terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FileOrDirectoryInfo>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Gets the components that make up this Node.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Gets the XName used to serialize this element to XML.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        #endregion

        #region Factory functions
        /// <summary>
        /// Creates an instance of this element from the persisted format.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create this element.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FileOrDirectoryInfo Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize runs after the constructor, so the persisted state is applied over the
            // default terminals and geometry.
            FileOrDirectoryInfo obj = new FileOrDirectoryInfo();
            obj.Initialize(elementCreateInfo);
            return obj;
        }
        #endregion

        #region View hooks
        /// <summary>
        /// Initializes the element during the Formation/Parsing operation
        /// </summary>
        /// <param name="hints">The hints for this operation, such as whether this item is pasted or user initiated.</param>
        [SuppressMessage("Microsoft.Performance", "CA1818:DoNotConcatenateStringsInsideLoops", Justification = "Because this is generated code, this pattern has been agreed to be acceptable.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Because follow Contoso conventions.")]
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint triggers a full relayout for the current template. A bounds hint
            // alone only rearranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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

        /// <summary>
        /// This is the same 40x40 layout as the dialog node, with the same index-to-order coupling
        /// to the constructor's terminal list.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Cap size to 40x40
            Bounds = new SMRect(Left, Top, 40, 40);
            // These indices follow the constructor order, which here starts with the outputs.
            // Index 0 is error out and index 8 is the path input.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs run up the right edge (x = 40) from error out at y = 35 to path out at y =
            // 5. The inputs error in and path sit on the left edge at y = 35 and y = 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 15);
            terminals[3].Hotspot = new SMPoint(40, 5);
            // Resolved path and shortcut are placed on the bottom edge (y = 40), and directory on
            // the top edge (y = 0), even though all three are outputs.
            terminals[4].Hotspot = new SMPoint(25, 40);
            terminals[5].Hotspot = new SMPoint(25, 0);
            terminals[6].Hotspot = new SMPoint(15, 40);
            terminals[7].Hotspot = new SMPoint(0, 35);
            terminals[8].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Public dfir-related properties

        /// <summary>
        /// Builds the Dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>A built Dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled primitive is created without using terminalInfo or helper, so nothing
            // about the wiring is carried into it here.
            return FileOrDirectoryInfoPrimitive.Create(null);
        }
        #endregion
    }
}
