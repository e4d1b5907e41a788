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
    /// CDB (Scalar) Node for NI FIR Windowed Bandpass Filter (Scalar CDB).
    /// This node was built from ExportOverloadInformationAttribute to avoid an overly proxied node
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files use this name as the element tag, so renaming it stops existing files from
        /// loading through Create.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandpassFilterCDB";
        /// <summary>
        /// Built lazily on first read of GetTerminalAliases and shared by every instance of this
        /// node type.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Colon-separated form of the same function that the constructor's Target names with
        /// double colons; the two strings must stay in step.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:FIR Windowed Bandpass Filter (Scalar CDB).gvi".NotLocalized();

        public FIRWindowedBandpassFilterCDBNode()
        {
            // Every instance, including ones made by Create during loading, points at the scalar
            // complex-double overload before Init runs.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::FIR Windowed Bandpass Filter (Scalar CDB).gvi".NotLocalized());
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
        public static FIRWindowedBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            FIRWindowedBandpassFilterCDBNode element = new FIRWindowedBandpassFilterCDBNode();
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


            // 0.   Signal                   Input               Complex Double
            var terminalSignal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0f, 5));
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

            // 8.   Filtered signal          Output              Complex Double
            var terminalOutput = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5));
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

            // Runs once all eleven terminals exist, so the layout sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// <see cref="Element.AddParsedComponent"/> has more information.
        /// </summary>
        /// <param name="component">Parsed MoC for this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals pass straight to the base class untouched.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already added a terminal with every identifier, so a saved terminal
                // with the same identifier would otherwise give a duplicate.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    // Remove existing component before adding it from the parsed information.
                    RemoveComponent(existingComponent);
                }
            }
            // The parsed component is always added, whether or not it replaced a default one.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second constructor
            // argument.
            return new Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns a mapping between a <see cref="CT.SourceModel.Node"/> terminal source path and the appropriate LabVIEW terminal name for this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The check is not locked, so two threads reading first at the same moment may
                // each build the dictionary; both get the same contents.
                if (_terminalAliases == null)
                {
                   _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the identifiers given to the terminals in Init exactly; a
                    // terminal with no key here has no display name.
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
