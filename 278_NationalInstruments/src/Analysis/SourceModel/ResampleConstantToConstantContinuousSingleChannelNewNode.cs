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
    /// Block diagram node representing the "Resample (constant to constant) (Wfm DBL).gvi" sub VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous")]
    public sealed class ResampleConstantToConstantContinuousSingleChannelNewNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Matches the name given to XmlParserFactoryMethod on Create, so a diagram saved with this
        /// element name is loaded back into this class; renaming it breaks loading of saved
        /// diagrams.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousSingleChannelNew";
        /// <summary>
        /// Identifies the Wfm DBL resample function; it is a separate string from the Target set in
        /// the constructor, which uses double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to constant) (Wfm DBL).gvi");
        /// <summary>
        /// Filled lazily on first read of GetTerminalAliases and shared by every instance; the null
        /// check is not locked, so two threads reading at once can each build a dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Method name for terminal <see cref="SignalTerminalName"/>.
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// Method name for terminal <see cref="ResampledDtTerminalName"/>.
        /// </summary>
        public const string ResampledDtTerminalName = "resampled dt";

        /// <summary>
        /// Method name for terminal <see cref="ResampledT0TerminalName"/>.
        /// </summary>
        public const string ResampledT0TerminalName = "resampled t0";

        /// <summary>
        /// Method name for terminal <see cref="InterpolationModeTerminalName"/>.
        /// </summary>
        public const string InterpolationModeTerminalName = "interpolation mode";

        /// <summary>
        /// Method name for terminal <see cref="ErrorInTerminalName"/>.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Method name for terminal <see cref="ResetTerminalName"/>.
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Method name for terminal <see cref="ResampledSignalTerminalName"/>.
        /// </summary>
        public const string ResampledSignalTerminalName = "resampled signal";

        /// <summary>
        /// Method name for terminal <see cref="ErrorOutTerminalName"/>.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Method name for terminal <see cref="FIRFilterSpecificationsTerminalName"/>.
        /// </summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";

        /// <summary>
        /// Method name for terminal <see cref="AntiAliasingTerminalName"/>.
        /// </summary>
        public const string AntiAliasingTerminalName = "anti-aliasing";

        /// <summary>
        /// Initializes a new instance of the <see cref="ResampleConstantToConstantContinuousSingleChannelNewNode"/> class.
        /// </summary>
        public ResampleConstantToConstantContinuousSingleChannelNewNode()
        {
            // These properties must match with those defined in the base VI
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to constant) (Wfm DBL).gvi"));
        }
        
        /// <inheritdoc cref="BaseAnalysisNode.XmlElementName" />
        public override XName XmlElementName
        {
            // The namespace must equal the one in the XmlParserFactoryMethod attribute on Create,
            // or saving and loading would use different element names.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Static factory method that <see cref="Persister"/> uses to create instances of <see cref="ResampleConstantToConstantContinuousSingleChannelNewNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information for initializing the object.</param>
        /// <returns>A new instance of ResampleConstantToConstantContinuousSingleChannelNewNode.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ResampleConstantToConstantContinuousSingleChannelNewNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are kept separate so Init runs with the create info, after the
            // constructor has set Target.
            var node = new ResampleConstantToConstantContinuousSingleChannelNewNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base runs first; the terminals below are added after it, and layout is
            // recomputed only once they are all present.
            base.Init(elementCreateInfo);

            // These terminals must match those defined in the base VI.
            // The method is being constructed in "New" mode, all terminals are added to the method.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint( 0.0f, 5.0f));
            // Only the signal input is Required; every other terminal of this node is Optional.
            signalTerminal.Usage = TerminalUsage.Required;
			AddComponent(signalTerminal);
			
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
			
            // Terminal identifiers encode the side of the node: L for left, T for top, R for
            // right, B for bottom, and the points follow that. Example: T0 at (15, 0) is on the
            // top edge, R0 at (50, 5) on the right.
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint( 15.0f, 0.0f));
            resetTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resetTerminal);
			
            // R0 and R4 line up vertically with L0 and L4 (y = 5 and y = 45), so output signal and
            // error out sit across from their inputs.
            NodeTerminal resampledSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint( 50.0f, 5.0f));
            resampledSignalTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resampledSignalTerminal);
			
            NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint( 50.0f, 45.0f));
            errorOutTerminal.Usage = TerminalUsage.Optional;
			AddComponent(errorOutTerminal);
			
            NodeTerminal firFilterSpecificationsTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint( 15.0f, 50.0f));
            firFilterSpecificationsTerminal.Usage = TerminalUsage.Optional;
			AddComponent(firFilterSpecificationsTerminal);
			
            NodeTerminal antiAliasingTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint( 25.0f, 50.0f));
            antiAliasingTerminal.Usage = TerminalUsage.Optional;
			AddComponent(antiAliasingTerminal);
			
            // Runs once after all ten terminals are added, so the layout reflects the full
            // terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
         /// <summary>
        /// Adds a parsed terminal
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminals skip the replacement and go straight to the
            // base.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            
            // The terminal declarations may have appeared after layout terminal element in the xml and thus
            // may have been auto-generated, replace with an exact match with usage and location if found
            if(parsedTerminal != null)
            {
                // Terminals match by identifier only, such as "L0". Any terminal already there
                // with that identifier, including one added by Init, is removed so the parsed one
                // with its saved usage and location takes its place and the identifier is not
                // duplicated.
                Terminal autoGeneratedTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (autoGeneratedTerminal != null)
                {
                    RemoveComponent(autoGeneratedTerminal);
                }
            }

            // Called in every case, so the parsed component is always added, whether or not a
            // terminal was removed.
            base.AddParsedComponent(component);
        }
        
        #region Dfir Builder Factory

        /// <inheritdoc />
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler node of the same name in the Compilation namespace, passing this
            // node and its terminal info; the second argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousSingleChannelNewNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// A dictionary of node terminal names and corresponding alternative Dfir names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The alias table is built only on first access; later reads return the same
                // instance, so a change made to it by a caller shows up everywhere.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the identifiers passed to NodeTerminal in Init; values are
                    // the public terminal name constants above.
                    _terminalAliases["L0"] = ResampleConstantToConstantContinuousSingleChannelNewNode.SignalTerminalName;
                    _terminalAliases["L1"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ResampledDtTerminalName;
                    _terminalAliases["L2"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ResampledT0TerminalName;
                    _terminalAliases["L3"] = ResampleConstantToConstantContinuousSingleChannelNewNode.InterpolationModeTerminalName;
                    _terminalAliases["L4"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ErrorInTerminalName;
                    _terminalAliases["T0"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ResetTerminalName;
                    _terminalAliases["R0"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ResampledSignalTerminalName;
                    _terminalAliases["R4"] = ResampleConstantToConstantContinuousSingleChannelNewNode.ErrorOutTerminalName;
                    _terminalAliases["B0"] = ResampleConstantToConstantContinuousSingleChannelNewNode.FIRFilterSpecificationsTerminalName;
                    _terminalAliases["B1"] = ResampleConstantToConstantContinuousSingleChannelNewNode.AntiAliasingTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
