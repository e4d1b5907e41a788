using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

using NationalInstruments.Analysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>This is the generated class definition for the Normalize node (Multiple Channel)</summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize")]
    public sealed class NormalizeMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>The XML element name of Normalize node (Multiple Channel).</summary>
        internal const string ElementName = "NormalizeMultipleChannel";
        /// <summary>The Target property of Normalize node (Multiple Channel).</summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Standardize Wfms.gvi".NotLocalized();
        /// <summary>Terminal aliases contained in this function panel.</summary>
        private static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Initializes a new instance of the NormalizeMultipleChannelNode class.
        /// </summary>
        public NormalizeMultipleChannelNode()
            : base()
        {
            // Initialize node target.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Standardize Wfms.gvi".NotLocalized());
        }

        /// <summary>The element name here should match with the element name of actual invoke node in VI.</summary>
        public override XName XmlElementName
        {
            get
            {
                // The local name must match the string in the XmlParserFactoryMethod attribute on
                // Create and the ElementName constant, or saved files will not load back into this
                // node type.
                return XName.Get("NormalizeMultipleChannel", "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method to create a NormalizeMultipleChannelNode instance from an XML element.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information for it.</param>
        /// <returns>An instance of the NormalizeMultipleChannelNode class.</returns>
        [XmlParserFactoryMethodAttribute("NormalizeMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static NormalizeMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets only the Target, so Init must run before the node has any
            // terminals or diagram.
            NormalizeMultipleChannelNode result = new NormalizeMultipleChannelNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Constructs the children elements of this element.  This method calls the base class first which will create the diagram.
        /// Then, for a function node, the children terminals are created and added to the diagram.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information for it.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base call must come first because it creates the diagram the terminals below are
            // added to.
            base.Init(elementCreateInfo);

            // Add terminal L0
            var terminalL0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f));
            // Input and standardized output are 1D arrays of waveforms, yet the standard deviation
            // and mean outputs are single doubles, not one per channel.
            terminalL0.Usage = TerminalUsage.Optional;
            AddComponent(terminalL0);
            // Add terminal R0
            var terminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f));
            terminalR0.Usage = TerminalUsage.Data;
            AddComponent(terminalR0);
            // Add terminal R1
            var terminalR1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50f, 15f));
            terminalR1.Usage = TerminalUsage.Data;
            AddComponent(terminalR1);
            // Add terminal R2
            var terminalR2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50f, 25f));
            terminalR2.Usage = TerminalUsage.Data;
            AddComponent(terminalR2);
            // Add terminal L4
            var terminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f));
            terminalL4.Usage = TerminalUsage.Data;
            AddComponent(terminalL4);
            // Add terminal R4
            var terminalR4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f));
            terminalR4.Usage = TerminalUsage.Data;
            AddComponent(terminalR4);

            // Runs after all six terminals exist, so the layout sees the full terminal set at the
            // positions given above.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// This method overrides the components added to the NormalizeMultipleChannelNode element while parsing (when indicated) the children of the element.  We need to 
        /// make an exception here for the case of the redirectable terminals, because we want to keep the static type that we have defined here.
        /// </summary>
        /// <param name="component">The parsed component in the invoke node element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Redirectable terminal handling
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals are matched by identifier only, so a saved terminal replaces the
                // statically typed one of the same identifier without any check of its type.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // This terminal has already been added by this class, we will NOT re-add it. Just remove it. Hit the next base.
                    RemoveComponent(existingTerminal);
                }
            }

            // The parsed component is always passed on, whether or not a terminal was removed, so
            // each identifier ends up once.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second argument is always null and the helper is not used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeMultipleChannelNode(this, null, terminalInfo);
        }
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read without a lock, so two threads reading at once may
                // each build a dictionary; the contents are the same either way.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // These literals must stay equal to the single-channel names, since both nodes
                    // share one overload group; R1 is standard deviation and R2 is mean.
                    aliases["L0"] = "signal";
                    aliases["R0"] = "standardized signal";
                    aliases["R1"] = "standard deviation";
                    aliases["R2"] = "mean";
                    aliases["L4"] = "error in";
                    aliases["R4"] = "error out";
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                return _terminalAliases;
            }
        }
    }
}
