/*
 * Defines the source-model node for the elliptic highpass filter that works on a one-dimensional
 * complex double array, saved and loaded under the element name EllipticHighpassFilterCDBArray.
 * Loading starts in Create, which builds the node and runs Init to add ten fixed terminals. Parsed
 * terminals then replace any default terminal with the same identifier in AddParsedComponent.
 * BuildDfirNode passes the node and its terminal info to the compilation-side class of the same
 * name. GetTerminalAliases maps each terminal identifier to a readable label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    #pragma warning disable 1591

    /// <summary>
    /// Represents the Elliptic Highpass Filter (CDB).gvi node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticHighpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both as the XML element name and as the key for the parser factory on Create, so
        /// the three uses must stay in step.
        /// </summary>
        internal const string ElementName = "EllipticHighpassFilterCDBArray";
        /// <summary>
        /// Uses single colons as separators, unlike the double-colon path that the constructor
        /// parses into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Highpass Filter (CDB).gvi");
    
        public EllipticHighpassFilterCDBArrayNode()
            : base()
        {
            // Target is set in the constructor, so it is already set before Init runs from Create.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Highpass Filter (CDB).gvi"));
        }
    
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
    
        /// <summary>
        /// The parser calls this factory for elements with this name in this namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticHighpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new EllipticHighpassFilterCDBArrayNode();
            // Init must run before parsed children arrive, because AddParsedComponent expects the
            // default terminals to exist already.
            result.Init(elementCreateInfo);
            return result;
        }
    
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs first, and only then are this node's own terminals added.
            base.Init(elementCreateInfo);
            // L0, the complex array signal, is the only Required terminal; all nine others are
            // Normal. Left-edge terminals sit at x 0 and y 5, 15, 35 and 45.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, LocalizationHelpers.NotLocalized(@"L0"), new SMPoint(0, 5));
            terminal.Usage = TerminalUsage.Required;
            this.AddComponent(terminal);
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized(@"L1"), new SMPoint(0, 15));
            terminal2.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized(@"L3"), new SMPoint(0, 35));
            terminal3.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal3);
            // T0 is the single terminal on the top edge, at (15, 0).
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized(@"T0"), new SMPoint(15, 0));
            terminal4.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal4);
            // Right-edge outputs sit at x 50: R0 at y 5 gives the array result, and R4 at y 45
            // gives the error output.
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, LocalizationHelpers.NotLocalized(@"R0"), new SMPoint(50, 5));
            terminal5.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal5);
            // Bottom-edge inputs B0, B1 and B2 sit at y 50 and x 15, 25 and 35.
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized(@"B0"), new SMPoint(15, 50));
            terminal6.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized(@"B1"), new SMPoint(25, 50));
            terminal7.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal7);
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized(@"L4"), new SMPoint(0, 45));
            terminal8.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized(@"R4"), new SMPoint(50, 45));
            terminal9.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal9);
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized(@"B2"), new SMPoint(35, 50));
            terminal10.Usage = TerminalUsage.Normal;
            this.AddComponent(terminal10);
            // Layout runs once, after all ten terminals are added, so it sees the full set.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
    
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on the identifier, for example a parsed "L1" finds the "L1" that Init
                // added. Only the first match is removed.
                var tooltipTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (tooltipTerminal != null)
                {
                    // Taking out the default first keeps a single terminal per identifier once the
                    // parsed one is added.
                    RemoveComponent(tooltipTerminal);
                }
            }
            // Components that are not terminals, and terminals with no matching default, pass
            // straight to the base.
            base.AddParsedComponent(component);
        }
    
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this model node and the terminal info, with null as the second argument;
            // helper is not used here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterCDBArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Built the first time GetTerminalAliases is read; after that, every caller gets the same
        /// dictionary instance.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Its keys are the ten identifiers given in Init; for example, looking up "B2"
                // gives "stopband attenuation".
                if( _terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases[@"L0"] = @"signal";
                    _terminalAliases[@"L1"] = @"cutoff frequency";
                    _terminalAliases[@"L3"] = @"order";
                    _terminalAliases[@"T0"] = @"reset";
                    _terminalAliases[@"R0"] = @"filtered signal";
                    _terminalAliases[@"B0"] = @"sampling frequency";
                    _terminalAliases[@"B1"] = @"passband ripple";
                    _terminalAliases[@"L4"] = @"error in";
                    _terminalAliases[@"R4"] = @"error out";
                    _terminalAliases[@"B2"] = @"stopband attenuation";
                }
                return _terminalAliases;
            }
        } 
    }
}
