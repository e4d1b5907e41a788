/*
 * Defines the source-model node for the Chebyshev lowpass filter whose signal input and filtered
 * signal output are one-dimensional complex double arrays. Create builds the node: the constructor
 * sets the target .gvi name, then Init adds nine terminals and lays out the method call. When a
 * saved node is loaded, AddParsedComponent replaces each default terminal with the parsed terminal
 * that has the same identifier. BuildDfirNode hands the node to the compiler-side class of the
 * same name, and GetTerminalAliases maps terminal identifiers to display names through a lazily
 * built static dictionary.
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
    /// The Chebyshev lowpass node classes in this folder export the same overload name and export
    /// identifier; this one differs by using complex double arrays on L0 and R0.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local name of the persisted XML element; the factory attribute on Create repeats it as a
        /// literal, so the two must stay identical for saved nodes to load through Create.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilterCDBArray";

        /// <summary> 
        /// Change the default target name for the Chebyshev Lowpass Filter node  
        /// </summary> 
		public ChebyshevLowpassFilterCDBArrayNode()
        {
            // The target is a qualified name parsed from a double-colon path ending in the array
            // CDB .gvi file.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter (CDB).gvi"));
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
        /// Names the same .gvi file as the constructor's Target, written with single-colon
        /// separators instead of double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter (CDB).gvi");




        /// <summary> 
        /// Creates an instance of this element from an <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        [XmlParserFactoryMethod("ChebyshevLowpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevLowpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new ChebyshevLowpassFilterCDBArrayNode();
            // Init runs after the constructor, so Target is already set when the terminals are
            // created and laid out.
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary> 
        /// Initializes a new instance of this element based on the <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Signal input on the left edge; it is the only terminal marked Required, and every
            // other terminal is Normal.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);

            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal2.Usage = TerminalUsage.Normal;
            AddComponent(terminal2);

            // The identifiers on the left edge are L0, L1, L3 and L4; no L2 terminal is created.
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Normal;
            AddComponent(terminal3);

            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Normal;
            AddComponent(terminal4);

            // Filtered signal output on the right edge at x 50, with the same array type as the L0
            // input.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Normal;
            AddComponent(terminal5);

            // Sampling frequency B0 and passband ripple B1 both sit on the bottom edge at y 50.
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

            // Layout runs once, after all nine terminals are added, so the method call is laid out
            // against the complete terminal set.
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
                // Init has already created default terminals; a parsed terminal with identifier
                // L1, for example, first removes the default L1 so the node never holds two
                // terminals with that identifier.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components and parsed terminals alike are always added here, after any
            // duplicate has been removed.
            base.AddParsedComponent(component);
        }

        #region Dynamic Dispatch Methods

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node from the LVBD namespace, passing this source node,
            // null and the terminal info.
            return new LVBD.ChebyshevLowpassFilterCDBArrayNode(this, null, terminalInfo);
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
                // Built on first access and cached in the static field, so later calls return the
                // same dictionary; its keys are exactly the nine terminal identifiers created in
                // Init.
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
        /// Static, so every instance of this class shares one alias dictionary; it stays null until
        /// the getter first runs.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

    }
}
