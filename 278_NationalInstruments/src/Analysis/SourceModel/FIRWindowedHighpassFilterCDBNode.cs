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
	/// Class for FIR Windowed Highpass Filter (Scalar CDB).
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
	public sealed class FIRWindowedHighpassFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The complex-scalar element name, which saved files use to pick this class, so it must
		/// not change or match another variant's.
		/// </summary>
		internal const string ElementName = "FIRWindowedHighpassFilterCDB";
		/// <summary>
		/// Single-colon identifier with the "(Scalar CDB)" suffix, unlike the CDB array variant
		/// whose name has no "Scalar".
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Highpass Filter (Scalar CDB).gvi");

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
		/// Lazy shared cache with no lock; at worst the first concurrent callers each build an
		/// equal dictionary.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					// Keys match the terminal identifiers from Init, with L2 absent.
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

		public FIRWindowedHighpassFilterCDBNode()
		{
			// Parsed with "::" separators as QualifiedName requires, while FunctionIdentifier
			// keeps ":" separators.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Highpass Filter (Scalar CDB).gvi"));
		}

		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static FIRWindowedHighpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Terminals are only created by Init, so the factory runs it before returning.
			FIRWindowedHighpassFilterCDBNode newElement = new FIRWindowedHighpassFilterCDBNode();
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
			// Signal in and filtered signal out are both ComplexDouble here; cutoff, window
			// parameter and sampling frequency stay Double.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.ComplexDouble, @"L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Int32, @"L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Error, @"L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Boolean, @"T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, WindowType, @"T1", new Core.SMPoint(25, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"T2", new Core.SMPoint(35, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.ComplexDouble, @"R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.Error, @"R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional });
			// Sampling frequency goes on the bottom edge; listing it after the outputs keeps the
			// same order as the other two variants.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"B0", new Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional });
			// Placed after all terminal additions so layout sees the complete set.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A loaded terminal takes the place of the default one Init made with the same
            // identifier, which avoids duplicates.
            if (component is NodeTerminal parsedTerminal)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }


		/// <summary>
		/// Maps this source node to its compiler counterpart; the helper is unused and the second
		/// argument is null.
		/// </summary>
		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => new Compilation.FIRWindowedHighpassFilterCDBNode(this, null, terminalInfo);
	}
}
