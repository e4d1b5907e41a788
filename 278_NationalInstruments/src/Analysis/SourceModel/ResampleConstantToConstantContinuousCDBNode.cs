/*
 * Defines the source-model node for the complex single-channel overload of the
 * constant-to-constant resample function, whose signal input and resampled output are
 * one-dimensional complex double arrays. Create constructs the node and then runs Init. Init adds
 * eleven terminals, each of which the code marks Optional, and then lays them out. During parsing,
 * AddParsedComponent drops any default terminal whose identifier matches a parsed terminal, so the
 * saved terminal replaces it. BuildDfirNode passes the node to its compilation-side class, and
 * GetTerminalAliases builds a shared identifier-to-name map on first use.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    #region ResampleConstantToConstantContinuousCDBNode

    /// <summary>
    /// Resample (constant to constant, complex single-channel).vi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantContinuousCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name for this overload. It differs from the multi-channel node's name, so
        /// each overload parses back through its own Create.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousCDB";
        /// <summary>
        /// Same resampling path as Target, written with single colons instead of the double-colon
        /// form that QualifiedName.Parse receives.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Resample (constant to constant, complex single-channel).gvi".NotLocalized();
        /// <summary>
        /// One map for the whole class. It is null until the first GetTerminalAliases call.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Creates a new instance of Resample (constant to constant, complex single-channel).vi
        /// </summary>
        public ResampleConstantToConstantContinuousCDBNode()
        {
            // Target is fixed here, before Init runs, so every instance points at the
            // single-channel function.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Resample (constant to constant, complex single-channel).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // Built from ElementName and the namespace named in the factory attribute below,
                // so the written element and the parser registration agree.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates new Resample (constant to constant, complex single-channel).vi node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>ResampleConstantToConstantContinuous node</returns>
        [XmlParserFactoryMethod(ResampleConstantToConstantContinuousCDBNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuousCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called explicitly after construction, which is the only place terminals are
            // added.
            var result = new ResampleConstantToConstantContinuousCDBNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup must come before the AddComponent calls that follow.
            base.Init(elementCreateInfo);
            // L0 uses PFTypes.ComplexDoubleArray1D, the one-dimensional counterpart of the rank-2
            // array in the multi-channel node. The left column runs y 5, 15, 25, 35, 45 for L0 to
            // L4.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint((float)0.0, (float)5.0));
            // Only the signal input is marked Optional; every other terminal is marked
            // Constant.
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint((float)0.0, (float)15.0));
            terminal1.Usage = TerminalUsage.Optional;
            AddComponent(terminal1);
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint((float)0.0, (float)25.0));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint((float)0.0, (float)35.0));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint((float)0.0, (float)45.0));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            // T0 (reset) is the only top-edge terminal, at x 15, y 0.
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15.0, (float)0.0));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // R0 returns the same 1D complex type as L0 and sits opposite it at x 50, y 5.
            var terminal6 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint((float)50.0, (float)5.0));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint((float)50.0, (float)15.0));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);
            // R4 (error out) shares y 45 with L4 (error in), which keeps the error wires on one
            // row. Its digit comes from that row rather than from output order.
            var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50.0, (float)45.0));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);
            // B0 and B1 sit on the bottom edge at y 50 and x 15 and 25, ten units apart like the
            // rows on the sides.
            var terminal9 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint((float)15.0, (float)50.0));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25.0, (float)50.0));
            terminal10.Usage = TerminalUsage.Optional;
            AddComponent(terminal10);
            // Layout runs once, after all eleven terminals exist, with the Initialization reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds component during a parse
        /// </summary>
        /// <param name="component">parsed component</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminals take part in the replacement. Other parsed elements fall through
            // to the base call.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier alone. A saved "B1" replaces the default "B1"
                // even if its type or position differ.
                var existingTerminal = Terminals.FirstOrDefault(t => { return t.TerminalIdentifier == parsedTerminal.TerminalIdentifier; });
                if (existingTerminal != null)
                {
                    // The default terminal is removed before the parsed one is added, so the node
                    // never holds two terminals with one identifier.
                    RemoveComponent(existingTerminal);
                }
            }

            // The parsed component is always handed to the base class, replaced terminal or not.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the compilation-namespace class of the same name, built from this node and
            // terminalInfo, with null as the middle argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal name aliases to be used for terminal localization.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazy fill on the first call. After that, the same dictionary is returned
                // unchanged.
                if (_terminalAliases == null)
                {
                    // Eleven entries, one per identifier added in Init. For example, "T0" maps to
                    // "reset" and "B0" maps to "FIR filter specifications".
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "resampled dt";
                    _terminalAliases["L2"] = "delay";
                    _terminalAliases["L3"] = "interpolation mode";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "resampled signal";
                    _terminalAliases["R1"] = "t0";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "FIR filter specifications";
                    _terminalAliases["B1"] = "anti-aliasing";
                }

                return _terminalAliases;
            }
        }
    }
    #endregion
}
