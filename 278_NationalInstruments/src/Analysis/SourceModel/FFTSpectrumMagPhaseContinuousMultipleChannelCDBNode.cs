/*
 * Defines the editor-side node for the multiple-channel complex-waveform call to the continuous
 * FFT magnitude/phase spectrum function, and lowers it to a compiler node. Create is the XML
 * parser entry point. The constructor only sets Target, so Create must follow it with Init, which
 * adds twelve typed, positioned terminals and lays out the call. While a saved node is loaded,
 * AddParsedComponent swaps each default terminal for the parsed one with the same identifier.
 * BuildDfirNode hands this node to the matching compilation-side node, and GetTerminalAliases maps
 * terminal identifiers to readable names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents a &lt;see cref="BaseAnalysisNode"/&gt; for FFTSpectrumMagPhaseContinuousMultipleChannelCDB.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode : BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName and the XmlParserFactoryMethod attribute on Create both use this
		/// constant, which is what routes a saved element of this name back to Create.
		/// </summary>
		internal const string ElementName = @"FFTSpectrumMagPhaseContinuousMultipleChannelCDB";

		/// <summary>
		/// Names the same function as Target, using single colons where Target uses double colons;
		/// it is marked NotLocalized because it is an identifier rather than display text.
		/// </summary>
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for N Chan (CDB).gvi");
		/// <summary>
		/// A static cache shared by all instances; it stays null until GetTerminalAliases is first
		/// read.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the <see cref='NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode'/> class.
		/// </summary>
		public FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode()
		{
			// Target is parsed from the double-colon qualified form of the function name.
			Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) for N Chan (CDB).gvi"));
		}

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
		/// <summary>
		/// Initializes a new instance of the &lt;see cref="FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode" /&gt; class using the specified &lt;paramref name="elementCreateInfo" /&gt;.
		/// </summary>
		/// <param name="elementCreateInfo">The &lt;see cref="IElementCreateInfo" /&gt; instance used to initialize the new &lt;see cref="FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode" /&gt; instance.</param>
		/// <returns>The new &lt;see cref="FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode" /&gt; instance.</returns>
		[XmlParserFactoryMethodAttribute(ElementName, @"http://www.ni.com/LabVIEW.VI")]
		public static FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			var result = new FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode();
			// The constructor adds no terminals, so Init is what gives the new node its signature.
			result.Init(elementCreateInfo);
			return result;
		}

		/// <inheritdoc />
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base initialization comes before this node's terminals are added.
			base.Init(elementCreateInfo);
			// The only Required terminal takes a 1D array of complex double waveforms, one per
			// channel. The outputs below are therefore array-of-spectrum types, one spectrum per
			// channel.
			var signal = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
			signal.Usage = TerminalUsage.Required;
			AddComponent(signal);
			// As in the layout scheme used here, L terminals sit at x=0, T at y=0 and R at x=50.
			// No L1 is created, so the left edge skips y=15.
			var view = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0, 25));
			view.Usage = TerminalUsage.Optional;
			AddComponent(view);
			var averagingParameters = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new SMPoint(0, 35));
			averagingParameters.Usage = TerminalUsage.Optional;
			AddComponent(averagingParameters);
			var restartAveraging = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			restartAveraging.Usage = TerminalUsage.Optional;
			AddComponent(restartAveraging);
			var windowType = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25, 0));
			windowType.Usage = TerminalUsage.Optional;
			AddComponent(windowType);
			var magnitude = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(50, 5));
			magnitude.Usage = TerminalUsage.Optional;
			AddComponent(magnitude);
			var phase = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(50, 15));
			phase.Usage = TerminalUsage.Optional;
			AddComponent(phase);
			var averagingDone = new NodeTerminal(Direction.Output, PFTypes.Boolean, "R2", new SMPoint(50, 25));
			averagingDone.Usage = TerminalUsage.Optional;
			AddComponent(averagingDone);
			var averagesCompleted = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50, 35));
			averagesCompleted.Usage = TerminalUsage.Optional;
			AddComponent(averagesCompleted);
			// The error input and window parameter are added after the outputs. Their positions,
			// L4 at y=45 and T2 at x=35, still place them on the left and top edges.
			var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			errorIn.Usage = TerminalUsage.Optional;
			AddComponent(errorIn);
			var windowParameter = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35, 0));
			windowParameter.Usage = TerminalUsage.Optional;
			AddComponent(windowParameter);
			// This call has no bottom dt terminal, so twelve terminals are added in all.
			var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			errorOut.Usage = TerminalUsage.Optional;
			AddComponent(errorOut);
			// Layout waits until every terminal exists, so it works from the full set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc />
		protected override void AddParsedComponent(Element component)
		{
			// Only NodeTerminal components trigger the replacement; anything else passes straight
			// to the base handler.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal whose identifier matches a default, such as "R0", displaces
				// that default. An unmatched identifier gives null, and the parsed terminal is
				// just added.
				NationalInstruments.SourceModel.Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					// Removal must come before the base add, or the loaded node would carry two
					// terminals with one identifier.
					RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}

		/// <inheritdoc />
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The fully qualified name picks the compilation-side class of the same simple name;
			// it is given this node and the terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode(this, null, terminalInfo);
		}

		/// <summary>
		/// The dictionary of current aliases for the terminal identifiers of this call.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Built on the first read and reused on every read after.
				if (_terminalAliases == null)
				{
					// The keys cover the twelve identifiers from Init, in the same order they were
					// added there. There is no B0 entry because this call has no dt terminal.
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases[@"L0"] = @"signal";
					_terminalAliases[@"L2"] = @"view";
					_terminalAliases[@"L3"] = @"averaging parameters";
					_terminalAliases[@"T0"] = @"restart averaging";
					_terminalAliases[@"T1"] = @"window type";
					_terminalAliases[@"R0"] = @"magnitude";
					_terminalAliases[@"R1"] = @"phase";
					_terminalAliases[@"R2"] = @"averaging done";
					_terminalAliases[@"R3"] = @"averages completed";
					_terminalAliases[@"L4"] = @"error in";
					_terminalAliases[@"T2"] = @"window parameter";
					_terminalAliases[@"R4"] = @"error out";
				}
				return _terminalAliases;
			}
		}
	}
}
