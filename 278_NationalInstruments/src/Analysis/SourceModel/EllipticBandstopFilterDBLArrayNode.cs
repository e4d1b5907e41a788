/*
 * Describes the double-array overload of an elliptic bandstop filter as a source-model node,
 * shaped like the complex-double overload except for the signal types. The constructor sets the
 * target function, Create runs Init for the XML parser, and Init adds eleven default terminals and
 * lays them out. Loading a saved node replaces each default terminal with the parsed one of the
 * same identifier through AddParsedComponent. BuildDfirNode hands the node to its compile-time
 * counterpart, and GetTerminalAliases supplies display names for the terminal identifiers.
 */
namespace NationalInstruments.Analysis.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Linq;
	using NationalInstruments.Common;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Restricted.Analysis.SourceModel;
	using NationalInstruments.SourceModel;
	using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
	using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
	
	#region EllipticBandstopFilterDBLArrayNode
	
	/// <summary>
	/// Represents a specific instance of the Elliptic Bandstop Filter DBL VI.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandstopFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
	
		#region Constants
		
		/// <summary>
		/// Local XML element name; the parser attribute on Create holds the same literal, so a
		/// change here needs a matching change there.
		/// </summary>
		internal const string ElementName = "EllipticBandstopFilterDBLArray";
		
		#endregion
		
		#region Constructors
		
		public EllipticBandstopFilterDBLArrayNode() : base()
		{
			// Target uses double-colon separators, while FunctionIdentifier below holds the same
			// function name with single colons.
			this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Bandstop Filter (DBL).gvi"));
		}
		
		#endregion
		
		#region Overrides
		
		public override System.Xml.Linq.XName XmlElementName
		{
			get {return System.Xml.Linq.XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");}
		}
		
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("EllipticBandstopFilterDBLArray", @"http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandstopFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Target is set by the constructor before Init runs.
			EllipticBandstopFilterDBLArrayNode instance = new EllipticBandstopFilterDBLArrayNode();
			instance.Init(elementCreateInfo);
			return instance;
		}
		
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base Init comes first, then the terminals in a fixed order, then a single layout
			// pass.
			base.Init(elementCreateInfo);
			// L0 takes a one dimensional double array and R0 returns the same type; L0 is the only
			// Required terminal.
			NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, @"L0", new SMPoint(0f, 5f));
			terminalL0.Usage = TerminalUsage.Required;
			
			AddComponent(terminalL0);
			
			// L1, L2 and L3 follow L0 down the left edge at y 15, 25 and 35, with error in at y
			// 45; the reset flag T0 is on the top edge at x 15.
			NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"L1", new SMPoint(0f, 15f));
			terminalL1.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL1);
			
			NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"L2", new SMPoint(0f, 25f));
			terminalL2.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL2);
			
			NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, @"L3", new SMPoint(0f, 35f));
			terminalL3.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL3);
			
			NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"T0", new SMPoint(15f, 0f));
			terminalT0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalT0);
			
			NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, @"R0", new SMPoint(50f, 5f));
			terminalR0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalR0);
			
			// The bottom edge holds B0, B1 and B2 at x 15, 25 and 35, all Double; the alias table
			// names them sampling frequency, passband ripple and stopband attenuation.
			NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"B0", new SMPoint(15f, 50f));
			terminalB0.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalB0);
			
			NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"B1", new SMPoint(25f, 50f));
			terminalB1.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalB1);
			
			NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, @"L4", new SMPoint(0f, 45f));
			terminalL4.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalL4);
			
			NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, @"R4", new SMPoint(50f, 45f));
			terminalR4.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalR4);
			
			NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, @"B2", new SMPoint(35f, 50f));
			terminalB2.Usage = TerminalUsage.Optional;
			
			AddComponent(terminalB2);
			
			// Layout happens only after all eleven terminals are present, with Initialization as
			// the reason.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal displaces the default with the same identifier from Init, so
			// identifiers stay unique. For example, a parsed R0 removes the DoubleArray1D R0
			// created above before the base adds it. Elements that are not terminals, or terminals
			// with no matching identifier, reach the base untouched.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				Terminal parameterTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (parameterTerminal != null)
					RemoveComponent(parameterTerminal);
			}
			base.AddParsedComponent(component);
		}
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The helper parameter is ignored; the compiled node gets this node, null and the
			// terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterDBLArrayNode(this, null, terminalInfo);
		}
		
		#endregion
		
		#region Properties
		
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Created once on first read and shared by every instance and caller; keys are the
				// eleven identifiers Init uses.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases.Add(@"L0", @"signal");
					_terminalAliases.Add(@"L1", @"low cutoff frequency");
					_terminalAliases.Add(@"L2", @"high cutoff frequency");
					_terminalAliases.Add(@"L3", @"order");
					_terminalAliases.Add(@"T0", @"reset");
					_terminalAliases.Add(@"R0", @"filtered signal");
					_terminalAliases.Add(@"B0", @"sampling frequency");
					_terminalAliases.Add(@"B1", @"passband ripple");
					_terminalAliases.Add(@"L4", @"error in");
					_terminalAliases.Add(@"R4", @"error out");
					_terminalAliases.Add(@"B2", @"stopband attenuation");
				}
				return _terminalAliases;
			}
		}
		
		#endregion
	
		#region Private Fields
		
        readonly static internal string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Bandstop Filter (DBL).gvi");
        private static IDictionary<string, string> _terminalAliases;
        #endregion
	}
	
	#endregion
}
