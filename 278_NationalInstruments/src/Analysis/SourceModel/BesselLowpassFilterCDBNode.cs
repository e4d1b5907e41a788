/*
 * Defines a method-call diagram node for the scalar complex double form of a Bessel lowpass
 * filter, exported under the overload name shared with the array and real-valued nodes here. The
 * constructor fixes the call target, and Create runs Init to add eight optional terminals and lay
 * out the call. Terminals read from text then pass through AddParsedComponent, which swaps out any
 * existing terminal with the same identifier. BuildDfirNode wraps this node for compilation, and
 * GetTerminalAliases gives readable names for the terminal identifiers from one lazily built
 * static map.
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
    /// Represents a node that calls Bessel Lowpass Filter (Scalar CDB).gvi
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselLowpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Matches the name in the XmlParserFactoryMethod attribute on Create and the name returned
        /// by XmlElementName, so writing and parsing agree.
        /// </summary>
        internal const string ElementName = "BesselLowpassFilterCDB";
        /// <summary>
        /// This uses single colons and is not read by the constructor, which parses its own
        /// double-colon string into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Bessel Lowpass Filter (Scalar CDB).gvi");
        /// <summary>
        /// Null until GetTerminalAliases first runs, and then shared by all instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;
        
        /// <summary>
        /// Creates a new instance of the BesselLowpassFilterCDBNode class.
        /// </summary>
        public BesselLowpassFilterCDBNode()
        {
            // Because Target is assigned here rather than in Init, it is set whether the node is
            // built directly or through Create.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Bessel Lowpass Filter (Scalar CDB).gvi".NotLocalized());
        }
        
        /// <summary>
        /// Gets the XmlName of the object xml element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The namespace here and in the attribute on Create must stay identical for saved
                // elements to reach that factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Creates a new BesselLowpassFilterCDBNode object. This is used when parsing the node from text.
        /// </summary>
        [XmlParserFactoryMethod(BesselLowpassFilterCDBNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static BesselLowpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselLowpassFilterCDBNode();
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
            // The signal input and the filtered output are single complex double values rather
            // than arrays. Left-edge inputs sit at x 0 and y 5, 15, 35 and 45, T0 and B0 sit at x
            // 15 on the top and bottom edges, and R0 and R4 sit at x 50 on the right edge.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, @"L0", new SMPoint(0, 5));
            terminal0.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15));
            terminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal1);
            // The identifier L3 is kept as is, because both the alias map and the parse-time
            // matching in AddParsedComponent key on these strings.
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35));
            terminal2.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal2);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45));
            terminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal4);
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0));
            terminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal5);
            var terminal3 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, @"R0", new SMPoint(50, 5));
            terminal3.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal3);
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45));
            terminal7.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal7);
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15, 50));
            terminal6.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal6);
            // Lays out the call once, after the last terminal is added.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// When a parsed terminal has the same TerminalIdentifier as an existing one, such as an
        /// Init default, the existing one is removed before the base adds the parsed one, so the
        /// identifiers stay unique. FirstOrDefault removes at most one match, and other components
        /// are added without any check.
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
        /// Called when the overloaded method call node is selected on a diagram. Builds and returns a DFIR node for BesselLowpassFilterCDBNode.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only this node and terminalInfo are forwarded, with null as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilterCDBNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Additional information needed for the Express Map.
        /// </summary>
        /// <remarks>Internal API</remarks>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazy fill: the map is built on the first read and the same dictionary is
                // returned from then on, so edits by callers persist for all of them.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is a terminal identifier from Init; for example, T0 maps to reset
                    // and B0 maps to sampling frequency.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["R4"] = @"error out";
                    _terminalAliases["B0"] = @"sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
