using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Tdms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// Aliases:
	/// L0: signal
	/// L1: passband frequency
	/// L2: stopband frequency
	/// L3: number of taps
	/// T0: reset
	/// R0: filtered signal
	/// B0: sampling frequency
	/// L4: error in
	/// R4: error out
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter")]
	[System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EquiRippleHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XML element name.
		/// </summary>
		internal const string ElementName = "EquiRippleHighpassFilter2DDBLArray";
		/// <summary>
		/// Built on first read of GetTerminalAliases and then shared by every instance of this
		/// multichannel overload.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the EquiRippleHighpassFilter2DDBLArrayNode class.
		/// </summary>
		public EquiRippleHighpassFilter2DDBLArrayNode() : base()
		{
			// The compiled target is the NChan implementation. It uses "::" separators, while
			// FunctionIdentifier below uses ":".
			this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Equi-Ripple Highpass Filter NChan (DBL).gvi".NotLocalized());
		}

		/// <summary>
		/// Gets the XML element name of this instruction.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// The name and namespace must match the XmlParserFactoryMethod attribute on
				// Create, so that saved elements of this name load as this class.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}


		/// <summary>
		/// Creates a new instance of the EquiRippleHighpassFilter2DDBLArrayNode class from the given xml element using the XmlParserFactoryMethodAttribute 
		/// </summary>
		/// <param name="elementCreateInfo">Create parameters used to initialize the base.</param>
		/// <returns>An intialized and populated EquiRippleHighpassFilter2DDBLArrayNode instance.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EquiRippleHighpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Construction sets Target, and Init then adds the default terminals before the node
			// is returned to the loader.
			EquiRippleHighpassFilter2DDBLArrayNode node = new EquiRippleHighpassFilter2DDBLArrayNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// Initialize the node.
		/// </summary>
		/// <param name="elementCreateInfo">Create parameters used to initialize the base.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base is initialized before any terminal is added.
			base.Init(elementCreateInfo);

			{
				// The signal is a 2D array of doubles, but the filter settings stay scalar, so one
				// set of frequencies and one tap count apply to the whole array. This is the only
				// ConstantRequired terminal.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new NationalInstruments.Core.SMPoint(0, 5));
				terminal.Usage = TerminalUsage.Required;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new NationalInstruments.Core.SMPoint(0, 25));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0, 35));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				// The reset input sits on the top edge at (15, 0). B0 mirrors it on the bottom
				// edge at (15, 50).
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15, 0));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				// The output must stay DoubleArray2D to match the 2D signal input.
				var terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new NationalInstruments.Core.SMPoint(50, 5));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15, 50));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
				terminal.Usage = TerminalUsage.Optional;
				this.AddComponent(terminal);
			}

			// This runs once, after all nine terminals exist, so the layout covers the whole set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// Adds the given component to the collection of components parsed from xml.
		/// </summary>
		/// <param name="component">The component to add.</param>
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal replaces any existing terminal with the same identifier, so that the node
			// does not end up with 2 terminals for the same identifier.
			NodeTerminal parsedTerminal = component as NodeTerminal;
			// Components that are not NodeTerminal pass to the base unchanged.
			if(parsedTerminal != null)
			{
				// Terminals are matched only by identifier, so a saved terminal with a different
				// type still replaces the default.
				Terminal replacedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if(replacedTerminal != null)
				{
					// The default is removed first so that the saved terminal takes its place.
					// Without this step there would be two terminals with one identifier.
					this.RemoveComponent(replacedTerminal);
				}
			}
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Gets a DFIR Node associated with this overloaded SourceModel Node. This method could return a single DFIR Node to represent all overloads
		/// or individual DFIR Nodes for each overload.
		/// </summary>
		/// <param name="terminalInfo">Optional terminal aliases.</param>
		/// <param name="helper">SourceModel to DFIR build helper.</param>
		/// <returns>A DFIR node.</returns>
		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compile-time node of the same name in the compilation namespace handles only the
			// 2D array case.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleHighpassFilter2DDBLArrayNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Gets a dictionary of aliases for this instruction's terminals.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The keys must stay equal to the identifiers created in Init.
				if(_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "passband frequency";
					_terminalAliases["L2"] = "stopband frequency";
					_terminalAliases["L3"] = "number of taps";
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
		/// The overload identity uses ":" separators, unlike the "::" form parsed into Target.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Equi-Ripple Highpass Filter NChan (DBL).gvi".NotLocalized();
	}
}
