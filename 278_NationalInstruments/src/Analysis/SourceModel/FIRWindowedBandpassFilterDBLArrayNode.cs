/*
 * Defines the design-time source node for the windowed FIR bandpass filter that takes a real
 * double array signal and returns a filtered double array. Create builds the node, and Init adds
 * eleven terminals in fixed positions before laying them out. During loading, AddParsedComponent
 * drops any default terminal whose identifier matches an incoming parsed terminal, so that
 * identifier is never present twice. BuildDfirNode maps the node to the compiler node of the same
 * name, and GetTerminalAliases supplies the readable terminal labels.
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
	/// <summary>FIR Windowed Bandpass Filter (DBL array)</summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FIRWindowedBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		///  XML element name for this node
		/// </summary>
		internal const string ElementName = "FIRWindowedBandpassFilterDBLArray";
		
		/// <summary>
		///  FIRWindowedBandpassFilterDBLArray constructor.
		/// </summary>
		public FIRWindowedBandpassFilterDBLArrayNode() : base()
		{
			// Target selects the DBL array routine using "::" separators; FunctionIdentifier holds
			// the same path with ":" separators.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Bandpass Filter (DBL).gvi"));
		}
		
		/// <summary>
		///  XML element name created during the designer session
		/// </summary>
		public override XName XmlElementName
		{
			// This matches the element name and namespace in the XmlParserFactoryMethod attribute
			// below, which keeps saving and loading symmetric.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		///  Factory method used by the LabVIEW XML parser
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FIRWindowedBandpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
			{
				// The constructor sets Target first, and Init must then run to create the default
				// terminals before the node is returned to the parser.
				FIRWindowedBandpassFilterDBLArrayNode newElement = new FIRWindowedBandpassFilterDBLArrayNode();
				newElement.Init(elementCreateInfo);
				return newElement;
			}
		
		/// <summary>
		///  Creates all of the components for the FIRWindowedBandpassFilterDBLArray node. This creates the inputs and outputs.
		/// </summary>
		/// <param name="elementCreateInfo">Info needed to configure newly created element.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base initialization runs before this node adds its own terminals.
			base.Init(elementCreateInfo);
			
			//Left side inputs
			NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 0 + 5f)) { Usage = TerminalUsage.Required };
    		AddComponent(signalTerminal);
    		
			// L1, L2 and L3 follow at y = 15, 25 and 35.
			NodeTerminal lowCutoffFreqTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 10 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(lowCutoffFreqTerminal);
    		
			NodeTerminal highCutoffFreqTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 20 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(highCutoffFreqTerminal);
    		
			NodeTerminal numTapsTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 30 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(numTapsTerminal);
    		
			// L4 at y = 45 lines up with R4 on the right side, which is the same height.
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
			NodeTerminal filteredArrayTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 0 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(filteredArrayTerminal);
    		
			NodeTerminal errOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 40 + 5f)) { Usage = TerminalUsage.Optional };
    		AddComponent(errOutTerminal);
    		
    		//Bottom side inputs
			NodeTerminal samplingFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(10 + 5f, 50)) { Usage = TerminalUsage.Optional };
    		AddComponent(samplingFrequencyTerminal);
			
			// This layout call is made only after the full set of eleven terminals exists.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}
		
		/// <summary>
		///  Override method used to handle fact that not every parsed terminal for this node is part of the "grown" node signature.
		/// </summary>
		/// <param name="component">Component to add</param>
		protected override void AddParsedComponent(Element component)
		{
			// Only NodeTerminal components are checked against existing terminals; anything else
			// is passed straight through to the base class.
			var parsedTerminal = component as NodeTerminal;
			if (parsedTerminal != null)
			{
				// Terminals are matched by identifier only. When there is a match, the default
				// terminal is removed so the parsed one takes its place.
				var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (existingTerminal != null)
					RemoveComponent(existingTerminal);
			}
			// The incoming component is always added, whether or not a default terminal was
			// removed.
			base.AddParsedComponent(component);
		}
		
		/// <inheritdoc />
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// This builds the compiler-side DBL array node from this node and the terminal info,
			// with null as the middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterDBLArrayNode(this, null, terminalInfo);
		}
		
		/// <inheritdoc/>
		public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The alias dictionary is created lazily on the first access and then reused by
				// all instances through the static field.
				if (_terminalAliases == null)
				{
					_terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
					// There is one label for each of the eleven identifiers used in Init.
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
		/// This is the colon-separated form of the routine path that Target parses.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Bandpass Filter (DBL).gvi");

		/// <summary>
		/// This field stays null until GetTerminalAliases is first read.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
	}
}
