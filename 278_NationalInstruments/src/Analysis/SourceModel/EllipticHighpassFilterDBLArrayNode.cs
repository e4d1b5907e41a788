/*
 * Defines one diagram node for an elliptic highpass filter over a 1D double array: its terminals,
 * its XML element name and the compiler node that stands for it. Create builds the node and runs
 * Init, which adds ten terminals and then lays them out. When saved terminals are read back,
 * AddParsedComponent drops the default terminal with the same identifier so the saved one takes
 * its place. BuildDfirNode hands this model node and the terminal info to the compilation node of
 * the same class name, and GetTerminalAliases maps each terminal identifier to its display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The overload string places this node under one filter entry; the metadata identifier is the
    /// same one used on the other filter nodes in this document.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Elliptic Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticHighpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "EllipticHighpassFilterDBLArray";
        /// <summary>
        /// Written with single colons; the constructor parses the same path, written with
        /// double-colon separators, into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Filtering:Elliptic Highpass Filter (DBL).gvi".NotLocalized();

        public EllipticHighpassFilterDBLArrayNode()
        {
            // Set in the constructor, so every instance, including those made by Create, has its
            // Target before Init runs.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Elliptic Highpass Filter (DBL).gvi".NotLocalized());
        }

        public override XName XmlElementName
        {
            // Uses the same element name and namespace as the attribute on Create; if the two
            // drift apart, the name a node is written under no longer matches the one its factory
            // is registered for.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are kept in this order so the returned node already has its
            // default terminals before any saved terminals are added to it.
            var component = new EllipticHighpassFilterDBLArrayNode();
            component.Init(elementCreateInfo);
            return component;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // base.Init runs first so the base node is set up before any terminal is added to it.
            base.Init(elementCreateInfo);
            {
                // L0 is the only Required terminal; every other terminal here is Optional. L0, L1,
                // L3 and L4 share first coordinate 0 at second coordinates 5, 15, 35 and 45, and
                // the outputs R0 and R4 sit at first coordinate 50 level with L0 and L4.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
                dt.Usage = TerminalUsage.Required;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0f, 15f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0f, 35f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                // T0 at (15, 0) and B0, B1, B2 at (15, 50), (25, 50), (35, 50) step by 10 along
                // the first coordinate.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new NationalInstruments.Core.SMPoint(25f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0f, 45f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50f, 45f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new NationalInstruments.Core.SMPoint(35f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            // Runs once, after all ten terminals exist, so the layout covers the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Only NodeTerminal elements go through the replacement step; any other parsed element
            // goes straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: a saved terminal whose TerminalIdentifier equals that of the L1 created
                // in Init removes that L1 first, so the node ends with one such terminal, not two.
                // With no match, the parsed terminal is simply added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null) RemoveComponent(terminal);
            }
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node of the same class name in another namespace, passing
            // this node, null and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Shared by every instance of this class; it stays null until GetTerminalAliases is first
        /// read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read; later reads return the same dictionary object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Ten entries, one for each terminal identifier created in Init.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["B0"] = @"sampling frequency";
                    _terminalAliases["B1"] = @"passband ripple";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["R4"] = @"error out";
                    _terminalAliases["B2"] = @"stopband attenuation";
                }
                return _terminalAliases;
            }
        }
    }
}
