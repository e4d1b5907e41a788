using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Analysis.SourceModel;

using Compilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using System;
using System.Linq;
using System.Xml.Linq;
using static NationalInstruments.Analysis.SourceModel.TypedefsForAnalysisNodes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{
	using DataTypes = NationalInstruments.DataTypes.PFTypes;
	/// <summary>
	/// Class for FIR Windowed Highpass Filter (CDB).
	///Computes an FIR windowed filter with a highpass band.
	///signal is the signal to filter. Sampling frequency is the sampling frequency of the signal.
	///cut-off frequency is the border between the stop and pass bands of the filter.
	///Number of taps is the number of filter coefficients.
	///window is the window to apply to the impulse response of the filter.
	///window parameter is the window parameter of the window.
	///reset determines whether the filter should be reset.
	///
	/// filtered signal is the filtered signal.
	/// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
	public sealed class FIRWindowedHighpassFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Saved files are matched to this class by this element name, so changing it stops
		/// existing documents from loading as this node.
		/// </summary>
		internal const string ElementName = "FIRWindowedHighpassFilterCDBArray";
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Highpass Filter (CDB).gvi");

		/// <summary>
		/// Gets the QualifiedName instance for this element
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}

		/// <summary>
		/// Built on first read and then shared by every instance; the lazy check is not locked, so
		/// two first readers on separate threads may each build a dictionary, which is harmless
		/// because the contents are equal.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					// Keys must match the terminal identifiers added in Init; "L2" is not used, so
					// the left side goes L0, L1, L3, L4.
					_terminalAliases = new Dictionary<string, string>
					{
						{ "L0", "signal" },
						{ "L1", "cutoff frequency" },
						{ "L3", "number of taps" },
						{ "L4", "error in" },
						{ "T0", "reset" },
						{ "T1", "window type" },
						{ "T2", "window parameter" },
						{ "R0", "filtered signal" },
						{ "R4", "error out" },
						{ "B0", "sampling frequency" }
					};
				}
				return _terminalAliases;
			}
		}

		public FIRWindowedHighpassFilterCDBArrayNode()
		{
			// The target uses double-colon separators while FunctionIdentifier uses single colons;
			// each string is kept in the form its consumer parses.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Highpass Filter (CDB).gvi"));
		}

		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static FIRWindowedHighpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Construction only sets the target; terminals exist only after Init, so the parser
			// must go through this factory.
			FIRWindowedHighpassFilterCDBArrayNode newElement = new FIRWindowedHighpassFilterCDBArrayNode();
			newElement.Init(elementCreateInfo);
			return newElement;
		}

		/// <summary>
		/// Initializes the element and adds the terminals of this node.
		/// </summary>
		/// <param name="elementCreateInfo">Information needed to initialize an IElement.</param>
		protected override void Init(IElementCreateInfo elementCreateInfo)
		{
			base.Init(elementCreateInfo);
			// Only the signal is required; every other input can be left unwired. Points give
			// terminal positions on the node edge, with y growing in steps of 10 down the left and
			// right sides.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.ComplexDoubleArray1D, @"L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Int32, @"L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Error, @"L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Boolean, @"T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional });
			// WindowType comes from the statically imported typedef class rather than from
			// DataTypes.
			AddComponent(new NodeTerminal(Direction.Input, WindowType, @"T1", new Core.SMPoint(25, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"T2", new Core.SMPoint(35, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.ComplexDoubleArray1D, @"R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.Error, @"R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional });
			// Sampling frequency sits on the bottom edge, added last, so later code looking
			// terminals up by index would find it after the outputs.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"B0", new Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional });
			// Runs after all terminals exist so the layout covers the full set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Init has already made a default terminal with each identifier, so a parsed terminal
            // replaces it instead of adding a duplicate.
            if (component is NodeTerminal parsedTerminal)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            // Non-terminal components, and terminals with no match, are passed on unchanged.
            base.AddParsedComponent(component);
        }


		/// <summary>
		/// The helper is not used, and null is passed as the second constructor argument of the
		/// compiler node.
		/// </summary>
		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => new Compilation.FIRWindowedHighpassFilterCDBArrayNode(this, null, terminalInfo);
	}
}
