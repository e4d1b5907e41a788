/*
 * Builds the diagram node that calls the N-pairs-of-arrays resampling VI. It fixes the call
 * target, declares ten typed terminals at set positions on the icon, and lets persisted terminals
 * replace those defaults. Create constructs the node and runs Init, which adds every terminal and
 * then lays the node out. AddParsedComponent swaps in any parsed terminal whose identifier matches
 * a default. BuildDfirNode hands the node to a compile-side node of the same name, and a static,
 * lazily built map gives each terminal identifier its display name.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Node for NI::Analysis::Resampling::Resample N Pairs of Arrays (single shot).gvi.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Variable to Constant")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleVariableToConstantNPairsOfArraysNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The name of ResampleVariableToConstantNPairsOfArraysNode.
        /// </summary>
        internal const string ElementName = "ResampleVariableToConstantNPairsOfArrays";

        /// <summary>
        /// Function Identifier of the node.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample N Pairs of Arrays (single shot).gvi");

        /// <summary>
        /// Backing cache for GetTerminalAliases, shared by all instances; it stays null until the
        /// property is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ResampleVariableToConstantNPairsOfArraysNode() : base()
        {
            // The target is the double-colon form of the same VI path that FunctionIdentifier
            // spells with single colons.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Resample N Pairs of Arrays (single shot).gvi");
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The name and namespace match those given to the parser factory attribute on Create.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of ResampleVariableToConstantNPairsOfArraysNode class.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information</param>
        /// <returns>An instance of <see cref="ResampleVariableToConstantNPairsOfArraysNode"/> class</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleVariableToConstantNPairsOfArraysNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new ResampleVariableToConstantNPairsOfArraysNode();
            // Init adds the default terminals here, so a terminal that later reaches
            // AddParsedComponent can find its default counterpart and replace it.
            retVal.Init(elementCreateInfo);
            return retVal;
        }

        /// <summary>
        /// Initializes this instance of <see cref="ResampleVariableToConstantNPairsOfArraysNode" /> class.
        /// </summary>
        /// <param name="elementCreateInfo">The create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Terminal L0 "XY-data"
            var terminal0 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPairOfArrays, "L0", new SMPoint(0f, 5f));
            // Only XY-data is required; every other terminal in this node is optional. Because the
            // input is an array of pairs of arrays, the outputs are array-typed: R0 is an array of
            // waveforms, R1 an array of doubles and B2 a Boolean array.
            terminal0.Usage = TerminalUsage.Required;
            AddComponent(terminal0);

            // Terminal L1 "resampled dt"
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
            // Left terminals sit at x 0 and right ones at x 50, with y = 10 × index + 5; L1 gives
            // 1 × 10 + 5 = 15.
            terminal1.Usage = TerminalUsage.Optional;
            AddComponent(terminal1);

            // Terminal L2 "resampled t0"
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);

            // Terminal L3 "interpolation mode"
            var terminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint(0f, 35f));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);

            // Terminal R0 "resampled signal"
            var terminal4 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);

            // Terminal R1 "used t0"
            var terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);

            // Terminal L4 "error in"
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            // Error in takes index 4 and the lowest left row, y 45, matching error out on the
            // right.
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);

            // Terminal T2 "resampled XY-data"
            var terminal7 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPairOfArrays, "T2", new SMPoint(35f, 0f));
            // T2 sits on the top edge (y 0) and B2 on the bottom edge (y 50). Both use index 2,
            // which places them at x 35.
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);

            // Terminal R4 "error out"
            var terminal8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);

            // Terminal B2 "t0 adjusted warning?"
            var terminal9 = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "B2", new SMPoint(35f, 50f));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);

            // Layout runs once, after all ten terminals are in place.
            LayoutMethodCall();
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are matched; any other component goes straight to the base class.
            if (component is NodeTerminal parsedTerminal)
            {
                // The match is by identifier, such as "L2", so a parsed terminal replaces the
                // default with the same identifier whatever its type or position.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Without this removal the node would hold two terminals with one identifier. A
                // parsed identifier that Init never adds finds no match and is simply added.
                if (existingTerminal != null)
                {
                    // Remove our Init terminal to avoid conflict with parsed terminal
                    RemoveComponent(existingTerminal);
                }
            }
            // This runs in every case, so a replacing terminal is added only after its default is
            // gone.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compile-side node receives this source node and the terminal info; its second
            // argument is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleVariableToConstantNPairsOfArraysNode(this, null, terminalInfo );
        }

        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
          get
          {
            // The map is built on the first read and reused on every later read.
            if (_terminalAliases == null)
            {
              // Entries go into a local dictionary first, and the field is set only after all ten
              // are in, so a non-null field holds the full map.
              var aliases = new System.Collections.Generic.Dictionary<string, string>();
              // Keys are the identifiers Init gives its terminals, for example "L3" for the
              // interpolation mode input.
              aliases["L0"] = "XY-data";
              aliases["L1"] = "resampled dt";
              aliases["L2"] = "resampled t0";
              aliases["L3"] = "interpolation mode";
              aliases["R0"] = "resampled signal";
              aliases["R1"] = "used t0";
              aliases["L4"] = "error in";
              aliases["T2"] = "resampled XY-data";
              aliases["R4"] = "error out";
              aliases["B2"] = "t0 adjusted warning?";
              _terminalAliases = aliases;
            }
            // The cached instance itself is returned, so a change made through it is seen by every
            // later reader.
            return _terminalAliases;
          }
        }
    }
}
