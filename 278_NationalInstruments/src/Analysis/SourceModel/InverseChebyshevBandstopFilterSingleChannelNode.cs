/*
 * Defines the waveform overload of the inverse Chebyshev bandstop filter node, in which both the
 * signal input and the filtered output are double analog waveforms. Unlike the array and complex
 * variants, it has no B0 sampling frequency terminal, so Init adds nine terminals and the alias
 * table has nine entries. Create runs Init, AddParsedComponent swaps a loaded terminal in for the
 * default with the same identifier, and BuildDfirNode passes the node to the compiled-side node of
 * the same name. The readable terminal names are public constants, and GetTerminalAliases is built
 * from them.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using DfirNode = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterSingleChannelNode;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	#region Node Definition

	/// <summary>
	/// Carries the same overload key and export metadata as the 2-D array and CDB variants.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class InverseChebyshevBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName and the parser attribute on Create both use this name with the same
		/// namespace, so saved nodes load back through Create.
		/// </summary>
		internal const string ElementName = "InverseChebyshevBandstopFilterSingleChannel";
		/// <summary>
		/// The constructor parses this same path, written with double colons, into Target.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter (Waveform).gvi");
			
		/// <summary>
		/// These are const fields, so their values are compiled into any assembly that uses them,
		/// and a change takes effect there only after recompiling. Each one is also the value
		/// GetTerminalAliases maps a terminal identifier to.
		/// </summary>
		public const string SignalTerminalName = "signal"; //$NON-NLS-1$
		public const string LowCutoffFrequencyTerminalName = "low cutoff frequency"; //$NON-NLS-1$
		public const string HighCutoffFrequencyTerminalName = "high cutoff frequency"; //$NON-NLS-1$
		public const string OrderTerminalName = "order"; //$NON-NLS-1$
		public const string ResetTerminalName = "reset"; //$NON-NLS-1$
		public const string FilteredSignalTerminalName = "filtered signal"; //$NON-NLS-1$
		public const string ErrorInTerminalName = "error in"; //$NON-NLS-1$
		public const string ErrorOutTerminalName = "error out"; //$NON-NLS-1$
		/// <summary>
		/// The stopband attenuation input keeps the identifier B2 even though no B0 terminal exists
		/// in this variant.
		/// </summary>
		public const string StopbandAttenuationTerminalName = "stopband attenuation"; //$NON-NLS-1$
		/// <summary>
		/// Static and shared across instances; null until GetTerminalAliases first fills it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the InverseChebyshevBandstopFilterSingleChannelNode class.
		/// </summary>
		public InverseChebyshevBandstopFilterSingleChannelNode()
		{
			// Set the Target of the node
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter (Waveform).gvi"));
		}

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
			
        /// <summary>
        /// Going through Init gives a node read from XML its default terminals before parsed ones
        /// are added.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new InverseChebyshevBandstopFilterSingleChannelNode();
            component.Init(elementCreateInfo);
            return component;
        }

		protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

			{
				// The waveform signal is the only Required terminal. Inputs sit at x 0, 10 apart
				// in y, and outputs sit at x 50 on the rows of their matching inputs.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Required;
				AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				// The output uses the same waveform type as L0, on the same row.
				var terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				// The error terminals share row 45 and come right after the output in the order
				// added.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				var terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				// B2 is placed at (35, 50). The point (15, 50), which B0 takes in the other
				// variants, is left empty here.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			
			// Layout runs once, after all nine terminals are present.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			var terminal = component as NodeTerminal;
			if (terminal != null)
			{
				// A parsed "B2", for example, matches the Double "B2" added by Init. Only the
				// first match is removed.
				var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier);
				if (matchingTerminal != null)
				{
					// The default is removed before the base adds the parsed terminal, so each
					// identifier appears once. Components that are not NodeTerminal skip this
					// check.
					RemoveComponent(matchingTerminal);
				}
			}
				
			base.AddParsedComponent(component);
		}
			
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
            // Creates the compiled-side node through the DfirNode alias from this node and the
            // caller's terminal info.
            return new DfirNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The dictionary is built on the first read and the same instance is returned
				// afterwards, so any change a caller makes to it is seen by later callers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					// Values come from the public constants, so a renamed constant changes the
					// alias too. There is no B0 key, so looking up "B0" here finds nothing.
					_terminalAliases["L0"] = SignalTerminalName;
					_terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
					_terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
					_terminalAliases["L3"] = OrderTerminalName;
					_terminalAliases["T0"] = ResetTerminalName;
					_terminalAliases["R0"] = FilteredSignalTerminalName;
					_terminalAliases["L4"] = ErrorInTerminalName;
					_terminalAliases["R4"] = ErrorOutTerminalName;
					_terminalAliases["B2"] = StopbandAttenuationTerminalName;
				}
				return _terminalAliases;
			}
		}
	}
	#endregion
}
