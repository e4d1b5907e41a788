/*
 * Two on-off controller diagram nodes that differ in their terminal types. The first takes arrays
 * for hysteresis and the minimum times, takes an array of action values and has an extra error
 * output; the second takes scalars for these and a single action value. Create is registered by
 * its attribute as the parser factory for the element name and namespace. It runs the constructor
 * to set Target, then Init to add the default terminals and lay the node out. AddParsedComponent
 * lets a terminal read from the file replace the default with the same identifier, and
 * BuildDfirNode hands the node to a compile-side class of the same name.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;

using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;
using MocComMethodCall = NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;


namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// OnOffControllerMultipleChannel
    /// </summary>
    [ExportOverloadInformation("NI:Control:OnOffController")]
    public sealed class OnOffControllerMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element local name, used by both the factory attribute on Create and XmlElementName, so
        /// the element name written and the one parsed stay the same.
        /// </summary>
        internal const string ElementName = "OnOffControllerMultipleChannel";
        /// <summary>
        /// Colon-separated form of the same path that the constructor parses into Target with
        /// double colons; keep the two strings in step when changing either.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:On-Off Controller (1D DBL).gvi".NotLocalized();
        /// <summary>
        /// Cache for GetTerminalAliases, null until the first get fills it; each of the two classes
        /// has its own field, so their maps are separate.
        /// </summary>
        static private IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The constructor sets Target first, then Init adds the terminals, so a node returned from
        /// here already holds its full default terminal set.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OnOffControllerMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new OnOffControllerMultipleChannelNode();
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <summary>
        /// Constructs a OnOffControllerMultipleChannelNode
        /// </summary>
        public OnOffControllerMultipleChannelNode()
        {
            // Only Target is set here; terminals come from Init, so a node built by this
            // constructor alone has no terminals.
            Target = QualifiedName.Parse("NI::Analysis::Control::Controller::On-Off Controller (1D DBL).gvi".NotLocalized());
        }

        public override XName XmlElementName
        {
            // Same name and namespace as the factory attribute on Create, so this element name
            // leads back to that factory.
            get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base Init runs before any terminal is added.
            base.Init(elementCreateInfo);
            // Positions on a 50-wide icon: left side at x 0 with L0 and L1 at y 5 and 15 and L3 at
            // y 35, leaving y 25 empty; top at y 0, x 15 and 25; right side at x 50; bottom at y
            // 50, x 15, 25 and 35.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
            // Only the three left inputs (L0, L1, L3) are Required in this node; every other
            // terminal is Optional.
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            terminal1.Usage = TerminalUsage.Required;
            AddComponent(terminal1);
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L3", new SMPoint(0f, 35f));
            terminal2.Usage = TerminalUsage.Required;
            AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15f, 0f));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            // T1 takes an array of action values, one per channel, matching the array inputs.
            var terminal4 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfOnOffAction, "T1", new SMPoint(25f, 0f));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "R0", new SMPoint(50f, 5f));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // Second output, present only in this class; the SP class has no R1.
            var terminal6 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);
            // B0 is a scalar Double, while B1 and B2 below are arrays.
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "B1", new SMPoint(25f, 50f));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "B2", new SMPoint(35f, 50f));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);
            // Runs after all ten terminals are added, so the layout covers the whole set.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Any existing terminal with the same TerminalIdentifier, such as a default from Init, is
        /// removed first, so the parsed terminal does not sit beside a default with one identifier.
        /// Components that are not a NodeTerminal go straight to the base.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            // ensure we override anything that might already be in the parsedTerminals collection.
            if (parsedTerminal != null)
            {
                // FirstOrDefault finds at most one match; Init adds each identifier once, so one
                // removal clears a default.
                Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            
            // Runs for every component, whether or not a terminal was removed.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node and the terminal info to the compile-side node with the same class
            // name; the second constructor argument is null.
            return new Restricted.LabVIEW.Analysis.Compilation.OnOffControllerMultipleChannelNode(this, null, terminalInfo);
        }
        
        
        /// <summary>
        /// Built on the first get and returned from the cache after that; it covers all ten
        /// identifiers that Init adds, e.g. L3 maps to controller hysteresis.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    _terminalAliases["L3"] = "controller hysteresis";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "action";
                    _terminalAliases["R0"] = "output";
                    _terminalAliases["R1"] = "error";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["B1"] = "minimum ON time";
                    _terminalAliases["B2"] = "minimum OFF time";
                }
            
                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// OnOffControllerSPMultipleChannel
    /// </summary>
    [ExportOverloadInformation("NI:Control:OnOffController")]
    public sealed class OnOffControllerSPMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element local name of the SP variant, distinct from the first class so each element name
        /// reaches its own Create.
        /// </summary>
        internal const string ElementName = "OnOffControllerSPMultipleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:On-Off Controller (1D DBL SP).gvi".NotLocalized();
        static private IDictionary<string, string> _terminalAliases;

        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OnOffControllerSPMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new OnOffControllerSPMultipleChannelNode();
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <summary>
        /// Constructs a OnOffControllerSPMultipleChannelNode
        /// </summary>
        public OnOffControllerSPMultipleChannelNode()
        {
            // Parses the SP path into Target; FunctionIdentifier holds the colon-separated form.
            Target = QualifiedName.Parse("NI::Analysis::Control::Controller::On-Off Controller (1D DBL SP).gvi".NotLocalized());
        }

        public override XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Same positions as the first class but without R1, giving nine terminals; L3, B1 and
            // B2 are scalar Double here, and T1 takes a single action value.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            terminal1.Usage = TerminalUsage.Required;
            AddComponent(terminal1);
            // Unlike the first class, L3 is Optional, so only L0 and L1 are Required.
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0f, 35f));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15f, 0f));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OnOffAction, "T1", new SMPoint(25f, 0f));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "R0", new SMPoint(50f, 5f));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);
            var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);
            // Runs after all nine terminals are added.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Same replacement rule as the first class: a parsed terminal removes the existing
        /// terminal with its identifier before the base adds it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            // ensure we override anything that might already be in the parsedTerminals collection.
            if (parsedTerminal != null)
            {
                Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node and the terminal info to the compile-side SP node with the same
            // class name.
            return new Restricted.LabVIEW.Analysis.Compilation.OnOffControllerSPMultipleChannelNode(this, null, terminalInfo);
        }
        
        
        /// <summary>
        /// Nine entries, none for R1. B1 and B2 carry the opposite names from the first class: here
        /// B1 is minimum OFF time and B2 is minimum ON time.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    _terminalAliases["L3"] = "controller hysteresis";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "action";
                    _terminalAliases["R0"] = "output";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["B1"] = "minimum OFF time";
                    _terminalAliases["B2"] = "minimum ON time";
                }
            
                return _terminalAliases;
            }
        }
    }
}
