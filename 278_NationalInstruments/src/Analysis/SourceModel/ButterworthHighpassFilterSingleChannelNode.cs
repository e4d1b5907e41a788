using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents an instance of the Butterworth Highpass Filter Single or Multi-Channel.vi polymorphic instance
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Highpass Filter")]
    public sealed class ButterworthHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name is written to saved files and matched by the parser factory attribute
        /// below, so renaming it stops existing files from loading this node.
        /// </summary>
        internal const string ElementName = "ButterworthHighpassFilterSingleChannel";

        /// <summary>
        /// Instantiates a ButterworthHighpassFilterSingleChannelNode
        /// </summary>
        public ButterworthHighpassFilterSingleChannelNode()
        {
            // Target uses double-colon separators while FunctionIdentifier below uses single
            // colons; each string is used in its own form and both must name the same waveform
            // function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Highpass Filter (Waveform).gvi")); 
        }
        
        /// <summary>
        /// The XName of the element that denotes this node.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// The parser finds this factory by element name and namespace, which must equal the pair
        /// returned by XmlElementName or the saved node is not read back.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ButterworthHighpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            ButterworthHighpassFilterSingleChannelNode element = new ButterworthHighpassFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first so that the terminals added below attach to a fully
            // set up node.
            base.Init(elementCreateInfo);
                        
            // Only the waveform signal input is required; the rest are recommended.
            var terminal0Usage = TerminalUsage.Required;
            // Input and output both use a single analog waveform, so the filtered signal has the
            // same type as the signal wired in.
            NodeTerminal terminal0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            terminal0.Usage = terminal0Usage;
            AddComponent(terminal0);
            var terminal1Usage = TerminalUsage.Recommended;
            NodeTerminal terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal1.Usage = terminal1Usage;
            AddComponent(terminal1);
            var terminal2Usage = TerminalUsage.Recommended;
            // The order input uses identifier L3, not L2; identifiers must match the alias table
            // keys exactly.
            NodeTerminal terminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal2.Usage = terminal2Usage;
            AddComponent(terminal2);
            var terminal3Usage = TerminalUsage.Recommended;
            NodeTerminal terminal3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminal3.Usage = terminal3Usage;
            AddComponent(terminal3);
            var terminal4Usage = TerminalUsage.Recommended;
            NodeTerminal terminal4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal4.Usage = terminal4Usage;
            AddComponent(terminal4);
            var terminal5Usage = TerminalUsage.Recommended;
            NodeTerminal terminal5 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            terminal5.Usage = terminal5Usage;
            AddComponent(terminal5);
            var terminal6Usage = TerminalUsage.Recommended;
            NodeTerminal terminal6 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminal6.Usage = terminal6Usage;
            AddComponent(terminal6);
            // Layout runs after every terminal is added, so a terminal added after this call is
            // not placed by it.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // This terminal may already exist on the node as it is reconstructed from MCTable. This is a condition we must
            // handle because there are two cases where we cannot push this down to the restricted node:
            // * If this Node is a terminal on a polymorphic call, we need an additional terminal on this node for the formal parameter, but it should 
            // overwrite the 'base' terminal when read from XML.
            // * If this Node is a terminal on an indexing call, we need to output the base terminal but not an additional terminal for the formal parameter.
            // Because of this, we need to handle removing any terminal defined by the 'base' node.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            // Components that are not node terminals skip the duplicate check and are passed
            // straight to the base.
            if (parsedTerminal != null)
            {
                // Terminals are matched by identifier, so a parsed terminal replaces the one Init
                // created with the same identifier instead of sitting beside it.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            // The parsed component is added only after any matching terminal is removed, which
            // keeps one terminal per identifier.
            base.AddParsedComponent(component);
        }
        
        #region IDfirBuilderNodeProvider implementation
        /// <summary>
        /// Builds the Dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>DFIR Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // A new compiler node is built on every call; the helper argument is not used, and
            // null is passed as the second constructor argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }
        #endregion
        
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Highpass Filter (Waveform).gvi");
        #region Intrinsic ConnectorPane Aliases
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets terminal aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases 
        { 
            get 
            {
                // The null check is not locked, so two threads reading at once may each build a
                // dictionary; both hold the same entries.
                if (_terminalAliases == null)
                {
                    // Lazily load as Terminal.AliasResourceName may not be available during early intialization.
                    _terminalAliases = new Dictionary<string, string>()
                    {
                        {"L0", SignalTerminalName},
                        {"L1", CutoffFrequencyTerminalName},
                        {"L3", OrderTerminalName},
                        {"L4", ErrorInTerminalName},
                        {"T0", ResetTerminalName},
                        {"R0", FilteredSignalTerminalName},
                        {"R4", ErrorOutTerminalName}
                    };
                }
                return _terminalAliases;   
            }
        }
        /// <summary>
        /// Name of Terminal signal
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Name of Terminal cutoff frequency
        /// </summary>
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        /// <summary>
        /// Name of Terminal order
        /// </summary>
        public const string OrderTerminalName = "order";
        /// <summary>
        /// Name of Terminal error in
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Name of Terminal reset
        /// </summary>
        public const string ResetTerminalName = "reset";
        /// <summary>
        /// Name of Terminal filtered signal
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>
        /// Name of Terminal error out
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        #endregion
    }
}
