/*
 * Defines the design-time source node for the windowed FIR bandpass filter that works on a single
 * double sample and outputs one filtered double. Create constructs the node and calls Init, which
 * adds eleven terminals at fixed coordinates and then lays them out. When a saved node is parsed,
 * AddParsedComponent removes any default terminal that shares an identifier with a parsed terminal
 * before adding it. BuildDfirNode produces the compiler node, and GetTerminalAliases returns a
 * cached table of readable terminal labels.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

using PFTypes = NationalInstruments.DataTypes.PFTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>FIR Windowed Bandpass Filter (scalar DBL)</summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FIRWindowedBandpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		///  XML element name for this node
		/// </summary>
		internal const string ElementName = "FIRWindowedBandpassFilterDBL";
		
		/// <summary>
		///  FIRWindowedBandpassFilterDBL constructor.
		/// </summary>
		public FIRWindowedBandpassFilterDBLNode() : base()
		{
			// This node targets the scalar DBL routine; the same path appears with single colons
			// in FunctionIdentifier.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Bandpass Filter (Scalar DBL).gvi"));
		}
		
		/// <summary>
		///  XML element name created during the designer session
		/// </summary>
		public override XName XmlElementName
		{
			// The element name and namespace are the same pair the factory attribute registers, so
			// nodes saved under this name are rebuilt by Create.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		///  Factory method used by the LabVIEW XML parser
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FIRWindowedBandpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
			{
				// Init runs right after construction, so every parsed node starts with the default
				// terminal set that parsing may then replace.
				FIRWindowedBandpassFilterDBLNode newElement = new FIRWindowedBandpassFilterDBLNode();
				newElement.Init(elementCreateInfo);
				return newElement;
			}
		
		/// <summary>
		///  Creates all of the components for the FIRWindowedBandpassFilterDBL node. This creates the inputs and outputs.
		/// </summary>
		/// <param name="elementCreateInfo">Info needed to configure newly created element.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base class is initialized before the terminals are added.
			base.Init(elementCreateInfo);
		
			//Left side inputs	
			NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 0 + 5f)) { Usage = TerminalUsage.Required };
    		AddComponent(signalTerminal);
    		
			NodeTerminal lowCutoffFreqTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 10 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(lowCutoffFreqTerminal);
    		
			NodeTerminal highCutoffFreqTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 20 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(highCutoffFreqTerminal);
    		
			NodeTerminal numTapsTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 30 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(numTapsTerminal);
    		
			// Error in (L4) at y = 45 aligns with error out (R4).
			NodeTerminal errInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 40 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(errInTerminal);
    		
    		//Top side inputs
			NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(10 + 5f, 0)) { Usage = TerminalUsage.Optional };
    		AddComponent(resetTerminal);
    		
			// The window type is typed with a shared analysis typedef.
			NodeTerminal windowTypeTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(20 + 5f, 0)) { Usage = TerminalUsage.Optional };
    		AddComponent(windowTypeTerminal);
    		
			NodeTerminal windowParameterTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(30 + 5f, 0)) { Usage = TerminalUsage.Optional };
    		AddComponent(windowParameterTerminal);
    		
    		//Right side outputs
			NodeTerminal filteredTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 0 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(filteredTerminal);
    		
			NodeTerminal errOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 40 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(errOutTerminal);
    		
    		//Bottom side inputs
			NodeTerminal samplingFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(10 + 5f, 50)) { Usage = TerminalUsage.Optional };
    		AddComponent(samplingFrequencyTerminal);
			
			// Layout is done once, after all eleven terminals have been added.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		///  Override method used to handle fact that not every parsed terminal for this node is part of the "grown" node signature.
		/// </summary>
		/// <param name="component">Component to add</param>
		protected override void AddParsedComponent(Element component)
		{
			// Non-terminal components skip the identifier check.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// A parsed terminal replaces the default terminal that has the same identifier,
				// whatever its type or position, so no identifier ends up on two terminals.
				var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
					RemoveComponent(existingTerminal);
			}
			// The parsed component is always handed to the base class, whether or not a default
			// terminal was removed.
			base.AddParsedComponent(component);
		}
		
		/// <inheritdoc />
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler-side scalar node is built from this node, null and the terminal info.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterDBLNode(this, null, terminalInfo);
		}
		
		/// <inheritdoc/>
		public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is filled on the first read and then cached statically for all
				// instances.
				if (_terminalAliases == null)
				{
					_terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
					// The keys cover exactly the eleven identifiers that Init creates.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "low cutoff frequency";
					_terminalAliases["L2"] = "high cutoff frequency";
					_terminalAliases["L3"] = "number of taps";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["T1"] = "window type";
					_terminalAliases["T2"] = "window parameter";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "sampling frequency";
				}
				return _terminalAliases;
			}
		}
		
		/// <summary>
		/// This is the same routine path as Target, written with ":" separators.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Bandpass Filter (Scalar DBL).gvi");
		
		/// <summary>
		/// This field is null until GetTerminalAliases first populates it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
	}
}
