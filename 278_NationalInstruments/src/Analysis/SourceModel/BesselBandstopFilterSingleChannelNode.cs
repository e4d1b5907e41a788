using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source Model implementation of the Bessel Bandstop Filter (Waveform) VI.
    /// </summary>
    /// <remarks>
    /// This API is not intended for general consumption and is provided solely in support of LabVIEW.
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Bandstop Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]

    public sealed class BesselBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The name of the VI represented by this element.
        /// </summary>
        internal const string ElementName = @"BesselBandstopFilterSingleChannel";

        /// <summary>
        /// Built on first read of GetTerminalAliases and then shared by every instance; the null
        /// check there is the only guard, so two threads reading it first at the same moment may
        /// each build a dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// The name of the signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal"; //$NON-NLS-1$

        /// <summary>
        /// The name of the low cutoff frequency terminal.
        /// </summary>
        public const string LowCutoffFrequencyTerminalName = "low cutoff frequency"; //$NON-NLS-1$

        /// <summary>
        /// The name of the high cutoff frequency terminal.
        /// </summary>
        public const string HighCutoffFrequencyTerminalName = "high cutoff frequency"; //$NON-NLS-1$

        /// <summary>
        /// The name of the order terminal.
        /// </summary>
        public const string OrderTerminalName = "order"; //$NON-NLS-1$

        /// <summary>
        /// The name of the reset terminal.
        /// </summary>
        public const string ResetTerminalName = "reset"; //$NON-NLS-1$

        /// <summary>
        /// The name of the filtered signal terminal.
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal"; //$NON-NLS-1$

        /// <summary>
        /// The name of the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in"; //$NON-NLS-1$

        /// <summary>
        /// The name of the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out"; //$NON-NLS-1$

        /// <summary>
        /// Kept as a plain string so the identifier is the same in every language; it matches the
        /// Target path in the constructor except for the single colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Bessel Bandstop Filter (Waveform).gvi"); //$NON-NLS-1$

        /// <summary>
        /// Initializes a new instance of the <see cref="BesselBandstopFilterSingleChannelNode" /> class.
        /// </summary>
        public BesselBandstopFilterSingleChannelNode()
        {
            // The target path uses double colons where FunctionIdentifier uses single ones, so the
            // two strings cannot be swapped for each other.
            Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Bessel Bandstop Filter (Waveform).gvi")); //$NON-NLS-1$
        }

        /// <summary>
        /// <para>Gets the xml element name for this user node.</para>
        /// </summary>
        /// <value>
        /// The xml element name for this user node.
        /// </value>
        public override XName XmlElementName
        {
            // The element name and namespace here must stay equal to those given to the
            // XmlParserFactoryMethod attribute on Create, or saved files will not reload into this
            // class.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// XML factory method for this node.
        /// </summary>
        /// <param name="elementCreateInfo"> Element initialization data. </param>
        /// <returns>This element represented as XML.</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(BesselBandstopFilterSingleChannelNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BesselBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The public constructor only sets Target; the terminals exist only after Init runs,
            // so callers need this factory rather than new.
            var element = new BesselBandstopFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Called by the SourceModel to initialize this element.
        /// </summary>
        /// <param name="elementCreateInfo"> Element initialization data. </param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base must run first, since the terminals below are added to the element it
            // prepares.
            base.Init(elementCreateInfo);

            // The single-channel variant takes one analog waveform of doubles, and it is the only
            // input marked Required.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f));  //$NON-NLS-1$
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);

            var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));  //$NON-NLS-1$
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);

            var L2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, 25f));  //$NON-NLS-1$
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);

            var L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f));  //$NON-NLS-1$
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);

            // The reset input sits on the top edge at x 15, apart from the left column of inputs.
            var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));  //$NON-NLS-1$
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);

            // The output has the same waveform type as the input, on the right edge in line with
            // it at y 5.
            var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f));  //$NON-NLS-1$
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);

            // This variant has no sampling frequency terminal, so the error pair comes directly
            // after the output.
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));  //$NON-NLS-1$
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);

            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));  //$NON-NLS-1$
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);

            // Runs after every terminal is added, so the layout sees the full set of eight.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called after this ame has been deserialized
        /// We overriden the behavior here because the dynamic VI associated with this node does not specify
        /// any terminals for in/out-indicator, and we can't change the dynamic VI.
        /// </summary>
        /// <param name="component">The cloned component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Anything that is not a terminal passes straight to the base.
            var parsedTerminal = component as NodeTerminal;

            if (parsedTerminal != null)
            {
                // Init has already added a terminal with this identifier; the default one is
                // dropped so the saved one takes its place and no identifier appears twice.
                var terminalToReplace = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            
                if (terminalToReplace != null)
                {
                    RemoveComponent(terminalToReplace);
                }
            }

            // Runs on every path, so the parsed component is always added whether or not it
            // replaced one.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// DfirBuilder hook for building up the Dfir node, it will be only invoked on the Plugin API binary.
        /// </summary>
        /// <param name="terminalInfo">Constructed terminal Info from the Plugin, do not rely only on this, you need to use the ValriTor when possible.</param>
        /// <param name="helper">Represent the helper that a plugin can utilize to create Feedback node, PassThrough node and some other dfir related information</param>
        /// <returns>The node to instance in the Dfir.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used, and null goes in as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterSingleChannelNode(this, null, terminalInfo);
        }

        #region Terminal Aliases

        /// <summary>
        /// Gets a dictionary of the terminal aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // Filled from the public name constants, so a change to a constant also
                    // changes the alias shown here.
                    aliases["L0"] = SignalTerminalName;
                    aliases["L1"] = LowCutoffFrequencyTerminalName;
                    aliases["L2"] = HighCutoffFrequencyTerminalName;
                    aliases["L3"] = OrderTerminalName;
                    aliases["T0"] = ResetTerminalName;
                    aliases["R0"] = FilteredSignalTerminalName;
                    aliases["L4"] = ErrorInTerminalName;
                    aliases["R4"] = ErrorOutTerminalName;
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }

                return _terminalAliases;
            }
        }

        #endregion
    }
}
