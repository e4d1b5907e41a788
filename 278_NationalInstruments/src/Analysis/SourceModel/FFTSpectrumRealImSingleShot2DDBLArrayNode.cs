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
    /// Second overload under the same key; this one takes a 2D real double array and returns arrays
    /// of spectra.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Needs to be instanciated by MEF.")]
    public sealed class FFTSpectrumRealImSingleShot2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must name the same function as the target parsed in the constructor; keep both strings
        /// in step.
        /// </summary>
        internal readonly static string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (Single Shot) (2D DBL).gvi");

        internal const string ElementName = "FFTSpectrumRealImSingleShot2DDBLArray";

		/// <summary>
		/// Built lazily and shared by all instances; concurrent first reads may each build one, and
		/// one is kept.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Creates a new <see cref="FFTSpectrumRealImSingleShot2DDBLArrayNode"/> instance.
		/// </summary>
		public FFTSpectrumRealImSingleShot2DDBLArrayNode() : base()
        {
            // Set before Init so layout and terminal setup see the target.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (Single Shot) (2D DBL).gvi"));
        }

        /// <summary>
        /// Gets the the name of the XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must equal the element name in the parser attribute on Create so saved files map
                // back to this class.
                return XName.Get(FFTSpectrumRealImSingleShot2DDBLArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Parses an element <see cref="FFTSpectrumRealImSingleShot2DDBLArrayNode"/> from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Provides access to the properties and items needed to construct the element.</param>
        /// <returns>A <see cref="FFTSpectrumRealImSingleShot2DDBLArrayNode"/> representing the parsed XML.</returns>
        [XmlParserFactoryMethod(FFTSpectrumRealImSingleShot2DDBLArrayNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FFTSpectrumRealImSingleShot2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            FFTSpectrumRealImSingleShot2DDBLArrayNode retval = new FFTSpectrumRealImSingleShot2DDBLArrayNode();
            // Default terminals come from Init; parsed terminals with the same identifiers then
            // replace them.
            retval.Init(elementCreateInfo);
            return retval;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            NodeTerminal terminal;

			// Only the signal is Static; its type is the one thing that sets this overload apart
			// from the other two.
			terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5f));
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
			// Outputs are arrays of spectra, one for each row of the 2D input.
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

			// Lays out after every terminal is added, so the full terminal set is placed.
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
                // At most one default terminal shares an identifier; dropping it before adding the
                // parsed one avoids duplicates after loading.
                Terminal definedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (null != definedTerminal)
                {
                    this.RemoveComponent(definedTerminal);
                }
            }

            // Components that are not terminals pass straight through.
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
            // The helper argument is ignored; only this element and the terminal mapping reach the
            // compile-side node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShot2DDBLArrayNode(this, null, terminalInfo);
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

					// Keys must match the identifiers used in Init; a renamed terminal loses its
					// label unless this entry changes too.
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
