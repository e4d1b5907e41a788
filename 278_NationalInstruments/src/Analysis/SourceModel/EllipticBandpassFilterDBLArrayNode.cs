/*
 * Defines a diagram node that offers the elliptic bandpass filter for arrays of doubles, with
 * eleven optional terminals and a mapping to and from saved XML. Create builds the node and calls
 * Init, which adds the default terminals and lays them out. When a saved node is read,
 * AddParsedComponent replaces each default terminal with the parsed terminal of the same
 * identifier. BuildDfirNode passes the node and its terminal info to the compilation class of the
 * same name. GetTerminalAliases maps each terminal identifier to a readable name.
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
	/// SourceModel for <see cref="EllipticBandpassFilterDBLArray"/>.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Element name shared by XmlElementName and the XmlParserFactoryMethod attribute on
		/// Create; both must agree for saved nodes to load into this class.
		/// </summary>
		internal const string ElementName = "EllipticBandpassFilterDBLArray";
		/// <summary>
		/// Function identifier in single-colon form, unlike the double-colon path that the
		/// constructor parses into Target.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Elliptic Bandpass Filter (DBL).gvi".NotLocalized();
		/// <summary>
		/// Static cache behind GetTerminalAliases, filled on first read and shared by every
		/// instance.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipticBandpassFilterDBLArrayNode"/> class.
		/// </summary>
		public EllipticBandpassFilterDBLArrayNode() 
		{
			// Sets the called function by parsing a double-colon qualified name.
			Target = QualifiedName.Parse("NI::Analysis::Filtering::Elliptic Bandpass Filter (DBL).gvi".NotLocalized());
		}
		/// <inheritdoc />
		public override System.Xml.Linq.XName XmlElementName
		{
			// Combines ElementName with the VI namespace; this must match the namespace in the
			// factory attribute on Create.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Factory method for creating the EllipticBandpassFilterDBLArrayNode node.
		/// </summary>
		/// <param name="elementCreateInfo">The element creation information for the node.</param>
		/// <returns>The EllipticBandpassFilterDBLArray node.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// This class's constructor adds no terminals, so Init is needed before the node is
			// returned.
			var node = new EllipticBandpassFilterDBLArrayNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// The base class is initialized before any terminal is added.
			base.Init(elementCreateInfo);

			// L0 takes the double array to filter, and R0 returns a double array. Inputs on the
			// left edge sit at x 0 and y 5, 15, 25, 35 and 45.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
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
			// T0 is placed alone on the top edge.
			var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
			terminal4.Usage = TerminalUsage.Optional;
			AddComponent(terminal4);
			// Outputs sit on the right edge at x 50, level with L0 and L4.
			var terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
			terminal5.Usage = TerminalUsage.Optional;
			AddComponent(terminal5);
			// Bottom-edge inputs B0, B1 and B2 sit at y 50 and x 15, 25 and 35; B2 is added after
			// the error pair.
			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			terminal6.Usage = TerminalUsage.Optional;
			AddComponent(terminal6);
			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
			terminal7.Usage = TerminalUsage.Optional;
			AddComponent(terminal7);
			// L4 and R4 are the error in and error out pair at y 45.
			var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal8.Usage = TerminalUsage.Optional;
			AddComponent(terminal8);
			var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal9.Usage = TerminalUsage.Optional;
			AddComponent(terminal9);
			var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
			terminal10.Usage = TerminalUsage.Optional;
			AddComponent(terminal10);
			// Called once every terminal is added, so the layout covers all eleven.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal takes the place of the default with the same TerminalIdentifier,
			// so each identifier keeps one terminal. For example, a parsed "B1" removes the Double
			// "B1" created in Init before base adds the parsed one. Components that are not
			// terminals go straight to base.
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
			// Hands this node and terminalInfo to the compilation class of the same name, with
			// null as the second argument.
			return new Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterDBLArrayNode(this, null, terminalInfo);
		}
		/// <summary>
		/// Gets the Terminal aliases.
		/// </summary>
		public static IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// Filled on the first read; the keys are the terminal identifiers used in Init.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string,string>();
					// For example, "B1", a Double on the bottom edge, reads as "passband ripple".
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
