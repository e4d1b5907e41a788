/*
 * Models the multichannel variant of a method-call node. Create constructs it and runs Init, which
 * adds ten terminals whose signal input and output carry 1D arrays of analog waveforms.
 * AddParsedComponent lets terminals loaded from a file replace those defaults by identifier. The
 * element name reported by XmlElementName matches the parser factory registration, which ties
 * saving to loading. BuildDfirNode forwards the node to a compilation-side class, and
 * GetTerminalAliases gives readable names for the identifiers.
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
    /// Represents the Elliptic Bandstop Filter NChan (Waveform) method call.
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandstop Filter"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandstopFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		internal const string ElementName = "EllipticBandstopFilterMultipleChannel";
		/// <summary>
		/// Built lazily by GetTerminalAliases and shared across all instances because it is static.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public override XName XmlElementName
		{
			get
			{
				// Must agree with the XmlParserFactoryMethod attribute on Create; otherwise a
				// saved node would not be parsed back into this class.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandstop Filter NChan (Waveform).gvi");

        /// <summary>
        /// Initializes a new instance of the EllipticBandstopFilterMultipleChannelNode class.
        /// </summary>
        public EllipticBandstopFilterMultipleChannelNode()
		{
			// Target is assigned here, so it is set before Init adds any terminal.
			base.Target = NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandstop Filter NChan (Waveform).gvi"));
		}

        [XmlParserFactoryMethod(EllipticBandstopFilterMultipleChannelNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			EllipticBandstopFilterMultipleChannelNode ellipticBandstopFilterMultipleChannelNode = new EllipticBandstopFilterMultipleChannelNode();
			// Calling Init here creates the default terminals that parsed terminals later replace.
			ellipticBandstopFilterMultipleChannelNode.Init(elementCreateInfo);
			return ellipticBandstopFilterMultipleChannelNode;
		}

		/// <summary>
		/// Initializes the node.
		/// </summary>
		/// <param name="elementCreateInfo">The information for creating the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Placement follows the identifier. Left-side L terminals use y = 5 + 10 × index, so
			// L2 lands at 25 and L4 at 45. Bottom B terminals use x = 15 + 10 × index, so B1 is at
			// 25 and B2 at 35, while the bottom slot at x 15 stays unused in this node.
			NodeTerminal element = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f))
			{
				Usage = TerminalUsage.Required
			};
			base.AddComponent(element);
			NodeTerminal element2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element2);
			NodeTerminal element3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element3);
			NodeTerminal element4 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element4);
			NodeTerminal element5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element5);
			// The output uses the same waveform array type as the required input L0.
			NodeTerminal element6 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element6);
			NodeTerminal element7 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element7);
			NodeTerminal element8 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element8);
			NodeTerminal element9 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element9);
			// Added after the error pair, so in the terminal list B2 follows R4 even though it
			// sits beside B1 on the bottom edge.
			NodeTerminal element10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element10);
			// Layout runs once, after all ten terminals are present.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// Matching is by TerminalIdentifier. Removing the default created by Init keeps
				// the node from holding two terminals with one identifier, and only the first
				// match is removed.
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
			// The compilation-side node is built from this source node and the terminal info, with
			// null as its middle argument.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterMultipleChannelNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (EllipticBandstopFilterMultipleChannelNode._terminalAliases == null)
				{
					// Each key is a terminal identifier from Init, listed in the same order that
					// Init adds them, including B2 last.
					EllipticBandstopFilterMultipleChannelNode._terminalAliases = new Dictionary<string, string>
					{
						{
							"L0",
							"signal"
						},
						{
							"L1",
							"low cutoff frequency"
						},
						{
							"L2",
							"high cutoff frequency"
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
							"B1",
							"passband ripple"
						},
						{
							"L4",
							"error in"
						},
						{
							"R4",
							"error out"
						},
						{
							"B2",
							"stopband attenuation"
						}
					};
				}
				return EllipticBandstopFilterMultipleChannelNode._terminalAliases;
			}
		}
    }
}
