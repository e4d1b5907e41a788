/*
 * Defines the diagram node for constant-to-variable resampling over a one-dimensional array of
 * complex-double analog waveforms, with its Target set to a named .gvi function. Create constructs
 * the node and then calls Init, which adds nine terminals with fixed identifiers, data types and
 * positions and lays out the method call once they all exist. While a saved file loads,
 * AddParsedComponent drops any terminal Init made whose identifier matches a parsed one, so the
 * stored terminal takes its place. BuildDfirNode turns the node into its compile-side counterpart,
 * and GetTerminalAliases maps each terminal identifier to a readable name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Node = NationalInstruments.Dfir.Node;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
  /// <summary>
  /// The overload attribute carries the same function name as the double-waveform node, so both are
  /// exported under one resample function; the part metadata adds an export identifier.
  /// </summary>
  [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Variable")]
  [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
  public sealed class ResampleConstantToVariableMultipleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
  {
    /// <summary>
    /// This is the same text as the literal in XmlParserFactoryMethod on Create; XmlElementName
    /// writes it and the parser matches it, so the two must change together or saved nodes will not
    /// load back into this class.
    /// </summary>
    internal const string ElementName = "ResampleConstantToVariableMultipleChannelCDB";

    public ResampleConstantToVariableMultipleChannelCDBNode()
      : base()
    {

      // FunctionIdentifier at the end of the class holds the same path, written with single colons
      // instead of double ones.
      this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample (constant to variable) (Wfms CDB).gvi"));
    }

    /// <inheritdoc />
    public override XName XmlElementName
    {
      get
      {
        return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
      }
    }

    /// <summary>
    /// Parses a ResampleConstantToVariableMultipleChannelCDB plugin node.
    /// </summary>
    /// <param name="elementCreateInfo">the information needed to initialize the loaded node.</param>
    /// <returns>the new element</returns>
    [XmlParserFactoryMethod("ResampleConstantToVariableMultipleChannelCDB", NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public static ResampleConstantToVariableMultipleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
    {
      var newNode = new ResampleConstantToVariableMultipleChannelCDBNode();
      // Init is where every terminal is created; the constructor adds none, so a node built
      // without Init has no terminals.
      newNode.Init(elementCreateInfo);
      return newNode;
    }

    /// <inheritdoc />
    protected override void Init(IElementCreateInfo elementCreateInfo)
    {
      base.Init(elementCreateInfo);

      // Identifiers starting with L sit at x 0, those with R at x 50, T at y 0 and B at y 50;
      // GetTerminalAliases uses the same identifiers as keys.
      var inputSignal = new NodeTerminal(
        Direction.Input,
        SolvaNia.ComplexDoubleAnalogWaveformArray1D,
        "L0",
        new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Required};
      this.AddComponent(inputSignal);

      var inputTimeStamps = new NodeTerminal(
        Direction.Input,
        PFTypes.DoubleArray1D,
        "L1",
        new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputTimeStamps);

      var inputErrorIn = new NodeTerminal(
        Direction.Input,
        PFTypes.Error,
        "L4",
        new SMPoint(0.0f, 45f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputErrorIn);

      var inputReset = new NodeTerminal(
        Direction.Input,
        PFTypes.Boolean,
        "T0",
        new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputReset);

      // MakeArray(2) makes a two-dimensional array of complex doubles, so the output is plain data
      // rather than the waveform array type that L0 takes.
      var outputResampledSignal = new NodeTerminal(
        Direction.Output,
        PFTypes.ComplexDouble.MakeArray(2),
        "R0",
        new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputResampledSignal);

      var outputTimeStamps = new NodeTerminal(
        Direction.Output,
        PFTypes.DoubleArray1D,
        "R1",
        new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputTimeStamps);

      var outputErrorOut = new NodeTerminal(
        Direction.Output,
        PFTypes.Error,
        "R4",
        new SMPoint(50.0f, 45.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(outputErrorOut);

      var inputFirFilterSpecifications = new NodeTerminal(
        Direction.Input,
        TypedefsForAnalysisNodes.ResampleFilterSpecifications,
        "B0",
        new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputFirFilterSpecifications);

      var inputAntiAliasing = new NodeTerminal(
        Direction.Input,
        PFTypes.Boolean,
        "B1",
        new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional};
      this.AddComponent(inputAntiAliasing);
      // The layout runs after the last AddComponent, so it sees all nine terminals.
      this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
    }

    /// <inheritdoc />
    protected override void AddParsedComponent(Element component)
    {
      // Components that are not NodeTerminals skip the lookup and go straight to the base.
      var parsedTerminal = component as NodeTerminal;
      if (parsedTerminal != null)
      {
        Terminal nodeTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
        if (nodeTerminal != null)
        {
          // This keeps one terminal per identifier: when a file holds an "R0" terminal, the R0
          // that Init made is removed and the parsed one is added in its place.
          this.RemoveComponent(nodeTerminal);
        }
      }
      base.AddParsedComponent(component);
    }

    /// <inheritdoc />
    public Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
    {
      // A new compile-side node is created on every call, built from this node and the supplied
      // terminal info.
      var result = new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToVariableMultipleChannelCDBNode(this, null, terminalInfo);
      return result;
    }

    /// <summary>
    /// Gets the terminal aliases.
    /// </summary>
    public static IDictionary<string, string> GetTerminalAliases
    {
      get
      {
        // The dictionary is built on the first read and kept in the static field, and every later
        // read returns that same instance.
        if (_terminalAliases == null)
        {
          _terminalAliases = new Dictionary<string, string>();

          _terminalAliases["L0"] = "signal";
          _terminalAliases["L1"] = "time";
          _terminalAliases["L4"] = "error in";
          _terminalAliases["T0"] = "reset";
          _terminalAliases["R0"] = "resampled signal";
          _terminalAliases["R1"] = "timestamps";
          _terminalAliases["R4"] = "error out";
          _terminalAliases["B0"] = "FIR filter specifications";
          _terminalAliases["B1"] = "anti-aliasing";
        }
        return _terminalAliases;
      }
    }

    private static IDictionary<string, string> _terminalAliases;

    /// <summary>
    /// This holds the same function path that the constructor parses into Target.
    /// </summary>
    internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample (constant to variable) (Wfms CDB).gvi");
  }
}
