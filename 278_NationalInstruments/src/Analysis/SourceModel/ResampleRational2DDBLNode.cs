/*
 * Describes a diagram node for multi-channel rational resampling of real data: a 2D double array
 * comes in on L0 and leaves on R0. The constructor sets Target, and Create then runs Init, which
 * adds ten terminals at fixed positions and lays them out. AddParsedComponent lets a loaded
 * terminal take the place of the default with the same identifier. BuildDfirNode creates the
 * compilation node of the same name, and GetTerminalAliases supplies the lazily built map from
 * terminal identifiers to Dfir-side names.
 */
using NationalInstruments;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Defines an Express VI Node for the 'Rational Resample (multi-channel, DBL)' PlugIn.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Rational")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleRational2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name used both by XmlElementName and by the parser factory attribute on
        /// Create; together they tie serialized data to this class.
        /// </summary>
        internal const string ElementName = "ResampleRational2DDBL";
        /// <summary>
        /// Shared, lazily built alias map; it is null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Uses single colons, while the constructor parses the same path with double colons into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Rational Resample (multi-channel, DBL).gvi".NotLocalized();

        /// <summary>
        /// Initializes a new instance and sets the function it targets.
        /// </summary>
        public ResampleRational2DDBLNode()
        {
            // Every instance, including those made by Create, gets this same Target.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Rational Resample (multi-channel, DBL).gvi".NotLocalized());
        }

        /// <inherit />
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Static factory method used for serialization.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ResampleRational2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ResampleRational2DDBLNode();
            // Parsed terminals that arrive later through AddParsedComponent replace the defaults
            // that Init adds here.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inherit />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Left side 
            NodeTerminal nodeTerminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
            // Only the signal input is Required; the other six inputs and the three outputs are
            // Optional. Left terminals run down the x = 0 edge from y = 5 in steps of 10.
            nodeTerminal0.Usage = TerminalUsage.Required;
            AddComponent(nodeTerminal0);

            NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResamplingFactor, "L1", new SMPoint(0, 15));
            nodeTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal1);

            NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
            nodeTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal2);

            // Placed at y = 45 rather than the next step of 35; R4 on the right edge shares this
            // height.
            NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            nodeTerminal4.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal4);

            // Top side 
            NodeTerminal nodeTerminal10 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal10);

            // Right side 
            NodeTerminal nodeTerminal16 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            nodeTerminal16.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal16);

            NodeTerminal nodeTerminal17 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
            nodeTerminal17.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal17);

            NodeTerminal nodeTerminal20 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            nodeTerminal20.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal20);

            // Bottom side 
            NodeTerminal nodeTerminal28 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15, 50));
            nodeTerminal28.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal28);

            NodeTerminal nodeTerminal30 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint(25, 50));
            nodeTerminal30.Usage = TerminalUsage.Optional;
            AddComponent(nodeTerminal30);

            // Called after every terminal is in place, so the Initialization layout works on all
            // ten terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inherit />
        protected override void AddParsedComponent(Element component)
        {
            // Elements other than NodeTerminal skip the lookup and go straight to the base class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Any existing terminal with the same identifier, normally the default from Init,
                // is removed before the parsed one is added, which keeps each identifier unique on
                // the node. If nothing matches, the parsed terminal is just added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is ignored. The compilation node gets this source node, null and the
            // terminal info, and its full namespace separates it from this identically named
            // class.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleRational2DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary that maps SourceModel Identifiers to Dfir identifiers for VI Analysis 'Rational Resample (multi-channel, DBL)' express vi.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // No lock is taken: the first read builds the map, and each later read returns the
                // same instance.
                if (_terminalAliases == null)
                {
                    // Filled as a local first and published to the field only once complete.
                    var _terminalAliases = new Dictionary<string, string>();
                    // Inside this block the name _terminalAliases refers to the local declared
                    // just above, not the static field, so these entries go into the local. Each
                    // key matches a terminal identifier from Init; for example "B1" maps to
                    // "anti-aliasing".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "resampling factor";
                    _terminalAliases["L2"] = "start index";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "resampled signal";
                    _terminalAliases["R1"] = "t0";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "FIR filter specifications";
                    _terminalAliases["B1"] = "anti-aliasing";
                    // Qualified with the class name so the assignment reaches the static field
                    // rather than the local that shadows it.
                    ResampleRational2DDBLNode._terminalAliases = _terminalAliases;
                }

                // Outside the if block the name means the static field again, so this returns the
                // shared map whether it was built just now or on an earlier call.
                return _terminalAliases;
            }
        }
    }
}
