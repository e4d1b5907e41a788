/*
 * Describes a diagram node that calls the single-shot constant-to-constant resampling function on
 * an array of real waveforms, and hands it to the compiler. The XML parser calls Create; the
 * constructor sets the call target, and Init adds eleven default terminals, including outputs for
 * the t0 actually used and a per-waveform adjustment flag. AddParsedComponent then swaps in any
 * saved terminal that shares an identifier with a default. BuildDfirNode forwards the node and its
 * terminal info to the matching compilation node, and GetTerminalAliases supplies one display name
 * per terminal identifier, built lazily and shared across instances.
 */
using System;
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
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Node to hook up a call to NI::Analysis::Resampling::Resample N Waveforms (single shot).gvi.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantSingleShotMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        // identifications
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Resampling:Resample N Waveforms (single shot).gvi");
        /// <summary>
        /// Used both by XmlElementName and by the parser attribute on Create, so saving and loading
        /// stay matched to this one string.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantSingleShotMultipleChannel";
        // terminal aliases
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the ResampleConstantToConstantSingleShotMultipleChannelNode class.
        /// </summary>
        public ResampleConstantToConstantSingleShotMultipleChannelNode()
        {
            // Set in the constructor so that every instance targets the same function; the
            // qualified name uses "::" while FunctionIdentifier uses ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Resampling::Resample N Waveforms (single shot).gvi"));
        }

        /// <summary>
        /// Gets the name of the element when serialized in XML.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Create the node from its XML representation by reading the element using the specified state.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The node.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ResampleConstantToConstantSingleShotMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // A node built only by the constructor has a target but no terminals.
            ResampleConstantToConstantSingleShotMultipleChannelNode resampleNode = new ResampleConstantToConstantSingleShotMultipleChannelNode();
            // Init supplies the default terminals before the parser adds saved ones, which
            // AddParsedComponent relies on to find and replace them.
            resampleNode.Init(elementCreateInfo);
            return resampleNode;
        }

        /// <summary>
        /// Initializes a new extension of the BaseAnalysisNode with the specified element create info.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base state is set up before the terminals are added, and the layout call at the
            // end runs after all eleven exist.
            base.Init(elementCreateInfo);
            // L0 is the only Data terminal; all others are Optional. Left inputs sit at x 0 and
            // right outputs at x 50 at the same heights (5, 15, 45), T0 at y 0 and B terminals at
            // y 50.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, @"L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Data });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, @"L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, @"L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, @"R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            // R1 is a one-dimensional array of timestamps, one per waveform, unlike the single t0
            // input on L2.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Timestamp.MakeArray(1), @"R1", new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, @"B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // The error terminals are added after B0 here, unlike the continuous node; the list
            // order differs but positions come from the coordinates.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            // B2 is a one-dimensional Boolean array, giving one flag per waveform.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, @"B2", new SMPoint(35.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // Layout the method call.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds a parsed component to the current component.
        /// </summary>
        /// <param name="component">Component to be added.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminal skip the replacement check.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // At most one default can match, since Init adds each identifier once.
                Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Removing the default before adding the saved terminal keeps identifiers
                    // unique. For example, a saved R1 replaces Init's R1 instead of sitting beside
                    // it, where lookups by identifier would find the default first.
                    RemoveComponent(terminal);
                }
            }
            // Unmatched terminals and all other components are added by the base method unchanged.
            base.AddParsedComponent(component);
        }
        /// <summary>
        /// Build a DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Description of the terminals on the node.</param>
        /// <param name="helper">Helper used to build DFIR.</param>
        /// <returns>Built DFIR node.</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is ignored; the compilation node gets this node, null, and the
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantSingleShotMultipleChannelNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        /// <value>The terminal aliases.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access and the same instance is returned
                // afterwards.
                if (_terminalAliases == null)
                {
                    // There are eleven keys, one per identifier from Init, in the same order as
                    // the AddComponent calls.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal"; 
                    _terminalAliases["L1"] = "resampled dt"; 
                    _terminalAliases["L2"] = "resampled t0"; 
                    _terminalAliases["L3"] = "interpolation mode"; 
                    // T0 is named "open interval?" here, while the continuous node names its T0
                    // "reset", so the names belong to each node class.
                    _terminalAliases["T0"] = "open interval?"; 
                    _terminalAliases["R0"] = "resampled signal"; 
                    _terminalAliases["R1"] = "used t0"; 
                    _terminalAliases["B0"] = "FIR filter specifications"; 
                    _terminalAliases["L4"] = "error in"; 
                    _terminalAliases["R4"] = "error out"; 
                    _terminalAliases["B2"] = "t0 adjusted warning?"; 
	        	}
	        	
	        	// Every call returns the same shared dictionary instance.
	        	return _terminalAliases;
	        }
	    }
    }
}
