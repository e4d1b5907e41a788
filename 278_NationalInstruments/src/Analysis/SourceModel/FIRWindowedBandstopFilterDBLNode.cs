/*
 * Defines a diagram node with a required scalar double signal input and a scalar double filtered
 * output. Its optional inputs are the ones the alias table lists as cutoff frequencies, number of
 * taps, reset, window type and parameter, sampling frequency and error in, and it has an error
 * out. Create calls the constructor, which sets Target, then Init, which creates all eleven
 * terminals before laying them out. On load, AddParsedComponent replaces a default terminal with
 * the parsed one that shares its identifier. BuildDfirNode creates the matching compilation-side
 * node.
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
    /// This class has the same overload name and export identifier as the CDB and 2D DBL array node
    /// classes, grouping the scalar double variant with them.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandstopFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute both use this constant, so an element
        /// saved under this name is parsed back through Create.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandstopFilterDBL";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Bandstop Filter (Scalar DBL).gvi");
        #region Persistence
        public override XName XmlElementName
        { 
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FIRWindowedBandstopFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Because the constructor runs before Init, Target is set before any terminal exists.
            var expandableBaseOctagonalNode = new FIRWindowedBandstopFilterDBLNode();
            expandableBaseOctagonalNode.Init(elementCreateInfo);
            return expandableBaseOctagonalNode;
        }
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // Left column at x=0, one row every 10 units: y=5, 15, 25, 35, 45 for L0..L4. Only the
            // signal input is marked Optional; every other terminal is EditTime.
            var node1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(0.000000f, 5.000000f));
            // L0 is marked Required, and L1 through B0 below are all set to Optional.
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
            // T0, T1 and T2 lie along the top edge at y=0, at x=15, 25 and 35. T1 is typed by the
            // window-type typedef rather than a primitive.
            var node6 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.000000f, 0.000000f));
            node6.Usage = TerminalUsage.Optional;
            AddComponent(node6);
            var node7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, @"T1", new SMPoint(25.000000f, 0.000000f));
            node7.Usage = TerminalUsage.Optional;
            AddComponent(node7);
            var node8 = new NodeTerminal(Direction.Input, PFTypes.Double, @"T2", new SMPoint(35.000000f, 0.000000f));
            node8.Usage = TerminalUsage.Optional;
            AddComponent(node8);
            // The two outputs are at x=50. R0 is a double like L0 and sits at y=5, level with it,
            // while R4 sits at y=45, level with the error input L4.
            var node9 = new NodeTerminal(Direction.Output, PFTypes.Double, @"R0", new SMPoint(50.000000f, 5.000000f));
            node9.Usage = TerminalUsage.Optional;
            AddComponent(node9);
            var node10 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.000000f, 45.000000f));
            node10.Usage = TerminalUsage.Optional;
            AddComponent(node10);
            // B0 is an input placed by itself on the bottom edge at (15, 50).
            var node11 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15.000000f, 50.000000f));
            node11.Usage = TerminalUsage.Optional;
            AddComponent(node11);
            // Layout is called once, after all eleven terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Terminals read from XML would otherwise be added alongside the defaults from Init, so a
        /// saved L0 would leave two L0 terminals on the node.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by exact identifier. An unmatched parsed terminal is added without
                // removing anything, and non-terminal components pass straight to the base class.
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
            // This returns the compilation-layer class of the same name, built from this source
            // node and the terminal info, with null as its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterDBLNode(this, null, terminalInfo);
        }
        #endregion
        #region Terminal aliases
        /// <summary>
        /// This static field holds one dictionary for all instances of the class and stays null
        /// until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Once the dictionary is built, each later read returns that same instance, so any
                // changes made through it are kept for later callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are the eleven identifiers from Init; for example, B0 maps to
                    // "sampling frequency".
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
        public FIRWindowedBandstopFilterDBLNode()
        {
            // Target is the double-colon qualified form of the name that FunctionIdentifier stores
            // with single colons.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Bandstop Filter (Scalar DBL).gvi"));
        }
        #endregion
    }
}
#pragma warning restore 1591
