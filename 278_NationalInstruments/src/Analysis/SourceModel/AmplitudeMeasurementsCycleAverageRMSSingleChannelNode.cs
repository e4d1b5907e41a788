/*
 * Defines the source-model node for the single-channel cycle average and RMS measurement. It uses
 * the same nine terminal identifiers and positions as the N-channel node, but with scalar types:
 * one waveform in, double results out, and a single measurement info record. The constructor sets
 * Target, and Create then calls Init to add the default terminals. During XML parsing,
 * AddParsedComponent replaces a default terminal with the parsed terminal of the same identifier.
 * BuildDfirNode passes the node to its compilation-side counterpart, and GetTerminalAliases builds
 * its identifier-to-name table from the public name constants below.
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
    /// Single Channel node implementation of the Amplitude Measurements (Cycle Average / RMS) VI
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class AmplitudeMeasurementsCycleAverageRMSSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the local name returned by XmlElementName and the name given in the
        /// XmlParserFactoryMethod attribute on Create, so saving and parsing use the same element.
        /// </summary>
        internal const string ElementName = "AmplitudeMeasurementsCycleAverageRMSSingleChannel";
        /// <summary>
        /// Colon-separated function path; the constructor's Target names the same .gvi with
        /// double-colon separators, so both strings change together.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Cycle Average and RMS 1 chan.gvi");
        
        /// <summary>
        /// All the terminal aliases are listed by default.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Display names that GetTerminalAliases stores under each identifier. Because these are
        /// public const fields, C# copies their values into any assembly that references them at
        /// compile time, so changing one also needs those callers rebuilt.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CycleNumberTerminalName = "cycle number";
        public const string ReferenceLevelsSettingsTerminalName = "reference levels settings";
        public const string CycleAverageTerminalName = "cycle average";
        public const string CycleRMSTerminalName = "cycle RMS";
        public const string StateLevelsSettingsTerminalName = "state levels settings";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string MeasurementInfoTerminalName = "measurement info";
        
        /// <summary>
        /// Default constructor. This is used by both programmatic and schematic paths.
        /// </summary>
        public AmplitudeMeasurementsCycleAverageRMSSingleChannelNode()
        {
            // Assigned here so Target is present both on direct construction and on the Create
            // path, which calls this constructor before Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Cycle Average and RMS 1 chan.gvi"));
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
                // Keep in step with ElementName and with the namespace and name in the factory
                // attribute below.
                return XName.Get("AmplitudeMeasurementsCycleAverageRMSSingleChannel", "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        #region ---------- Xml and Helper methods for Xml parsing ----------
        /// <summary>
        /// Parser entry point for this element: it builds the node and then runs Init to add the
        /// default terminals.
        /// </summary>
        [XmlParserFactoryMethod("AmplitudeMeasurementsCycleAverageRMSSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static AmplitudeMeasurementsCycleAverageRMSSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            AmplitudeMeasurementsCycleAverageRMSSingleChannelNode newElement = new AmplitudeMeasurementsCycleAverageRMSSingleChannelNode();
             
            // The constructor has already set Target, so Init only has to add the terminals and
            // lay them out.
            newElement.Init(elementCreateInfo);
            
            return newElement;
        }
        #endregion
        
        #region ---------- Graphical terminal creation and layout ----------
        /// <summary>
        /// Runs base.Init before adding terminals and calls LayoutMethodCall last. Left inputs sit
        /// at x = 0 and right outputs at x = 50, with y from 5 to 45; bottom terminals sit at y =
        /// 50. Only the signal input is Required.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // A single double analog waveform; the N-channel node takes a 1D array of them on the
            // same L0 identifier.
            NationalInstruments.SourceModel.NodeTerminal signalLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            signalLeftTerminal.Usage = TerminalUsage.Required;
            AddComponent(signalLeftTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal cycleNumberLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new NationalInstruments.Core.SMPoint(0, 25));
            cycleNumberLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleNumberLeftTerminal);
             
            NationalInstruments.SourceModel.NodeTerminal referenceLevelsSettingsLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ReferenceLevelsSettings, "L3", new NationalInstruments.Core.SMPoint(0, 35));
            referenceLevelsSettingsLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(referenceLevelsSettingsLeftTerminal);
            
            // Cycle average and cycle RMS (R0, R1) are scalar doubles at y = 5 and y = 15 on the
            // right edge.
            NationalInstruments.SourceModel.NodeTerminal cycleAverageRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Double, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            cycleAverageRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleAverageRightTerminal);
             
            NationalInstruments.SourceModel.NodeTerminal cycleRMSRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Double, "R1", new NationalInstruments.Core.SMPoint(50, 15));
            cycleRMSRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(cycleRMSRightTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal stateLevelsSettingsBottomTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new NationalInstruments.Core.SMPoint(25, 50));
            stateLevelsSettingsBottomTerminal.Usage = TerminalUsage.Optional;
            AddComponent(stateLevelsSettingsBottomTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal errorInLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            errorInLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorInLeftTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal errorOutRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            errorOutRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorOutRightTerminal);
             
            // A single amplitude measurement info record at x = 35 on the bottom edge, beside B1
            // at x = 25.
            NationalInstruments.SourceModel.NodeTerminal measurementInfoBottomTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.AmplitudeMeasurementInfo, "B2", new NationalInstruments.Core.SMPoint(35, 50));
            measurementInfoBottomTerminal.Usage = TerminalUsage.Optional;
            AddComponent(measurementInfoBottomTerminal);
             
            // Runs after all nine terminals exist, so the layout covers the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Called each time a component is parsed.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components take part in the duplicate check; other components pass
            // straight to the base class.
            var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches by identifier alone. For example, a parsed "L3" finds the default L3
                // from Init, which is removed before the parsed one is added, leaving one L3. At
                // most one existing match is removed.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (!(existingTerminal is null))
                {
                    // a terminal with this identifier already exists before parsing our node, remove it.
                    RemoveComponent(existingTerminal);
                }
            }
            // The parsed component is added in every case, whether or not a default was removed.
            base.AddParsedComponent(component);
        }
        #endregion

        #region ---------- IDfirBuilderNodeProvider Members ----------
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the compilation-side node of the same name, built from this node, a null
            // DFIR root and the given terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsCycleAverageRMSSingleChannelNode(this, null /*dfirRoot*/, terminalInfo);
        }
        #endregion
        
        /// <summary>
        /// Filled on first access and then reused, so every later call returns the same dictionary.
        /// Its keys match the nine identifiers created in Init.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each value comes from a constant above; for example, "R1" maps to
                    // CycleRMSTerminalName, which is "cycle RMS".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L2"] = CycleNumberTerminalName;
                    _terminalAliases["L3"] = ReferenceLevelsSettingsTerminalName;
                    _terminalAliases["R0"] = CycleAverageTerminalName;
                    _terminalAliases["R1"] = CycleRMSTerminalName;
                    _terminalAliases["B1"] = StateLevelsSettingsTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = MeasurementInfoTerminalName;
                }
                // After the first call this returns the cached instance without rebuilding it.
                return _terminalAliases;
            }
        }
    }
}
