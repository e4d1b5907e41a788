/*
 * Defines the editor-side node for a linear fit over a single analog waveform, with scalar slope,
 * intercept and residue. Create constructs the node and runs Init, which adds eleven optional
 * terminals at icon-relative positions and then lays out the method call. AddParsedComponent lets
 * a terminal read from a saved diagram replace the code-built terminal with the same identifier.
 * BuildDfirNode hands off to the compile-side class of the same name, and GetTerminalAliases maps
 * identifiers to the public name constants at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Shares its overload key with the multichannel linear fit node; the .gvi named in
    /// FunctionIdentifier and Target sets the two apart.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Linear Fit")]
    public sealed class CurveFittingLinearWaveformSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Properties
        /// <summary>
        /// Used by both XmlElementName and the parser factory attribute, so this node's saved
        /// element name is defined in one place.
        /// </summary>
        internal const string ElementName = "CurveFittingLinearWaveformSingleChannel";
        /// <summary>
        /// Single-colon form of the path that the constructor parses, in double-colon form, into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Linear Fit Waveform.gvi");
        #endregion

        #region Constructors
        public CurveFittingLinearWaveformSingleChannelNode() : base()
        {
            // Assigned in the constructor, so nodes made without Init still have a Target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Linear Fit Waveform.gvi"));
        }
        #endregion

        public override XName XmlElementName
        {
            // Pairs with the factory attribute below; a mismatch would stop saved elements from
            // loading as this class.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region XmlParserFactoryMethods
        /// <summary>
        /// Create must call Init after construction, since the terminals are added only there.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CurveFittingLinearWaveformSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new CurveFittingLinearWaveformSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region Overrides
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization first, because the terminal positions depend on IconWidth and
            // IconHeight.
            base.Init(elementCreateInfo);

            // Normalized from icon locations 
            // Add left terminals
            // signal
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0 / 50f * IconWidth, 5 / 60f * IconHeight));
            // The signal is a single analog waveform, unlike the multichannel node's waveform
            // array. No L1 terminal exists, leaving a gap at 15/60 of the height.
            signalTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(signalTerminal);

            // weight
            var weightTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0 / 50f * IconWidth, 25 / 60f * IconHeight));
            weightTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(weightTerminal);

            // tolerance
            var toleranceTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0 / 50f * IconWidth, 35 / 60f * IconHeight));
            toleranceTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(toleranceTerminal);

            // error in
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0 / 50f * IconWidth, 45 / 60f * IconHeight));
            errorInTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(errorInTerminal);

            // Add right terminals
            // best linear fit
            var bestLinearFitTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50 / 50f * IconWidth, 5 / 60f * IconHeight));
            // The right column is at 50/50 of the width, the right edge. Slope (R1) and intercept
            // (R2) are scalar doubles because there is only one channel.
            bestLinearFitTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(bestLinearFitTerminal);

            // slope
            var slopeTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50 / 50f * IconWidth, 15 / 60f * IconHeight));
            slopeTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(slopeTerminal);

            // intercept
            var interceptTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50 / 50f * IconWidth, 25 / 60f * IconHeight));
            interceptTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(interceptTerminal);

            // error out
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50 / 50f * IconWidth, 45 / 60f * IconHeight));
            errorOutTerminal.Usage = TerminalUsage.Optional;
            // R3 is not used, so error out at 45/60 sits level with error in on the left.
            this.AddComponent(errorOutTerminal);

            // Add bottom terminals 
            // parameter bounds
            var parameterBoundsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LinearFitParameterBounds, "B0", new SMPoint(15 / 55f * IconWidth, 50 / 60f * IconHeight));
            // The bottom row sits at 50/60 of the height, at 15/55, 25/55 and 35/55 of the width.
            parameterBoundsTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(parameterBoundsTerminal);

            // method
            var methodTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1", new SMPoint(25 / 55f * IconWidth, 50 / 60f * IconHeight));
            methodTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(methodTerminal);

            // residue
            var residueTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "B2", new SMPoint(35 / 55f * IconWidth, 50 / 60f * IconHeight));
            residueTerminal.Usage = TerminalUsage.Optional;
            // The residue is one double here, while the multichannel node outputs an array.
            this.AddComponent(residueTerminal);

            // Runs after all eleven terminals exist, so the layout includes every one of them.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// While a diagram loads, a parsed terminal first removes the code-built terminal with the
        /// same identifier, so each identifier appears once. A parsed terminal whose identifier
        /// matches nothing, or any non-terminal component, is simply passed to the base class.
        /// </summary>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // remove terminals created in code with Labview terminal ids
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Only the first terminal with a matching identifier is removed.
                if (existingTerminal != null)
                    this.RemoveComponent(existingTerminal);
            }
            // add 
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNode Members
        /// <summary>
        /// Build the Dfir Node.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo to use to create the DFIR node.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper for this node.</param>
        /// <returns>The Dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compile-side node of the same name from the Restricted compilation
            // namespace, with this node, null and terminalInfo as arguments.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingLinearWaveformSingleChannelNode(this, null, terminalInfo);
        }
        #endregion IDfirBuilderNode Members

        #region Localized Terminal Aliases
        /// <summary>
        /// One static map is shared by all instances of this node type.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read. Unlike the two sibling nodes, the values come from
                // the public constants below, so other code can refer to the same names.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L2"] = WeightTerminalName;
                    _terminalAliases["L3"] = ToleranceTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R0"] = BestLinearFitTerminalName;
                    _terminalAliases["R1"] = SlopeTerminalName;
                    _terminalAliases["R2"] = InterceptTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = ParameterBoundsTerminalName;
                    _terminalAliases["B1"] = MethodTerminalName;
                    _terminalAliases["B2"] = ResidueTerminalName;
                }
                // Every caller receives the same dictionary instance.
                return _terminalAliases;
            }
        }

        /// <summary>
        /// These public constants are the display names used by GetTerminalAliases; changing one
        /// changes the alias for its terminal identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string WeightTerminalName = "weight";
        public const string ToleranceTerminalName = "tolerance";
        public const string ErrorInTerminalName = "error in";
        public const string BestLinearFitTerminalName = "best linear fit";
        public const string SlopeTerminalName = "slope";
        public const string InterceptTerminalName = "intercept";
        public const string ErrorOutTerminalName = "error out";
        public const string ParameterBoundsTerminalName = "parameter bounds";
        public const string MethodTerminalName = "method";
        public const string ResidueTerminalName = "residue";
        #endregion Localized Terminal Aliases
    }
}
