/*
 * Defines the editor-side node for a linear fit over an array of analog waveforms. Create
 * constructs the node and runs Init, which adds eleven optional terminals placed by icon fractions
 * and then lays out the method call. When a saved diagram loads, AddParsedComponent replaces each
 * code-built terminal with the parsed terminal that has the same identifier. BuildDfirNode passes
 * the node to the compile-side class of the same name, and GetTerminalAliases lazily builds a
 * shared map from identifiers to display names.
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
    /// Uses the same overload key as the single-channel waveform linear fit node, while
    /// FunctionIdentifier and Target name the NChan .gvi.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Linear Fit")]
    public sealed class CurveFittingLinearWaveformMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Properties
        /// <summary>
        /// The XML element name for this node, shared by XmlElementName and the factory attribute,
        /// so both stay in step when it changes.
        /// </summary>
        internal const string ElementName = "CurveFittingLinearWaveformMultipleChannel";
        /// <summary>
        /// Single-colon form; the constructor parses a double-colon form of the same path into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Linear Fit Waveform NChan.gvi");
        #endregion

        #region Constructors
        public CurveFittingLinearWaveformMultipleChannelNode() : base()
        {
            // Set at construction, so Target is present whether or not Init is called.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Linear Fit Waveform NChan.gvi"));
        }
        #endregion

        public override XName XmlElementName
        {
            // Must pair with the factory attribute's name and namespace for saved nodes to load
            // back as this class.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region XmlParserFactoryMethods
        /// <summary>
        /// Init runs after construction because that is where the terminals are created.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CurveFittingLinearWaveformMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new CurveFittingLinearWaveformMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region Overrides
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first because the positions below are read from IconWidth
            // and IconHeight.
            base.Init(elementCreateInfo);

            // Normalized from icon locations 
            // Add left terminals
            // signal
            var signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0 / 50f * IconWidth, 5 / 60f * IconHeight));
            // The signal input is an array of analog waveforms, one per channel. Identifier L1 is
            // never created, so weight takes L2 at 25/60 of the height, leaving a gap at 15/60.
            signalTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(signalTerminal);

            // weight
            var weightTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0 / 50f * IconWidth, 25 / 60f * IconHeight));
            // Weight stays a one-dimensional double array even though the signal carries several
            // channels.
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
            var bestLinearFitTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50 / 50f * IconWidth, 5 / 60f * IconHeight));
            // The output types follow the multichannel input: best linear fit is a waveform array,
            // and slope, intercept and residue are double arrays rather than scalars.
            bestLinearFitTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(bestLinearFitTerminal);

            // slope
            var slopeTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50 / 50f * IconWidth, 15 / 60f * IconHeight));
            slopeTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(slopeTerminal);

            // intercept
            var interceptTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50 / 50f * IconWidth, 25 / 60f * IconHeight));
            interceptTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(interceptTerminal);

            // error out
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50 / 50f * IconWidth, 45 / 60f * IconHeight));
            errorOutTerminal.Usage = TerminalUsage.Optional;
            // R3 is skipped, so error out at 45/60 lines up with error in.
            this.AddComponent(errorOutTerminal);

            // Add bottom terminals 
            // parameter bounds
            var parameterBoundsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.LinearFitParameterBounds, "B0", new SMPoint(15 / 55f * IconWidth, 50 / 60f * IconHeight));
            // Bottom terminals sit at 50/60 of the height, at 15, 25 and 35 over 55 of the width;
            // for a 55-wide icon that gives x = 15, 25 and 35.
            parameterBoundsTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(parameterBoundsTerminal);

            // method
            var methodTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1", new SMPoint(25 / 55f * IconWidth, 50 / 60f * IconHeight));
            methodTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(methodTerminal);

            // residue
            var residueTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "B2", new SMPoint(35 / 55f * IconWidth, 50 / 60f * IconHeight));
            residueTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(residueTerminal);

            // Called last, so the layout sees all eleven terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed terminal replaces the code-built terminal that has the same identifier, so a
        /// loaded diagram keeps one terminal per identifier. Parsed components that are not
        /// terminals pass straight to the base class.
        /// </summary>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // remove terminals created in code with Labview terminal ids
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // Removes at most one terminal, the first match found.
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
            // namespace, passing null as the middle argument and the given terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingLinearWaveformMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion IDfirBuilderNode Members

        #region Localized Terminal Aliases
        /// <summary>
        /// Static, so the map is shared across all instances.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read; L1 and the top identifiers are absent, matching the
                // terminals made in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "weight";
                    _terminalAliases["L3"] = "tolerance";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R0"] = "best linear fit";
                    _terminalAliases["R1"] = "slope";
                    _terminalAliases["R2"] = "intercept";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "parameter bounds";
                    _terminalAliases["B1"] = "method";
                    _terminalAliases["B2"] = "residue";
                }
                // Every caller gets the same dictionary instance.
                return _terminalAliases;
            }
        }
        #endregion Localized Terminal Aliases
    }
}
