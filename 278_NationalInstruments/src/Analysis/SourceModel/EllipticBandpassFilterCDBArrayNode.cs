/*
 * Defines a diagram node that offers the elliptic bandpass filter for complex double arrays, with
 * eleven optional terminals and a mapping to and from saved XML. Create builds the node and calls
 * Init, which adds the default terminals and lays them out. When a saved node is read,
 * AddParsedComponent swaps each default terminal for the parsed terminal with the same identifier.
 * At compile time BuildDfirNode hands the node and its terminal info to the compilation class of
 * the same name. GetTerminalAliases gives each terminal identifier a readable name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Ink;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;
using NationalInstruments.VI;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
 
namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// SourceModel for <see cref="EllipticBandpassFilterCDBArray"/>.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XML element name used both by XmlElementName and by the parser factory attribute on
		/// Create, so changing it changes which saved elements load into this class.
		/// </summary>
		internal const string ElementName = "EllipticBandpassFilterCDBArray";
		/// <summary>
		/// Identifier of the filter function, written with single colons, unlike the double-colon
		/// Target path set in the constructor.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Elliptic Bandpass Filter (CDB).gvi".NotLocalized();
		/// <summary>
		/// Cache for GetTerminalAliases, shared by every instance and filled on first read.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipticBandpassFilterCDBArrayNode"/> class.
		/// </summary>
		public EllipticBandpassFilterCDBArrayNode() 
		{
			// Points the node at the function it calls; the path is parsed from a double-colon
			// qualified name.
			Target = QualifiedName.Parse("NI::Analysis::Filtering::Elliptic Bandpass Filter (CDB).gvi".NotLocalized());
		}
		/// <inheritdoc />
		public override System.Xml.Linq.XName XmlElementName
		{
			// Pairs ElementName with the VI namespace; both must match the XmlParserFactoryMethod
			// attribute on Create for saved nodes to load back into this class.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Factory method for creating the EllipticBandpassFilterCDBArrayNode node.
		/// </summary>
		/// <param name="elementCreateInfo">The element creation information for the node.</param>
		/// <returns>The EllipticBandpassFilterCDBArray node.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The terminals come from Init, not from this class's constructor, so Create must call
			// Init before returning the node.
			var node = new EllipticBandpassFilterCDBArrayNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base class is set up before any terminal is added.
			base.Init(elementCreateInfo);

			// L0 takes the complex double array to filter, and R0 returns the same type. Left-edge
			// inputs sit at x 0 and are spaced 10 apart in y: 5, 15, 25, 35 and 45.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5));
			terminal0.Usage = TerminalUsage.Optional;
			AddComponent(terminal0);
			var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
			terminal1.Usage = TerminalUsage.Optional;
			AddComponent(terminal1);
			var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
			terminal2.Usage = TerminalUsage.Optional;
			AddComponent(terminal2);
			var terminal3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
			terminal3.Usage = TerminalUsage.Optional;
			AddComponent(terminal3);
			// T0 is the only terminal on the top edge.
			var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			terminal4.Usage = TerminalUsage.Optional;
			AddComponent(terminal4);
			// Outputs sit on the right edge at x 50, at the same y as L0 and L4, so each input and
			// output pair lines up.
			var terminal5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5));
			terminal5.Usage = TerminalUsage.Optional;
			AddComponent(terminal5);
			// B0, B1 and B2 sit on the bottom edge at y 50 and x 15, 25 and 35; B2 is added last,
			// after the error terminals.
			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			terminal6.Usage = TerminalUsage.Optional;
			AddComponent(terminal6);
			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
			terminal7.Usage = TerminalUsage.Optional;
			AddComponent(terminal7);
			// L4 (error in) and R4 (error out) share y 45.
			var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal8.Usage = TerminalUsage.Optional;
			AddComponent(terminal8);
			var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal9.Usage = TerminalUsage.Optional;
			AddComponent(terminal9);
			var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
			terminal10.Usage = TerminalUsage.Optional;
			AddComponent(terminal10);
			// Runs after all eleven terminals exist, so the layout covers the full set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal replaces the default terminal with the same TerminalIdentifier, so
			// the node does not end with two terminals for one identifier. For example, a parsed
			// "L3" first removes the Int32 "L3" added by Init, and then base adds the parsed one.
			// Components that are not terminals pass straight to base.
			if (component is NodeTerminal parsedTerminal)
			{
				var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}
		/// <summary>
		/// Builds the Dfir Node for this source model node.
		/// </summary>
		/// <param name="terminalInfo">The PluginNodeTerminalInfo containing information about the node's terminals.</param>
		/// <param name="helper">The IPluginNodeDfirBuilderHelper.</param>
		/// <returns>The Dfir Node for this source model node.</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Passes this node and terminalInfo to the compilation class of the same name; the
			// second argument is null.
			return new Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterCDBArrayNode(this, null, terminalInfo);
		}
		/// <summary>
		/// Gets the Terminal aliases.
		/// </summary>
		public static IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// Built on the first read and reused afterwards; each key is a terminal identifier
				// from Init.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string,string>();
					// For example, "L3", the Int32 input, reads as "order", and "R4" reads as
					// "error out".
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "low cutoff frequency";
					_terminalAliases["L2"] = "high cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["B0"] = "sampling frequency";
					_terminalAliases["B1"] = "passband ripple";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "stopband attenuation";
				}
				return _terminalAliases;
			}
		}
	}
}
