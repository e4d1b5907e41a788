namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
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
    /// Class representing the TDMSFlush node
    /// <para/>
    /// The TDMSFlush Node is responsible for forcing a flush of samples to disk for TDMS file. All belonging samples will be written to disk.  
    /// </summary>
    public class TdmsFlush : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The property symbols of the node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<TdmsFlush>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The XML element name of the node.
        /// </summary>
        private const string ElementName = "TDMSFlush";

        /// <summary>
        /// The node terminals.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdmsFlush"/> class.
        /// </summary>
        private TdmsFlush()
        {
            // The order of terminal creation fixes their indexes 0 to 3, and the terminal
            // properties and the hotspot layout both depend on that order.
            NodeTerminal errorOut = new NodeTerminal(
                Direction.Output,
                SolvaNia.Error,
                "error out");
            // The reference is passed through to an output, so it can be chained to a later node
            // after the flush.
            NodeTerminal referenceOut = new NodeTerminal(
                Direction.Output,
                VITypes.TDMSFileRefnum,
                "tdms file out");
            NodeTerminal errorIn = new NodeTerminal(
                Direction.Input,
                SolvaNia.Error,
                "error in");
            NodeTerminal referenceIn = new NodeTerminal(
                Direction.Input,
                VITypes.TDMSFileRefnum,
                "tdms file");
            // The list is read-only and fixed, in line with the fixed node terminals property
            // declared above.
            _terminals = ReadOnlyList.Create(errorOut, referenceOut, errorIn, referenceIn);
            // The iconic layout is applied immediately so the node is usable before any view hint
            // is received.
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
        /// Gets the file reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the file reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <inheritDoc />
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
        public static TdmsFlush Create(
            IElementCreateInfo elementCreateInfo)
        {
            TdmsFlush newElement = new TdmsFlush();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Update the geometry to reflect the view/listview representation.
        /// </summary>
        /// <param name="hints"> Hints for what portion of the node to regenerate. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // One of the two hints must be set, otherwise no branch runs and the geometry is left
            // unchanged.
            Debug.Assert(hints.HasBoundsHint() || hints.HasTemplateHint());

            // Template changes are handled first and take priority over a bounds hint passed
            // together with them.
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
                // With only a bounds hint, the node keeps its template and re-arranges its list
                // view outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets and arranges the terminals for the iconic view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon measures 40 by 40: inputs are on the left edge at x 0, outputs on the right
            // edge at x 40, with errors at y 35 and references at y 5.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Indexes 0 to 3 below must match the order given in the constructor.
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(40, 35); // Error Out
            nodeTerminals[1].Hotspot = new SMPoint(40, 5); // File reference Out
            nodeTerminals[2].Hotspot = new SMPoint(0, 35); // Error In
            nodeTerminals[3].Hotspot = new SMPoint(0, 5); // File reference In
        }

        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compilation ignores both arguments and always creates the same primitive.
            return TdmsFlushPrimitive.Create(null);
        }
    }
}
