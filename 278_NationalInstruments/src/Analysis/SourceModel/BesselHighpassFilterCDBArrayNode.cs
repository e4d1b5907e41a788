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
	/// SourceModel node that represents &quot;Bessel Highpass Filter (CDB)&quot;.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Highpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselHighpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Same shape as the real-array overload; only the complex array types of the signal and
		/// filtered signal differ.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter (CDB).gvi");

		internal const string ElementName = "BesselHighpassFilterCDBArray";

		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Constructs an instance of <see cref="BesselHighpassFilterCDBArrayNode"/>.
		/// </summary>
		public BesselHighpassFilterCDBArrayNode()
		{
			// The constructor target names the complex-array function, so all instances of this
			// class resolve to it.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter (CDB).gvi"));
		}

		/// <summary>
		/// Gets the name of the XML element that is generated for this node when source model synchronization occurs.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// Must match the XmlParserFactoryMethod attribute on Create so saved complex-array
				// nodes reload as this class.
				return XName.Get("BesselHighpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// This method is used by the <see cref="N:NationalInstruments.SourceModel.Persistence"/> framework to create an instance of
		/// <see cref="T:NationalInstruments.Analysis.SourceModel.BesselHighpassFilterCDBArrayNode"/> while loading source model from an XML file.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		/// <returns>Instance of node.</returns>
		[XmlParserFactoryMethod("BesselHighpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
		public static BesselHighpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			BesselHighpassFilterCDBArrayNode besselHighpassFilterCDBArrayNode = new BesselHighpassFilterCDBArrayNode();
			// Init runs after construction so the terminals are built with the load-time create
			// info.
			besselHighpassFilterCDBArrayNode.Init(elementCreateInfo);
			return besselHighpassFilterCDBArrayNode;
		}

		/// <summary>
		/// Initializes node's terminals.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The complex-double array on the selector terminal is what sets this overload apart
			// from the real-array and scalar ones.
			NodeTerminal component = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f))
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
			NodeTerminal component4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component4);
			// The output type mirrors the complex selector type so the filtered signal stays
			// complex.
			NodeTerminal component5 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component5);
			NodeTerminal component6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component6);
			NodeTerminal component7 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component7);
			NodeTerminal component8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			AddComponent(component8);
			// The layout is computed once every terminal has been added.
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
				// A terminal loaded from file replaces the default of the same identifier made in
				// Init, so no identifier appears twice.
				Terminal terminal = base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			// Components without a matching default pass straight through to the base class.
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build a DFIR node that represents this <see cref="BesselHighpassFilterCDBArrayNode"/>.
		/// </summary>
		/// <param name="terminalInfo">Information about the terminals in this instance.</param>
		/// <param name="helper">A helper to be used for DFIR building.</param>
		/// <returns>A <see cref="T:NationalInstruments.Dfir.Node"/> that represents this node.</returns>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Hands the compiler the complex-array node; the helper argument is ignored.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterCDBArrayNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Gets a table mapping terminal reference names to the aliases returned by
		/// <see cref="P:NationalInstruments.SourceModel.Terminal.LocalizableTerminalAlias"/> for terminals on this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// Filled lazily once and shared by all instances; concurrent first reads are not
				// guarded.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys must stay in step with the identifiers used in Init.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "cutoff frequency";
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
	}
}
