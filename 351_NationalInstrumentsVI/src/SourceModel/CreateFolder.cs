using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

using System;
using System.Collections.Generic;
using System.Linq;

using static NationalInstruments.SourceModel.Node;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a create folder node on a block diagram. 
    /// </summary>
    public class CreateFolder : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name when serialized in text-source
        /// </summary>
        private const string ElementName = "CreateFolder";
        /// <summary>
        /// Fixed at construction and never replaced. The accessors below depend on this exact
        /// order: error out, cancelled, created path, prompt, error in, path.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// NodeTerminal property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CreateFolder>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Default constructor. Initializes the CreateFolder element and its geometry. 
        /// </summary>
        private CreateFolder()
        {
            var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var cancelled = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "cancelled");
            var pathOut = new NodeTerminal(Direction.Output, SolvaNia.Path, "created path");

            var prompt = new NodeTerminal(Direction.Input, SolvaNia.String, "prompt (Create Folder)");
            var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var pathIn = new NodeTerminal(Direction.Input, SolvaNia.Path, "path (use dialog)");

            // This order is the terminal index contract that both the accessors and
            // SetIconViewGeometry rely on.
            _terminals = ReadOnlyList.Create(errorOut, cancelled, pathOut, prompt, errorIn, pathIn);

            //Set view geometry
            SetIconViewGeometry();
        }
        /// <summary>
        /// Returns all the components of the node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the xml element name of the CreateFolder
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates a new node with the given create info.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo for this new node.</param> 
        /// <returns>The new node.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CreateFolder Create(IElementCreateInfo elementCreateInfo)
        {
            var newCreateFolder = new CreateFolder();
            newCreateFolder.Initialize(elementCreateInfo);
            return newCreateFolder;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {

            // A template hint either restores the fixed icon layout or switches to the list
            // layout. A bounds hint with no template hint re-arranges only the list outputs.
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

        #region View Geometry
        private void SetIconViewGeometry()
        {
            // The node keeps its current Left and Top position and only its size is forced to
            // 40x40. Hotspots are offsets inside that box. Outputs sit on the right edge at x =
            // 40, inputs on the left edge at x = 0, and prompt sits on the top edge at (15, 0).
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 5);
            terminals[3].Hotspot = new SMPoint(15, 0);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        /// <summary>
        /// Builds a Dfir node for a CreateFolder.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo to build over.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper used to assist in building.</param>
        /// <returns>The Created Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive gets no source node or terminal info, so every node of this kind
            // builds an identical Dfir node.
            return CreateFolderPrimitive.Create(null);
        }

        #region Terminal Accessors
        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the cancelled terminal.
        /// </summary>
        public NodeTerminal CancelledTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets the path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the prompt terminal.
        /// </summary>
        public NodeTerminal PromptTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets the path in terminal.
        /// </summary>
        public NodeTerminal PathInTerminal => NodeTerminals.ElementAt(5);

        #endregion

        #region Override Terminal Support

        /// <summary>
        /// The string to use as the prompt override input.
        /// </summary>
        private const string PromptOverrideString = "prompt";
        /// <summary>
        /// The string to use as the path override input.
        /// </summary>
        private const string PathOverrideString = "path";

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the prompt and path inputs get their own kinds, such as
            // "<SpecificKind>.prompt". All other terminals fall back to the base kind.
            var specificTerminals = new[] { PromptTerminal, PathInTerminal };
            var specificTerminalKinds = new[] { $"{SpecificKind}.{PromptOverrideString}", $"{SpecificKind}.{PathOverrideString}" };

            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, specificTerminals,
                specificTerminalKinds, baseTerminal => base.TerminalSpecificKind(baseTerminal));
        }
        #endregion
    }
}
