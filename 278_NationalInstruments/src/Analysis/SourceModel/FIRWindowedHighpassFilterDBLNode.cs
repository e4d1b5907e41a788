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
	/// Class for FIR Windowed Highpass Filter (Scalar DBL).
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
	public sealed class FIRWindowedHighpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Element name for the real-scalar variant; it must stay distinct from the two complex
		/// variants, since all three share one overload export and one schema namespace.
		/// </summary>
		internal const string ElementName = "FIRWindowedHighpassFilterDBL";
		/// <summary>
		/// Names the scalar double library function, which differs from the element name by the
		/// "(Scalar DBL)" suffix.
		/// </summary>
		internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:FIR Windowed Highpass Filter (Scalar DBL).gvi");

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
		/// Filled lazily and shared across instances; a race on first access only builds an equal
		/// dictionary twice.
		/// </summary>
		private static IDictionary<string, string> _terminalAliases;
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
				if (_terminalAliases == null)
				{
					// Each key must match an identifier passed to AddComponent in Init. There is
					// no L2, so renumbering either side breaks name lookup.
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

		public FIRWindowedHighpassFilterDBLNode()
		{
			// Double-colon form for QualifiedName.Parse; FunctionIdentifier holds the same
			// function in single-colon form.
			Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::FIR Windowed Highpass Filter (Scalar DBL).gvi"));
		}

		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static FIRWindowedHighpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
		{
			// Init is called here because the constructor adds no terminals.
			FIRWindowedHighpassFilterDBLNode newElement = new FIRWindowedHighpassFilterDBLNode();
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
			// Input and output signal are both Double in this variant. Only the signal is
			// required, and inputs left unwired are allowed.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"L0", new Core.SMPoint(0, 5)) { Usage = TerminalUsage.Required });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"L1", new Core.SMPoint(0, 15)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Int32, @"L3", new Core.SMPoint(0, 35)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Error, @"L4", new Core.SMPoint(0, 45)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Boolean, @"T0", new Core.SMPoint(15, 0)) { Usage = TerminalUsage.Optional });
			// Window type uses the shared WindowType typedef so all three variants offer the same
			// choices.
			AddComponent(new NodeTerminal(Direction.Input, WindowType, @"T1", new Core.SMPoint(25, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"T2", new Core.SMPoint(35, 0)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.Double, @"R0", new Core.SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
			AddComponent(new NodeTerminal(Direction.Output, DataTypes.Error, @"R4", new Core.SMPoint(50, 45)) { Usage = TerminalUsage.Optional });
			// Sampling frequency is on the bottom edge and added last, after the outputs.
			AddComponent(new NodeTerminal(Direction.Input, DataTypes.Double, @"B0", new Core.SMPoint(15, 50)) { Usage = TerminalUsage.Optional });
			// Layout needs every terminal in place, so it comes last.
			LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
		}

		/// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Init has already created default terminals; a loaded terminal with the same
            // identifier replaces the default one so no identifier appears twice.
            if (component is NodeTerminal parsedTerminal)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            // Every component, terminal or not, is still handed on to the base class.
            base.AddParsedComponent(component);
        }


		/// <summary>
		/// The builder helper is ignored, and null is passed in the middle argument.
		/// </summary>
		public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => new Compilation.FIRWindowedHighpassFilterDBLNode(this, null, terminalInfo);
	}
}
