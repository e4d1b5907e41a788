using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Creates a reference to a TDMS file that you open or create.
    /// </summary>
    public class TdmsOpen : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Private so that Create is the only entry point. Create runs Initialize after the nine
        /// terminals are built.
        /// </summary>
        private TdmsOpen()
        {
            // Outputs at indices 0-1 and inputs at 2-8. GetDefaultValueForTerminal switches on
            // these indices, so reordering silently moves the defaults.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "create index file"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "disable buffering"),
                new NodeTerminal(Direction.Input, VITypes.TDMSFileVersionEnum, "file format version"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, VITypes.TDMSByteOrderEnum, "byte order"),
                new NodeTerminal(Direction.Input, VITypes.TDMSFileOperationEnum, "operation"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "file path")
            };
            // Applies the icon layout at construction, before any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the NodeTerminal for the "error out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "error out" terminal.</value>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the NodeTerminal for the "tdms file out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "tdms file out" terminal.</value>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the NodeTerminal for the "create index file" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "create index file" terminal.</value>
        public NodeTerminal CreateIndexFileTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the NodeTerminal for the "disable buffering" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "disable buffering" terminal.</value>
        public NodeTerminal DisableBufferingTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the NodeTerminal for the "file format version" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "file format version" terminal.</value>
        public NodeTerminal FileFormatVersionTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the NodeTerminal for the "error in" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "error in" terminal.</value>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the NodeTerminal for the "byte order" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "byte order" terminal.</value>
        public NodeTerminal ByteOrderTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Gets the NodeTerminal for the "operation" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "operation" terminal.</value>
        public NodeTerminal OperationTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// Gets the NodeTerminal for the "file path" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "file path" terminal.</value>
        public NodeTerminal PathInTerminal  => (NodeTerminal)_terminals[8];
        #region Element

        /// <summary>
        /// the element name of the TDMS Open node.
        /// </summary>
        private const string ElementName = "TDMSOpen";

        /// <summary>
        /// Nine terminals in constructor order. The accessors cast by position.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Gets the components belonging to this element.
        /// </summary>
        /// <value>Member <see cref="ElementModelComponent"/>'s.</value>
        public override IEnumerable<Element> Components => _terminals;

        #endregion

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");


        /// <summary>
        /// this dependent node property is used to expose the node terminals for serialization.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TdmsOpen>(
                 PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Keyed on the terminal position, not its name, so it is tied to the constructor
            // order.
            switch (terminal.Index)
            {
                // "create index file" defaults to true.
                case 2: return true;
                // "disable buffering" defaults to true.
                case 3: return true;
                // "file format version": the integer 1 is converted to the terminal's runtime
                // type, so the default is the enum member whose underlying value is 1. Invariant
                // culture keeps the conversion independent of the machine locale.
                case 4: return Convert.ChangeType(1, terminal.DataType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);
                // "byte order": the integer 2 is converted the same way to the matching enum
                // member.
                case 6: return Convert.ChangeType(2, terminal.DataType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);

                // Outputs, "error in", "operation" and "file path" use the base defaults.
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="TdmsOpen"/> from the definition in xml.
        /// </summary>
        /// <param name="elementCreateInfo">the create info.</param>
        /// <returns>the <see cref="TdmsOpen"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TdmsOpen Create(IElementCreateInfo elementCreateInfo)
        {
            // Construct first so the terminals exist, then Initialize from the XML create info.
            var instance = new TdmsOpen();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node. A bounds-only change just re-arranges
            // the list-view outputs.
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

        /// <summary>
        /// 40x40 icon. Outputs sit on the right edge. "create index file" and "file format version"
        /// are on the top edge (y = 0), "disable buffering" is on the bottom edge (y = 40), and the
        /// other inputs are on the left edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            // The top-edge terminals use x = 25 and x = 15, so they do not overlap each other.
            terminals[2].Hotspot = new SMPoint(25, 0);
            terminals[3].Hotspot = new SMPoint(15, 40);
            terminals[4].Hotspot = new SMPoint(15, 0);
            terminals[5].Hotspot = new SMPoint(0, 35);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(0, 15);
            terminals[8].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The built primitive does not depend on terminal info or the helper.
            return TdmsOpenPrimitive.Create(null);
        }
    }
}
