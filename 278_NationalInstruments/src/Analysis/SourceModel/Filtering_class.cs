/*
 * Defines two source-model nodes for the FIR windowed bandstop filter: one takes a single waveform
 * and one takes a 1D array of waveforms, and otherwise the two classes match member for member.
 * Create builds a node and calls Init, which adds the default terminal set and lays the node out
 * as a method call. AddParsedComponent removes any terminal that has the same identifier as a
 * parsed one, so the parsed terminal takes the place of the default instead of being added beside
 * it. BuildDfirNode wraps the node in its compiler-side counterpart. Each class also lazily builds
 * a static map from terminal names to display names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

#pragma warning disable
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Represents the FIR Windowed Bandstop Filter (Single Channel)
	/// </summary>
	[ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FIRWindowedBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName writes this name, and the XmlParserFactoryMethod attribute on Create
		/// registers the same literal, so the two must stay equal for a saved node to be read back
		/// through Create.
		/// </summary>
		internal const string ElementName = "FIRWindowedBandstopFilterSingleChannel";

		/// <summary>
		/// Initializes a new instance of the <see cref="FIRWindowedBandstopFilterSingleChannelNode"/> class.
		/// </summary>
		public FIRWindowedBandstopFilterSingleChannelNode()
		{
			// The target uses "::" separators, while FunctionIdentifier uses single colons for the
			// same path.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Bandstop Filter (Waveform).gvi"));
		}

		/// <summary>
		/// Gets qualified element name
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// The namespace here must match the one given in the factory attribute on Create.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// Parses an XML element into a <see cref="Element"/> object
		/// </summary>
		/// <returns><see cref="FIRWindowedBandstopFilterSingleChannelNode"/> object</returns>
		[XmlParserFactoryMethod("FIRWindowedBandstopFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static FIRWindowedBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Construction only sets Target; no terminals exist until Init runs.
			FIRWindowedBandstopFilterSingleChannelNode returnValue = new FIRWindowedBandstopFilterSingleChannelNode();
			// Init supplies the default terminals, so a freshly created node is complete even if
			// no terminals are parsed for it.
			returnValue.Init(elementCreateInfo);
			return returnValue;
		}

		/// <summary>
		/// Specifies element initialization
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs before any terminal is added, so the base class is set
			// up before the AddComponent calls.
			base.Init(elementCreateInfo);
			// Only L0 is Required; every other input is Recommended. Left-side inputs sit at x = 0
			// and step down by 10, from L0 at (0, 5) to L4 at (0, 45).
			var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
			L0.Usage = TerminalUsage.Required;
			this.AddComponent(L0);
			var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			L1.Usage = TerminalUsage.Recommended;
			this.AddComponent(L1);
			var L2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			L2.Usage = TerminalUsage.Recommended;
			this.AddComponent(L2);
			var L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
			L3.Usage = TerminalUsage.Recommended;
			this.AddComponent(L3);
			var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			L4.Usage = TerminalUsage.Recommended;
			this.AddComponent(L4);
			// The top-side inputs T0, T1 and T2 sit at y = 0, at x = 15, 25 and 35.
			var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			T0.Usage = TerminalUsage.Recommended;
			this.AddComponent(T0);
			// T1 is typed with the analysis window-type typedef rather than a primitive type.
			var T1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25, 0));
			T1.Usage = TerminalUsage.Recommended;
			this.AddComponent(T1);
			var T2 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35, 0));
			T2.Usage = TerminalUsage.Recommended;
			this.AddComponent(T2);
			// Outputs sit at x = 50 on the same rows as their inputs: R0 at y = 5 pairs with L0,
			// and R4 at y = 45 pairs with L4.
			var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
			R0.Usage = TerminalUsage.Recommended;
			this.AddComponent(R0);
			var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			R4.Usage = TerminalUsage.Recommended;
			this.AddComponent(R4);

			// Layout as a method call.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Adds the parsed component
		/// </summary>
		/// <param name="component">parsed element</param>
		protected override void AddParsedComponent(Element component)
		{
			// Components that are not NodeTerminal skip the lookup and go straight to the base
			// method.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// The match is made on TerminalIdentifier alone, not on type or direction, and
				// only the first match is removed. FirstOrDefault yields null when nothing
				// matches, and then nothing is removed.
				var existingTerminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
				{
					this.RemoveComponent(existingTerminal);
				}
			}
			// The parsed component is always added, whether or not a terminal was replaced.
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build the DFIR node for this source model node.
		/// </summary>
		/// <param name="terminalInfo">Terminal information associated with the DFIR node to build.</param>
		/// <param name="helper">The plugin node DFIR builder helper.</param>
		/// <returns>The DFIR node for this source model node.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler-side class has the same simple name but lives in the Compilation
			// namespace, so it is fully qualified here. It receives this node and the terminal
			// info, with null as the second argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterSingleChannelNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Function identifier of the element.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Bandstop Filter (Waveform).gvi");

		/// <summary>
		/// Get terminal aliases.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The map is built on the first read and then reused. Keys are the identifiers
				// that Init passes to NodeTerminal, and values are the display-name constants
				// below.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Each key must match an identifier used in Init; for example, "L0" maps to
					// "signal".
					_terminalAliases.Add("L0", SignalTerminalName);
					_terminalAliases.Add("L1", LowCutoffFrequencyTerminalName);
					_terminalAliases.Add("L2", HighCutoffFrequencyTerminalName);
					_terminalAliases.Add("L3", NumberOfTapsTerminalName);
					_terminalAliases.Add("L4", ErrorInTerminalName);
					_terminalAliases.Add("T0", ResetTerminalName);
					_terminalAliases.Add("T1", WindowTypeTerminalName);
					_terminalAliases.Add("T2", WindowParameterTerminalName);
					_terminalAliases.Add("R0", FilteredSignalTerminalName);
					_terminalAliases.Add("R4", ErrorOutTerminalName);
				}
				return _terminalAliases;
			}
		}
		/// <summary>
		/// The cache is static, so it is shared by every instance of this class, but it is separate
		/// from the multiple-channel class's cache.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		// Terminal names
		/// <summary>Terminal Name</summary>
		public const string SignalTerminalName = "signal";
		/// <summary>Terminal Name</summary>
		public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
		/// <summary>Terminal Name</summary>
		public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
		/// <summary>Terminal Name</summary>
		public const string NumberOfTapsTerminalName = "number of taps";
		/// <summary>Terminal Name</summary>
		public const string ErrorInTerminalName = "error in";
		/// <summary>Terminal Name</summary>
		public const string ResetTerminalName = "reset";
		/// <summary>Terminal Name</summary>
		public const string WindowTypeTerminalName = "window type";
		/// <summary>Terminal Name</summary>
		public const string WindowParameterTerminalName = "window parameter";
		/// <summary>Terminal Name</summary>
		public const string FilteredSignalTerminalName = "filtered signal";
		/// <summary>Terminal Name</summary>
		public const string ErrorOutTerminalName = "error out";
	}

	/// <summary>
	/// Represents the FIR Windowed Bandstop Filter (Multiple Channel)
	/// </summary>
	[ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:FIR Windowed Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FIRWindowedBandstopFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// As in the single-channel class, this name must equal the literal in the factory
		/// attribute on Create.
		/// </summary>
		internal const string ElementName = "FIRWindowedBandstopFilterMultipleChannel";

		/// <summary>
		/// Initializes a new instance of the <see cref="FIRWindowedBandstopFilterMultipleChannelNode"/> class.
		/// </summary>
		public FIRWindowedBandstopFilterMultipleChannelNode()
		{
			// The target names the NChan routine, which is the only target difference from the
			// single-channel class.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Bandstop Filter NChan (Waveform).gvi"));
		}

		/// <summary>
		/// Gets qualified element name
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// The namespace matches the one registered in the factory attribute on Create.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// Parses an XML element into a <see cref="Element"/> object
		/// </summary>
		/// <returns><see cref="FIRWindowedBandstopFilterMultipleChannelNode"/> object</returns>
		[XmlParserFactoryMethod("FIRWindowedBandstopFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static FIRWindowedBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			FIRWindowedBandstopFilterMultipleChannelNode returnValue = new FIRWindowedBandstopFilterMultipleChannelNode();
			// Init adds the default terminals immediately after construction.
			returnValue.Init(elementCreateInfo);
			return returnValue;
		}

		/// <summary>
		/// Specifies element initialization
		/// </summary>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The signal input and the R0 output use a 1D array of waveforms. The other terminals,
			// their types, usages and positions are the same as in the single-channel class.
			var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
			L0.Usage = TerminalUsage.Required;
			this.AddComponent(L0);
			var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			L1.Usage = TerminalUsage.Recommended;
			this.AddComponent(L1);
			var L2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			L2.Usage = TerminalUsage.Recommended;
			this.AddComponent(L2);
			var L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
			L3.Usage = TerminalUsage.Recommended;
			this.AddComponent(L3);
			var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			L4.Usage = TerminalUsage.Recommended;
			this.AddComponent(L4);
			var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			T0.Usage = TerminalUsage.Recommended;
			this.AddComponent(T0);
			// T1 uses the same window-type typedef as the single-channel node.
			var T1 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25, 0));
			T1.Usage = TerminalUsage.Recommended;
			this.AddComponent(T1);
			var T2 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35, 0));
			T2.Usage = TerminalUsage.Recommended;
			this.AddComponent(T2);
			// R0 shares the row at y = 5 with L0, matching the single-channel layout.
			var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5));
			R0.Usage = TerminalUsage.Recommended;
			this.AddComponent(R0);
			var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			R4.Usage = TerminalUsage.Recommended;
			this.AddComponent(R4);

			// Layout as a method call.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Adds the parsed component
		/// </summary>
		/// <param name="component">parsed element</param>
		protected override void AddParsedComponent(Element component)
		{
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default terminal that has the same
				// TerminalIdentifier; if none has it, the parsed terminal is simply added.
				var existingTerminal = this.Terminals.FirstOrDefault<Terminal>(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
				{
					this.RemoveComponent(existingTerminal);
				}
			}
			// Non-terminal components and parsed terminals both pass through to the base method.
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build the DFIR node for this source model node.
		/// </summary>
		/// <param name="terminalInfo">Terminal information associated with the DFIR node to build.</param>
		/// <param name="helper">The plugin node DFIR builder helper.</param>
		/// <returns>The DFIR node for this source model node.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Builds the multiple-channel compiler node, passing this node, null and the terminal
			// info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandstopFilterMultipleChannelNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Function identifier of the element.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Bandstop Filter NChan (Waveform).gvi");

		/// <summary>
		/// Get terminal aliases.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The map is built once on first read and cached in the static field below.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// These values are literals whose text equals the single-channel class's name
					// constants, so a rename there must be repeated here by hand.
					_terminalAliases.Add("L0", "signal");
					_terminalAliases.Add("L1", "low cutoff frequency");
					_terminalAliases.Add("L2", "high cutoff frequency");
					_terminalAliases.Add("L3", "number of taps");
					_terminalAliases.Add("L4", "error in");
					_terminalAliases.Add("T0", "reset");
					_terminalAliases.Add("T1", "window type");
					_terminalAliases.Add("T2", "window parameter");
					_terminalAliases.Add("R0", "filtered signal");
					_terminalAliases.Add("R4", "error out");
				}
				return _terminalAliases;
			}
		}
		/// <summary>
		/// This cache is static and shared by all multiple-channel nodes.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
	}
}

#pragma warning restore
