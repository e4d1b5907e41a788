/*
 * Defines the source-model node for the N-channel cycle average and RMS measurement: it names its
 * target function, registers an XML element name and parser factory, and places nine terminals on
 * a 50-unit frame. Create builds the node, whose constructor sets Target, and then calls Init to
 * add the default terminals. When saved XML is parsed, AddParsedComponent swaps each default
 * terminal for the parsed terminal with the same identifier. At compile time BuildDfirNode hands
 * the node to the compilation-side class of the same name, and GetTerminalAliases maps each
 * terminal identifier to its display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Multiple Channel node implementation of the Amplitude Measurements (Cycle Average / RMS) VI
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must stay identical to the XmlElementName local name and the XmlParserFactoryMethod
        /// argument, so the element written on save is the one parsed back through Create.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsCycleAverageRMSMultipleChannel";
        /// <summary>
        /// Colon-separated form of the function path. The constructor builds Target from the same
        /// .gvi name with double-colon separators, so a rename means changing both strings.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Cycle Average and RMS N chan.gvi");
        
        /// <summary>
        /// All the connector pane aliases are listed by default.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Default constructor. This is used by both programmatic and schematic paths.
        /// </summary>
        public AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode()
        {
            // Set in the constructor rather than in Init, so the node has its Target whether it is
            // built directly or through Create.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Cycle Average and RMS N chan.gvi"));
        }
        
        /// <summary>
        /// XName of owned element object.
        /// </summary>
        /// <remarks>
        /// This is used to match elements during the XML parsing process.
        /// This is also used when saving the owned element XML.
        /// </remarks>
        public override XName XmlElementName
        {
            get
            {
                // Keep in step with the namespace and local name in the factory attribute on
                // Create.
                return XName.Get("AmplitudeMeasurementsCycleAverageRMSMultipleChannel", "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        #region ---------- Xml and Helper methods for Xml parsing ----------
        [XmlParserFactoryMethod("AmplitudeMeasurementsCycleAverageRMSMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode newElement = new AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode();
             
            // Init runs after the constructor, so Target is already set when the terminals are
            // added and laid out.
            newElement.Init(elementCreateInfo);
            
            return newElement;
        }
        #endregion
        
        #region ---------- Graphical terminal creation and layout ----------
        /// <summary>
        /// Calls base.Init first, adds the terminals in a fixed order, and lays them out last.
        /// Inputs sit on the left edge (x = 0) and outputs on the right edge (x = 50), with y
        /// running from 5 to 45. Bottom terminals sit at y = 50. Only the signal terminal is
        /// Required; every other terminal is Optional.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // Takes a 1D array of double analog waveforms. The identifiers skip L1, so the left
            // column uses y = 5, 25, 35 and 45.
            NationalInstruments.SourceModel.NodeTerminal signalLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            signalLeftTerminal.Usage = TerminalUsage.Required;
            AddComponent(signalLeftTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal cycleNumberLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new NationalInstruments.Core.SMPoint(0, 25));
            cycleNumberLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleNumberLeftTerminal);
             
            NationalInstruments.SourceModel.NodeTerminal referenceLevelsSettingsLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new NationalInstruments.Core.SMPoint(0, 35));
            referenceLevelsSettingsLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(referenceLevelsSettingsLeftTerminal);
            
            // Both measurement outputs are 1D double arrays here, where the single-channel node
            // exposes scalars.
            NationalInstruments.SourceModel.NodeTerminal cycleAverageRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            cycleAverageRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleAverageRightTerminal);
             
            NationalInstruments.SourceModel.NodeTerminal cycleRMSRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new NationalInstruments.Core.SMPoint(50, 15));
            cycleRMSRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleRMSRightTerminal);
            
            // Bottom-edge terminals: the state levels settings input (B1) at x = 25 and the
            // measurement info output (B2) at x = 35.
            NationalInstruments.SourceModel.NodeTerminal stateLevelsSettingsBottomTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new NationalInstruments.Core.SMPoint(25, 50));
            stateLevelsSettingsBottomTerminal.Usage = TerminalUsage.Optional;
            AddComponent(stateLevelsSettingsBottomTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal errorInLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            errorInLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorInLeftTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal errorOutRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            errorOutRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorOutRightTerminal);
             
            // An array of amplitude measurement info records, matching the array-typed signal
            // input.
            NationalInstruments.SourceModel.NodeTerminal measurementInfoBottomTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfAmplitudeMeasurementInfo, "B2", new NationalInstruments.Core.SMPoint(35, 50));
            measurementInfoBottomTerminal.Usage = TerminalUsage.Optional;
            AddComponent(measurementInfoBottomTerminal);
             
            // Runs only after every terminal has been added, so the layout sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Called each time a component is parsed.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the lookup and go straight to the base class.
            var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches by TerminalIdentifier only. For example, a parsed "R1" finds the default
                // R1 added by Init, and that default is removed, so the node does not hold two R1
                // terminals. FirstOrDefault removes at most one match.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (!(existingTerminal is null))
                {
                    // a terminal with this identifier already exists before parsing our node, remove it.
                    RemoveComponent(existingTerminal);
                }
            }
            // Runs for every component, terminal or not, after any duplicate has been removed.
            base.AddParsedComponent(component);
        }
        #endregion

        #region ---------- IDfirBuilderNodeProvider Members ----------
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Wraps this source node in the compilation-side node of the same name. It passes null
            // for the DFIR root and forwards terminalInfo unchanged.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode(this, null /*dfirRoot*/, terminalInfo);
        }
        #endregion
        
        /// <summary>
        /// Built on first read and reused afterwards: every later call returns the same dictionary
        /// instance. Its keys are exactly the nine identifiers created in Init, so adding or
        /// renaming a terminal means updating both places.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // For example, GetTerminalAliases["B2"] yields "measurement info".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "cycle number";
                    _terminalAliases["L3"] = "reference levels settings";
                    _terminalAliases["R0"] = "cycle average";
                    _terminalAliases["R1"] = "cycle RMS";
                    _terminalAliases["B1"] = "state levels settings";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "measurement info";
                }
                return _terminalAliases;
            }
        }
    }
}
