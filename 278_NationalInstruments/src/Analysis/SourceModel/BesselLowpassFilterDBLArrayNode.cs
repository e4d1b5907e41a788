/*
 * Models a single method-call node in the source model. Create builds the node, and Init gives it
 * eight typed terminals placed around its border. Terminals read from a saved file then replace
 * those defaults by identifier. XmlElementName reports the same element name and namespace that
 * the parser factory is registered under, so saved nodes come back through Create. BuildDfirNode
 * passes the node to a compilation-side class of the same name, and GetTerminalAliases maps the
 * short terminal identifiers to readable names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Bessel Lowpass Filter (DBL) method call.
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class BesselLowpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		internal const string ElementName = "BesselLowpassFilterDBLArray";
		/// <summary>
		/// Static cache behind GetTerminalAliases, so every instance shares one dictionary once it
		/// has been built.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public override XName XmlElementName
		{
			get
			{
				// This name and namespace must match the XmlParserFactoryMethod attribute on
				// Create, or a saved node would be written under an element the parser does not
				// route back to this class.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Lowpass Filter (DBL).gvi");

        /// <summary>
        /// Initializes a new instance of the BesselLowpassFilterDBLArrayNode class.
        /// </summary>
        public BesselLowpassFilterDBLArrayNode()
		{
			// Set in the constructor, so Target is already in place when Create goes on to call
			// Init.
			base.Target = NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Bessel Lowpass Filter (DBL).gvi"));
		}

        [XmlParserFactoryMethod(BesselLowpassFilterDBLArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static BesselLowpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			BesselLowpassFilterDBLArrayNode besselLowpassFilterDBLArrayNode = new BesselLowpassFilterDBLArrayNode();
			// Init adds the default terminals, so it has to run before any parsed terminal reaches
			// AddParsedComponent to replace one.
			besselLowpassFilterDBLArrayNode.Init(elementCreateInfo);
			return besselLowpassFilterDBLArrayNode;
		}

		/// <summary>
		/// Initializes the node.
		/// </summary>
		/// <param name="elementCreateInfo">The information for creating the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The identifiers encode side and slot. L and R terminals sit at x 0 and x 50 with y =
			// 5 + 10 × index (L3 gives 35, L4 gives 45). T sits on the top edge and B on the
			// bottom edge, with x = 15 + 10 × index (B0 gives 15). Slot L2 (y 25) is left empty
			// here, and only L0 is Required.
			NodeTerminal element = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			base.AddComponent(element);
			NodeTerminal element2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element2);
			NodeTerminal element3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element3);
			NodeTerminal element4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element4);
			NodeTerminal element5 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element5);
			NodeTerminal element6 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element6);
			NodeTerminal element7 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element7);
			NodeTerminal element8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element8);
			// Layout runs only after all eight terminals exist, so it sees the complete signature.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// Init has already created a terminal with this identifier, and removing it first
				// lets the parsed terminal take its place instead of the node holding both;
				// FirstOrDefault removes only the first match.
				Terminal terminal = base.Terminals.FirstOrDefault((Terminal t) => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
				if (terminal != null)
				{
					base.RemoveComponent(terminal);
				}
			}
			base.AddParsedComponent(component);
		}

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compilation node receives this source node and the terminal info, with null
			// passed as its second argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilterDBLArrayNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (BesselLowpassFilterDBLArrayNode._terminalAliases == null)
				{
					// Keys are exactly the identifiers given to terminals in Init, in the order
					// they were added.
					BesselLowpassFilterDBLArrayNode._terminalAliases = new Dictionary<string, string>
					{
						{
							"L0",
							"signal"
						},
						{
							"L1",
							"cutoff frequency"
						},
						{
							"L3",
							"order"
						},
						{
							"T0",
							"reset"
						},
						{
							"R0",
							"filtered signal"
						},
						{
							"B0",
							"sampling frequency"
						},
						{
							"L4",
							"error in"
						},
						{
							"R4",
							"error out"
						}
					};
				}
				return BesselLowpassFilterDBLArrayNode._terminalAliases;
			}
		}
	}
}
