/*
 * Describes the overload of the elliptic bandstop filter for a single complex double value as a
 * node in the source model. Create constructs the node and runs Init, which adds eleven terminals
 * with a complex signal input and output and then lays them out. When a saved node is loaded,
 * AddParsedComponent replaces a default terminal with the parsed terminal that has the same
 * identifier. BuildDfirNode produces the matching compilation node, and GetTerminalAliases lazily
 * builds a shared table from terminal identifiers to readable names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Implements the Elliptic Bandstop Filter (Scalar CDB).gvi function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Bandstop Filter"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticBandstopFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Shared by XmlElementName and the factory attribute on Create; both must use this same
		/// value for saved elements to reach Create.
		/// </summary>
		internal const string ElementName = "EllipticBandstopFilterCDB";
        /// <summary>
        /// Defines the Target for this node.
        /// </summary>
        public EllipticBandstopFilterCDBNode()
        {
            // Every instance gets this target in its constructor, but no terminals, which only
            // Init adds.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Elliptic Bandstop Filter (Scalar CDB).gvi"));
        }

		/// <summary>
		/// Provides the Xml Element Name for this node.
		/// </summary>
		public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

		/// <summary>
		/// Create a new instance of <see cref="EllipticBandstopFilterCDBNode"/>.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the element being created.</param>
		/// <returns>Newly created instance of <see cref="EllipticBandstopFilterCDBNode"/>.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static EllipticBandstopFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
		{
			var elementToReturn = new EllipticBandstopFilterCDBNode();
			// Init is called separately because terminal creation depends on the create info.
			elementToReturn.Init(elementCreateInfo);
			return elementToReturn;
		}
			
        /// <summary>
        /// Initializes the terminals of this node during creation.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
			// Signal is a complex double scalar and the only required terminal.
			var signal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L0", new SMPoint(0.0f, 5.0f));
			signal.Usage = TerminalUsage.Required;
			AddComponent(signal);
			// The frequency, order, reset, ripple and attenuation inputs are all real or integer
			// scalars, and all are optional.
			var lowCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
			lowCutoffFrequency.Usage = TerminalUsage.Optional;
			AddComponent(lowCutoffFrequency);
			var highCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
			highCutoffFrequency.Usage = TerminalUsage.Optional;
			AddComponent(highCutoffFrequency);
			var order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
			order.Usage = TerminalUsage.Optional;
			AddComponent(order);
			var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
			reset.Usage = TerminalUsage.Optional;
			AddComponent(reset);
			// The filtered output has the same complex double type as the signal input.
			var filteredSignal = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, "R0", new SMPoint(50.0f, 5.0f));
			filteredSignal.Usage = TerminalUsage.Optional;
			AddComponent(filteredSignal);
			var samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
			samplingFrequency.Usage = TerminalUsage.Optional;
			AddComponent(samplingFrequency);
			var passbandRipple = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f));
			passbandRipple.Usage = TerminalUsage.Optional;
			AddComponent(passbandRipple);
			// Error input at x 0 and error output at x 50, both at y 45.
			var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
			errorIn.Usage = TerminalUsage.Optional;
			AddComponent(errorIn);
			var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
			errorOut.Usage = TerminalUsage.Optional;
			AddComponent(errorOut);
			var stopbandAttenuation = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
			stopbandAttenuation.Usage = TerminalUsage.Optional;
			AddComponent(stopbandAttenuation);
			// Lays out the node once all eleven terminals have been added.
			LayoutMethodCall();
        }
        
        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A non-terminal component gives null and skips the replacement step.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches by identifier only, so a loaded terminal removes the first default with
                // the same identifier before it is added.
                var terminalInReplacement = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalInReplacement != null)
                {
                    RemoveComponent(terminalInReplacement);
                }
            }
            // Always reached, whether or not a terminal was replaced.
            base.AddParsedComponent(component);
        }
        #region IDfirBuilderNodeProvider

        /// <summary>
        /// This function creates an instance of the function VI wrapper node for compilation.
        /// </summary>
        /// <param name="terminalInfo">Information about the node that is being built.</param>
        /// <param name="helper">The plug-in node helper interface.</param>
        /// <returns>A non-<see langword="null"/> instance of <see cref="NationalInstruments.Dfir.Node"/>.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node from this node and the terminal information, passing
            // null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandstopFilterCDBNode(this, null, terminalInfo);
        }
        #endregion
        /// <summary>
        /// The colon-separated identifier for the complex scalar function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Elliptic Bandstop Filter (Scalar CDB).gvi");

        /// <summary>
        /// One dictionary shared across all instances, created lazily.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// If the function has any terminal aliases specified, they will be accessible via this property.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The first access fills the table; every later access skips straight to the
                // return.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the same identifiers that Init gives the terminals.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                // Returns the shared dictionary itself, not a copy.
                return _terminalAliases;
            }
        }
    }
}
