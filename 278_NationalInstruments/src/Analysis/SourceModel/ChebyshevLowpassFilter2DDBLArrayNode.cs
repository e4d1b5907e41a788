/*
 * Describes the multichannel Chebyshev lowpass filter node for 2D double arrays in the source
 * model. The constructor fixes the call target, and Init builds the default terminal set. The XML
 * factory and XmlElementName let the node be saved and read back. While parsing,
 * AddParsedComponent lets a stored terminal replace the default with the same identifier,
 * BuildDfirNode hands the node and its terminal info to the compilation node of the same name, and
 * GetTerminalAliases gives each terminal identifier a readable name, built once and shared by all
 * instances.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents 2D DBL Array Chebyshev Lowpass Filter function in source model
    /// </summary>
	[ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
		#region Constants

        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute on Create, so one value
        /// keeps saving and loading paired.
        /// </summary>
        internal const string ElementName = "ChebyshevLowpassFilter2DDBLArray";

        /// <summary>
        /// Lowpass Filter 2D DBL Array Name
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Lowpass Filter NChan (DBL).gvi");

        #endregion Constants

        /// <summary>
        /// Initializes a new instance of the Lowpass Filter 2D DBL Array <cref="ChebyshevLowpassFilter2DDBLArrayNode"/> class.
        /// </summary>
		public ChebyshevLowpassFilter2DDBLArrayNode()
        {
            // Set in the constructor, so nodes made directly and nodes made through Create share
            // the same target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Lowpass Filter NChan (DBL).gvi"));
        }

		/// <inheritdoc />
		public override XName XmlElementName
        {
            // Must name the same element and namespace as the XmlParserFactoryMethod attribute, or
            // a saved node would not be routed back to Create.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

		/// <summary>
		/// Creates an instance of ChebyshevLowpassFilter2DDBLArray from xml.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info containing the info to create the element from xml.</param>
		/// <returns>An instance of ChebyshevLowpassFilter2DDBLArray created from xml.</returns>
		[XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ChebyshevLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
			var result = new ChebyshevLowpassFilter2DDBLArrayNode();
			// Init adds the default terminals, which AddParsedComponent later swaps out by
			// identifier when stored terminals are parsed.
			result.Init(elementCreateInfo);
			return result;
		}

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
			// Base initialization runs first. Positions then follow the identifier letters: L
			// terminals sit at x 0, R terminals at x 50, T0 at y 0 and the B terminals at y 50.
			base.Init(elementCreateInfo);
			// This 2D array signal input is the only Required terminal; every other terminal below
			// is Recommended.
			var terminalControlBoolean = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
			};
            AddComponent(terminalControlBoolean);
			var terminalDescription = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalDescription);
			var terminalIsErrorBoolean = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalIsErrorBoolean);
			var terminalDefType = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalDefType);
			// The filtered output carries the same 2D double array type as the L0 input.
			var terminalOut = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalOut);
			// B0 is a Double input at the bottom edge, placed 10 units left of B1.
			var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminal4);
			var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminal5);
			// The error pair L4 and R4 share height 45 on opposite sides, below the other
			// left-side inputs.
			var terminalError = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalError);
			var terminalError2 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Recommended
			};
            AddComponent(terminalError2);

            // Runs after all nine terminals are added, so the layout sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the lookup and go straight to the base.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches on TerminalIdentifier, e.g. a parsed "L1" finds the default "L1" from
                // Init; an identifier with no default yields null and nothing is removed.
                var defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    // Removing the default first keeps one terminal per identifier instead of a
                    // duplicate next to the parsed one.
                    RemoveComponent(defaultTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>Builds the node for Lowpass Filter 2D DBL Array</summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Chebyshev Lowpass Filter node to be added to graph</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node gets this source node and the terminal info, with null as its
            // second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

		/// <summary>
		/// Provides dictionary of terminal alias.
		/// </summary>
		public static IDictionary<string, string> GetTerminalAliases
		{
			get
			{
                // Built on first read and cached in the static field, so later reads return the
                // same dictionary instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the nine identifiers Init creates, each mapped to its display name.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
				    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
				    _terminalAliases["L4"] = "error in";
				    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
			}
		}
		/// <summary>
		/// Shared by all instances of this class; null until GetTerminalAliases is first read.
		/// </summary>
		static IDictionary<string, string> _terminalAliases;
	}
}
