/*
 * Describes a diagram node for a Bessel bandpass filter that works on an array of analog
 * waveforms, so that it can be created, saved, reloaded and compiled. Create builds an instance
 * and runs Init, which adds eight fixed terminals and lays them out. AddParsedComponent lets a
 * terminal read from XML replace the default terminal that has the same identifier. BuildDfirNode
 * hands the node to its compilation-side counterpart, and GetTerminalAliases gives readable names
 * for the short identifiers. The identifiers L0–L4, T0, R0 and R4 tie Init, the alias map and
 * saved XML together, so all three must change in step.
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
	/// Carries the same overload key and export metadata as BesselBandpassFilterSingleChannelNode,
	/// which differs only in taking one waveform instead of an array.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselBandpassFilterMultipleChannelNode : 
		NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, 
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName uses this name when writing, and Create is registered under the same
		/// literal. If the two differ, a saved node will not read back as this type.
		/// </summary>
		internal const string ElementName = "BesselBandpassFilterMultipleChannel";
		
		/// <summary>
		/// Shared by all instances. It stays null until the first read of GetTerminalAliases fills
		/// it, and that same dictionary is reused afterwards.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		public BesselBandpassFilterMultipleChannelNode()
		{
			// Target uses "::" separators, as in "NI::Analysis::Filtering::...".
			// FunctionIdentifier below names the same VI with single ":" separators.
			this.Target = NationalInstruments.Core.QualifiedName.Parse(
			    NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandpass Filter NChan (Waveform).gvi"));
		}
		
		/// <summary>
		/// Pairs ElementName with the VI namespace, which gives the same name and namespace that
		/// the XmlParserFactoryMethod attribute on Create declares.
		/// </summary>
		public override global::System.Xml.Linq.XName XmlElementName { get { return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
		
		[XmlParserFactoryMethod("BesselBandpassFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
		public static NationalInstruments.Analysis.SourceModel.BesselBandpassFilterMultipleChannelNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			NationalInstruments.Analysis.SourceModel.BesselBandpassFilterMultipleChannelNode result = new NationalInstruments.Analysis.SourceModel.BesselBandpassFilterMultipleChannelNode();
			// Init is where the node gets its terminals and layout, because the constructor sets
			// only Target. A node built without this call has no terminals.
			result.Init(elementCreateInfo);
			return result;
		}
	
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Layout in node coordinates: inputs sit on the left edge (x=0) at y=5, 15, 25, 35 and
			// 45, outputs sit on the right edge (x=50) at y=5 and 45, and the reset input T0 sits
			// on the top edge at x=15. The signal input L0 is the only terminal marked Control;
			// all the others are Optional.
			NationalInstruments.SourceModel.NodeTerminal  nt_0 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0.00F, 5.00F));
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
			// The output uses the same waveform-array type as L0 and sits at the same height
			// (y=5), so signal in and filtered signal out line up.
			NationalInstruments.SourceModel.NodeTerminal  nt_5 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new NationalInstruments.Core.SMPoint(50.00F, 5.00F));
			nt_5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_5);
			// The error in and error out terminals share y=45 on opposite edges.
			NationalInstruments.SourceModel.NodeTerminal  nt_6 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0.00F, 45.00F));
			nt_6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_6);
			NationalInstruments.SourceModel.NodeTerminal  nt_7 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50.00F, 45.00F));
			nt_7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_7);
			// Runs after all eight terminals are added, so the layout sees the complete set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// Components that are not terminals skip the lookup below and go straight to the base
			// class.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// Matches by identifier. For example, a parsed "L3" finds the order terminal that
				// Init added, and that default is removed so the node keeps one terminal per
				// identifier and the saved one takes its place. When nothing matches, nothing is
				// removed and the parsed terminal is simply added.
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
			// Wraps this source node and terminalInfo in the compilation-side class of the same
			// name, passing null as the middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterMultipleChannelNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// Keys are the identifiers assigned in Init, and values are readable names. For example,
		/// "L1" maps to "low cutoff frequency" and "R0" maps to "filtered signal". Every caller
		/// gets the same dictionary instance, so a change made through one caller is seen by all.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "low cutoff frequency";
					_terminalAliases["L2"] = "high cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}
		
		/// <summary>
		/// Names the same NChan (Waveform) VI as Target, but with ":" separators instead of "::".
		/// </summary>
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandpass Filter NChan (Waveform).gvi");
	}
}
