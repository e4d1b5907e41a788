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
	/// SourceModel node that represents &quot;Bessel Highpass Filter (DBL)&quot;.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Highpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselHighpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Identifier of the filter function this overload stands for; it uses single colons,
		/// unlike the double-colon name parsed into Target in the constructor.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Highpass Filter (DBL).gvi");

		internal const string ElementName = "BesselHighpassFilterDBLArray";

		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Constructs an instance of <see cref="BesselHighpassFilterDBLArrayNode"/>.
		/// </summary>
		public BesselHighpassFilterDBLArrayNode()
		{
			// Target is parsed once at construction, so every instance, including those made by
			// Create while loading, points at the same function.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Highpass Filter (DBL).gvi"));
		}

		/// <summary>
		/// Gets the name of the XML element that is generated for this node when source model synchronization occurs.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// The element name and namespace must match the XmlParserFactoryMethod attribute
				// on Create, or a saved node could not be loaded back into this class.
				return XName.Get("BesselHighpassFilterDBLArray", "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// This method is used by the <see cref="N:NationalInstruments.SourceModel.Persistence"/> framework to create an instance of
		/// <see cref="T:NationalInstruments.Analysis.SourceModel.BesselHighpassFilterDBLArrayNode"/> while loading source model from an XML file.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		/// <returns>Instance of node.</returns>
		[XmlParserFactoryMethod("BesselHighpassFilterDBLArray", "http://www.ni.com/LabVIEW.VI")]
		public static BesselHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			BesselHighpassFilterDBLArrayNode besselHighpassFilterDBLArrayNode = new BesselHighpassFilterDBLArrayNode();
			// Init is called here, not in the constructor, so the element create info is available
			// when the default terminals are built.
			besselHighpassFilterDBLArrayNode.Init(elementCreateInfo);
			return besselHighpassFilterDBLArrayNode;
		}

		/// <summary>
		/// Initializes node's terminals.
		/// </summary>
		/// <param name="elementCreateInfo">The <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> object that provides all the information
		/// necessary for this <see cref="T:NationalInstruments.SourceModel.Element"/> instance to be constructed.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The signal terminal is the polymorphic selector: its type, a one-dimensional array
			// of doubles here, is what picks this overload among the three sharing the export
			// name.
			NodeTerminal component = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			AddComponent(component);
			// The identifiers such as "L1" are the keys saved with the node and looked up in
			// GetTerminalAliases, so renaming one breaks loading of saved files and its label.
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
			// The output keeps the selector's array type, so the filtered signal has the same
			// element type as the signal wired in.
			NodeTerminal component5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f))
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
			// Runs after all eight terminals exist, so the layout sees the complete signature.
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
				// Init has already added default terminals, so a terminal read from the file
				// replaces the one with the same identifier instead of sitting beside it as a
				// duplicate.
				Terminal terminal = base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					RemoveComponent(terminal);
				}
			}
			// A parsed terminal with no matching default, or a component that is not a terminal,
			// is added unchanged.
			base.AddParsedComponent(component);
		}

		/// <summary>
		/// Build a DFIR node that represents this <see cref="BesselHighpassFilterDBLArrayNode"/>.
		/// </summary>
		/// <param name="terminalInfo">Information about the terminals in this instance.</param>
		/// <param name="helper">A helper to be used for DFIR building.</param>
		/// <returns>A <see cref="T:NationalInstruments.Dfir.Node"/> that represents this node.</returns>
		public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler-side node of the same name is built from this node and the terminal
			// info; the helper is not used.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselHighpassFilterDBLArrayNode(this, null, terminalInfo);
		}

		/// <summary>
		/// Gets a table mapping terminal reference names to the aliases returned by
		/// <see cref="P:NationalInstruments.SourceModel.Terminal.LocalizableTerminalAlias"/> for terminals on this node.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built lazily on first read and then reused by every instance; the
				// check is not locked.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Keys must match the terminal identifiers given in Init; a missing key leaves
					// that terminal without an alias.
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
