/*
 * Defines the source-model node for the complex multi-channel overload of the constant-to-constant
 * resample function, whose signal input and resampled output are rank-2 complex double arrays.
 * Create constructs the node and then calls Init. Init adds eleven terminals, each marked
 * Optional, and lays them out. When a saved diagram is parsed, AddParsedComponent swaps each
 * default terminal for the parsed terminal with the same identifier. BuildDfirNode hands the node
 * to its compilation-side class, and GetTerminalAliases lazily builds one shared map from terminal
 * identifiers to display names.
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
    #region ResampleConstantToConstantContinuous2DCDBNode

    /// <summary>
    /// Resample (constant to constant, complex multi-channel).vi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantContinuous2DCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name used for this node in saved XML. It is paired with the same namespace both
        /// in XmlElementName and in the parser factory attribute on Create, so the name this node
        /// writes is the name its factory is registered for.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuous2DCDB";
        /// <summary>
        /// Colon-separated function identifier. The constructor parses the double-colon form of the
        /// same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Resample (constant to constant, complex multi-channel).gvi".NotLocalized();
        /// <summary>
        /// Shared by every instance of this class. It stays null until GetTerminalAliases first
        /// runs and fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Creates a new instance of Resample (constant to constant, complex multi-channel).vi
        /// </summary>
        public ResampleConstantToConstantContinuous2DCDBNode()
        {
            // Set in the constructor, so Target is already in place before Create goes on to call
            // Init.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Resample (constant to constant, complex multi-channel).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // Keeps the same name and namespace pair that the XmlParserFactoryMethod attribute
                // on Create declares.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates new Resample (constant to constant, complex multi-channel).vi node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>ResampleConstantToConstantContinuous node</returns>
        [XmlParserFactoryMethod(ResampleConstantToConstantContinuous2DCDBNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuous2DCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The order matters: construction sets Target, and only then does Init add the
            // terminals to that instance.
            var result = new ResampleConstantToConstantContinuous2DCDBNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first, before any terminal is added to the node.
            base.Init(elementCreateInfo);
            // Left-side inputs L0 to L4 sit at x 0 with y = 5 + 10 × index. So L0 is at y 5 and L4
            // (error in) is at y 45. L0 takes a rank-2 complex double array, which is what
            // separates this overload from the single-channel ones.
            var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble.MakeArray(2), "L0", new SMPoint((float)0.0, (float)5.0));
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
            // Top terminal T0, the reset Boolean, sits on the top edge at x 15, y 0.
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15.0, (float)0.0));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // Outputs sit on the right edge at x 50 and follow the input row rule. R0 at y 5 faces
            // L0, R1 at y 15 faces L1, and R4 at y 45 faces L4. That is why the output identifiers
            // jump from R1 to R4.
            var terminal6 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble.MakeArray(2), "R0", new SMPoint((float)50.0, (float)5.0));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint((float)50.0, (float)15.0));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);
            var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50.0, (float)45.0));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);
            // Bottom inputs sit at y 50 with x = 15 + 10 × index, so B0 is at x 15 and B1 is at x
            // 25.
            var terminal9 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint((float)15.0, (float)50.0));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);
            var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25.0, (float)50.0));
            terminal10.Usage = TerminalUsage.Optional;
            AddComponent(terminal10);
            // Called after the last AddComponent, so layout is handed all eleven terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds component during a parse
        /// </summary>
        /// <param name="component">parsed component</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminals skip the check and go straight to the base
            // class.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already added a default terminal for every identifier. So a parsed
                // terminal such as "L3" finds its default counterpart here. FirstOrDefault yields
                // null when no terminal carries that identifier, and the parsed terminal is then
                // simply added.
                var existingTerminal = Terminals.FirstOrDefault(t => { return t.TerminalIdentifier == parsedTerminal.TerminalIdentifier; });
                if (existingTerminal != null)
                {
                    // Removing the default first keeps one terminal per identifier. Without this
                    // step, both the default and the parsed L3 would stay on the node.
                    RemoveComponent(existingTerminal);
                }
            }

            // Reached for every component, whether or not a default terminal was replaced.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation-side node of the same class name from this source node and
            // the terminal info. The second constructor argument is passed as null.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuous2DCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal name aliases to be used for terminal localization.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access only, and later calls return the same
                // object.
                if (_terminalAliases == null)
                {
                    // Keys are the identifiers passed to NodeTerminal in Init, one entry for each
                    // of the eleven terminals. For example, "R1" maps to "t0" and "L2" maps to
                    // "delay".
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
