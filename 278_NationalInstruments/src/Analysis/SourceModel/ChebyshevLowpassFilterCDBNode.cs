/*
 * Defines the source-model node for the Chebyshev lowpass filter that takes a single complex
 * double sample as its signal and returns a single complex double as its filtered signal. Create
 * calls the constructor, which sets the Scalar CDB .gvi target, and then Init, which adds nine
 * terminals and lays out the call. During loading, AddParsedComponent swaps a default terminal for
 * a parsed terminal with the same identifier. BuildDfirNode produces the matching compiler-side
 * node, and GetTerminalAliases returns a cached static map from terminal identifier to friendly
 * name.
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
    /// Exported under the same overload name and export identifier as the array and DBL Chebyshev
    /// lowpass nodes; here L0 and R0 carry a scalar complex double.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name literal in the XmlParserFactoryMethod attribute on Create,
        /// or saved elements of this name will not map back to that factory.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilterCDB";

        /// <summary> 
        /// Change the default target name for the Chebyshev Lowpass Filter node  
        /// </summary> 
		public ChebyshevLowpassFilterCDBNode()
        {
            // Parses a double-colon qualified path that ends in the Scalar CDB .gvi file.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter (Scalar CDB).gvi"));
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
        /// Same .gvi file as Target but with single-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter (Scalar CDB).gvi");




        /// <summary> 
        /// Creates an instance of this element from an <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        [XmlParserFactoryMethod("ChebyshevLowpassFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevLowpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new ChebyshevLowpassFilterCDBNode();
            // Init is called only after construction has set Target.
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary> 
        /// Initializes a new instance of this element based on the <see cref="IElementCreateInfo"/>. 
        /// </summary> 
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The only Required terminal; all eight others use Normal usage.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);

            // Cutoff frequency L1 and order L3 sit on the left edge at y 15 and y 35; the
            // numbering skips L2.
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal2.Usage = TerminalUsage.Normal;
            AddComponent(terminal2);

            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Normal;
            AddComponent(terminal3);

            // Reset T0 is the only terminal on the top edge.
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Normal;
            AddComponent(terminal4);

            // The output type matches the L0 input, a scalar complex double.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Normal;
            AddComponent(terminal5);

            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            terminal6.Usage = TerminalUsage.Normal;
            AddComponent(terminal6);

            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            terminal7.Usage = TerminalUsage.Normal;
            AddComponent(terminal7);

            // Error in L4 and error out R4 share y 45 on opposite edges, x 0 and x 50.
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminal8.Usage = TerminalUsage.Normal;
            AddComponent(terminal8);

            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminal9.Usage = TerminalUsage.Normal;
            AddComponent(terminal9);

            // Called after the last terminal is added, so the layout covers all nine.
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
                // A parsed terminal such as B1 first removes the B1 that Init created, so loading
                // a saved node yields one terminal per identifier.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            // Reached for every component, terminal or not, after any duplicate terminal is gone.
            base.AddParsedComponent(component);
        }

        #region Dynamic Dispatch Methods

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the compiler-side node of the same class name from the LVBD namespace, built
            // from this node, null and the terminal info.
            return new LVBD.ChebyshevLowpassFilterCDBNode(this, null, terminalInfo);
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
                // The dictionary is filled on the first call only; every later call returns that
                // same instance, keyed by the nine identifiers used in Init.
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
        /// One static field per class, so all instances of this class share the cached aliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

    }
}
