/*
 * Defines the editor node for the inverse Chebyshev bandpass filter that works on an array of
 * analog waveforms. The constructor points Target at the multiple-channel waveform function.
 * Create then calls Init, which adds nine terminals and lays them out. During load,
 * AddParsedComponent replaces each default terminal with the parsed terminal that has the same
 * identifier. BuildDfirNode makes the matching compilation node, and GetTerminalAliases turns
 * identifiers into display names.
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
  /// The overload string and export identifier are the same as on the 2D array and single-channel
  /// node classes.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter")]
  [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class InverseChebyshevBandpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// XmlElementName builds from this text, and the XmlParserFactoryMethod attribute on Create
    /// repeats it as its own literal, so a rename has to touch both.
    /// </summary>
    internal const string ElementName = "InverseChebyshevBandpassFilterMultipleChannel";
    /// <summary>
    /// Null until the first read of GetTerminalAliases fills it in.
    /// </summary>
    private static IDictionary<string, string> _terminalAliases;
    
    public InverseChebyshevBandpassFilterMultipleChannelNode()
    {
      #region Constructor
      // The parsed path uses double colons, while FunctionIdentifier writes the same function with
      // single colons.
      Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandpass Filter NChan (Waveform).gvi"));
      #endregion
    }
    
    public override System.Xml.Linq.XName XmlElementName
    {
      get
      {
        // The element name is paired with a fixed XML namespace, the same pair the parser factory
        // attribute names.
        return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
      }
    }
    
    [XmlParserFactoryMethod("InverseChebyshevBandpassFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
    public static InverseChebyshevBandpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
    {
      var instance = new InverseChebyshevBandpassFilterMultipleChannelNode();
      // Init always runs after the constructor, so Target is already set when the terminals are
      // built.
      instance.Init(elementCreateInfo);
      return instance;
    }
    
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      // Base initialisation has to come first, before any terminal is added.
      base.Init(elementCreateInfo);
      #region InitializationCode
      // The signal input, an array of analog waveforms, is the only Required terminal, and the
      // filtered output at R0 uses the same type.
      var signalInTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
      signalInTerminal.Usage = TerminalUsage.Required;
      AddComponent(signalInTerminal);
      
      // Left-edge inputs sit at x = 0 and step down by 10, from L0 at y = 5 to L4 at y = 45.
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
      
      // Outputs are on the right edge at x = 50, level with the inputs they pair with: R0 with L0,
      // and R4 with L4.
      NodeTerminal signalOutTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5));
      signalOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(signalOutTerminal);
      
      // Unlike the 2D array node, this one adds no B0 sampling-frequency terminal, so the only
      // terminal on the bottom edge is B2.
      NodeTerminal errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
      errorInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorInTerminal);
      
      NodeTerminal errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
      errorOutTerminal.Usage = TerminalUsage.Optional;
      AddComponent(errorOutTerminal);
      
      // B2 sits at (35, 50), the same place it has on the 2D array node.
      NodeTerminal stopbandAttenuationInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B2", new SMPoint(35, 50));
      stopbandAttenuationInTerminal.Usage = TerminalUsage.Optional;
      AddComponent(stopbandAttenuationInTerminal);
      #endregion
      #region LayoutCommandStart
        // Layout comes after the last terminal has been added.
        LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
      #endregion
    }
    
    protected override void AddParsedComponent(Element component)
    {
      #region ParsedCompomentAdditionCode
      // Anything that is not a NodeTerminal is passed straight to the base class.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
            // Remove the default created element for the parsed element. 
            Terminal defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
            
            // If no default terminal has the parsed identifier, nothing is removed and the parsed
            // terminal is added as is.
            if (defaultTerminal != null)
            {
                // The default goes before the base call, so at no point are there two terminals
                // with the same identifier.
                RemoveComponent(defaultTerminal);
            }
      }
      #endregion
      base.AddParsedComponent(component);
    }
    
    public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      #region Dfir Node creation flags
      // Returns the compilation node with the same simple name, built from this node, a null
      // second argument and the given terminal info.
      return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilterMultipleChannelNode(
        this,  
        null,
        terminalInfo);
      #endregion
    }

    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        // The table is built on the first access and returned unchanged after that.
        if (_terminalAliases == null)
        {
            _terminalAliases = new Dictionary<string, string>();
            // The keys must match the identifiers used in Init. There is no B0 entry, in step with
            // the missing B0 terminal.
            _terminalAliases["L0"] = "signal";
            _terminalAliases["L1"] = "low cutoff frequency"; 
            _terminalAliases["L2"] = "high cutoff frequency"; 
            _terminalAliases["L3"] = "order"; 
            _terminalAliases["T0"] = "reset"; 
            _terminalAliases["R0"] = "filtered signal"; 
            _terminalAliases["L4"] = "error in"; 
            _terminalAliases["R4"] = "error out"; 
            _terminalAliases["B2"] = "stopband attenuation"; 
        }
        return _terminalAliases;
      }
    }
    
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandpass Filter NChan (Waveform).gvi");
  }
}
