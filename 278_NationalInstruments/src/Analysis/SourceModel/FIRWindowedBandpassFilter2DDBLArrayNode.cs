using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// 2D DBL Array Node for NI FIR Windowed Bandpass Filter NChan (DBL).
    /// This node was built from ExportOverloadInformationAttribute to avoid an overly proxied node
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files use this name as the element tag, so renaming it stops existing files from
        /// loading through Create.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandpassFilter2DDBLArray";
        /// <summary>
        /// Built lazily on first read and kept apart from the other overloads, because each class
        /// has its own static field.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        private static readonly object _terminalAliasesLock = new object();
        /// <summary>
        /// Colon-separated form of the same NChan function that the constructor's Target names with
        /// double colons; keep both in step.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:FIR Windowed Bandpass Filter NChan (DBL).gvi".NotLocalized();

        public FIRWindowedBandpassFilter2DDBLArrayNode()
        {
            // Points every instance at the multi-channel overload that takes a two-dimensional
            // double array.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::FIR Windowed Bandpass Filter NChan (DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// Gets the XML element name for this element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates a new element of a particular type.
        /// </summary>
        /// <param name="elementCreateInfo">Instructions for constructing a new element.</param>
        /// <returns>An element of a particular type.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FIRWindowedBandpassFilter2DDBLArrayNode element = new FIRWindowedBandpassFilter2DDBLArrayNode();
            // Init builds the default terminals; when loading a file, AddParsedComponent then
            // swaps in the saved ones.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes this element.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);


            // 0.   Signal                   Input               2D Double Array
            var terminalSignal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5));
            // Only the signal is Required; every other terminal is Optional.
            terminalSignal.Usage = TerminalUsage.Required;
            AddComponent(terminalSignal);
            // 1.   Low Cutoff Frequency     Input               Double
            var terminalLowCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15));
            terminalLowCutoffFrequency.Usage = TerminalUsage.Optional;
            AddComponent(terminalLowCutoffFrequency);
            // 2.   High Cutoff Frequency    Input               Double
            var terminalHighCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25));
            terminalHighCutoffFrequency.Usage = TerminalUsage.Optional;
            AddComponent(terminalHighCutoffFrequency);
            // 3.   Number of taps              Input               I32
            var terminalNumberOfTaps = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35));
            terminalNumberOfTaps.Usage = TerminalUsage.Optional;
            AddComponent(terminalNumberOfTaps);
            // 4.   Error in                 Input               Error
            var terminalErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45));
            terminalErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(terminalErrorIn);
            // 5.   Reset                  Input               Boolean
            var terminalReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0));
            terminalReset.Usage = TerminalUsage.Optional;
            AddComponent(terminalReset);
            // 6.   Window type              Input               Enum TypedefsForAnalysisNodes.WindowType
            var terminalWindowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0));
            terminalWindowType.Usage = TerminalUsage.Optional;
            AddComponent(terminalWindowType);
            // 7.   Window parameter       Input                Double
            var terminalWindowParameter = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0));
            terminalWindowParameter.Usage = TerminalUsage.Optional;
            AddComponent(terminalWindowParameter);

            // 8.   Filtered signal          Output              2D Double Array
            var terminalOutput = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            terminalOutput.Usage = TerminalUsage.Optional;
            AddComponent(terminalOutput);
            // 9.   Error out                Output              Error
            var terminalErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminalErrorOut.Usage = TerminalUsage.Optional;
            AddComponent(terminalErrorOut);
            // 10.  Sampling Frequency       Input               Double
            var terminalSamplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            terminalSamplingFrequency.Usage = TerminalUsage.Optional;
            AddComponent(terminalSamplingFrequency);

            // Runs after every terminal is added, so the layout covers all eleven.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// <see cref="Element.AddParsedComponent"/> has more information.
        /// </summary>
        /// <param name="component">Parsed MoC for this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals go straight to the base class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init already made a terminal for each identifier, so the parsed one replaces it
                // instead of sitting beside it.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    // Remove existing component before adding it from the parsed information.
                    RemoveComponent(existingComponent);
                }
            }
            // The parsed component is always added, whether or not a default terminal was removed.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is unused, and null is passed as the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns a mapping between a <see cref="CT.SourceModel.Node"/> terminal source path and the appropriate LabVIEW terminal name for this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The check and the build run under one lock, so the map is filled once before any
                // caller reads it.
                lock (_terminalAliasesLock)
                {
                if (_terminalAliases == null)
                {
                   _terminalAliases = new Dictionary<string, string>();
                    // Keys must equal the identifiers set in Init; the display names match the
                    // other overloads word for word.
                    _terminalAliases["L0"] = "signal";
                   _terminalAliases["L1"] = "low cutoff frequency";
                   _terminalAliases["L2"] = "high cutoff frequency";
                   _terminalAliases["L3"] = "number of taps";
                   _terminalAliases["L4"] = "error in";
                   _terminalAliases["T0"] = "reset";
                   _terminalAliases["T1"] = "window type";
                   _terminalAliases["T2"] = "window parameter";
                   _terminalAliases["R0"] = "filtered signal";
                   _terminalAliases["R4"] = "error out";
                   _terminalAliases["B0"] = "sampling frequency";
                   
                }   
                return _terminalAliases;
                }
            }
        }
    }
}
