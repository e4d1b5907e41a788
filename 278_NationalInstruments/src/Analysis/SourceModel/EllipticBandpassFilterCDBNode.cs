/*
 * Declares the complex-scalar form of the elliptic bandpass filter node: L0 takes a single complex
 * double and R0 returns one, next to the same nine other terminals as the 2D array form. The
 * constructor sets the function target, and Create then runs Init to add and lay out the default
 * terminals. Terminals read back from XML replace the defaults with matching identifiers through
 * AddParsedComponent. BuildDfirNode passes the node to a compilation-side class of the same name,
 * and a static table built on first use gives readable names for the terminal identifiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Shares its export identifier and overload string with the 2D array node, which places the
    /// two under one overload name.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel" + ":" + "{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
    public sealed class EllipticBandpassFilterCDBNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Names the XML element in both XmlElementName and the factory attribute on Create;
        /// changing it in one place changes both.
        /// </summary>
        internal const string ElementName = "EllipticBandpassFilterCDB";
        /// <summary>
        /// Single-colon form of the scalar complex function path; Target holds the parsed
        /// double-colon form.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandpass Filter (Scalar CDB).gvi");
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilterCDBNode"/> class.</summary>
        public EllipticBandpassFilterCDBNode() : base()
        {
            // Assigned before Init can run, since Create always constructs the node first.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandpass Filter (Scalar CDB).gvi"));
        }
         
        /// <summary>Gets the XML element name.</summary>
        /// <remarks>Read-only.</remarks>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Combines ElementName with the same namespace string that the XmlParserFactoryMethod
            // attribute uses.
            get { return XName.Get(EllipticBandpassFilterCDBNode.ElementName, "http://www.instrument-vendor.example/LabVIEW.VI"); }
        }
         
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilterCDBNode"/> class.</summary>
        /// <param name="elementCreateInfo">Information used to create the element.</param>
        /// <returns>A new instance of the <see cref="EllipticBandpassFilterCDBNode"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.instrument-vendor.example/LabVIEW.VI")]
        public static EllipticBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo) 
        {
            // Create is the parser's entry point for this element, and it returns a node whose
            // default terminals Init has already added.
            EllipticBandpassFilterCDBNode node = new EllipticBandpassFilterCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }
         
        /// <summary>This method initializes the structural aspects of the element.</summary>
        /// <param name="elementCreateInfo">Information used to initialize the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo) 
        {
            base.Init(elementCreateInfo);
            // Unlike the 2D array node, the signal terminal here is a single ComplexDouble; the
            // remaining terminals keep the same identifiers, types and positions.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0.000000F, 5.000000F));
            // The signal is the only Required terminal, and the other ten are Optional.
            terminal0.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            this.AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.000000F, 15.000000F));
            terminal1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal1);
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.000000F, 25.000000F));
            terminal2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.000000F, 35.000000F));
            terminal3.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.000000F, 0.000000F));
            terminal4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal4);
            // The output is ComplexDouble as well, matching the type of L0.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50.000000F, 5.000000F));
            terminal5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal5);
            // The bottom row at y 50 holds B0, B1 and B2 at x 15, 25 and 35, in that order from
            // left to right.
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.000000F, 50.000000F));
            terminal6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.000000F, 50.000000F));
            terminal7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal7);
            // Error in at (0, 45) and error out at (50, 45) face each other on the left and right
            // edges.
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.000000F, 45.000000F));
            terminal8.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.000000F, 45.000000F));
            terminal9.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal9);
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.000000F, 50.000000F));
            terminal10.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal10);
            // Called once after the last terminal is added, so the initial layout covers all
            // eleven.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
         
        /// <summary>Initializes the specified parsed component.</summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only a NodeTerminal can collide with a default; any other component is handed on
            // unchanged.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on TerminalIdentifier alone; for example, a parsed R0 finds the
                // ComplexDouble R0 output added by Init.
                var default_terminal = this.Terminals.FirstOrDefault(t => ( t.TerminalIdentifier == parsedTerminal.TerminalIdentifier ));
                if ( default_terminal != null )
                {
                    // Drops the default so that only the parsed copy of that identifier stays on
                    // the node.
                    this.RemoveComponent(default_terminal);
                }
            }
            // The base class adds the component after any matching default has been removed.
            base.AddParsedComponent(component);
        }
         
        /// <summary>Builds a DFIR node representing this node for a given set of stub information.</summary>
        /// <param name="terminalInfo">The stub information.</param>
        /// <param name="helper">A helper with various functions utilized by plugins during compilation.</param>
        /// <returns>A DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,  IPluginNodeDfirBuilderHelper helper )
        {
            // Builds the compilation-side node from this node and terminalInfo; helper is not
            // used, and null is passed as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterCDBNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Static cache for the alias table, shared by all instances of this node.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>Gets a table containing relationships between this node's current or legacy terminal indicies and aliases.</summary>
        /// <value>The terminal alias table.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only on the first read; each later read returns the same dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // There is one entry for each terminal identifier used in Init, so all eleven
                    // are covered; for example, L3 maps to order and R4 to error out.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
    }
}
