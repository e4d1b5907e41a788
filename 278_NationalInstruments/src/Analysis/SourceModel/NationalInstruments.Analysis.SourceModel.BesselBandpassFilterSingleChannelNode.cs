/*
 * Describes a diagram node for a Bessel bandpass filter that works on a single analog waveform, so
 * that it can be created, saved, reloaded and compiled. Create builds an instance and runs Init,
 * which adds eight terminals with fixed positions and then lays the node out. Terminals read from
 * XML go through AddParsedComponent and replace the Init terminal with the same identifier.
 * BuildDfirNode passes the node to its compilation-side class. GetTerminalAliases maps the short
 * identifiers to the readable names held in the public constants. Init, the alias map and saved
 * XML all rely on the same identifiers.
 */
namespace NationalInstruments.Analysis.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using System.Xml.Linq;


	using NationalInstruments;
	using NationalInstruments.Analysis.SourceModel;
	using NationalInstruments.Core;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Compiler;
	using NationalInstruments.DataTypes;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.VI.SourceModel;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
	
	/// <summary>
	/// Uses the same overload key as the multiple-channel class, which takes a waveform array where
	/// this class takes one waveform.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselBandpassFilterSingleChannelNode : 
		NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, 
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Must stay equal to the literal in the XmlParserFactoryMethod attribute on Create,
		/// because XmlElementName writes this name and the parser looks Create up by that literal.
		/// </summary>
		internal const string ElementName = "BesselBandpassFilterSingleChannel";
		
		/// <summary>
		/// Static and lazily built: it is null until GetTerminalAliases is first read, and that one
		/// dictionary is returned afterwards.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		/// <summary>
		/// These constants are the values in the alias map. Editing one changes the readable name
		/// returned for its identifier; for example, SignalTerminalName is what "L0" maps to.
		/// </summary>
		public const string SignalTerminalName = "signal";
		public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
		public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
		public const string OrderTerminalName = "order";
		public const string ResetTerminalName = "reset";
		public const string FilteredSignalTerminalName = "filtered signal";
		public const string ErrorInTerminalName = "error in";
		public const string ErrorOutTerminalName = "error out";
		
		public BesselBandpassFilterSingleChannelNode()
		{
			// Target separates its parts with "::", whereas FunctionIdentifier uses ":" for the
			// same Bessel Bandpass Filter (Waveform) VI.
			this.Target = NationalInstruments.Core.QualifiedName.Parse(
			    NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandpass Filter (Waveform).gvi"));
		}
		
		/// <summary>
		/// Builds the element name from ElementName and the VI namespace, matching what the factory
		/// attribute on Create declares.
		/// </summary>
		public override global::System.Xml.Linq.XName XmlElementName { get { return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
		
		[XmlParserFactoryMethod("BesselBandpassFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static NationalInstruments.Analysis.SourceModel.BesselBandpassFilterSingleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			NationalInstruments.Analysis.SourceModel.BesselBandpassFilterSingleChannelNode result = new NationalInstruments.Analysis.SourceModel.BesselBandpassFilterSingleChannelNode();
			// Without Init the node has no terminals, since the constructor sets only Target.
			result.Init(elementCreateInfo);
			return result;
		}
	
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Terminal placement: inputs sit on the left edge at x=0 and y=5, 15, 25, 35 and 45,
			// outputs sit on the right edge at x=50 and y=5 and 45, and T0 sits on the top edge at
			// x=15. Only the signal input L0 is marked Control; all the others are Optional.
			NationalInstruments.SourceModel.NodeTerminal  nt_0 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0.00F, 5.00F));
			nt_0.Usage = NationalInstruments.CommonModel.TerminalUsage.Control;
			this.AddComponent(nt_0);
			NationalInstruments.SourceModel.NodeTerminal  nt_1 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0.00F, 15.00F));
			nt_1.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_1);
			NationalInstruments.SourceModel.NodeTerminal  nt_2 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L2", new NationalInstruments.Core.SMPoint(0.00F, 25.00F));
			nt_2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_2);
			NationalInstruments.SourceModel.NodeTerminal  nt_3 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0.00F, 35.00F));
			nt_3.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_3);
			NationalInstruments.SourceModel.NodeTerminal  nt_4 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15.00F, 0.00F));
			nt_4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_4);
			// The output type matches L0, a single waveform rather than an array, and it sits at
			// the same height as L0.
			NationalInstruments.SourceModel.NodeTerminal  nt_5 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new NationalInstruments.Core.SMPoint(50.00F, 5.00F));
			nt_5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_5);
			// The error terminals L4 and R4 face each other at y=45.
			NationalInstruments.SourceModel.NodeTerminal  nt_6 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0.00F, 45.00F));
			nt_6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_6);
			NationalInstruments.SourceModel.NodeTerminal  nt_7 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50.00F, 45.00F));
			nt_7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_7);
			// Called only once all terminals exist, so the layout covers all eight.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// A component that is not a NodeTerminal is passed to the base class unchanged.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// For example, a saved "T0" terminal finds the reset terminal that Init created
				// and removes it before the saved one is added, so "T0" never appears twice. A
				// parsed identifier with no match removes nothing.
				var generatedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (generatedTerminal != null)
				{
					this.RemoveComponent(generatedTerminal);
				}
			}
			base.AddParsedComponent(component);
		}
		
		/// <summary>
		/// Create the node used in DFIR (for compilation or other operations that need DFIR).
		/// </summary>
		/// <param name="terminalInfo">The terminal info node to use (will create one if null)</param>
		/// <param name="helper">The helper, which can be used to simplify the creation of DFIR and terminal info</param>
		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// Builds the compilation-side node of the same class name from this node and
			// terminalInfo, with null as the middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterSingleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Maps each identifier from Init to its readable constant, for example "L2" to
		/// HighCutoffFrequencyTerminalName and "R4" to ErrorOutTerminalName. There are eight
		/// entries, one per terminal. The shared instance is returned directly, so edits made
		/// through it affect later callers.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = SignalTerminalName;
					_terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
					_terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
					_terminalAliases["L3"] = OrderTerminalName;
					_terminalAliases["T0"] = ResetTerminalName;
					_terminalAliases["R0"] = FilteredSignalTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
				}
				return _terminalAliases;
			}
		}
		
		/// <summary>
		/// Same VI as Target, written with ":" separators instead of "::".
		/// </summary>
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandpass Filter (Waveform).gvi");
	}
}
