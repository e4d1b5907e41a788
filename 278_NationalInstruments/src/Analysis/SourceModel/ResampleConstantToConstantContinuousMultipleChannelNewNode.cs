/*
 * Declares the block-diagram node for a multi-channel waveform resampling sub-VI, with ten
 * terminals on fixed identifiers and positions. Create runs the constructor, which sets Target,
 * and then Init, which adds the terminals and lays out the node. When terminals are parsed from
 * XML, AddParsedComponent first removes any existing terminal with the same identifier, so the
 * parsed one takes its place. BuildDfirNode hands this node to the compiler-side class of the same
 * name, and GetTerminalAliases maps each terminal identifier to a readable name.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Block diagram node representing the "Resample (constant to constant) (Wfms DBL).gvi" sub VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous")]
    public sealed class ResampleConstantToConstantContinuousMultipleChannelNewNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This XML local name is used by both XmlElementName and the XmlParserFactoryMethod
        /// attribute, so the two stay in step only while both read this constant.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousMultipleChannelNew";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to constant) (Wfms DBL).gvi");
        /// <summary>
        /// Cache shared by every instance; it stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResampleConstantToConstantContinuousMultipleChannelNewNode"/> class.
        /// </summary>
        public ResampleConstantToConstantContinuousMultipleChannelNewNode()
        {
            // These properties must match with those defined in the base VI
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to constant) (Wfms DBL).gvi"));
        }
        
        /// <inheritdoc cref="BaseAnalysisNode.XmlElementName" />
        public override XName XmlElementName
        {
            // The namespace string must equal the one in the factory attribute, or a saved element
            // would not be routed back to Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Static factory method that <see cref="Persister"/> uses to create instances of <see cref="ResampleConstantToConstantContinuousMultipleChannelNewNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information for initializing the object.</param>
        /// <returns>A new instance of ResampleConstantToConstantContinuousMultipleChannelNewNode.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ResampleConstantToConstantContinuousMultipleChannelNewNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ResampleConstantToConstantContinuousMultipleChannelNewNode();
            // Init is what adds the terminals; a node made by the constructor alone has none.
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base runs first so its state exists before this override adds terminals.
            base.Init(elementCreateInfo);

            // These terminals must match those defined in the base VI.
            // The method is being constructed in "New" mode, all terminals are added to the method.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint( 0.0f, 5.0f));
            // Only the signal terminal is Required; all nine other terminals are Optional.
            signalTerminal.Usage = TerminalUsage.Required;
			AddComponent(signalTerminal);
			
            // Positions follow a grid: left terminals sit at x = 0 with y = 5 + 10 × index (L1
            // gives 15), right at x = 50, top at y = 0 and bottom at y = 50 with x = 15 or 25.
            NodeTerminal resampledDtTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint( 0.0f, 15.0f));
            resampledDtTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resampledDtTerminal);
			
            NodeTerminal resampledT0Terminal = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint( 0.0f, 25.0f));
            resampledT0Terminal.Usage = TerminalUsage.Optional;
			AddComponent(resampledT0Terminal);
			
            NodeTerminal interpolationModeTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint( 0.0f, 35.0f));
            interpolationModeTerminal.Usage = TerminalUsage.Optional;
			AddComponent(interpolationModeTerminal);
			
            NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint( 0.0f, 45.0f));
            errorInTerminal.Usage = TerminalUsage.Optional;
			AddComponent(errorInTerminal);
			
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint( 15.0f, 0.0f));
            resetTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resetTerminal);
			
            NodeTerminal resampledSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint( 50.0f, 5.0f));
            resampledSignalTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resampledSignalTerminal);
			
            // Identifier R4 puts error out at y = 45, level with error in (L4), and must match the
            // "R4" alias key.
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint( 50.0f, 45.0f));
            errorOutTerminal.Usage = TerminalUsage.Optional;
			AddComponent(errorOutTerminal);
			
            NodeTerminal firFilterSpecificationsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint( 15.0f, 50.0f));
            firFilterSpecificationsTerminal.Usage = TerminalUsage.Optional;
			AddComponent(firFilterSpecificationsTerminal);
			
            NodeTerminal antiAliasingTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint( 25.0f, 50.0f));
            antiAliasingTerminal.Usage = TerminalUsage.Optional;
			AddComponent(antiAliasingTerminal);
			
            // Layout runs once, after all ten terminals are added, so it sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
         /// <summary>
        /// Adds a parsed terminal
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            
            // The terminal declarations may have appeared after layout terminal element in the xml and thus
            // may have been auto-generated, replace with an exact match with usage and location if found
            if(parsedTerminal != null)
            {
                // The match is on TerminalIdentifier alone; only the first match is removed, and
                // usage and location come from the parsed terminal.
                Terminal autoGeneratedTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (autoGeneratedTerminal != null)
                {
                    RemoveComponent(autoGeneratedTerminal);
                }
            }

            // Components that are not NodeTerminal instances go straight to the base with nothing
            // removed.
            base.AddParsedComponent(component);
        }
        
        #region Dfir Builder Factory

        /// <inheritdoc />
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used, and null is passed as the second constructor
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousMultipleChannelNewNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// A dictionary of node terminal names and corresponding alternative Dfir names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // There is no lock, so two threads can both see null and each build a dictionary;
                // both have identical contents and the last write wins.
                if (_terminalAliases == null)
                {
                    // The dictionary is filled in a local first, so the shared field is never seen
                    // half-built.
                    var terminalAliases = new Dictionary<string, string>();
                    terminalAliases["L0"] = "signal";
                    terminalAliases["L1"] = "resampled dt";
                    terminalAliases["L2"] = "resampled t0";
                    terminalAliases["L3"] = "interpolation mode";
                    terminalAliases["L4"] = "error in";
                    terminalAliases["T0"] = "reset";
                    terminalAliases["R0"] = "resampled signal";
                    terminalAliases["R4"] = "error out";
                    terminalAliases["B0"] = "FIR filter specifications";
                    terminalAliases["B1"] = "anti-aliasing";
                    // Volatile.Write has release semantics, so all ten entries are visible to
                    // another thread before it can read the new reference.
                    System.Threading.Volatile.Write(ref _terminalAliases, terminalAliases);
                }

                // Every call returns the same instance, so a caller that changes it changes it for
                // all later callers.
                return _terminalAliases;
            }
        }
    }
}
