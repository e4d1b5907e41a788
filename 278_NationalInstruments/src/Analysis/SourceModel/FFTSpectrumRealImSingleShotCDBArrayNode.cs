using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// One of three overloads sharing this overload key; this one takes a 1D complex double array
    /// as its signal input.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Needs to be instanciated by MEF.")]
    public sealed class FFTSpectrumRealImSingleShotCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated form of the target; the constructor parses a separate double-colon
        /// literal, so a rename must change both strings to stay matched.
        /// </summary>
        internal readonly static string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (1D CDB).gvi");

        internal const string ElementName = "FFTSpectrumRealImSingleShotCDBArray";

		/// <summary>
		/// Filled lazily on first read of GetTerminalAliases and shared by every instance; there is
		/// no lock, so two first reads at once may each build a dictionary and one is kept.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
        /// Creates a new <see cref="FFTSpectrumRealImSingleShotCDBArrayNode"/> instance.
        /// </summary>
        public FFTSpectrumRealImSingleShotCDBArrayNode() : base()
        {
            // The target is set before Init runs, so it already holds when terminals are added and
            // laid out.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (1D CDB).gvi"));
        }

        /// <summary>
        /// Gets the the name of the XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // This name must equal the one in the XmlParserFactoryMethod attribute on Create,
                // or saved files will not load back into this class.
                return XName.Get(FFTSpectrumRealImSingleShotCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parses an element <see cref="FFTSpectrumRealImSingleShotCDBArrayNode"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Provides access to the properties and items needed to construct the element.</param>
        /// <returns>A <see cref="FFTSpectrumRealImSingleShotCDBArrayNode"/> representing the parsed XML.</returns>
        [XmlParserFactoryMethod(FFTSpectrumRealImSingleShotCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumRealImSingleShotCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImSingleShotCDBArrayNode retval = new FFTSpectrumRealImSingleShotCDBArrayNode();
            // Init adds the default terminals; any terminals read from the file later replace them
            // through AddParsedComponent.
            retval.Init(elementCreateInfo);
            return retval;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            NodeTerminal terminal;

			// The signal is the only Static terminal; all the others are Optional and may be left
			// unwired.
			terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f));
			terminal.Usage = TerminalUsage.Required;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			// Window type and window parameter sit on the top edge at x 25 and 35; inputs use x 0,
			// outputs x 50 and dt sits on the bottom edge.
			terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RealSpectrum, "R0", new SMPoint(50f, 5f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ImaginarySpectrum, "R1", new SMPoint(50f, 15f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			// Runs after all eight terminals exist so the layout covers the whole set.
			this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);

        }

        /// <summary>
        /// Appends a parsed component to this element.
        /// </summary>
        /// <param name="component">The parsed component to add to this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Identifiers are unique per node, so at most one default terminal matches;
                // removing it keeps a loaded file from leaving two terminals with one identifier.
                Terminal definedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (null != definedTerminal)
                {
                    this.RemoveComponent(definedTerminal);
                }
            }

            // Components that are not terminals, and terminals with no default match, are added
            // unchanged.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Gets the <see cref="Node" /> that represents this element's DFIR.
        /// </summary>
        /// <param name="terminalInfo">Mapping between current terminals and what they represent in DFIR.</param>
        /// <param name="helper">The helper object that has <see cref="FunctionTerminalMapping" /> between <see cref="FunctionDefinition" />
        /// and this element's <see cref="Connectable" />. Calls on this object must be made with the instance of <see cref="Dfir.FunctionCallNode" />
        /// corresponding to this element.</param>
        /// <returns><see cref="Node" /> that represents this element's DFIR.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used; the compile-side node gets this element and the terminal
            // mapping only.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotCDBArrayNode(this, null, terminalInfo);
        }

		/// <summary>
		/// Gets the terminal labels mapped by <see cref="ITerminal.TerminalIdentifier" />
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();

					// Keys must match the identifiers given in Init; a terminal with no entry gets
					// no label here.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T1"] = "window type";
					_terminalAliases["T2"] = "window parameter";
					_terminalAliases["R0"] = "real";
					_terminalAliases["R1"] = "imaginary";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "dt";
				}

				return _terminalAliases;
			}
		}
    }
}
