/*
 * Supplies the shared structure for waveform arithmetic nodes: two analog-waveform operands, a
 * waveform result, and an error in/error out pair. Subclasses pass their XML element name to the
 * constructor and must call InitializeTerminal before SetIconViewGeometry, Components or any
 * terminal accessor, since all of them read _terminals, which that call fills. The element name
 * also serves as the documentation key for the node and its result terminal, while the other
 * terminals share keys under the Waveform prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Binary arithmetic or logical operation that work on only waveforms
    /// </summary>
    public abstract class WaveformBinaryArithmeticOperation : Node
    {
        /// <summary>
        /// Set by the constructor; used for the XML element name and for documentation keys.
        /// </summary>
        private string _elementName;
        /// <summary>
        /// Filled only by InitializeTerminal, in the order output, X, Y, error in, error out.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;
        private const string SharedResourceRetrievalName = "Waveform";
        /// <summary>
        /// Remembered so CreateDocumentationForTerminal can recognise the result terminal by
        /// identifier.
        /// </summary>
        private string _outputTerminalIdentifier;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(_elementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="elementName">XML Element name</param>
        protected WaveformBinaryArithmeticOperation(string elementName)
        {
            _elementName = elementName;
        }

        /// <summary>
        /// Initializes the terminals
        /// </summary>
        /// <param name="xTerminalIdentifier">Identifier for the X terminal</param>
        /// <param name="yTerminalIdentifier">Identifier for the Y terminal</param>
        /// <param name="outputTerminalIdentifier">Identifier for the Output terminal</param>
        protected void InitializeTerminal(string xTerminalIdentifier, string yTerminalIdentifier, string outputTerminalIdentifier)
        {
            var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, xTerminalIdentifier);
            var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, yTerminalIdentifier);
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, outputTerminalIdentifier);
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");

            // The output is stored first, ahead of the operands; the accessors and hotspot indexes
            // below follow this order.
            _terminals = ReadOnlyList.Create(outputTerminal, xTerminal, yTerminal, errorInTerminal, errorOutTerminal);
            _outputTerminalIdentifier = outputTerminalIdentifier;
        }

        /// <summary>
        /// Sets the X, Y and Output connectors
        /// </summary>
        protected void SetIconViewGeometry()
        {
            // Fixes the icon at 30 by 40: X at (0, 5), Y at (0, 20) and error in at (0, 35) on the
            // left edge, the output at (30, 15) and error out at (30, 35) on the right edge.
            Bounds = new SMRect(Left, Top, 30f, 40f);
            Terminal[] array = _terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
            array[1].Hotspot = new SMPoint(0f, 5f);
            array[2].Hotspot = new SMPoint(0f, 20f);
            array[0].Hotspot = new SMPoint(30f, 15f);
            array[3].Hotspot = new SMPoint(0f, 35f);
            array[4].Hotspot = new SMPoint(30f, 35f);
        }

        /// <summary>
        /// Gets the Output node terminal
        /// </summary>
        public virtual NodeTerminal OutputTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the Y node terminal
        /// </summary>
        public virtual NodeTerminal YTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the X node terminal
        /// </summary>
        public virtual NodeTerminal XTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the error in node terminal
        /// </summary>
        public virtual NodeTerminal ErrorInTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <summary>
        /// Gets the error out node terminal
        /// </summary>
        public virtual NodeTerminal ErrorOutTerminal
        {
            get
            {
                return _terminals[4];
            }
        }

        /// <summary>
        /// Children of this node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // After base initialization, each terminal is passed to OnComponentInserted, since the
            // terminals were created before the node was initialized.
            Components.ForEach(terminal => OnComponentInserted(terminal));
        }
        
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints switch between the icon geometry above and the list view; a
            // bounds-only hint moves outputs to the right side, and no hint leaves the node
            // unchanged.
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
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return ResourceBasedDocumentation.Retrieve(Host, this, _elementName);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The result terminal maps to the element name plus _Result, so WaveformAdd's o
            // terminal uses WaveformAdd_Result; every other terminal uses Waveform_ plus its
            // identifier, such as Waveform_c0t0v or Waveform_error in.
            if (terminal.TerminalIdentifier == _outputTerminalIdentifier)
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, _elementName + "_Result");
            }

            return ResourceBasedDocumentation.Retrieve(Host, this, SharedResourceRetrievalName + "_" + terminal.TerminalIdentifier);
        }
    }
}
