using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TestPanel;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>Resample (constant to variable) (Wfm CDB)</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToVariableSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name is written to saved files and matched by the parser factory attribute
        /// below, so renaming it stops existing documents from loading.
        /// </summary>
        internal const string ElementName = "ResampleConstantToVariableSingleChannelCDB";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable) (Wfm CDB).gvi");
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>Gets the terminal alias for "signal".</summary>
        public const string SignalTerminalName = "signal";
        /// <summary>Gets the terminal alias for "time".</summary>
        public const string TimeTerminalName = "time";
        /// <summary>Gets the terminal alias for "error in".</summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>Gets the terminal alias for "reset".</summary>
        public const string ResetTerminalName = "reset";
        /// <summary>Gets the terminal alias for "resampled signal".</summary>
        public const string ResampledSignalTerminalName = "resampled signal";
        /// <summary>Gets the terminal alias for "timestamps".</summary>
        public const string TimestampsTerminalName = "timestamps";
        /// <summary>Gets the terminal alias for "error out".</summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>Gets the terminal alias for "FIR filter specifications".</summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";
        /// <summary>Gets the terminal alias for "anti-aliasing".</summary>
        public const string AntiAliasingTerminalName = "anti-aliasing";
        /// <summary>Initializes a new instance of the ResampleConstantToVariableSingleChannelCDBNode class.</summary>
        public ResampleConstantToVariableSingleChannelCDBNode()
        {
            // Uses "::" separators, unlike the ":" form in FunctionIdentifier; the two strings are
            // parsed and used separately, so keep each in its own format.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable) (Wfm CDB).gvi"));
        }
        /// <summary>Gets the XML element name to be used when persisting this node instance.</summary>
        public override XName XmlElementName
        {
            get
            {
                // The namespace here must match the one in the XmlParserFactoryMethod attribute,
                // or saved nodes will not be found again on load.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>Creates an instance of the ResampleConstantToVariableSingleChannelCDBNode with the element that exists on the creation LinkedList.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ResampleConstantToVariableSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newInstance = new ResampleConstantToVariableSingleChannelCDBNode();
            // Init builds the terminal set; calling the constructor alone leaves the node with no
            // terminals.
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }
        /// <summary>Sets up the ResampleConstantToVariableSingleChannelCDBNode with the component that exists on the creation LinkedList.</summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Terminal identifiers such as "L0" are the persistence and alias keys; changing one
            // breaks saved wiring and the GetTerminalAliases lookup. A complex waveform comes in
            // and a plain complex 1D array goes out on R0, with the sample times on R1.
            var nodeTerminal0 = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f));
            // Only the signal input is required; every other terminal may be left unwired.
            nodeTerminal0.Usage = TerminalUsage.Required;
            AddComponent(nodeTerminal0);
            var nodeTerminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0.0f, 15.0f));
            nodeTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal1);
            var nodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            nodeTerminal4.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal4);
            var nodeTerminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            nodeTerminal5.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal5);
            var nodeTerminal6 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50.0f, 5.0f));
            nodeTerminal6.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal6);
            var nodeTerminal7 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50.0f, 15.0f));
            nodeTerminal7.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal7);
            var nodeTerminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal8.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal8);
            var nodeTerminal9 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15.0f, 50.0f));
            nodeTerminal9.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal9);
            var nodeTerminal10 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25.0f, 50.0f));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal10);
            // Layout runs once, after all terminals are added, so positions reflect the complete
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>Adds a parsed component to this node, replacing any terminal with the same identifier.</summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal with the same identifier replaces the default one from Init,
                // so a loaded node never holds two terminals with one identifier.
                var nodeTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (nodeTerminal != null)
                {
                    RemoveComponent(nodeTerminal);
                }
            }
            // Non-terminal components are passed through unchanged.
            base.AddParsedComponent(component);
        }
        /// <summary>Builds a Dfir node that represents a ResampleConstantToVariableSingleChannelCDBNode.</summary>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used; the compile-time node receives this design node and
            // the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableSingleChannelCDBNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Gets the dictionary that holds the terminal identifiers and the terminal names, so that the terminals of this method call can be identified correctly.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and cached in a static field; the same dictionary is
                // returned to every caller, so a change made through it affects all of them.
                // Values come from the public name constants so callers can match terminals
                // without repeating the strings.
                return _terminalAliases ?? (_terminalAliases = new Dictionary<string, string>
                {
                    [@"L0"] = SignalTerminalName,
                    [@"L1"] = TimeTerminalName,
                    [@"L4"] = ErrorInTerminalName,
                    [@"T0"] = ResetTerminalName,
                    [@"R0"] = ResampledSignalTerminalName,
                    [@"R1"] = TimestampsTerminalName,
                    [@"R4"] = ErrorOutTerminalName,
                    [@"B0"] = FIRFilterSpecificationsTerminalName,
                    [@"B1"] = AntiAliasingTerminalName,
                });
            }
        }
    }
}
