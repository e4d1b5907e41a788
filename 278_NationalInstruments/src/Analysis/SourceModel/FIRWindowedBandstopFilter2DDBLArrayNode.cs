/*
 * Defines a diagram node whose required signal input and filtered output are 2D arrays of doubles,
 * plus optional inputs that the alias table names as cutoff frequencies, number of taps, reset,
 * window type and parameter, sampling frequency and error in, with an error out. Create runs the
 * constructor, which sets Target, and then Init, which adds the eleven terminals and lays them
 * out. When a saved node is loaded, AddParsedComponent lets each parsed terminal replace the
 * default with the same identifier. BuildDfirNode then hands the node to the compilation-side
 * class of the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
#pragma warning disable 1591
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Both attributes match those on FIRWindowedBandstopFilterCDBNode and
    /// FIRWindowedBandstopFilterDBLNode, so all three classes carry one overload name and one
    /// export identifier.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName is used both by XmlElementName and by the parser factory attribute on
        /// Create, so a node written under this name is read back through Create.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandstopFilter2DDBLArray";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Bandstop Filter NChan (DBL).gvi");
        #region Persistence
        public override XName XmlElementName
        { 
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FIRWindowedBandstopFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor runs first, so Target is set before Init adds any
            // terminals.
            var expandableBaseOctagonalNode = new FIRWindowedBandstopFilter2DDBLArrayNode();
            expandableBaseOctagonalNode.Init(elementCreateInfo);
            return expandableBaseOctagonalNode;
        }
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // The left column at x=0 holds L0 through L4 at y=5, 15, 25, 35 and 45. L0 is the only
            // Required terminal, and the other ten are Optional.
            var node1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, @"L0", new SMPoint(0.000000f, 5.000000f));
            node1.Usage = TerminalUsage.Required;
            AddComponent(node1);
            var node2 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0.000000f, 15.000000f));
            node2.Usage = TerminalUsage.Optional;
            AddComponent(node2);
            var node3 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L2", new SMPoint(0.000000f, 25.000000f));
            node3.Usage = TerminalUsage.Optional;
            AddComponent(node3);
            var node4 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0.000000f, 35.000000f));
            node4.Usage = TerminalUsage.Optional;
            AddComponent(node4);
            var node5 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0.000000f, 45.000000f));
            node5.Usage = TerminalUsage.Optional;
            AddComponent(node5);
            // The top edge at y=0 holds T0, T1 and T2 at x=15, 25 and 35. T1 uses the window-type
            // typedef rather than a primitive type.
            var node6 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.000000f, 0.000000f));
            node6.Usage = TerminalUsage.Optional;
            AddComponent(node6);
            var node7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, @"T1", new SMPoint(25.000000f, 0.000000f));
            node7.Usage = TerminalUsage.Optional;
            AddComponent(node7);
            var node8 = new NodeTerminal(Direction.Input, PFTypes.Double, @"T2", new SMPoint(35.000000f, 0.000000f));
            node8.Usage = TerminalUsage.Optional;
            AddComponent(node8);
            // The outputs sit at x=50: R0 at y=5 lines up with L0 and has the same 2D double array
            // type, and R4 at y=45 lines up with the error input L4.
            var node9 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, @"R0", new SMPoint(50.000000f, 5.000000f));
            node9.Usage = TerminalUsage.Optional;
            AddComponent(node9);
            var node10 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.000000f, 45.000000f));
            node10.Usage = TerminalUsage.Optional;
            AddComponent(node10);
            // B0 is an input placed alone on the bottom edge at (15, 50).
            var node11 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15.000000f, 50.000000f));
            node11.Usage = TerminalUsage.Optional;
            AddComponent(node11);
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Without the removal below, a terminal read from XML would sit beside the default that
        /// Init created with the same identifier, leaving, for example, two L0 terminals.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A parsed terminal whose identifier matches none of the existing ones is simply
                // added, and nothing is removed.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            };
            base.AddParsedComponent(component);
        }
        #endregion
        #region IDfirBuilderNodeProvider Members
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilter2DDBLArrayNode(this, null, terminalInfo);
        }
        #endregion
        #region Terminal aliases
        /// <summary>
        /// This static cache is shared by every instance of the class and is filled on the first
        /// read of GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers used in Init; for example, R4 maps to
                    // "error out".
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"low cutoff frequency";
                    _terminalAliases["L2"] = @"high cutoff frequency";
                    _terminalAliases["L3"] = @"number of taps";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["T1"] = @"window type";
                    _terminalAliases["T2"] = @"window parameter";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["R4"] = @"error out";
                    _terminalAliases["B0"] = @"sampling frequency";
                }
                return _terminalAliases;
            }
        }
        #endregion
        #region Constructors
        public FIRWindowedBandstopFilter2DDBLArrayNode()
        {
            // Target is parsed from a double-colon qualified name, while FunctionIdentifier holds
            // the same .gvi name with single colons.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Bandstop Filter NChan (DBL).gvi"));
        }
        #endregion
    }
}
#pragma warning restore 1591
