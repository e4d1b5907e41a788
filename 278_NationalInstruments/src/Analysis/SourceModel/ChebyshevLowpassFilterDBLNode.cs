/*
 * Defines the source-model node for the Chebyshev lowpass filter that works on a single double
 * sample, with a double signal input and a double filtered signal output. Construction through
 * Create sets the Scalar DBL .gvi target, then Init adds nine terminals and lays out the method
 * call. When a node is read back, AddParsedComponent removes the default terminal that shares a
 * parsed terminal's identifier before adding the parsed one. BuildDfirNode turns the node into its
 * compiler-side counterpart, and GetTerminalAliases lazily builds and caches friendly names for
 * the terminal identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Analysis.SourceModel;
using CLAM=NationalInstruments.Analysis.Math;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using LVBD = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{

    /// <summary>
    /// Shares its overload name and export identifier with the two complex Chebyshev lowpass nodes;
    /// this class uses double on L0 and R0.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Kept equal to the literal in Create's factory attribute so that elements written under
        /// this name are read back through Create.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilterDBL";

        /// <summary> 
        /// Change the default target name for the Chebyshev Lowpass Filter node  
        /// </summary> 
		public ChebyshevLowpassFilterDBLNode()
        {
            // The target comes from a double-colon qualified path ending in the Scalar DBL .gvi
            // file.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter (Scalar DBL).gvi"));
        }

        /// <summary> 
        /// Required XML element name for <see cref="XmlElementBase"/>. 
        /// </summary> 
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Refers to the same .gvi file as Target, using single colons as separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter (Scalar DBL).gvi");




        /// <summary> 
        /// Creates an instance of this element from an <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        [XmlParserFactoryMethod("ChebyshevLowpassFilterDBL", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new ChebyshevLowpassFilterDBLNode();
            // The constructor has already set Target by the time Init runs.
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary> 
        /// Initializes a new instance of this element based on the <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // L0 alone is Required; every other terminal is Normal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);

            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal2.Usage = TerminalUsage.Normal;
            AddComponent(terminal2);

            // Order is the only Int32 terminal; left-edge identifiers are L0, L1, L3 and L4, with
            // no L2.
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Normal;
            AddComponent(terminal3);

            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Normal;
            AddComponent(terminal4);

            // The filtered signal output at x 50 has the same double type as the L0 input.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Normal;
            AddComponent(terminal5);

            // Both B terminals lie on the bottom edge at y 50, B0 at x 15 and B1 at x 25.
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            terminal6.Usage = TerminalUsage.Normal;
            AddComponent(terminal6);

            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminal7.Usage = TerminalUsage.Normal;
            AddComponent(terminal7);

            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminal8.Usage = TerminalUsage.Normal;
            AddComponent(terminal8);

            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminal9.Usage = TerminalUsage.Normal;
            AddComponent(terminal9);

            // Runs once all nine terminals exist, so the layout includes every one of them.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> 
        /// This method is called by the parser when a new component has been parsed to allow the node  
        /// to be in control of when that occurs. 
        /// </summary> 
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If Init already made a terminal with this identifier, such as R0, it is removed
                // so the parsed R0 takes its place instead of sitting beside it.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            // Every parsed component ends up here, whether or not a terminal was removed.
            base.AddParsedComponent(component);
        }

        #region Dynamic Dispatch Methods

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compiler-side node of the same name in the LVBD namespace from this
            // node, null and the terminal info.
            return new LVBD.ChebyshevLowpassFilterDBLNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary> 
        /// This function returns a dictionary of terminal default names, containing:
        /// Key: Terminal default name
        /// Value: Terminal friendly name.
        /// </summary> 
        public static IDictionary<string, string> GetTerminalAliases
        {

            get
            {
                // Populated on the first call and reused afterwards, so callers all receive one
                // dictionary whose keys are the nine identifiers from Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Static, so the cached aliases are shared by every instance of this class and start as
        /// null.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

    }
}
