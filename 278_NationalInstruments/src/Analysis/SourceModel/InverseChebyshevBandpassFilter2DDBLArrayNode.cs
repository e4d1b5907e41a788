/*
 * Defines the editor node for the inverse Chebyshev bandpass filter that works on a 2D array of
 * doubles. The constructor sets the node's Target before anything else runs. Create then calls
 * Init, which adds ten terminals and lays them out. When a saved node is loaded,
 * AddParsedComponent swaps each default terminal for the parsed one that has the same identifier.
 * BuildDfirNode turns the node into its compilation counterpart, and GetTerminalAliases maps each
 * terminal identifier to its display name.
 */
namespace NationalInstruments.Analysis.SourceModel
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.ComponentModel.Composition;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Design;
  using NationalInstruments.ExecutionFramework;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Persistence;
  using NationalInstruments.Compiler;
  using NationalInstruments.Core;
  using NationalInstruments.Shell;
  using NationalInstruments.Restricted;
  using NationalInstruments.Analysis.Conversion;
  using NationalInstruments.Analysis;
  using System.Xml.Linq;
  using NationalInstruments.Dfir;
  using NationalInstruments.Dfir.Plugin;
  using NationalInstruments.Restricted.Analysis.SourceModel;
  using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
  using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
  using Terminal = NationalInstruments.SourceModel.Terminal;
  using Direction = NationalInstruments.SourceModel.Direction;
  
  
  /// <summary>
  /// The waveform single-channel and multiple-channel node classes carry the same overload string
  /// and the same export identifier as this one; only the terminal types and the names differ.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter")]
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class InverseChebyshevBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// XmlElementName uses this text, and the XmlParserFactoryMethod attribute on Create repeats it
    /// as a separate literal, so the two match only while both are edited together.
    /// </summary>
    internal const string ElementName = "InverseChebyshevBandpassFilter2DDBLArray";
    /// <summary>
    /// Stays null until GetTerminalAliases is first read, and holds the filled table from then on.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    
    public InverseChebyshevBandpassFilter2DDBLArrayNode()
    {
      #region Constructor
      // Target uses a double-colon path, while FunctionIdentifier below spells the same function
      // with single colons. Target is set in the constructor, so it is already in place when
      // Create calls Init.
      Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandpass Filter NChan (DBL).gvi"));
      #endregion
    }
    
    public override System.Xml.Linq.XName XmlElementName
    {
      get
      {
        // Pairs ElementName with a fixed XML namespace; the factory attribute on Create names the
        // same pair.
        return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }
    
    [XmlParserFactoryMethod("InverseChebyshevBandpassFilter2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
    public static InverseChebyshevBandpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
    {
      var instance = new InverseChebyshevBandpassFilter2DDBLArrayNode();
      // Init runs only after construction, so Target is set before any terminal is added.
      instance.Init(elementCreateInfo);
      return instance;
    }
    
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      // The base class is initialised before any terminal is added, so everything it sets up is
      // there before this node adds its terminals.
      base.Init(elementCreateInfo);
      #region InitializationCode
      // The signal input is the only Required terminal; every other terminal here is Optional. Its
      // type is a 2D double array, and the filtered output uses the same type.
      var signalInTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
      signalInTerminal.Usage = TerminalUsage.Required;
      AddComponent(signalInTerminal);
      
      // SMPoint gives each terminal's place on the node: x = 0 is the left edge, and inputs L0 to
      // L4 step down 10 units at a time, from y = 5 to y = 45.
      NodeTerminal lowCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
      lowCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(lowCutoffFrequencyInTerminal);
      
      NodeTerminal highCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
      highCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(highCutoffFrequencyInTerminal);
      
      NodeTerminal orderInTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
      orderInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(orderInTerminal);
      
      // Reset sits on the top edge at (15, 0), which is why its identifier starts with T rather
      // than L.
      NodeTerminal resetInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
      resetInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(resetInTerminal);
      
      // Outputs sit on the right edge at x = 50. R0 lines up with L0 at y = 5, and R4 lines up
      // with L4 at y = 45.
      NodeTerminal signalOutTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
      signalOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(signalOutTerminal);
      
      // The sampling-frequency input sits on the bottom edge at (15, 50). Of the three node
      // classes, only this 2D array one has it, and only its alias table lists B0.
      NodeTerminal sampleClockInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
      sampleClockInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(sampleClockInTerminal);
      
      NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
      errorInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorInTerminal);
      
      NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
      errorOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorOutTerminal);
      
      // Stopband attenuation is the second bottom-edge terminal, at x = 35, and it is added last.
      NodeTerminal stopbandAttenuationInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
      stopbandAttenuationInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(stopbandAttenuationInTerminal);
      #endregion
      #region LayoutCommandStart
        // Layout runs only after all ten terminals have been added, so it sees the full set.
        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      #endregion
    }
    
    protected override void AddParsedComponent(Element component)
    {
      #region ParsedCompomentAdditionCode
      // Components that are not NodeTerminals skip the swap and go straight to the base class.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
            // Remove the default created element for the parsed element. 
            Terminal defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            
            // A parsed terminal whose identifier Init never created finds no match here and is
            // simply added, with nothing removed.
            if (defaultTerminal != null)
            {
                // Removing the default first means the node never holds two terminals with the
                // same identifier, such as a default L3 next to the loaded L3.
                RemoveComponent(defaultTerminal);
            }
      }
      #endregion
      // Every component, whether a terminal or not, is added through the base class.
      base.AddParsedComponent(component);
    }
    
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      #region Dfir Node creation flags
      // Builds the compilation node of the same simple name, passing this source node, null as the
      // second argument, and the terminal info it was given.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilter2DDBLArrayNode(
        this,  
        null,
        terminalInfo);
      #endregion
    }

    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        // The table is built on the first read; after that, every read returns the same instance.
        if (_terminalAliases == null)
        {
            _terminalAliases = new Dictionary<string, string>();
            // The keys are the identifiers given to the NodeTerminals in Init, so a renamed
            // identifier has to change in both places.
            _terminalAliases["L0"] = "signal";
            _terminalAliases["L1"] = "low cutoff frequency"; 
            _terminalAliases["L2"] = "high cutoff frequency"; 
            _terminalAliases["L3"] = "order"; 
            _terminalAliases["T0"] = "reset"; 
            _terminalAliases["R0"] = "filtered signal"; 
            _terminalAliases["B0"] = "sampling frequency"; 
            _terminalAliases["L4"] = "error in"; 
            _terminalAliases["R4"] = "error out"; 
            _terminalAliases["B2"] = "stopband attenuation"; 
        }
        return _terminalAliases;
      }
    }
    
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandpass Filter NChan (DBL).gvi");
  }
}
