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
    /// Node to hook up a call to NI::Analysis::Resampling::Resample Waveform (single shot).gvi.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantSingleShotSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        // identifications
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Resampling:Resample Waveform (single shot).gvi");
        /// <summary>
        /// Saved documents name this element, and the parser factory on Create is keyed to it, so
        /// renaming it breaks loading of existing files.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantSingleShotSingleChannel";
        // terminal aliases
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// The alias for the terminal "signal".
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// The alias for the terminal "resampled dt".
        /// </summary>
        public const string ResampledDtTerminalName = "resampled dt";
        /// <summary>
        /// The alias for the terminal "resampled t0".
        /// </summary>
        public const string ResampledT0TerminalName = "resampled t0";
        /// <summary>
        /// The alias for the terminal "interpolation mode".
        /// </summary>
        public const string InterpolationModeTerminalName = "interpolation mode";
        /// <summary>
        /// The alias for the terminal "open interval?".
        /// </summary>
        public const string OpenIntervalTerminalName = "open interval?";
        /// <summary>
        /// The alias for the terminal "resampled signal".
        /// </summary>
        public const string ResampledSignalTerminalName = "resampled signal";
        /// <summary>
        /// The alias for the terminal "used t0".
        /// </summary>
        public const string UsedT0TerminalName = "used t0";
        /// <summary>
        /// The alias for the terminal "FIR filter specifications".
        /// </summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";
        /// <summary>
        /// The alias for the terminal "error in".
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// The alias for the terminal "error out".
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// The alias for the terminal "t0 adjusted warning?".
        /// </summary>
        public const string T0AdjustedWarningTerminalName = "t0 adjusted warning?";

        /// <summary>
        /// Initializes a new instance of the ResampleConstantToConstantSingleShotSingleChannelNode class.
        /// </summary>
        public ResampleConstantToConstantSingleShotSingleChannelNode()
        {
            // Target names the routine the compiled node calls; it must stay in step with the
            // function identifier above apart from the separator form.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Resampling::Resample Waveform (single shot).gvi"));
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
        public static ResampleConstantToConstantSingleShotSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing always builds a fresh node and runs Init on it, so the default terminals
            // exist before any saved component is read.
            ResampleConstantToConstantSingleShotSingleChannelNode resampleNode = new ResampleConstantToConstantSingleShotSingleChannelNode();
            resampleNode.Init(elementCreateInfo);
            return resampleNode;
        }

        /// <summary>
        /// Initializes a new extension of the BaseAnalysisNode with the specified element create info.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base must initialize first; the terminals below are then added with fixed
            // positions on a 50 by 50 outline.
            base.Init(elementCreateInfo);
            // This single-channel node takes one double waveform, where the multiple-channel node
            // takes an array of waveforms.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, @"L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Data });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, @"L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, @"L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            // On this single-shot node T0 is the open interval flag, not a reset as on the
            // continuous node.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, @"R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            // R1 reports the start time actually used, which can differ from the requested t0; B2
            // flags when that happens.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Timestamp, @"R1", new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, @"B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // The error terminals are added after the others here, but their positions still match
            // the other nodes, so the order of creation does not move them on the outline.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            // B2 is an output on the bottom edge, unlike the bottom-edge inputs B0 and B1 of the
            // continuous node.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Boolean, @"B2", new SMPoint(35.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // Layout the method call.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds a parsed component to the current component.
        /// </summary>
        /// <param name="component">Component to be added.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A saved terminal replaces the default one with the same identifier, so a node never
            // ends up with two terminals sharing an identifier.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // Components that are not terminals, and terminals with no default match, are passed
            // to the base unchanged.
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
            // No DFIR parent is passed; the compiled node receives this source node and the
            // terminal layout.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantSingleShotSingleChannelNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        /// <value>The terminal aliases.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The alias table is built once, on first read, and shared by every node of this
                // type; the lazy build has no lock.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Values come from the public name constants, so other code can find a
                    // terminal by the same name; keys must match the identifiers given in Init.
                    _terminalAliases["L0"] = SignalTerminalName; 
                    _terminalAliases["L1"] = ResampledDtTerminalName; 
                    _terminalAliases["L2"] = ResampledT0TerminalName; 
                    _terminalAliases["L3"] = InterpolationModeTerminalName; 
                    _terminalAliases["T0"] = OpenIntervalTerminalName; 
                    _terminalAliases["R0"] = ResampledSignalTerminalName; 
                    _terminalAliases["R1"] = UsedT0TerminalName; 
                    _terminalAliases["B0"] = FIRFilterSpecificationsTerminalName; 
                    _terminalAliases["L4"] = ErrorInTerminalName; 
                    _terminalAliases["R4"] = ErrorOutTerminalName; 
                    _terminalAliases["B2"] = T0AdjustedWarningTerminalName; 
	        	}
	        	
	        	return _terminalAliases;
	        }
	    }
    }
}
