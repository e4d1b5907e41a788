/*
 * Describes a diagram node that calls the continuous constant-to-constant resampling function on
 * an array of complex waveforms, and hands it to the compiler. The XML parser calls Create, which
 * builds the node (the constructor sets the call target) and runs Init to add ten default
 * terminals and lay them out. Terminals read from the saved file then replace the defaults with
 * the same identifier through AddParsedComponent. BuildDfirNode passes the finished node and its
 * terminal info to a compilation node of the same class name, and GetTerminalAliases maps each
 * terminal identifier to a display name, built once and shared by all instances.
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
    /// Node to hook up a call to NI::Analysis::Resampling::Resample (constant to constant) (Wfms CDB).gvi.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantContinuousMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        // identifications
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Resampling:Resample (constant to constant) (Wfms CDB).gvi");
        /// <summary>
        /// The same name is used for writing (XmlElementName) and for reading (the
        /// XmlParserFactoryMethod attribute on Create), so changing it here changes both at once,
        /// and saved elements under the old name would no longer reach this factory.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousMultipleChannelCDB";
        // terminal aliases
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the ResampleConstantToConstantContinuousMultipleChannelCDBNode class.
        /// </summary>
        public ResampleConstantToConstantContinuousMultipleChannelCDBNode()
        {
            // Target is set in the constructor, so every instance calls the same function however
            // it is created; note this name uses "::" separators while FunctionIdentifier uses
            // ":".
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Resampling::Resample (constant to constant) (Wfms CDB).gvi"));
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
        public static ResampleConstantToConstantContinuousMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets only Target, so the node has no terminals until Init runs.
            ResampleConstantToConstantContinuousMultipleChannelCDBNode resampleNode = new ResampleConstantToConstantContinuousMultipleChannelCDBNode();
            // Init must run before the node is returned, because the parser then adds saved
            // terminals that replace the defaults Init creates.
            resampleNode.Init(elementCreateInfo);
            return resampleNode;
        }

        /// <summary>
        /// Initializes a new extension of the BaseAnalysisNode with the specified element create info.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // base.Init runs before any terminal is added, and LayoutMethodCall runs only after
            // the last one, so all ten terminals are placed.
            base.Init(elementCreateInfo);
            // L0 is the only terminal with Data usage; every other terminal is Optional. Each
            // identifier's letter matches its edge: L terminals sit at x 0 from y 5 to 45 in steps
            // of 10, R terminals at x 50 level with L0 and L4, T0 at y 0, and B0 and B1 at y 50.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, @"L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Data });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, @"L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, @"L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            // The output uses the same complex waveform array type as the L0 input.
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveformArray1D, @"R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, @"B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, @"B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // Layout the method call.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds a parsed component to the current component.
        /// </summary>
        /// <param name="component">Component to be added.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components are checked. Other components, and terminals whose
            // identifier matches no default, go straight to the base method.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init adds each identifier once, so at most one default can match.
                Terminal terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // The default is removed before the saved one is added. For example, a saved
                    // L1 first removes the L1 from Init, so the node still has exactly one L1.
                    // Without this step, two terminals would share an identifier, and a
                    // FirstOrDefault lookup like this one would find the default.
                    RemoveComponent(terminal);
                }
            }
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
            // The helper is not used; only this source node and the terminal info reach the
            // compilation node, with null as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousMultipleChannelCDBNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Gets the terminal aliases.
        /// </summary>
        /// <value>The terminal aliases.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is filled on the first get; later gets return the same instance.
                // It has one key for each of the ten identifiers added in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal"; 
                    _terminalAliases["L1"] = "resampled dt"; 
                    _terminalAliases["L2"] = "resampled t0"; 
                    _terminalAliases["L3"] = "interpolation mode"; 
                    _terminalAliases["L4"] = "error in"; 
                    // This node gives T0 the name "reset"; the single-shot nodes give the same
                    // identifier a different name, so aliases are per class.
                    _terminalAliases["T0"] = "reset"; 
                    _terminalAliases["R0"] = "resampled signal"; 
                    _terminalAliases["R4"] = "error out"; 
                    _terminalAliases["B0"] = "FIR filter specifications"; 
                    _terminalAliases["B1"] = "anti-aliasing"; 
	        	}
	        	
	        	return _terminalAliases;
	        }
	    }
    }
}
