namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using NationalInstruments;
    using NationalInstruments.Common;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.Linking;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.DataTypes;
    using NationalInstruments.VI.Dfir;
    using DfirNode = NationalInstruments.Dfir.Node;

    /// <summary>
    /// Class representing the TDMS Defragment node.
    /// <para/>
    /// The TDMS Defragment node consolidates separate segments for the specified TDMS file. 
    /// Consolidation of segments can improve read performance. You can write to the file 
    /// after you run this node. The node does not consolidate the newly added segments. 
    /// If the segments are contiguous, this node still runs successfully, no error occurs; however, you should not use the node on a contiguous TDMS file, such as an index file.
    /// </summary>
    public class TdmsDefragment : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The property symbols of the node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<TdmsDefragment>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The XML element name of the node.
        /// </summary>
        private const string ElementName = "TDMSDefragment";

        /// <summary>
        /// The node terminals.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdmsDefragment"/> class.
        /// </summary>
        private TdmsDefragment()
        {
            // The terminal order here sets each terminal's index, and the index properties and
            // SetIconViewGeometry rely on it: error out is 0, error in is 1 and file path is 2.
            NodeTerminal errorOut = new NodeTerminal(
                Direction.Output,
                SolvaNia.Error,
                "error out");
            NodeTerminal errorIn = new NodeTerminal(
                Direction.Input,
                SolvaNia.Error,
                "error in");
            // The file is given by path rather than by a file reference, and no path or reference
            // output exists.
            NodeTerminal pathIn = new NodeTerminal(
                Direction.Input,
                SolvaNia.Path,
                "file path");
            // With three terminals the valid indexes are 0 to 2, and adding a terminal requires a
            // new hotspot below.
            _terminals = ReadOnlyList.Create(errorOut, errorIn, pathIn);
            // The iconic geometry is set at construction so a fresh node has bounds and hotspots
            // before EnsureView runs.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the file path in terminal.
        /// </summary>
        public NodeTerminal PathInTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritDoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }


        /// <summary>
        /// Parsing factory method.
        /// </summary>
        /// <param name="elementCreateInfo"> Element create info. </param>
        /// <returns> A newly created element. </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TdmsDefragment Create(
            IElementCreateInfo elementCreateInfo)
        {
            TdmsDefragment newElement = new TdmsDefragment();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Update the geometry to reflect the view/listview representation.
        /// </summary>
        /// <param name="hints"> Hints for what portion of the node to regenerate. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // At least one of the two hints is expected, and with neither the method changes
            // nothing.
            Debug.Assert(hints.HasBoundsHint() || hints.HasTemplateHint());

            // A template hint is checked first, so when both hints are present the bounds-only
            // branch is skipped.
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
                // Only the outputs are re-arranged when the bounds change under the current
                // template.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets and arranges the terminals for the iconic view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon box is 40 by 40: outputs sit at x 40 and inputs at x 0, and y 35 is the
            // bottom row while y 5 is the top row.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(40, 35); // Error Out
            nodeTerminals[1].Hotspot = new SMPoint(0, 35); // Error In
            // The file path takes the top-left slot, the same slot the reference input uses on the
            // other nodes.
            nodeTerminals[2].Hotspot = new SMPoint(0, 5); // File Path
        }

        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper arguments are not used, and the primitive is created
            // the same way for every instance.
            return TdmsDefragmentPrimitive.Create(null);
        }
    }
}
