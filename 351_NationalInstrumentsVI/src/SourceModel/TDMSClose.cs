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
    /// Class representing the TDMSClose node
    /// <para/>
    /// The TDMSClose Node is responsible for closing a reference to a TDMS file.
    /// </summary>
    public class TdmsClose : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The property symbols of the node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<TdmsClose>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The XML element name of the node.
        /// </summary>
        private const string ElementName = "TDMSClose";

        /// <summary>
        /// The node terminals.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdmsClose"/> class.
        /// </summary>
        private TdmsClose()
        {
            // The order in which the terminals are listed sets their index in _terminals, and the
            // terminal properties and SetIconViewGeometry both read them by that index, so a
            // reordering must be applied in all three places.
            var errorOut = new NodeTerminal(
                Direction.Output,
                SolvaNia.Error,
                "error out");
            var pathOut = new NodeTerminal(
                Direction.Output,
                SolvaNia.Path,
                "file path out");
            var errorIn = new NodeTerminal(
                Direction.Input,
                SolvaNia.Error,
                "error in");
            var referenceIn = new NodeTerminal(
                Direction.Input,
                VITypes.TDMSFileRefnum,
                "tdms file");
            // A fixed read-only list matches the fixed node terminals property, so no terminal can
            // be added or removed after construction.
            _terminals = ReadOnlyList.Create(errorOut, pathOut, errorIn, referenceIn);
            // The iconic layout is applied at construction so the node has bounds and hotspots
            // before any view hint arrives.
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
        /// Gets the file path out terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal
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

        /// <summary>
        /// Exposes the four terminals as the node's child elements in the same order as _terminals.
        /// </summary>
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
        public static TdmsClose Create(
            IElementCreateInfo elementCreateInfo)
        {
            var newElement = new TdmsClose();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // Callers are expected to pass at least a bounds hint or a template hint, and with
            // neither the method does nothing.
            Debug.Assert(hints.HasBoundsHint() || hints.HasTemplateHint());

            // A template hint takes precedence, so when both hints are given only the template
            // branch runs.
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
                // A bounds-only change keeps the current template and re-arranges just the list
                // view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40 units, and the hotspot coordinates below are relative to this
            // box: x 0 is the left edge for inputs and x 40 is the right edge for outputs.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Indexes 0 to 3 here must follow the order used in the constructor.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(40, 35); // Error Out
            nodeTerminals[1].Hotspot = new SMPoint(40, 5); // File Path Out
            nodeTerminals[2].Hotspot = new SMPoint(0, 35); // Error In
            nodeTerminals[3].Hotspot = new SMPoint(0, 5); // Reference In
        }

        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compilation does not depend on the terminal info or the helper, and always yields
            // the same primitive.
            return TdmsClosePrimitive.Create(null);
        }
    }
}
