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
    /// Third overload under the same key; this one takes a 2D complex double array.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Needs to be instanciated by MEF.")]
    public sealed class FFTSpectrumRealImSingleShot2DCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must refer to the same function as the target parsed in the constructor; change both
        /// strings together.
        /// </summary>
        internal readonly static string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (2D CDB).gvi");

        internal const string ElementName = "FFTSpectrumRealImSingleShot2DCDBArray";

		/// <summary>
		/// Lazily built, shared by all instances, with no lock on the first build.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Creates a new <see cref="FFTSpectrumRealImSingleShot2DCDBArrayNode"/> instance.
		/// </summary>
		public FFTSpectrumRealImSingleShot2DCDBArrayNode() : base()
        {
            // Set before Init runs, so terminal setup and layout see the target.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (2D CDB).gvi"));
        }

        /// <summary>
        /// Gets the the name of the XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must match the element name in the parser attribute on Create, or this node will
                // not load from a file.
                return XName.Get(FFTSpectrumRealImSingleShot2DCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parses an element <see cref="FFTSpectrumRealImSingleShot2DCDBArrayNode"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Provides access to the properties and items needed to construct the element.</param>
        /// <returns>A <see cref="FFTSpectrumRealImSingleShot2DCDBArrayNode"/> representing the parsed XML.</returns>
        [XmlParserFactoryMethod(FFTSpectrumRealImSingleShot2DCDBArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumRealImSingleShot2DCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImSingleShot2DCDBArrayNode retval = new FFTSpectrumRealImSingleShot2DCDBArrayNode();
            // Init builds the default terminals, which parsed terminals may later replace.
            retval.Init(elementCreateInfo);
            return retval;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            NodeTerminal terminal;

			// The 2D complex type is built with MakeArray(2), where the other overloads use
			// predefined array types.
			terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble.MakeArray(2), "L0", new SMPoint(0f, 5f));
			terminal.Usage = TerminalUsage.Required;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);
			// Outputs are arrays of spectra, matching the 2D input.
			terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfRealSpectrum, "R0", new SMPoint(50f, 5f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum, "R1", new SMPoint(50f, 15f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
			terminal.Usage = TerminalUsage.Optional;
			this.AddComponent(terminal);

			// Called once all terminals exist so the layout includes every one.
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
                // Identifiers are unique, so this finds at most one default terminal to replace
                // with the parsed one.
                Terminal definedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (null != definedTerminal)
                {
                    this.RemoveComponent(definedTerminal);
                }
            }

            // Other components are added as they come.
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
            // The helper is unused; the compile-side node is built from this element and the
            // terminal mapping.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShot2DCDBArrayNode(this, null, terminalInfo);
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

					// Keys must match the identifiers given in Init; entries here only supply the
					// labels.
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
