/*
 * Defines the overload of the inverse Chebyshev bandstop filter node whose signal input and
 * filtered output are 2-D double arrays, for diagram source that is saved and loaded as XML.
 * Create builds an instance and calls Init, which adds ten terminals and then lays them out. Any
 * terminal passed to AddParsedComponent replaces an existing one with the same identifier.
 * BuildDfirNode passes the node to the compiled-side node of the same name, and GetTerminalAliases
 * maps each terminal identifier to a readable name.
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
using DfirNode = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilter2DDBLArrayNode;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	#region Node Definition

	/// <summary>
	/// The same overload key and export metadata also appear on the CDB and single-channel
	/// variants.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class InverseChebyshevBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// XmlElementName and the parser attribute on Create pair this name with the same
		/// namespace, so a node saved under it is read back through Create.
		/// </summary>
		internal const string ElementName = "InverseChebyshevBandstopFilter2DDBLArray";
		/// <summary>
		/// The constructor sets Target from this same path written with double colons.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter NChan (DBL).gvi");
			
		/// <summary>
		/// Static, so every instance shares it; it stays null until GetTerminalAliases is first
		/// read.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the InverseChebyshevBandstopFilter2DDBLArrayNode class.
		/// </summary>
		public InverseChebyshevBandstopFilter2DDBLArrayNode()
		{
			// Set the Target of the node
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter NChan (DBL).gvi"));
		}

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
			
        /// <summary>
        /// Because this factory goes through Init, a parsed node starts with the default terminals
        /// before any parsed ones arrive.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevBandstopFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new InverseChebyshevBandstopFilter2DDBLArrayNode();
            component.Init(elementCreateInfo);
            return component;
        }

		protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

			{
				// The signal is the only Required terminal. Inputs sit at x 0, 10 apart in y, and
				// outputs sit at x 50 on the rows of their matching inputs (R0 with L0 at 5, R4
				// with L4 at 45).
				var terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5)); //$NON-NLS-1$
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
				// The output has the same 2-D double array type as the signal input.
				var terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				// B0 and B2 sit on row y 50 instead of at x 0. B0 is the sampling frequency, which
				// the waveform variant has no terminal for.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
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
				var terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}
			
			// Layout runs once, after all ten terminals exist.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			var terminal = component as NodeTerminal;
			if (terminal != null)
			{
				// A parsed "L3", for example, matches the Int32 "L3" added by Init. Only the first
				// match is removed.
				var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier);
				if (matchingTerminal != null)
				{
					// The default is dropped before the base adds the parsed terminal, so the two
					// never sit side by side. Components that are not NodeTerminal, or that have a
					// new identifier, reach the base unchanged.
					RemoveComponent(matchingTerminal);
				}
			}
				
			base.AddParsedComponent(component);
		}
			
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
            return new DfirNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The table is built on the first read. Later reads return the same dictionary
				// instance, so a change made by one caller is seen by all later callers.
				if (_terminalAliases == null)
				{
					_terminalAliases = new Dictionary<string, string>();
					_terminalAliases["L0"] = "signal"; //$NON-NLS-1$
					_terminalAliases["L1"] = "low cutoff frequency"; //$NON-NLS-1$
					_terminalAliases["L2"] = "high cutoff frequency"; //$NON-NLS-1$
					_terminalAliases["L3"] = "order"; //$NON-NLS-1$
					_terminalAliases["T0"] = "reset"; //$NON-NLS-1$
					_terminalAliases["R0"] = "filtered signal"; //$NON-NLS-1$
					_terminalAliases["B0"] = "sampling frequency"; //$NON-NLS-1$
					_terminalAliases["L4"] = "error in"; //$NON-NLS-1$
					_terminalAliases["R4"] = "error out"; //$NON-NLS-1$
					_terminalAliases["B2"] = "stopband attenuation"; //$NON-NLS-1$
				}
				// Holds ten entries, one for each terminal added by Init, keyed by the same
				// identifiers.
				return _terminalAliases;
			}
		}
	}
	#endregion
}
