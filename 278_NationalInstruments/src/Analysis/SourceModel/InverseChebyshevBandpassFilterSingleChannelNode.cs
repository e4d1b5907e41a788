/*
 * Defines the editor node for the inverse Chebyshev bandpass filter that works on one analog
 * waveform. The constructor sets Target. Create then calls Init, which adds nine terminals and
 * runs layout. When a saved node loads, AddParsedComponent puts each parsed terminal in place of
 * the default terminal with the same identifier. BuildDfirNode makes the compilation node, and
 * GetTerminalAliases maps identifiers to display names. Unlike the other two node classes, this
 * one keeps its display names in public constants, and the alias table reads them from there.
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
  /// It shares its overload string and export identifier with the 2D array and multiple-channel
  /// node classes.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter")]
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class InverseChebyshevBandpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// XmlElementName is built from this text, and Create's XmlParserFactoryMethod attribute spells
    /// it out again separately, so both must stay equal.
    /// </summary>
    internal const string ElementName = "InverseChebyshevBandpassFilterSingleChannel";

    /// <summary>
    /// Null until GetTerminalAliases first fills it.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    
    /// <summary>
    /// GetTerminalAliases reads these constants, so editing one changes that terminal's alias. The
    /// text is the same as the literals used by the other two node classes.
    /// </summary>
    public const string SignalTerminalName = "signal";
    public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
    public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
    public const string OrderTerminalName = "order";
    public const string ResetTerminalName = "reset";
    public const string FilteredSignalTerminalName = "filtered signal";
    public const string ErrorInTerminalName = "error in";
    public const string ErrorOutTerminalName = "error out";
    public const string StopbandAttenuationTerminalName = "stopband attenuation";

    public InverseChebyshevBandpassFilterSingleChannelNode()
    {
      #region Constructor
      // Target uses a double-colon path, while FunctionIdentifier uses single colons for the same
      // function.
      Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandpass Filter (Waveform).gvi"));
      #endregion
    }

    public override System.Xml.Linq.XName XmlElementName
    {
      get
      {
        // The element name goes in a fixed XML namespace, matching the factory attribute on
        // Create.
        return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }

    [XmlParserFactoryMethod("InverseChebyshevBandpassFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
    public static InverseChebyshevBandpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
    {
      var instance = new InverseChebyshevBandpassFilterSingleChannelNode();
      // Because Init runs after construction, Target is set before any terminal exists.
      instance.Init(elementCreateInfo);
      return instance;
    }

    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      // The base setup runs before this node's terminals are added.
      base.Init(elementCreateInfo);
      #region InitializationCode
      // The signal input takes a single analog waveform and is the only Required terminal; the
      // filtered output at R0 has the same type.
      var signalInTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
      signalInTerminal.Usage = TerminalUsage.Required;
      AddComponent(signalInTerminal);
      
      // Left-edge inputs sit at x = 0, 10 units apart, from L0 at y = 5 down to L4 at y = 45.
      NodeTerminal lowCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
      lowCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(lowCutoffFrequencyInTerminal);
      
      NodeTerminal highCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
      highCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(highCutoffFrequencyInTerminal);
      
      NodeTerminal orderInTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
      orderInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(orderInTerminal);
      
      // Reset is on the top edge at (15, 0).
      NodeTerminal resetInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
      resetInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(resetInTerminal);
      
      // Outputs sit on the right edge at x = 50, level with L0 and L4.
      NodeTerminal signalOutTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
      signalOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(signalOutTerminal);
      
      // As on the multiple-channel node, there is no B0 sampling-frequency terminal, so B2 is the
      // only terminal on the bottom edge.
      NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
      errorInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorInTerminal);
      
      NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
      errorOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorOutTerminal);
      
      // B2 sits at (35, 50).
      NodeTerminal stopbandAttenuationInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
      stopbandAttenuationInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(stopbandAttenuationInTerminal);
      #endregion
      #region LayoutCommandStart
        // Layout runs once all nine terminals have been added.
        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      #endregion
    }

    protected override void AddParsedComponent(Element component)
    {
      #region ParsedCompomentAdditionCode
      // Components that are not NodeTerminals go straight to the base class.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
            // Remove the default created element for the parsed element. 
            Terminal defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            
            // When no default terminal has the parsed identifier, nothing is removed.
            if (defaultTerminal != null)
            {
                // The default is removed before the base call, so only one terminal per identifier
                // remains.
                RemoveComponent(defaultTerminal);
            }
      }
      #endregion
      base.AddParsedComponent(component);
    }

    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      #region Dfir Node creation flags
      // Builds the compilation node of the same simple name from this node, null and the terminal
      // info.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilterSingleChannelNode(
        this,  
        null,
        terminalInfo);
      #endregion
    }

    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        // The table is built on the first read and returned as the same instance after that.
        if (_terminalAliases == null)
        {
            _terminalAliases = new Dictionary<string, string>();
            // The keys repeat the identifiers from Init, and the values come from the constants
            // above. B0 is absent, just as it is among the terminals.
            _terminalAliases["L0"] = SignalTerminalName;
            _terminalAliases["L1"] = LowCutoffFrequencyTerminalName; 
            _terminalAliases["L2"] = HighCutoffFrequencyTerminalName; 
            _terminalAliases["L3"] = OrderTerminalName; 
            _terminalAliases["T0"] = ResetTerminalName; 
            _terminalAliases["R0"] = FilteredSignalTerminalName; 
            _terminalAliases["L4"] = ErrorInTerminalName; 
            _terminalAliases["R4"] = ErrorOutTerminalName; 
            _terminalAliases["B2"] = StopbandAttenuationTerminalName; 
        }
        return _terminalAliases;
      }
    }
    
    /// <summary>
    /// The same function as Target, spelled with single colons instead of double ones.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandpass Filter (Waveform).gvi");
  }
}
