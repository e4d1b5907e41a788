/*
 * Represents a diagram node for the multichannel waveform form of an inverse Chebyshev lowpass
 * filter, exported under the lowpass overload name. Both the input and the output are
 * DoubleAnalogWaveformArray1D. Init adds eight terminals; unlike the highpass nodes, there is no
 * B0, and the alias map has eight entries to match. Create, as the parser's factory, builds the
 * node and runs Init before saved content arrives. AddParsedComponent then replaces each default
 * terminal with the saved terminal that has the same identifier. BuildDfirNode passes the node to
 * a compilation-side class of the same name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Inverse Chebyshev Lowpass Filter NChan (Waveform).gvi VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevLowpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Initializes a new instance of the InverseChebyshevLowpassFilterMultipleChannelNode element.
        /// </summary>
        public InverseChebyshevLowpassFilterMultipleChannelNode()
        {
            // Target is parsed from the double-colon path of the NChan waveform gvi, and the text
            // is marked not localized.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Lowpass Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the XML element name of the VINode class.
        /// </summary>
        public override XName XmlElementName
        {
            // Combines ElementName with the namespace used on Create's factory attribute, so
            // writing and reading use the same element name.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method for creating an instance of the InverseChebyshevLowpassFilterMultipleChannelNode.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        /// <returns>InverseChebyshevLowpassFilterMultipleChannelNode.</returns>
        [XmlParserFactoryMethod(InverseChebyshevLowpassFilterMultipleChannelNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevLowpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            InverseChebyshevLowpassFilterMultipleChannelNode createdItem = new InverseChebyshevLowpassFilterMultipleChannelNode();
            // Init runs before the node is returned, so the defaults exist when the parser starts
            // adding saved terminals.
            createdItem.Init(elementCreateInfo);
            return createdItem;
        }

        /// <summary>
        /// Called to initialize a node when it is added to the diagram.
        /// </summary>
        /// <param name="elementCreateInfo">Initialization context information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first, and the terminals are added afterwards.
            base.Init(elementCreateInfo);
            
            // Placement follows the identifier: left terminals are at x 0 and right terminals at x
            // 50, with y = 5 + 10 × digit, so L3 is at y 35. T0 is on the top edge and B2 on the
            // bottom. L0 is the only Required terminal.
            NodeTerminal nodeTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f));
            nodeTerminal0.Usage = TerminalUsage.Required;
            AddComponent(nodeTerminal0);
            
            NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            nodeTerminal1.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal1);
            
            NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            nodeTerminal2.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal2);
            
            NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            nodeTerminal3.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal3);
            
            // The output has the same waveform array type as L0 and sits level with it at y 5.
            NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50.0f, 5.0f));
            nodeTerminal4.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal4);
            
            // The terminal numbering skips the bottom slot at x 15, so this node has no B0 and
            // adds eight terminals in all.
            NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            nodeTerminal5.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal5);
            
            NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal6.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal6);
            
            // B2 keeps the bottom-edge rule x = 15 + 10 × 2 = 35 even without B0.
            NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            nodeTerminal7.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal7);

            // Layout runs once, after all eight terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds a component to the node. Should be called only from the Parser.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Components other than NodeTerminals are handed to the base method without a lookup.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Only TerminalIdentifier is compared. A saved B2, for example, matches the B2
                // from Init, and the default is removed first, so a single B2 remains.
                Terminal overlappingTerminal = Terminals.FirstOrDefault((t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (overlappingTerminal != null)
                {
                    RemoveComponent(overlappingTerminal);
                }
            }
            // The parsed component is added after any removal, so each identifier keeps one
            // terminal.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for the current node instance.
        /// </summary>
        /// <param name="terminalInfo">Information about the terminals for this node.</param>
        /// <param name="helper">The node builder helper.</param>
        /// <returns>The DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node and terminalInfo to the compilation-side multichannel class.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevLowpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary containing LabVIEW's names for the node's terminals.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is filled on the first read and kept in a static field that every
                // instance shares.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // There are eight entries, one for each identifier Init creates; no key exists
                    // for a sampling-frequency terminal.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
        
        /// <summary>
        /// Shared by XmlElementName and the factory attribute, so it fixes the element name that
        /// saved nodes use.
        /// </summary>
        internal const string ElementName = "InverseChebyshevLowpassFilterMultipleChannel";
        /// <summary>
        /// A single-colon identifier for the NChan waveform function, separate from the
        /// double-colon Target path.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Lowpass Filter NChan (Waveform).gvi");
        /// <summary>
        /// Null until GetTerminalAliases runs for the first time.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    }
}
