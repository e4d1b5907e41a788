using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Butterworth Lowpass Filter NChan (DBL) VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Lowpass Filter")]
    public sealed class ButterworthLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifies the filtering function this overload binds to; it matches the Target path set
        /// in the constructor, but this one uses single colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Butterworth Lowpass Filter NChan (DBL).gvi".NotLocalized();

        /// <summary>
        /// Must equal the name given to XmlParserFactoryMethod on Create, or saved nodes will not
        /// be parsed back into this class.
        /// </summary>
        internal const string ElementName = "ButterworthLowpassFilter2DDBLArray";

        public ButterworthLowpassFilter2DDBLArrayNode() :
            base()
        {
            // Target uses double-colon separators as QualifiedName.Parse expects; keep it in step
            // with FunctionIdentifier.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Butterworth Lowpass Filter NChan (DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// The name of the XML element representing this type.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Called by Element's FromXml(XElement element) to construct an element from an XmlElement
        /// </summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements. </param>
        /// <returns>the new instance</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ButterworthLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are split so that the parser can build terminals from the
            // create info rather than in the constructor.
            ButterworthLowpassFilter2DDBLArrayNode node = new ButterworthLowpassFilter2DDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// This function contains instructions to initialize the element
        /// and should be re-implemented in each element class
        /// This is formerly done in the element constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Only the signal input is required; every other terminal may stay unwired. L2 is not
            // used, so the identifiers skip from L1 to L3.
            NodeTerminal signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
            signal.Usage = TerminalUsage.Required;
            this.AddComponent(signal);

            NodeTerminal cutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            cutoffFrequency.Usage = TerminalUsage.Normal;
            this.AddComponent(cutoffFrequency);

            NodeTerminal order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            order.Usage = TerminalUsage.Normal;
            this.AddComponent(order);

            NodeTerminal errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Normal;
            this.AddComponent(errorIn);

            NodeTerminal reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Normal;
            this.AddComponent(reset);

            // The output carries the same 2D double array type as the signal input.
            NodeTerminal filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            filteredSignal.Usage = TerminalUsage.Normal;
            this.AddComponent(filteredSignal);

            NodeTerminal errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Normal;
            this.AddComponent(errorOut);

            // Sampling frequency is added last but sits on the bottom edge; the identifier, not
            // the order of adds, is what ties it to the saved XML and the alias table.
            NodeTerminal samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            samplingFrequency.Usage = TerminalUsage.Normal;
            this.AddComponent(samplingFrequency);
            // Runs after all terminals exist so that layout sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces an existing terminal that has the same identifier as the parsed one.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Init has already made every terminal, so a parsed one with the same identifier
            // replaces it instead of sitting beside it as a duplicate. Non-terminal components
            // pass straight through.
            NodeTerminal parsedTerminal = component as NodeTerminal;

            if (parsedTerminal != null)
            {
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called when the node is being converted into DFIR.
        /// The node needs to provide a DFIR node which represents the operation
        /// or if there is no operation to be performed then the source terminals
        /// need to be unbufferd and sticky.
        /// </summary>
        /// <param name="terminalInfo">Plugin terminal information.</param>
        /// <param name="helper">Inteface to access the node and methodBody of DFIR being built.</param>
        /// <returns>A Dfir.Node or null</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built from this model node and the terminal info; the second
            // argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Maps terminal identifiers to display names; it must list every identifier made in Init.
        /// </summary>
        private static Dictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and then shared by all instances; the check is not
                // locked, so two first reads at once may each build the table.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }

                return _terminalAliases;
            }
        }
    }
}
