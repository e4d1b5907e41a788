/*
 * Defines a diagram node for a filter call that can be rebuilt from saved XML, carries nine typed
 * terminals, and compiles to a node of the same class name in the compilation namespace. Create
 * runs the constructor, which sets Target, and then Init, which adds the default terminals and
 * lays them out. When a terminal whose identifier already exists is handed over during parsing,
 * AddParsedComponent drops the existing one first, so each identifier appears once.
 * GetTerminalAliases builds a map from identifiers to display names on first use and shares it
 * with every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Butterworth Bandpass Filter method call.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ButterworthBandpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Both XmlElementName and the XmlParserFactoryMethod attribute on Create use this name, so
        /// the element this node reports and the element the parser maps back to Create stay the
        /// same.
        /// </summary>
        internal const string ElementName = "ButterworthBandpassFilterCDB";

        /// <summary>
        /// Initializes a new instance of the <see cref="ButterworthBandpassFilterCDBNode"/> class.
        /// </summary>
        public ButterworthBandpassFilterCDBNode()
        {
            // Target uses double-colon separators, while FunctionIdentifier below uses single
            // colons, so the two strings cannot be swapped for each other.
            this.Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandpass Filter (Scalar CDB).gvi"));
        }

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Create a call node from an element creation info.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new node.</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ButterworthBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            ButterworthBandpassFilterCDBNode node = new ButterworthBandpassFilterCDBNode();
            // Init runs only after construction, so Target is already set when base initialization
            // and terminal creation happen.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left-edge inputs sit at x = 0, and the digit in the identifier gives the row as y =
            // 10 × n + 5, so L0 is at 5 and L4 is at 45. Only this signal input is Required, and
            // every other terminal is Optional.
            var t0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "L0", new NationalInstruments.Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(t0);
            var t1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional };
            AddComponent(t1);
            var t2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new NationalInstruments.Core.SMPoint(0, 25)) { Usage = TerminalUsage.Optional };
            AddComponent(t2);
            var t3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional };
            AddComponent(t3);
            var t4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(t4);
            // T0 sits on the top edge (y = 0) and B0 on the bottom edge (y = 50), both at x = 15.
            var t5 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional };
            AddComponent(t5);
            // Outputs sit on the right edge at x = 50 and take the row of their matching left
            // input: R0 is level with L0 at y = 5, and R4 with L4 at y = 45.
            var t6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "R0", new NationalInstruments.Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional };
            AddComponent(t6);
            var t7 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional };
            AddComponent(t7);
            var t8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional };
            AddComponent(t8);
            // Layout runs once, after all nine terminals exist, so it sees the full signature.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Components that are not terminals skip the replacement check and go straight to the
            // base.
            var newTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (newTerminal != null)
            {
                // Terminals match on identifier alone, and FirstOrDefault removes at most one, so
                // a default from Init with the same identifier is replaced instead of duplicated.
                var oldTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == newTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    this.RemoveComponent(oldTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Used to identify this method call.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandpass Filter (Scalar CDB).gvi");

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The type is fully qualified because, inside this class, the bare name would resolve
            // to this class and not to the compilation node. The source node and terminal info are
            // passed on, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterCDBNode(this, null, terminalInfo);
        }

        /// <inheritdoc />
        public static new System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is filled only on first access, and every later call returns that
                // same instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the identifiers given in Init, and each of the nine
                    // terminals has an alias here.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Because the field is static, one alias map serves every instance of this node type, and
        /// it stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    }
}
