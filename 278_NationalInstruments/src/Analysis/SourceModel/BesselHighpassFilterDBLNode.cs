using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using Direction = NationalInstruments.SourceModel.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
	/// <summary>
	/// SourceModel node that represents &quot;Bessel Highpass Filter (Scalar DBL)&quot;.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Highpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselHighpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Identifier of the scalar function; it processes one sample per call rather than an
		/// array.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter (Scalar DBL).gvi");

		internal const string ElementName = "BesselHighpassFilterDBL";

		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Constructs an instance of <see cref="BesselHighpassFilterDBLNode"/>.
		/// </summary>
		public BesselHighpassFilterDBLNode()
		{
			// All instances target the scalar-sample function.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter (Scalar DBL).gvi"));
		}

		/// <summary>
		/// Gets the name of the XML element that is generated for this node when source model synchronization occurs.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// Must match the XmlParserFactoryMethod attribute so saved scalar nodes reload as
				// this class.
				return XName.Get("BesselHighpassFilterDBL", "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// This method is used by the <see cref="N:NationalInstruments.SourceModel.Persistence"/> framework to create an instance of
		/// <see cref="T:NationalInstruments.Analysis.SourceModel.BesselHighpassFilterDBLNode"/> while loading source model from an XML file.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		/// <returns>Instance of node.</returns>
		[XmlParserFactoryMethod("BesselHighpassFilterDBL", "http://www.ni.com/LabVIEW.VI")]
		public static BesselHighpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			BesselHighpassFilterDBLNode besselHighpassFilterDBLNode = new BesselHighpassFilterDBLNode();
			// Terminals are created in Init, after construction, with the load-time info.
			besselHighpassFilterDBLNode.Init(elementCreateInfo);
			return besselHighpassFilterDBLNode;
		}

		/// <summary>
		/// Initializes node's terminals.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// A scalar double on the selector terminal picks this overload over the two array
			// ones.
			NodeTerminal component = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			AddComponent(component);
			NodeTerminal component2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component2);
			NodeTerminal component3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component3);
			// Terminals are added in a different order than in the array overloads; matching is by
			// identifier and position, so the order itself carries no meaning here.
			NodeTerminal component4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component4);
			NodeTerminal component5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component5);
			// The output is a single double, matching the scalar signal input.
			NodeTerminal component6 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component6);
			NodeTerminal component7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component7);
			NodeTerminal component8 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component8);
			// The layout runs once all terminals exist.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <summary>
		/// This method is called by the <see cref="T:NationalInstruments.SourceModel.Element"/> framework when an component is parsed.
		/// </summary>
		/// <param name="component">The <see cref="T:NationalInstruments.SourceModel.Element"/> that was parsed.</param>
		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// A terminal loaded from file replaces the default with the same identifier,
				// avoiding duplicates.
				Terminal terminal = base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build a DFIR node that represents this <see cref="BesselHighpassFilterDBLNode"/>.
		/// </summary>
		/// <param name="terminalInfo">Information about the terminals in this instance.</param>
		/// <param name="helper">A helper to be used for DFIR building.</param>
		/// <returns>A <see cref="T:NationalInstruments.Dfir.Node"/> that represents this node.</returns>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Builds the scalar compiler node; the helper is not used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterDBLNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Gets a table mapping terminal reference names to the aliases returned by
		/// <see cref="P:NationalInstruments.SourceModel.Terminal.LocalizableTerminalAlias"/> for terminals on this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built once on first read and shared; first access is not locked.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Entry order differs from the other overloads but does not matter; only the
					// keys must match Init.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "cutoff frequency";
					_terminalAliases["L3"] = "order";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B0"] = "sampling frequency";
				}
				return _terminalAliases;
			}
		}
	}
}
