/*
 * Defines the overload of the inverse Chebyshev bandstop filter node that filters one complex
 * double value per call. Create constructs the node and runs Init, which adds ten terminals and
 * then lays them out. AddParsedComponent lets a loaded terminal take the place of the default with
 * the same identifier. BuildDfirNode hands the node to the compiled-side node of the same name,
 * and GetTerminalAliases supplies readable names for the terminal identifiers.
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
using DfirNode = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandstopFilterCDBNode;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
	#region Node Definition

	/// <summary>
	/// The overload key and export metadata match those of the 2-D array and single-channel
	/// variants.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandstop Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class InverseChebyshevBandstopFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Used both by XmlElementName when saving and by the parser attribute on Create when
		/// loading, so the two must stay equal.
		/// </summary>
		internal const string ElementName = "InverseChebyshevBandstopFilterCDB";
		/// <summary>
		/// The path uses single colons here, while the constructor parses the double-colon form
		/// into Target.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandstop Filter (Scalar CDB).gvi");
			
		/// <summary>
		/// Shared by all instances and left null until GetTerminalAliases first fills it.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;

		/// <summary>
		/// Initializes a new instance of the InverseChebyshevBandstopFilterCDBNode class.
		/// </summary>
		public InverseChebyshevBandstopFilterCDBNode()
		{
			// Set the Target of the node
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandstop Filter (Scalar CDB).gvi"));
		}

		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
			
        /// <summary>
        /// Init runs inside this factory, so a node created from XML already has its default
        /// terminals when parsed components are added.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevBandstopFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new InverseChebyshevBandstopFilterCDBNode();
            component.Init(elementCreateInfo);
            return component;
        }

		protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

			{
				// The complex signal is the only Required input. Every other terminal, including
				// both outputs, is Optional.
				var terminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0, 5)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Required;
				AddComponent(terminal);
			}

			{
				// Both cutoff frequencies are Double values in rows 15 and 25. The order below
				// them is an Int32.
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
				// The filtered output has the same complex double type as the input and sits on
				// row 5 at x 50, opposite L0.
				var terminal = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50, 5)); //$NON-NLS-1$
				terminal.Usage = TerminalUsage.Optional;
				AddComponent(terminal);
			}

			{
				// Sampling frequency, at (15, 50). The waveform variant has no such terminal.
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
			
			// Layout runs only after every terminal has been added.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		protected override void AddParsedComponent(Element component)
		{
			var terminal = component as NodeTerminal;
			if (terminal != null)
			{
				// This matches by TerminalIdentifier, so a parsed "R4" finds the default error
				// output. FirstOrDefault removes at most one match.
				var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier);
				if (matchingTerminal != null)
				{
					// Removing the default first leaves one terminal per identifier once the base
					// adds the parsed one. A terminal with a new identifier is simply added.
					RemoveComponent(matchingTerminal);
				}
			}
				
			base.AddParsedComponent(component);
		}
			
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
            // Creates the compiled-side node through the DfirNode alias, passing this node and the
            // caller's terminal info.
            return new DfirNode(this, null, terminalInfo);
		}

		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				// The dictionary is built on the first read and returned as the same instance from
				// then on, so any change to it is visible to later callers.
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
				// Ten entries, matching the ten terminals added by Init.
				return _terminalAliases;
			}
		}
	}
	#endregion
}
