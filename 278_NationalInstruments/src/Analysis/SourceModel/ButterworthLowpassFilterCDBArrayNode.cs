/*
 * Defines the source-model node for a Butterworth lowpass filter that works on a 1D complex double
 * array. The constructor sets Target; the XML factory Create then calls Init, which adds eight
 * terminals and lays out the call. When a saved diagram is parsed, AddParsedComponent swaps each
 * default terminal for the parsed one with the same identifier. At compile time, BuildDfirNode
 * hands this node to its compilation counterpart. GetTerminalAliases maps each terminal identifier
 * to its display name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using Compilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Sealed node exported under the Butterworth Lowpass Filter overload name; because it
    /// implements IDfirBuilderNodeProvider, BuildDfirNode supplies its compiled form.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Lowpass Filter")]
    public sealed class ButterworthLowpassFilterCDBArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated function identifier; its separator differs from the double-colon
        /// qualified name parsed into Target in the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized ("NI:Analysis:Filtering:Butterworth Lowpass Filter (CDB).gvi");
        /// <summary>
        /// Must equal the element name in the XmlParserFactoryMethod attribute on Create, so the
        /// element written through XmlElementName is the one the factory reads back.
        /// </summary>
        internal const string ElementName = "ButterworthLowpassFilterCDBArray";
        /// <summary>
        /// One map shared by all instances, left null until the first read of GetTerminalAliases
        /// fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ButterworthLowpassFilterCDBArrayNode()
        {
            // Target is parsed from a name whose segments are split on "::".
            Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Filtering::Butterworth Lowpass Filter (CDB).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Pairs ElementName with the LabVIEW VI namespace, the same name and namespace the
            // factory attribute registers.
            get { return XName.Get (ButterworthLowpassFilterCDBArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates an object of this type using an <see cref="IElementCreateInfo"/> object.
        /// Called by the framework.
        /// </summary>
        /// <param name="elementCreateInfo">The information to use for creating this element.</param>
        /// <returns>A newly created <see cref="ButterworthLowpassFilterCDBArrayNode"/>.</returns>
        [XmlParserFactoryMethod ("ButterworthLowpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static ButterworthLowpassFilterCDBArrayNode Create (IElementCreateInfo elementCreateInfo)
        {
            // The constructor runs first so Target is set before Init adds terminals.
            var theInstance = new ButterworthLowpassFilterCDBArrayNode ();
            theInstance.Init (elementCreateInfo);
            return theInstance;
        }

        /// <summary>
        /// Initializes this instance using the specified <see cref="IElementCreateInfo" />. This
        /// method is only called by the framework, and should not be called by user code.
        /// </summary>
        /// <param name="elementCreateInfo">Used to create and initialize this element.</param>
        protected override void Init (IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added, so the base state exists when
            // AddComponent is called.
            base.Init (elementCreateInfo);

            // The signal input is the terminal marked Optional. Inputs sit on the left edge at
            // x 0 and step down by 10; y 25 is left unused.
            var L0 = new NodeTerminal (Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint (0.00F,  5.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L0);
            var L1 = new NodeTerminal (Direction.Input, PFTypes.Double, "L1", new SMPoint (0.00F, 15.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L1);
            var L3 = new NodeTerminal (Direction.Input, PFTypes.Int32, "L3", new SMPoint (0.00F, 35.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L3);
            var L4 = new NodeTerminal (Direction.Input, PFTypes.Error, "L4", new SMPoint (0.00F, 45.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L4);
            // The reset input sits on the top edge at x 15, apart from the left-edge column.
            var T0 = new NodeTerminal (Direction.Input, PFTypes.Boolean, "T0", new SMPoint (15.00F,  0.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (T0);
            // Outputs sit on the right edge at x 50, on the same rows as the signal (y 5) and
            // error (y 45) inputs, so each result lines up with its input.
            var R0 = new NodeTerminal (Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint (50.00F,  5.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R0);
            var R4 = new NodeTerminal (Direction.Output, PFTypes.Error, "R4", new SMPoint (50.00F, 45.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R4);
            // Sampling frequency sits on the bottom edge at y 50, below the left-edge rows.
            var B0 = new NodeTerminal (Direction.Input, PFTypes.Double, "B0", new SMPoint (15.00F, 50.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (B0);

            // Runs after all eight terminals are added, so the layout covers the full set.
            LayoutMethodCall (MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When the parsed component is a NodeTerminal, the terminal already holding its
        /// TerminalIdentifier (for example the default "L1" added by Init) is removed first, so the
        /// node never holds two terminals with one identifier. Only the first match is removed.
        /// Components that are not terminals go straight to the base class.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                    RemoveComponent(terminal);
            }
            base.AddParsedComponent(component);
        }

        /// <inheritdoc />
        public Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used; the compiled node gets this source node, null for
            // its second argument, and the terminal info.
            return new Compilation.ButterworthLowpassFilterCDBArrayNode (this, null, terminalInfo);
        }
    
        /// <summary>
        /// Gets the aliases for all terminals on this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is built once, on the first read; every later read returns the same
                // dictionary. Its eight keys match the terminal identifiers created in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                // Callers get the shared dictionary itself, so any change they make is seen by
                // every later caller.
                return _terminalAliases;
            }
        }
    }
}
