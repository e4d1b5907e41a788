/*
 * Models the single-channel variant of a method-call node, whose signal terminals carry one analog
 * waveform. Create constructs the node and runs Init, which places ten typed terminals by
 * identifier and then lays out the call. Parsed terminals replace the default with the same
 * identifier. The readable name for each terminal is a public constant, and GetTerminalAliases
 * builds its identifier-to-name table from those same constants. BuildDfirNode hands the node to a
 * compilation-side class, and XmlElementName matches the parser factory registration on Create.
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
    /// Represents the Elliptic Bandstop Filter (Waveform) method call.
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandstop Filter"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class EllipticBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		internal const string ElementName = "EllipticBandstopFilterSingleChannel";
		/// <summary>
		/// Static cache filled on the first read of GetTerminalAliases and shared by every
		/// instance.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public override XName XmlElementName
		{
			get
			{
				// Must match the name and namespace in the XmlParserFactoryMethod attribute, or
				// saved nodes would not load back into this class.
				return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>
		/// These constants are the alias values returned by GetTerminalAliases, so changing one
		/// renames that terminal there. Because they are const, other assemblies that read them
		/// keep the old value until they are recompiled.
		/// </summary>
		public const string SignalTerminalName = "signal";

		public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";

		public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";

		public const string OrderTerminalName = "order";

		public const string ResetTerminalName = "reset";

		public const string FilteredSignalTerminalName = "filtered signal";

		public const string PassbandRippleTerminalName = "passband ripple";

		public const string ErrorInTerminalName = "error in";

		public const string ErrorOutTerminalName = "error out";

		public const string StopbandAttenuationTerminalName = "stopband attenuation";

		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandstop Filter (Waveform).gvi");

        /// <summary>
        /// Initializes a new instance of the EllipticBandstopFilterSingleChannelNode class.
        /// </summary>
        public EllipticBandstopFilterSingleChannelNode()
		{
			// Assigned in the constructor, so Target exists before Create calls Init.
			base.Target = NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandstop Filter (Waveform).gvi"));
		}

        [XmlParserFactoryMethod(EllipticBandstopFilterSingleChannelNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
		{
			EllipticBandstopFilterSingleChannelNode ellipticBandstopFilterSingleChannelNode = new EllipticBandstopFilterSingleChannelNode();
			// Init must follow construction because it creates the default terminals that parsing
			// later replaces.
			ellipticBandstopFilterSingleChannelNode.Init(elementCreateInfo);
			return ellipticBandstopFilterSingleChannelNode;
		}

		/// <summary>
		/// Initializes the node.
		/// </summary>
		/// <param name="elementCreateInfo">The information for creating the node.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// The position follows the identifier. L terminals at x 0 and R terminals at x 50 use
			// y = 5 + 10 × index (L2 gives 25, L4 gives 45). The B terminals on the bottom edge
			// use x = 15 + 10 × index (B1 gives 25, B2 gives 35), so the slot at x 15 is empty
			// here.
			NodeTerminal element = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f))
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
			// The output carries the same single-waveform type as the required input L0.
			NodeTerminal element6 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f))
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
			// B2 is added after the error pair, so it comes last in the terminal list although it
			// sits next to B1.
			NodeTerminal element10 = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35f, 50f))
			{
				Usage = TerminalUsage.Optional
			};
			base.AddComponent(element10);
			// Layout runs only after all ten terminals have been added.
			base.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			NodeTerminal nodeTerminal = component as NodeTerminal;
			if (nodeTerminal != null)
			{
				// The parsed terminal replaces the default with the same identifier that Init
				// created, rather than sitting beside it. If no default matches, the parsed
				// terminal is simply added.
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
			// passed in the middle.
			return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterSingleChannelNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (EllipticBandstopFilterSingleChannelNode._terminalAliases == null)
				{
					// Keys match the identifiers from Init in their order of addition, and values
					// come from the public constants above, so the two stay in step.
					EllipticBandstopFilterSingleChannelNode._terminalAliases = new Dictionary<string, string>
					{
						{
							"L0",
							EllipticBandstopFilterSingleChannelNode.SignalTerminalName
						},
						{
							"L1",
							EllipticBandstopFilterSingleChannelNode.LowCutoffFrequencyTerminalName
						},
						{
							"L2",
							EllipticBandstopFilterSingleChannelNode.HighCutoffFrequencyTerminalName
						},
						{
							"L3",
							EllipticBandstopFilterSingleChannelNode.OrderTerminalName
						},
						{
							"T0",
							EllipticBandstopFilterSingleChannelNode.ResetTerminalName
						},
						{
							"R0",
							EllipticBandstopFilterSingleChannelNode.FilteredSignalTerminalName
						},
						{
							"B1",
							EllipticBandstopFilterSingleChannelNode.PassbandRippleTerminalName
						},
						{
							"L4",
							EllipticBandstopFilterSingleChannelNode.ErrorInTerminalName
						},
						{
							"R4",
							EllipticBandstopFilterSingleChannelNode.ErrorOutTerminalName
						},
						{
							"B2",
							EllipticBandstopFilterSingleChannelNode.StopbandAttenuationTerminalName
						}
					};
				}
				return EllipticBandstopFilterSingleChannelNode._terminalAliases;
			}
		}
	}
}
