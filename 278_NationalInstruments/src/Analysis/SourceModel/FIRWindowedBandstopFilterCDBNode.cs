/*
 * Defines a diagram node whose required signal input and filtered output are both complex doubles.
 * It also has optional inputs that the alias table calls low and high cutoff frequency, number of
 * taps, reset, window type, window parameter, sampling frequency and error in, plus an error out.
 * Create runs the constructor, which sets Target, and then Init, which adds the eleven terminals
 * and calls the layout. While loading, AddParsedComponent swaps each default terminal for the
 * parsed terminal with the same identifier. BuildDfirNode passes the node to its compilation-side
 * counterpart.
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
    /// These attributes are identical to those on the DBL and 2D DBL array node classes, so this
    /// complex variant shares their overload name and export identifier.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedBandstopFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The same constant names the XML element in XmlElementName and in the parser factory
        /// attribute, which keeps writing and reading a node in step.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandstopFilterCDB";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Bandstop Filter (Scalar CDB).gvi");
        #region Persistence
        public override XName XmlElementName
        { 
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FIRWindowedBandstopFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction comes before Init, so Target is already set when the terminals are
            // added.
            var expandableBaseOctagonalNode = new FIRWindowedBandstopFilterCDBNode();
            expandableBaseOctagonalNode.Init(elementCreateInfo);
            return expandableBaseOctagonalNode;
        }
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // L0 to L4 run down the left edge at x=0, from y=5 to y=45 in steps of 10. Only L0 is
            // Required, and every later terminal is Optional.
            var node1 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, @"L0", new SMPoint(0.000000f, 5.000000f));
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
            // T0 to T2 sit across the top edge at y=0, at x=15, 25 and 35. The window-type input
            // uses a typedef from TypedefsForAnalysisNodes.
            var node6 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.000000f, 0.000000f));
            node6.Usage = TerminalUsage.Optional;
            AddComponent(node6);
            var node7 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, @"T1", new SMPoint(25.000000f, 0.000000f));
            node7.Usage = TerminalUsage.Optional;
            AddComponent(node7);
            var node8 = new NodeTerminal(Direction.Input, PFTypes.Double, @"T2", new SMPoint(35.000000f, 0.000000f));
            node8.Usage = TerminalUsage.Optional;
            AddComponent(node8);
            // R0 is a complex double like L0 and sits at y=5 opposite it. R4 sits at y=45 opposite
            // the error input L4.
            var node9 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, @"R0", new SMPoint(50.000000f, 5.000000f));
            node9.Usage = TerminalUsage.Optional;
            AddComponent(node9);
            var node10 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.000000f, 45.000000f));
            node10.Usage = TerminalUsage.Optional;
            AddComponent(node10);
            // B0 is the one terminal on the bottom edge, at (15, 50), and it is an input.
            var node11 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15.000000f, 50.000000f));
            node11.Usage = TerminalUsage.Optional;
            AddComponent(node11);
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Init has already created a terminal for every identifier, so each parsed terminal first
        /// removes its matching default. Otherwise, loading would leave two terminals with
        /// identifiers such as R0.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // When no existing terminal has the parsed identifier, nothing is removed and the
                // parsed terminal is simply added. Components that are not terminals skip the
                // search entirely.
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
            // The result is the compilation-layer class of the same name, built from this node and
            // the terminal info, with null as its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterCDBNode(this, null, terminalInfo);
        }
        #endregion
        #region Terminal aliases
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created on the first read and the same instance is returned
                // afterward, so one caller's changes are visible to every later caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key matches an identifier from Init; for example, T1 maps to "window
                    // type".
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
        public FIRWindowedBandstopFilterCDBNode()
        {
            // Target uses the double-colon form of the name that FunctionIdentifier holds with
            // single colons.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Bandstop Filter (Scalar CDB).gvi"));
        }
        #endregion
    }
}
#pragma warning restore 1591
