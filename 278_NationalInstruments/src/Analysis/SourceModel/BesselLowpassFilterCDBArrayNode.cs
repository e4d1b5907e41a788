/*
 * Defines a diagram node, shaped as a method call, for the complex double array form of a Bessel
 * lowpass filter, exported under an overload name that the two scalar node classes here also
 * declare. The constructor sets the call target, and Create then runs Init, which adds eight
 * optional terminals and lays out the call. AddParsedComponent lets a parsed terminal replace an
 * existing terminal with the same identifier. BuildDfirNode hands this node and its terminal
 * information to a compilation node of the same name, and GetTerminalAliases lazily builds one
 * shared map from terminal identifiers to readable names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a node that calls Bessel Lowpass Filter (CDB).gvi
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselLowpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute on Create, so a node
        /// written under this name is read back through Create.
        /// </summary>
        internal const string ElementName = "BesselLowpassFilterCDBArray";
        /// <summary>
        /// This is written with single colons, while the constructor parses its own double-colon
        /// string into Target instead of reading this field.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Bessel Lowpass Filter (CDB).gvi");
        /// <summary>
        /// Shared by every instance of the class, and stays null until the first read of
        /// GetTerminalAliases fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;
        
        /// <summary>
        /// Creates a new instance of the BesselLowpassFilterCDBArrayNode class.
        /// </summary>
        public BesselLowpassFilterCDBArrayNode()
        {
            // Set before Init runs, so a node returned by Create already names the function it
            // calls.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Bessel Lowpass Filter (CDB).gvi".NotLocalized());
        }
        
        /// <summary>
        /// Gets the XmlName of the object xml element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same name and namespace as the XmlParserFactoryMethod attribute on
                // Create, which lets saved nodes map back to that factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Creates a new BesselLowpassFilterCDBArrayNode object. This is used when parsing the node from text.
        /// </summary>
        [XmlParserFactoryMethod(BesselLowpassFilterCDBArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static BesselLowpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselLowpassFilterCDBArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// Initializes the node.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the element.</param>
        /// <remarks>This is used when parsing the node from text.</remarks>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Inputs sit on the left edge at x 0 and y 5, 15, 35 and 45, and reset and sampling
            // frequency sit at x 15 on the top and bottom edges. Outputs sit on the right edge at
            // x 50, with L0 and R0 sharing y 5 and L4 and R4 sharing y 45. Every terminal is
            // Optional.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, @"L0", new SMPoint(0, 5));
            terminal0.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15));
            terminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal1);
            // The identifiers must stay as written, because GetTerminalAliases and
            // AddParsedComponent both match on them.
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35));
            terminal2.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal2);
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0));
            terminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal5);
            var terminal3 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, @"R0", new SMPoint(50, 5));
            terminal3.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15, 50));
            terminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal4);
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45));
            terminal6.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45));
            terminal7.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal7);
            // Runs only after all eight terminals exist, so the layout sees the full signature.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// A parsed terminal whose TerminalIdentifier matches one already present, such as one
        /// added by Init, removes that terminal first. This leaves one terminal per identifier that
        /// carries the parsed settings. Only the first match is removed, and components that are
        /// not terminals go straight to the base.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // if we the terminal already exists, we remove the one in Terminals
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    this.RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        
        /// <summary>
        /// Called when the overloaded method call node is selected on a diagram. Builds and returns a DFIR node for BesselLowpassFilterCDBArrayNode.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The source node and the terminal information go to the compilation-side node, and
            // the second argument is passed as null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilterCDBArrayNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Additional information needed for the Express Map.
        /// </summary>
        /// <remarks>Internal API</remarks>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The first read builds the map and every later read returns that same instance,
                // so a change one caller makes to it is seen by all callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers from Init; for example, L3 maps to order and R4
                    // maps to error out.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["B0"] = @"sampling frequency";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["R4"] = @"error out";
                }
                return _terminalAliases;
            }
        }
    }
}
