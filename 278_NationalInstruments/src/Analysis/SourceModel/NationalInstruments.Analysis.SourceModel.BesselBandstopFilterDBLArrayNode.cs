/*
 * Describes a diagram node for a Bessel bandstop filter that works on a plain array of doubles
 * and, unlike the waveform nodes, has its own sampling-frequency input. Create builds an instance
 * and calls Init, which adds nine terminals with fixed positions and then lays the node out. When
 * a saved node is read, AddParsedComponent replaces each Init terminal with the parsed terminal
 * that has the same identifier. BuildDfirNode hands the node to its compilation-side class, and
 * GetTerminalAliases gives readable names for the identifiers. The identifiers used in Init, the
 * alias map and saved XML must match.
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
	/// The overload key is the Bessel bandstop filter, not the bandpass key used by the other two
	/// classes.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselBandstopFilterDBLArrayNode : 
		NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, 
		NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName writes this name, and Create's factory attribute repeats it as a literal,
		/// so the two must stay equal for saved nodes to load as this type.
		/// </summary>
		internal const string ElementName = "BesselBandstopFilterDBLArray";
		
		/// <summary>
		/// Null until GetTerminalAliases is first read, then the single shared dictionary for all
		/// instances.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		
		public BesselBandstopFilterDBLArrayNode()
		{
			// Target uses "::" separators, whereas FunctionIdentifier names the same DBL VI with
			// ":".
			this.Target = NationalInstruments.Core.QualifiedName.Parse(
			    NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Bandstop Filter (DBL).gvi"));
		}
		
		/// <summary>
		/// Combines ElementName with the VI namespace, matching what the factory attribute on
		/// Create declares.
		/// </summary>
		public override global::System.Xml.Linq.XName XmlElementName { get { return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
		
		[XmlParserFactoryMethod("BesselBandstopFilterDBLArray", "http://www.ni.com/LabVIEW.VI")]
		public static NationalInstruments.Analysis.SourceModel.BesselBandstopFilterDBLArrayNode Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			NationalInstruments.Analysis.SourceModel.BesselBandstopFilterDBLArrayNode result = new NationalInstruments.Analysis.SourceModel.BesselBandstopFilterDBLArrayNode();
			// Init supplies every terminal, because the constructor sets only Target.
			result.Init(elementCreateInfo);
			return result;
		}
	
		protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Terminal placement: inputs sit on the left edge at x=0 and y=5, 15, 25, 35 and 45,
			// outputs sit on the right edge at x=50 and y=5 and 45, the reset input T0 sits on the
			// top edge at x=15, and the sampling-frequency input B0 sits on the bottom edge at
			// x=15. Only L0 is marked Control; the other eight are Optional.
			NationalInstruments.SourceModel.NodeTerminal  nt_0 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L0", new NationalInstruments.Core.SMPoint(0.00F, 5.00F));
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
			// The output array has the same DoubleArray1D type as the input L0 and sits at the
			// same height.
			NationalInstruments.SourceModel.NodeTerminal  nt_5 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50.00F, 5.00F));
			nt_5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_5);
			// B0 is the only bottom-edge terminal, placed at y=50 directly below T0. The waveform
			// variants have no such terminal.
			NationalInstruments.SourceModel.NodeTerminal  nt_6 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15.00F, 50.00F));
			nt_6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_6);
			// Because B0 takes the seventh slot, the error terminals are nt_7 and nt_8 here rather
			// than nt_6 and nt_7, but their identifiers L4 and R4 are unchanged.
			NationalInstruments.SourceModel.NodeTerminal  nt_7 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0.00F, 45.00F));
			nt_7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_7);
			NationalInstruments.SourceModel.NodeTerminal  nt_8 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50.00F, 45.00F));
			nt_8.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
			this.AddComponent(nt_8);
			// Runs after all nine terminals are added so that B0 is included in the layout.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
		{
			// Components other than NodeTerminal bypass the replacement and go straight to the
			// base class.
			var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
			if (parsedTerminal != null)
			{
				// For example, a parsed "B0" removes the sampling-frequency terminal that Init
				// added, so exactly one "B0" remains. If no terminal has the parsed identifier,
				// nothing is removed and the parsed terminal is added.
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
			// Creates the compilation-side BesselBandstopFilterDBLArrayNode from this node and
			// terminalInfo, with null as the middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterDBLArrayNode(this, null, terminalInfo);
		}
		
		/// <summary>
		/// There are nine entries, one per terminal added in Init, including "B0" for "sampling
		/// frequency". Every call after the first returns the same dictionary instance, so edits
		/// made through it are visible to all callers.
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
					_terminalAliases["B0"] = "sampling frequency";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
				}
				return _terminalAliases;
			}
		}
		
		/// <summary>
		/// Identifies the same Bessel Bandstop Filter (DBL) VI as Target, but with ":" separators.
		/// </summary>
		internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandstop Filter (DBL).gvi");
	}
}
