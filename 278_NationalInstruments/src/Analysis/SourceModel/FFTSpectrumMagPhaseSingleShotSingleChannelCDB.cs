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
using NationalInstruments.Restricted;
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
    /// This element is used for specifying a call to the FFT Spectrum (Mag-Phase) (Single Shot).vi method in the source model.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    public sealed class FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Creates a node to call the Fft Spectrum (Mag-Phase) (Single Shot).vi method.
        /// </summary>
        public FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode()
        {
            // Target uses double-colon separators, while FunctionIdentifier below spells the same
            // function with single colons.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (Wfm CDB).gvi".NotLocalized());
        }

        // NOTE: Element Name must exactly match what is use in .vi XML file.
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotSingleChannelCDB";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (Wfm CDB).gvi".NotLocalized();
        /// <summary>
        /// Since this class represents a Xml element, this property provides the XName that is to be used for Xml elements represented by this class.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace must equal those on the Create factory attribute, so that the
            // saved element and the element parsed back are the same.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");  }
        }

        /// <summary>
        /// Creates a new <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode" /> node.
        /// </summary>
        /// <param name="elementCreateInfo">The create information object.</param>
        /// <returns>
        /// The newly created node.
        /// </returns>		
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target before Init runs. Init is called here rather than in the
            // constructor so that it receives the create information from the parser.
            var node = new FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes the object with the system-supplied <paramref name="elementCreateInfo" />.
        /// </summary>
        /// <param name="elementCreateInfo"><c>IElementCreateInfo</c> object that contains the collaborators and context informations.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="elementCreateInfo" /> is a null reference.</exception>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminals are added when there are no terminals to provide default terminals when an
            // instance of this node is created in the UI. Terminal information should exactly match
            // what is being deserialized from the .vi XML in case a custom FunctionTemplate is not
            // provided by the Target.
            {
                // Positions follow the identifier. Left inputs Ln sit at x 0, y = 5 + 10n, so L0
                // is at y 5, L2 at y 25 and L4 at y 45. Top inputs Tn sit at y 0, x = 15 + 10n, so
                // T1 is at x 25. Right outputs Rn sit at x 50, y = 5 + 10n. The signal input is
                // the only terminal not hidden by default.
                NodeTerminal node = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f));
                node.Usage = TerminalUsage.Normal;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0.0f, 25.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(50.0f, 5.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(50.0f, 15.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            // Runs once after all defaults are added so the layout covers the full terminal set
            // instead of being recomputed for each one.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When the Element is parsed, AddParsedComponent is called with each successfully parsed component.  The <paramref name="component" /> that is passed
        /// is typically an Element, but can also be a Diagram, Wire or any other type of design object.
        /// </summary>
        /// <param name="component">The component that was parsed.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="component" /> is a null reference.</exception>
        protected override void AddParsedComponent(Element component)
        {
            // Remove the terminals that were created in Init if terminals are specified in .vi parsing
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (null != parsedTerminal)
            {
                // Match on terminal identifier only, so a saved terminal replaces the default with
                // the same identifier even if its type or position differs. Identifiers are unique
                // among the defaults, so the first match is the only one.
                Terminal removeTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                // A saved terminal with no matching default is still added by the base call, and
                // defaults that no saved terminal names stay on the node.
                if (null != removeTerminal)
                    RemoveComponent(removeTerminal);
            }
            // The default is removed before the base call adds the parsed terminal. The search
            // therefore sees only terminals that were already on the node and never the one being
            // added. Components that are not terminals skip the removal and are passed straight
            // through.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This method looks at the state of the node and builds a <see cref="NationalInstruments.Dfir.Node"/> represented by the <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode" />.
        /// </summary>
        /// <param name="terminalInfo">Contains a mapping of terminals on the node to values defined from dataflow analysis.</param>
        /// <param name="helper">Helper interface for a plugin</param>
        /// <returns>
        /// The built node
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used, and null is passed as the second argument. All terminal data
            // for the compiled node comes from this element and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases. Represents a table that  maps terminal strings declarations to human readable terminal names.
        /// </summary>
        /// <value>
        /// The terminal aliases.
        /// </value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on the first read. Later reads return the same dictionary
                // instance, so entries a caller adds or changes persist for every later reader.
                if (null == _terminalAliases)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must equal the terminal identifiers created in Init. A terminal whose
                    // identifier has no entry here gets no readable name from this table.
                    _terminalAliases["L0"] = SignalTerminalName; 
                    _terminalAliases["L2"] = ViewTerminalName; 
                    _terminalAliases["L4"] = ErrorInTerminalName; 
                    _terminalAliases["T1"] = WindowTypeTerminalName; 
                    _terminalAliases["T2"] = WindowParameterTerminalName; 
                    _terminalAliases["R0"] = MagnitudeTerminalName; 
                    _terminalAliases["R1"] = PhaseTerminalName; 
                    _terminalAliases["R4"] = ErrorOutTerminalName; 
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Static, so all instances of this node type share one table.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// The declaration for the signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// The declaration for the view terminal.
        /// </summary>
        public const string ViewTerminalName = "view";
        /// <summary>
        /// The declaration for the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// The declaration for the window type terminal.
        /// </summary>
        public const string WindowTypeTerminalName = "window type";
        /// <summary>
        /// The declaration for the window parameter terminal.
        /// </summary>
        public const string WindowParameterTerminalName = "window parameter";
        /// <summary>
        /// The declaration for the magnitude terminal.
        /// </summary>
        public const string MagnitudeTerminalName = "magnitude";
        /// <summary>
        /// The declaration for the phase terminal.
        /// </summary>
        public const string PhaseTerminalName = "phase";
        /// <summary>
        /// The declaration for the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
    }
    /// <summary>
    /// This element is used for specifying a call to the FFT Spectrum (Mag-Phase) (Single Shot).vi method in the source model.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot")]
    public sealed class FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Creates a node to call the Fft Spectrum (Mag-Phase) (Single Shot).vi method.
        /// </summary>
        public FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode()
        {
            // Target names the multi-waveform function, which differs from the single-channel node
            // only in the Wfms suffix.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (Single Shot) (Wfms CDB).gvi".NotLocalized());
        }

        // NOTE: Element Name must exactly match what is use in .vi XML file.
        internal const string ElementName = "FFTSpectrumMagPhaseSingleShotMultipleChannelCDB";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (Single Shot) (Wfms CDB).gvi".NotLocalized();
        /// <summary>
        /// Since this class represents a Xml element, this property provides the XName that is to be used for Xml elements represented by this class.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace must equal those on the Create factory attribute.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");  }
        }

        /// <summary>
        /// Creates a new <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode" /> node.
        /// </summary>
        /// <param name="elementCreateInfo">The create information object.</param>
        /// <returns>
        /// The newly created node.
        /// </returns>		
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target before Init runs. Init is called here so that it
            // receives the create information from the parser.
            var node = new FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes the object with the system-supplied <paramref name="elementCreateInfo" />.
        /// </summary>
        /// <param name="elementCreateInfo"><c>IElementCreateInfo</c> object that contains the collaborators and context informations.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="elementCreateInfo" /> is a null reference.</exception>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminals are added when there are no terminals to provide default terminals when an
            // instance of this node is created in the UI. Terminal information should exactly match
            // what is being deserialized from the .vi XML in case a custom FunctionTemplate is not
            // provided by the Target.
            {
                // Same layout as the single-channel node, but the signal is a one-dimensional
                // array of waveforms and both spectrum outputs below are array types.
                NodeTerminal node = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f));
                node.Usage = TerminalUsage.Normal;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0.0f, 25.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(50.0f, 5.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(50.0f, 15.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            // Runs once after all defaults are added so the layout covers the full terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When the Element is parsed, AddParsedComponent is called with each successfully parsed component.  The <paramref name="component" /> that is passed
        /// is typically an Element, but can also be a Diagram, Wire or any other type of design object.
        /// </summary>
        /// <param name="component">The component that was parsed.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="component" /> is a null reference.</exception>
        protected override void AddParsedComponent(Element component)
        {
            // Remove the terminals that were created in Init if terminals are specified in .vi parsing
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (null != parsedTerminal)
            {
                // Match on terminal identifier only, so a saved terminal replaces the default with
                // the same identifier even if its type or position differs. Identifiers are unique
                // among the defaults, so the first match is the only one.
                Terminal removeTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (null != removeTerminal)
                    RemoveComponent(removeTerminal);
            }
            // The default is removed before the base call adds the parsed terminal. The search
            // therefore sees only terminals that were already on the node, and components that are
            // not terminals pass straight through.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This method looks at the state of the node and builds a <see cref="NationalInstruments.Dfir.Node"/> represented by the <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode" />.
        /// </summary>
        /// <param name="terminalInfo">Contains a mapping of terminals on the node to values defined from dataflow analysis.</param>
        /// <param name="helper">Helper interface for a plugin</param>
        /// <returns>
        /// The built node
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used, and null is passed as the second argument. All terminal data
            // for the compiled node comes from this element and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases. Represents a table that  maps terminal strings declarations to human readable terminal names.
        /// </summary>
        /// <value>
        /// The terminal aliases.
        /// </value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on the first read. Later reads return the same dictionary
                // instance.
                if (null == _terminalAliases)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // These literal names equal the constants declared on the single-channel node.
                    // Keys must equal the identifiers created in Init.
                    _terminalAliases["L0"] = "signal"; 
                    _terminalAliases["L2"] = "view"; 
                    _terminalAliases["L4"] = "error in"; 
                    _terminalAliases["T1"] = "window type"; 
                    _terminalAliases["T2"] = "window parameter"; 
                    _terminalAliases["R0"] = "magnitude"; 
                    _terminalAliases["R1"] = "phase"; 
                    _terminalAliases["R4"] = "error out"; 
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Static, so all instances of this node type share one table.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    }
    /// <summary>
    /// This element is used for specifying a call to the FFT Spectrum (Mag-Phase) (Continuous).vi method in the source model.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    public sealed class FFTSpectrumMagPhaseContinuousSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Creates a node to call the Fft Spectrum (Mag-Phase) (Continuous).vi method.
        /// </summary>
        public FFTSpectrumMagPhaseContinuousSingleChannelNode()
        {
            // Target names the single-channel continuous function.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) for 1 Chan.gvi".NotLocalized());
        }

        // NOTE: Element Name must exactly match what is use in .vi XML file.
        internal const string ElementName = "FFTSpectrumMagPhaseContinuousSingleChannel";
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) for 1 Chan.gvi".NotLocalized();
        /// <summary>
        /// Since this class represents a Xml element, this property provides the XName that is to be used for Xml elements represented by this class.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace must equal those on the Create factory attribute.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");  }
        }

        /// <summary>
        /// Creates a new <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelNode" /> node.
        /// </summary>
        /// <param name="elementCreateInfo">The create information object.</param>
        /// <returns>
        /// The newly created node.
        /// </returns>		
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseContinuousSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target before Init runs. Init is called here so that it
            // receives the create information from the parser.
            var node = new FFTSpectrumMagPhaseContinuousSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes the object with the system-supplied <paramref name="elementCreateInfo" />.
        /// </summary>
        /// <param name="elementCreateInfo"><c>IElementCreateInfo</c> object that contains the collaborators and context informations.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="elementCreateInfo" /> is a null reference.</exception>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminals are added when there are no terminals to provide default terminals when an
            // instance of this node is created in the UI. Terminal information should exactly match
            // what is being deserialized from the .vi XML in case a custom FunctionTemplate is not
            // provided by the Target.
            {
                // Same layout rule: Ln at y = 5 + 10n, Tn at x = 15 + 10n, Rn at y = 5 + 10n. This
                // fills every slot from L0 to L4 except L1, T0 to T2, and R0 to R4, so for example
                // L3 sits at y 35 and R3 at y 35.
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f));
                node.Usage = TerminalUsage.Normal;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0.0f, 25.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new SMPoint(0.0f, 35.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35.0f, 0.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(50.0f, 5.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(50.0f, 15.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, PFTypes.Boolean, "R2", new SMPoint(50.0f, 25.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50.0f, 35.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            {
                NodeTerminal node = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
                node.Usage = TerminalUsage.Optional;
                AddComponent(node);
            }
            // Runs once after all defaults are added so the layout covers the full terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// When the Element is parsed, AddParsedComponent is called with each successfully parsed component.  The <paramref name="component" /> that is passed
        /// is typically an Element, but can also be a Diagram, Wire or any other type of design object.
        /// </summary>
        /// <param name="component">The component that was parsed.</param>
        /// <exception cref="T:System.ArgumentNullException"><paramref name="component" /> is a null reference.</exception>
        protected override void AddParsedComponent(Element component)
        {
            // Remove the terminals that were created in Init if terminals are specified in .vi parsing
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (null != parsedTerminal)
            {
                // Match on terminal identifier only, so a saved terminal replaces the default with
                // the same identifier. This includes the L3, T0, R2 and R3 terminals that only
                // this node defines.
                Terminal removeTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (null != removeTerminal)
                    RemoveComponent(removeTerminal);
            }
            // The default is removed before the base call adds the parsed terminal. The search
            // therefore sees only terminals that were already on the node, and components that are
            // not terminals pass straight through.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This method looks at the state of the node and builds a <see cref="NationalInstruments.Dfir.Node"/> represented by the <see cref="T:NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelNode" />.
        /// </summary>
        /// <param name="terminalInfo">Contains a mapping of terminals on the node to values defined from dataflow analysis.</param>
        /// <param name="helper">Helper interface for a plugin</param>
        /// <returns>
        /// The built node
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used, and null is passed as the second argument. All terminal data
            // for the compiled node comes from this element and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuousSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal aliases. Represents a table that  maps terminal strings declarations to human readable terminal names.
        /// </summary>
        /// <value>
        /// The terminal aliases.
        /// </value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on the first read. Later reads return the same dictionary
                // instance.
                if (null == _terminalAliases)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // All twelve identifiers from Init appear here, including L3, T0, R2 and R3,
                    // which the single-shot nodes do not have.
                    _terminalAliases["L0"] = SignalTerminalName; 
                    _terminalAliases["L2"] = ViewTerminalName; 
                    _terminalAliases["L3"] = AveragingParametersTerminalName; 
                    _terminalAliases["L4"] = ErrorInTerminalName; 
                    _terminalAliases["T0"] = RestartAveragingTerminalName; 
                    _terminalAliases["T1"] = WindowTypeTerminalName; 
                    _terminalAliases["T2"] = WindowParameterTerminalName; 
                    _terminalAliases["R0"] = MagnitudeTerminalName; 
                    _terminalAliases["R1"] = PhaseTerminalName; 
                    _terminalAliases["R2"] = AveragingDoneTerminalName; 
                    _terminalAliases["R3"] = AveragesCompletedTerminalName; 
                    _terminalAliases["R4"] = ErrorOutTerminalName; 
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Static, so all instances of this node type share one table.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// The declaration for the signal terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// The declaration for the view terminal.
        /// </summary>
        public const string ViewTerminalName = "view";
        /// <summary>
        /// The declaration for the averaging parameters terminal.
        /// </summary>
        public const string AveragingParametersTerminalName = "averaging parameters";
        /// <summary>
        /// The declaration for the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// The declaration for the restart averaging terminal.
        /// </summary>
        public const string RestartAveragingTerminalName = "restart averaging";
        /// <summary>
        /// The declaration for the window type terminal.
        /// </summary>
        public const string WindowTypeTerminalName = "window type";
        /// <summary>
        /// The declaration for the window parameter terminal.
        /// </summary>
        public const string WindowParameterTerminalName = "window parameter";
        /// <summary>
        /// The declaration for the magnitude terminal.
        /// </summary>
        public const string MagnitudeTerminalName = "magnitude";
        /// <summary>
        /// The declaration for the phase terminal.
        /// </summary>
        public const string PhaseTerminalName = "phase";
        /// <summary>
        /// The declaration for the averaging done terminal.
        /// </summary>
        public const string AveragingDoneTerminalName = "averaging done";
        /// <summary>
        /// The declaration for the averages completed terminal.
        /// </summary>
        public const string AveragesCompletedTerminalName = "averages completed";
        /// <summary>
        /// The declaration for the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
    }
}
