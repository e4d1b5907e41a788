/*
 * Declares a waveform node registered as an overload of NI:ScaleByPowerOf2. It has a double analog
 * waveform input x, an Int16 input n and a waveform output. It builds on the binary arithmetic
 * base class but keeps its own terminal list. The constructor creates the three terminals in a
 * fixed order, and the role accessors, icon hotspots and Components all index into that list.
 * Create constructs and then initializes, and Initialize also passes each terminal through
 * OnComponentInserted. The n terminal gets its own specific kind, and the node reports no error
 * terminals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [ExportOverloadInformation("NI:ScaleByPowerOf2")]
    public class WaveformScaleByPowerOf2 : WaveformBinaryArithmeticOperation, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Exposes this type's fixed terminal set as a property, persisted through the connected
        /// fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<WaveformScaleByPowerOf2>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private const string XTerminalIdentifier = "x";
        private const string NTerminalIdentifier = "n";
        /// <summary>
        /// Identifier of the output terminal; it also ends up in that terminal's documentation key.
        /// </summary>
        private const string OutputTerminalIdentifier = "x*2^n";

        /// <summary>
        /// Order is output, x, n, set once in the constructor; the role overrides below read fixed
        /// positions in it.
        /// </summary>
        private IReadOnlyList<NodeTerminal> _terminals;

        private const string ElementName = "WaveformScaleByPowerOf2";

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformScaleByPowerOf2 Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformScaleByPowerOf2 result = new WaveformScaleByPowerOf2();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Protected, so instances come from Create or a subclass.
        /// </summary>
        protected WaveformScaleByPowerOf2()
            : base(ElementName)
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, OutputTerminalIdentifier);
            var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, XTerminalIdentifier);
            // Built with the literal "n", which equals NTerminalIdentifier. TerminalSpecificKind
            // and the documentation lookup match on that constant, so the two values must stay the
            // same.
            var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16, "n");
            _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, xTerminal, yTerminal);
            // Lays out the icon at construction so all three terminals have hotspots before any
            // view hint.
            SetIconViewGeometryCustom();
        }

        protected void SetIconViewGeometryCustom()
        {
            // A 30 by 30 icon. The output sits at the middle of the right edge (30, 15). On the
            // left edge, n is placed higher at y = 5 and x lower at y = 20.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            var terminalsArray = _terminals.OfType<NodeTerminal>().ToArray();
            terminalsArray[0].Hotspot = new SMPoint(30, 15);
            terminalsArray[1].Hotspot = new SMPoint(0, 20);
            terminalsArray[2].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// These overrides map the base class's roles onto list positions: output at 0, x at 1, and
        /// n at 2 as the Y operand.
        /// </summary>
        public override NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        public override NodeTerminal YTerminal
        {
            get { return _terminals[2]; }
        }

        public override NodeTerminal XTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Both error terminal roles return null, so the node has no error in or error out.
        /// </summary>
        public override NodeTerminal ErrorInTerminal
        {
            get { return null; }
        }

        public override NodeTerminal ErrorOutTerminal
        {
            get { return null; }
        }

        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// After base initialization, each of the three terminals built in the constructor goes
        /// through OnComponentInserted, so the base handling for inserted children also runs for
        /// them.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            this.Components.ForEach(terminal => this.OnComponentInserted(terminal));
        }

        /// <summary>
        /// A template hint picks icon or list layout; a bounds hint alone moves the output back to
        /// the right edge.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometryCustom();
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

        /// <summary>
        /// For n the key is WaveformScaleByPowerOf2_n. Any other terminal uses its own identifier,
        /// giving WaveformScaleByPowerOf2_x for x and WaveformScaleByPowerOf2_x*2^n for the output.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            const string typeName = nameof(WaveformScaleByPowerOf2);
            if (terminal.TerminalIdentifier == NTerminalIdentifier)
                return ResourceBasedDocumentation.Retrieve(Host, this, typeName + "_" + NTerminalIdentifier);
            return ResourceBasedDocumentation.Retrieve(Host, this, typeName + "_" + terminal.TerminalIdentifier);
        }

        /// <summary>
        /// Only n gets a distinct kind, SpecificKind followed by ".n"; x and the output fall back
        /// to the base result.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == NTerminalIdentifier)
                return this.SpecificKind + "." + NTerminalIdentifier;
            return base.TerminalSpecificKind(terminal);
        }

        /// <summary>
        /// Terminal info and helper are ignored, and the dataflow node is created with a null
        /// argument.
        /// </summary>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformScaleByPowerOf2Node.Create(null);
        }
    }
}
