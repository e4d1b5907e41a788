/*
 * Defines a diagram node for an elliptic bandpass filter whose signal input and filtered output
 * are 2D arrays of doubles. Create builds the node and calls Init, which adds eleven default
 * terminals and lays them out. When terminals are read back from XML, AddParsedComponent swaps
 * each one in for the default terminal with the same identifier. At compile time BuildDfirNode
 * hands the node and its terminal info to a compilation-side class of the same name, and a static
 * table maps the short terminal identifiers to readable names.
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
    /// The CDB node carries the same export identifier and overload string, so both classes are
    /// grouped under one overload name.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel" + ":" + "{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
    public sealed class EllipticBandpassFilter2DDBLArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used by both XmlElementName and the XmlParserFactoryMethod attribute on Create, so the
        /// element name the node reports and the name the parser maps to Create always agree.
        /// </summary>
        internal const string ElementName = "EllipticBandpassFilter2DDBLArray";
        /// <summary>
        /// The same function path in single-colon form; the constructor parses a double-colon form
        /// of this path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandpass Filter NChan (DBL).gvi");
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilter2DDBLArrayNode"/> class.</summary>
        public EllipticBandpassFilter2DDBLArrayNode() : base()
        {
            // Set in the constructor, so a node built by Create already names its target before
            // Init adds any terminals.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandpass Filter NChan (DBL).gvi"));
        }
         
        /// <summary>Gets the XML element name.</summary>
        /// <remarks>Read-only.</remarks>
        /// <value>The XML element name.</value>
        public override XName XmlElementName
        {
            // Pairs ElementName with the VI namespace, which must stay equal to the namespace
            // given in the factory attribute on Create.
            get { return XName.Get(EllipticBandpassFilter2DDBLArrayNode.ElementName, "http://www.instrument-vendor.example/LabVIEW.VI"); }
        }
         
        /// <summary>Creates a new instance of the <see cref="EllipticBandpassFilter2DDBLArrayNode"/> class.</summary>
        /// <param name="elementCreateInfo">Information used to create the element.</param>
        /// <returns>A new instance of the <see cref="EllipticBandpassFilter2DDBLArrayNode"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.instrument-vendor.example/LabVIEW.VI")]
        public static EllipticBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo) 
        {
            // Init runs straight after construction, so the returned node already carries its
            // default terminals.
            EllipticBandpassFilter2DDBLArrayNode node = new EllipticBandpassFilter2DDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
         
        /// <summary>This method initializes the structural aspects of the element.</summary>
        /// <param name="elementCreateInfo">Information used to initialize the element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo) 
        {
            base.Init(elementCreateInfo);
            // Each identifier's letter matches the side its coordinates put it on: L terminals at
            // x 0 with y at 5, 15, 25, 35, 45; T0 on top at (15, 0); R terminals at x 50; B
            // terminals along y 50 at x 15, 25 and 35.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0.000000F, 5.000000F));
            // Only the signal input is Required; every other terminal Init adds is Optional.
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
            // The output has the same 2D double array type as L0.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50.000000F, 5.000000F));
            terminal5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal5);
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.000000F, 50.000000F));
            terminal6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.000000F, 50.000000F));
            terminal7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal7);
            // Error in and error out share y 45 on opposite sides, so the two line up across the
            // node.
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.000000F, 45.000000F));
            terminal8.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.000000F, 45.000000F));
            terminal9.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal9);
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.000000F, 50.000000F));
            terminal10.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(terminal10);
            // Runs only after all eleven terminals are added, so layout is given the complete set.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
         
        /// <summary>Initializes the specified parsed component.</summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the lookup and go straight to the base class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finds a terminal already on the node, such as a default from Init, with the
                // parsed terminal's identifier; for example, a parsed L3 finds the Int32 L3
                // default.
                var default_terminal = this.Terminals.FirstOrDefault(t => ( t.TerminalIdentifier == parsedTerminal.TerminalIdentifier ));
                if ( default_terminal != null )
                {
                    // Removing the match first keeps one terminal per identifier, so the parsed
                    // terminal replaces the default instead of duplicating it.
                    this.RemoveComponent(default_terminal);
                }
            }
            // Every parsed component reaches the base class, after any terminal it replaces has
            // been removed.
            base.AddParsedComponent(component);
        }
         
        /// <summary>Builds a DFIR node representing this node for a given set of stub information.</summary>
        /// <param name="terminalInfo">The stub information.</param>
        /// <param name="helper">A helper with various functions utilized by plugins during compilation.</param>
        /// <returns>A DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,  IPluginNodeDfirBuilderHelper helper )
        {
            // Only this node and terminalInfo are passed on; helper is not forwarded, and the
            // second constructor argument is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Shared by all instances; it stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>Gets a table containing relationships between this node's current or legacy terminal indicies and aliases.</summary>
        /// <value>The terminal alias table.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first access; later reads return the same dictionary instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given to the terminals in Init and values are
                    // readable names; all eleven terminals have an entry, so, for example, B1 maps
                    // to passband ripple.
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
