using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This node corresponds to FIR Windowed Bandpass Filter NChan (Waveform).gvi
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter")]
    public sealed class FIRWindowedBandpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifier of the function this node corresponds to.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Bandpass Filter NChan (Waveform).gvi");

        /// <summary>
        /// Persisted tag name, shared by XmlElementName and the parser factory attribute. Saved
        /// files store this tag, so renaming it stops existing documents from finding this factory
        /// on load.
        /// </summary>
        internal const string ElementName = "FIRWindowedBandpassFilterMultipleChannel";
        
        /// <summary>
        /// Initializes the Target property of this node.
        /// </summary>
        public FIRWindowedBandpassFilterMultipleChannelNode()
        {
            // Target names the same function as FunctionIdentifier, but in the "::"-separated
            // qualified-name form that QualifiedName.Parse reads. Keep the two in step when
            // retargeting.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Bandpass Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Indicates the tag name to use when persisting this element within its containing element's chain of XML elements.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Method used to create this element when being loaded from XML source.
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information about how to create this element.</param>
        /// <returns>The newly created element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedBandpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser creates nodes only through this factory. Init must run before the node is
            // returned, because the terminals exist only once Init has added them.
            var node = new FIRWindowedBandpassFilterMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes the element with provided information.
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information about how to create this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminal layout: the left column is at x=0 and the right column at x=50. Rows sit at
            // y = 5 + 10 * index, so L3 is at 35 and L4 is at 45. Top terminals sit at y=0 with x
            // = 15 + 10 * index.
            var leftDataNode0 = new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleAnalogWaveformArray1D,
                "L0",
                new SMPoint(0f, 5f))
            {
                Usage = TerminalUsage.Required,
            };
            AddComponent(leftDataNode0);

            var leftDataNode1 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "L1",
                new SMPoint(0f, 15f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(leftDataNode1);

            var leftDataNode2 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "L2",
                new SMPoint(0f, 25f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(leftDataNode2);

            var leftDataNode3 = new NodeTerminal(
                Direction.Input,
                PFTypes.Int32,
                "L3",
                new SMPoint(0f, 35f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(leftDataNode3);

            var leftDataNode4 = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "L4",
                new SMPoint(0f, 45f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(leftDataNode4);

            var topDataNode0 = new NodeTerminal(
                Direction.Input,
                PFTypes.Boolean,
                "T0",
                new SMPoint(15f, 0f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(topDataNode0);

            var topDataNode1 = new NodeTerminal(
                Direction.Input,
                TypedefsForAnalysisNodes.WindowType,
                "T1",
                new SMPoint(25f, 0f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(topDataNode1);

            var topDataNode2 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "T2",
                new SMPoint(35f, 0f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(topDataNode2);

            var rightDataNode0 = new NodeTerminal(
                Direction.Output,
                PFTypes.DoubleAnalogWaveformArray1D,
                "R0",
                new SMPoint(50f, 5f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(rightDataNode0);

            // R4 shares row y=45 with L4, so the error output lines up with the error input. There
            // are no R1 to R3, so the right column has a gap between y=5 and y=45.
            var rightDataNode4 = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "R4",
                new SMPoint(50f, 45f))
            {
                Usage = TerminalUsage.Optional,
            };
            AddComponent(rightDataNode4);

            // This runs only after every terminal is added, so the layout sees the full terminal
            // set. Any terminal added after this call is left out of the layout.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds the given component to this element, invoked by the framework's persist operation.
        /// In order to customize the behavior in which parsed components are added to an element, override this method to change the default behavior.
        /// </summary>
        /// <param name="component">The parsed component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // The persistence framework will create diagram layers for any parsed terminal.
            // We don't want to use those layers. We want to use layers that are always statically defined in the diagram.
            var parsedTerminal = component as NodeTerminal;
            // Only terminals are replaced. Any other parsed component goes straight to the base
            // class unchanged.
            if (parsedTerminal != default(NodeTerminal))
            {
                // This matches on TerminalIdentifier. The identifiers ("L0", "T1", ...) must stay
                // the same as those created in Init, or a loaded terminal is added next to the
                // static one instead of replacing it.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Removing the static terminal first leaves exactly one terminal per
                    // identifier. The parsed copy then takes its place. If no static terminal
                    // matches, the parsed one is simply added.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Returns a dfir node given the terminal information of the elements. 
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo instance that describes the terminal information of the plugin node element.</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper instance that provides information about the build environment.</param>
        /// <returns>Dfir node created for the element.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The name is fully qualified because both imported namespaces hold a class with this
            // same name. An unqualified name would resolve to this source-model class.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterMultipleChannelNode(
                this,
                null,
                terminalInfo);
        }

        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The keys must equal the terminal identifiers created in Init. This node has 10 terminals
        /// and 10 aliases.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on first read and cached. Every later call returns the same
                // dictionary instance, so any change a caller makes is seen by all callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
