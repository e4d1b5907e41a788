/*
 * Defines a diagram node that offers the elliptic bandpass filter on a single double value, with
 * eleven optional terminals and a mapping to and from saved XML. Create constructs the node and
 * calls Init, which adds the default terminals and lays them out. While a saved node is read,
 * AddParsedComponent swaps each default terminal for the parsed terminal with the same identifier.
 * BuildDfirNode gives the node and its terminal info to the compilation class of the same name.
 * GetTerminalAliases maps terminal identifiers to readable names.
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
	/// SourceModel for <see cref="EllipticBandpassFilterDBL"/>.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Used by XmlElementName and by the factory attribute on Create; the two must agree for
		/// saved elements to map to this class.
		/// </summary>
		internal const string ElementName = "EllipticBandpassFilterDBL";
		/// <summary>
		/// Identifier of the scalar filter function in single-colon form, unlike the double-colon
		/// Target path.
		/// </summary>
		internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Elliptic Bandpass Filter (Scalar DBL).gvi".NotLocalized();
		/// <summary>
		/// Shared cache for GetTerminalAliases, built on first use.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the <see cref="EllipticBandpassFilterDBLNode"/> class.
		/// </summary>
		public EllipticBandpassFilterDBLNode() 
		{
			// Sets the function this node calls from a double-colon qualified name.
			Target = QualifiedName.Parse("NI::Analysis::Filtering::Elliptic Bandpass Filter (Scalar DBL).gvi".NotLocalized());
		}
		/// <inheritdoc />
		public override System.Xml.Linq.XName XmlElementName
		{
			// ElementName in the VI namespace, matching the XmlParserFactoryMethod attribute on
			// Create.
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Factory method for creating the EllipticBandpassFilterDBLNode node.
		/// </summary>
		/// <param name="elementCreateInfo">The element creation information for the node.</param>
		/// <returns>The EllipticBandpassFilterDBL node.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The terminals are added by Init rather than by this class's constructor, so Create
			// calls Init before returning.
			var node = new EllipticBandpassFilterDBLNode();
			node.Init(elementCreateInfo);
			return node;
		}

		/// <inheritdoc/>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			// Base setup runs before the terminals are added.
			base.Init(elementCreateInfo);

			// Unlike the array forms, L0 and R0 here are single Double values. Left-edge inputs
			// sit at x 0 and y 5, 15, 25, 35 and 45.
			var terminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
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
			// Right-edge outputs at x 50 line up with L0 (y 5) and L4 (y 45).
			var terminal5 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
			terminal5.Usage = TerminalUsage.Optional;
			AddComponent(terminal5);
			// B0, B1 and B2 sit along the bottom at y 50 and x 15, 25 and 35; B2 is created last.
			var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
			terminal6.Usage = TerminalUsage.Optional;
			AddComponent(terminal6);
			var terminal7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
			terminal7.Usage = TerminalUsage.Optional;
			AddComponent(terminal7);
			// L4 and R4 form the error in and error out pair at y 45.
			var terminal8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
			terminal8.Usage = TerminalUsage.Optional;
			AddComponent(terminal8);
			var terminal9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
			terminal9.Usage = TerminalUsage.Optional;
			AddComponent(terminal9);
			var terminal10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
			terminal10.Usage = TerminalUsage.Optional;
			AddComponent(terminal10);
			// Laid out only after all eleven terminals exist.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			// A parsed terminal replaces the default with the same TerminalIdentifier, so no
			// identifier appears twice. For example, a parsed "T0" removes the Boolean "T0" made
			// in Init before base adds the parsed one. Components that are not terminals pass
			// directly to base.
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
			// Builds the compilation node of the same name from this node and terminalInfo,
			// passing null as the second argument.
			return new Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterDBLNode(this, null, terminalInfo);
		}
		/// <summary>
		/// Gets the Terminal aliases.
		/// </summary>
		public static IDictionary<string,string> GetTerminalAliases
		{
			get
			{
				// Created on the first read and returned unchanged afterwards; the keys match the
				// terminal identifiers in Init.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string,string>();
					// For example, "T0", the Boolean on the top edge, reads as "reset".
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
